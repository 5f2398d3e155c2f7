/*
 * Dialog for entering one partner's RUT, check digit, name and participation percentage, with the
 * company and year shown in read-only labels. Callers fill the labels and any fields through the
 * set_ methods, show the form, and then read get_ok and the get_ values. Aceptar sets the flag and
 * hides the form only when all four text boxes are non-empty. Cancelar hides it without setting
 * the flag.
 */
namespace DataAccess
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class Formsocio : Form
	{
		private Label lblanio;

		private Label label6;

		private Label lblempresa;

		private Label label4;

		private Button btncancelar;

		private Button btngrabar;

		private TextBox txtporcentaje_participacion;

		private TextBox txtnombre;

		private TextBox txtdvr;

		private TextBox txtrut;

		private Label label3;

		private Label label2;

		private Label label1;

		/// <summary>
		/// True only after Aceptar passes validation; the Load handler sets it back to false.
		/// </summary>
		private bool bok = false;

		private System.ComponentModel.IContainer components = null;

		public Formsocio()
		{
			this.InitializeComponent();
		}

		public string get_empresa()
		{
			return this.lblempresa.Text;
		}

		public void set_empresa(string valor)
		{
			this.lblempresa.Text = valor;
		}

		public string get_anio()
		{
			return this.lblanio.Text;
		}

		public void set_anio(string valor)
		{
			this.lblanio.Text = valor;
		}

		public string get_rut()
		{
			return this.txtrut.Text;
		}

		public void set_rut(string valor)
		{
			this.txtrut.Text = valor;
		}

		public string get_dvr()
		{
			return this.txtdvr.Text;
		}

		public void set_dvr(string valor)
		{
			this.txtdvr.Text = valor;
		}

		public string get_nombre()
		{
			return this.txtnombre.Text;
		}

		public void set_nombre(string valor)
		{
			this.txtnombre.Text = valor;
		}

		public string get_porcentaje_participacion()
		{
			return this.txtporcentaje_participacion.Text;
		}

		public void set_porcentaje_participacion(string valor)
		{
			this.txtporcentaje_participacion.Text = valor;
		}

		public bool get_ok()
		{
			return this.bok;
		}

		private void BtngrabarClick(object sender, EventArgs e)
		{
			// Fields are checked in screen order and the first empty one stops the chain, so only
			// one message appears per click. Text made only of spaces is not empty here and
			// passes.
			if (this.txtrut.Text == "")
			{
				MessageBox.Show("Ingrese RUT");
			}
			else if (this.txtdvr.Text == "")
			{
				MessageBox.Show("Ingrese Digito verificador RUT");
			}
			else if (this.txtnombre.Text == "")
			{
				MessageBox.Show("Ingrese Nombre");
			}
			else if (this.txtporcentaje_participacion.Text == "")
			{
				MessageBox.Show("Ingrese Porcentaje Participacion");
			}
			else
			{
				this.bok = true;
				// The form is hidden, not closed, so the instance and its text stay available for
				// the get_ methods.
				this.Visible = false;
			}
		}

		/// <summary>
		/// Cancelar hides the form like Aceptar, but leaves get_ok false.
		/// </summary>
		private void BtncancelarClick(object sender, EventArgs e)
		{
			this.Visible = false;
		}

		private void FormsocioLoad(object sender, EventArgs e)
		{
			// Load runs before the form is first shown, so a displayed form starts unconfirmed.
			this.bok = false;
		}

		private void TxtrutTextChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.txtrut = new TextBox();
			this.txtdvr = new TextBox();
			this.txtnombre = new TextBox();
			this.txtporcentaje_participacion = new TextBox();
			this.btngrabar = new Button();
			this.btncancelar = new Button();
			this.label4 = new Label();
			this.lblempresa = new Label();
			this.label6 = new Label();
			this.lblanio = new Label();
			this.SuspendLayout();
			this.label1.Location = new Point(83, 71);
			this.label1.Name = "label1";
			this.label1.Size = new Size(94, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "RUT";
			this.label2.Location = new Point(78, 113);
			this.label2.Name = "label2";
			this.label2.Size = new Size(91, 26);
			this.label2.TabIndex = 1;
			this.label2.Text = "Nombre";
			this.label3.Location = new Point(78, 156);
			this.label3.Name = "label3";
			this.label3.Size = new Size(99, 30);
			this.label3.TabIndex = 2;
			this.label3.Text = "Porcentaje";
			this.txtrut.Location = new Point(193, 69);
			this.txtrut.MaxLength = 9;
			this.txtrut.Name = "txtrut";
			this.txtrut.Size = new Size(102, 20);
			this.txtrut.TabIndex = 3;
			this.txtrut.TextChanged += new EventHandler(this.TxtrutTextChanged);
			this.txtdvr.CharacterCasing = CharacterCasing.Upper;
			this.txtdvr.Location = new Point(312, 69);
			this.txtdvr.MaxLength = 1;
			this.txtdvr.Name = "txtdvr";
			this.txtdvr.Size = new Size(36, 20);
			this.txtdvr.TabIndex = 4;
			this.txtnombre.CharacterCasing = CharacterCasing.Upper;
			this.txtnombre.Location = new Point(191, 108);
			this.txtnombre.MaxLength = 80;
			this.txtnombre.Name = "txtnombre";
			this.txtnombre.Size = new Size(226, 20);
			this.txtnombre.TabIndex = 5;
			this.txtporcentaje_participacion.Location = new Point(191, 149);
			this.txtporcentaje_participacion.MaxLength = 6;
			this.txtporcentaje_participacion.Name = "txtporcentaje_participacion";
			this.txtporcentaje_participacion.Size = new Size(62, 20);
			this.txtporcentaje_participacion.TabIndex = 6;
			this.btngrabar.Location = new Point(139, 205);
			this.btngrabar.Name = "btngrabar";
			this.btngrabar.Size = new Size(85, 32);
			this.btngrabar.TabIndex = 7;
			this.btngrabar.Text = "Aceptar";
			this.btngrabar.UseVisualStyleBackColor = true;
			this.btngrabar.Click += new EventHandler(this.BtngrabarClick);
			this.btncancelar.Location = new Point(292, 205);
			this.btncancelar.Name = "btncancelar";
			this.btncancelar.Size = new Size(95, 32);
			this.btncancelar.TabIndex = 8;
			this.btncancelar.Text = "Cancelar";
			this.btncancelar.UseVisualStyleBackColor = true;
			this.btncancelar.Click += new EventHandler(this.BtncancelarClick);
			this.label4.Location = new Point(83, 22);
			this.label4.Name = "label4";
			this.label4.Size = new Size(61, 22);
			this.label4.TabIndex = 9;
			this.label4.Text = "Empresa";
			this.lblempresa.BackColor = Color.FromArgb(192, 192, 255);
			this.lblempresa.BorderStyle = BorderStyle.FixedSingle;
			this.lblempresa.Location = new Point(191, 20);
			this.lblempresa.Name = "lblempresa";
			this.lblempresa.Size = new Size(132, 24);
			this.lblempresa.TabIndex = 10;
			this.label6.Location = new Point(405, 18);
			this.label6.Name = "label6";
			this.label6.Size = new Size(54, 25);
			this.label6.TabIndex = 11;
			this.label6.Text = "Año:";
			this.lblanio.BackColor = Color.FromArgb(192, 192, 255);
			this.lblanio.BorderStyle = BorderStyle.FixedSingle;
			this.lblanio.Location = new Point(464, 21);
			this.lblanio.Name = "lblanio";
			this.lblanio.Size = new Size(76, 21);
			this.lblanio.TabIndex = 12;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(624, 275);
			this.Controls.Add(this.lblanio);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblempresa);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btncancelar);
			this.Controls.Add(this.btngrabar);
			this.Controls.Add(this.txtporcentaje_participacion);
			this.Controls.Add(this.txtnombre);
			this.Controls.Add(this.txtdvr);
			this.Controls.Add(this.txtrut);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "Formsocio";
			this.Text = "Socio";
			this.Load += new EventHandler(this.FormsocioLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
