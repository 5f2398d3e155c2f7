/*
 * Dialog for one dj1938det row. agregar_1938 inserts it under a new nro, and modificar_1938 reuses
 * the same controls to load an existing row in cargar and to update it in grabar. Load binds the
 * operation-type list from dj1938tip_ope and then calls cargar. GRABAR opens one connection and
 * calls the virtual grabar, which sets bok and closes the dialog only if grabar succeeds. valores
 * builds the value list for both statements: type, date text, then c1 to c19. Both the insert and
 * the update depend on that order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DataAccess
{
	/// <summary>
	/// Adds one dj1938det row for the year: operation type (dj1938tip_ope), registration date and
	/// the amounts c1 to c19, under the next nro of the year. set_conexion, set_empresa and set_anio
	/// come before the form is shown; get_ok tells whether a row was saved.
	/// </summary>
	public class agregar_1938 : Form
	{
		/// <summary>
		/// Protected so that modificar_1938 builds the same connection and uses the same filter.
		/// </summary>
		protected string gstrconexion;
		protected string gstrempresa;
		protected string gstranio;
		/// <summary>
		/// Set only after grabar returns without an exception; Cancel or closing the window leaves
		/// it false.
		/// </summary>
		bool bok=false;

		// Captions of c1 to c19, as the grid of Mantenedor1938 shows them.
		static readonly string[] conceptos = {
			"CONTROL", "RENTAS ATRIBUIDAS PROPIAS", "DIFERENCIA ENTRE DEPRECIACIÓN ACELERADA Y NORMAL",
			"RENTAS EXENTAS DE IGC Y/O IA", "INGRESOS NO RENTA", "OTRAS RENTAS PERCIBIDAS DESDE 14 TER A) O 14 C) N°S 1 y 2",
			"RENTAS PROVENIENTES DEL REGISTRO RAP", "RENTAS HASTA EL 31.12.83 Y UTILIDADES CON ISFUT",
			"SIN DERECHO A DEVOLUCIÓN", "CON DERECHO A DEVOLUCIÓN", "CON DERECHO A DEVOLUCIÓN ACUMULADO",
			"SIN DERECHO A DEVOLUCIÓN ACUMULADO", "CRÉDITO TOTAL DISPONIBLE CONTRA IMPUESTOS FINALES",
			"CRÉDITO POR IMPUESTO TASA ADICIONAL EX. ART. 21 LIR", "SALDO TOTAL DE UTILIDADES TRIBUTABLES (STUT)",
			"SIN DERECHO A CRÉDITO", "CON DERECHO A CRÉDITO POR IDPC VOLUNTARIO",
			"CON CRÉDITO POR IDPC ACUMULADOS HASTA EL 31.12.2016", "CON CRÉDITO POR IDPC ACUMULADOS DESDE EL 01.01.2017" };

		public agregar_1938()
		{
			InitializeComponent();
		}
		public bool get_ok()
		{
			return bok;
		}
		public void set_conexion(string valor)
		{
			gstrconexion=valor;
		}
		public void set_empresa(string valor)
		{
			gstrempresa=valor;
			lblempresa.Text=valor;
		}
		public void set_anio(string valor)
		{
			gstranio=valor;
			txtAno.Text=valor;
		}

		/// <summary>
		/// Returns a new connection that is not open; each caller opens and closes it.
		/// </summary>
		protected OleDbConnection conexion()
		{
			return new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
		}

		void Agregar_1938Load(object sender, EventArgs e)
		{
			try
			{
				// The display text is "(id)" followed by the description; Cstr is the Access SQL
				// conversion to text.
				string strsql=" select id_tipo_operacion, '(' + Cstr(id_tipo_operacion) + ')' + descripcion as descripcion from dj1938tip_ope order by id_tipo_operacion ";
				DataSet ds=SqlHelper.query2(strsql,conexion(),null);
				tipo_operacion.DisplayMember="descripcion";
				tipo_operacion.ValueMember="id_tipo_operacion";
				tipo_operacion.DataSource=ds.Tables[0];
				// Must run after DataSource is set, so that modificar_1938.cargar can select the
				// stored type by value.
				cargar();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>Fills the dialog before it shows; a new row starts empty.</summary>
		protected virtual void cargar()
		{
		}

		/// <summary>The next nro of the company and year: the largest plus one, or 1.</summary>
		public string siguiente_nro(OleDbConnection oconn)
		{
			// IIf and IsNull turn the NULL MAX of an empty year into 0, so the first row gets 1.
			// Existing nros 1, 2 and 5 give 6, so gaps are not reused. The query runs on the
			// connection that the insert then uses.
			OleDbCommand ocmd=SqlHelper.comando(" select IIf(IsNull(MAX(nro)), 0, Max(nro) ) + 1 AS maxid from dj1938det where empresa = ? and anio = ? ",
			                          oconn, MainForm.id_empresa(), gstranio);
			OleDbDataReader odr=ocmd.ExecuteReader();
			// Stays "1" only if the reader returns no row.
			string strnro="1";
			while (odr.Read()) strnro=odr["maxid"].ToString();
			odr.Close();
			return strnro;
		}

		/// <summary>Operation type, registration date (dd-MM-yyyy) and c1 to c19 (empty is 0).</summary>
		protected object[] valores()
		{
			// 2 + 19 = 21 values.
			object[] salida=new object[2+C.Length];
			salida[0]=tipo_operacion.SelectedValue;
			// The invariant culture keeps the stored text independent of the machine's date
			// settings; modificar_1938.cargar parses the same pattern.
			salida[1]=fecha_registro.Value.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);
			for (int i=0;i<C.Length;i++)
			{
				long monto;
				// Any text that long.TryParse rejects, such as "1.5", is stored as 0, not only
				// empty text.
				if (!long.TryParse(C[i].Text.Trim(), out monto))
					monto=0;
				salida[2+i]=monto;
			}
			return salida;
		}

		protected virtual void grabar(OleDbConnection oconn)
		{
			object[] datos=valores();
			// 3 keys plus 21 values give 24, one for each ? mark of the insert.
			object[] parametros=new object[3+datos.Length];
			parametros[0]=MainForm.id_empresa();
			parametros[1]=gstranio;
			parametros[2]=siguiente_nro(oconn);
			datos.CopyTo(parametros,3);
			string strsql="insert into dj1938det(empresa,anio,nro,id_tipo_operacion,fecha_registro,c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17,c18,c19)"+
				" values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
			SqlHelper.comando(strsql,oconn,parametros).ExecuteNonQuery();
		}

		void GRABARClick(object sender, EventArgs e)
		{
			// Checked before any database work, so no row is written without an operation type.
			if (tipo_operacion.SelectedValue==null)
			{
				MessageBox.Show("Seleccione el tipo de operación");
				return;
			}
			try
			{
				OleDbConnection oconn=conexion();
				oconn.Open();
				grabar(oconn);
				oconn.Close();
				// If grabar throws, the message is shown and the dialog stays open with bok false.
				bok=true;
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		void BtncancelarClick(object sender, EventArgs e)
		{
			Close();
		}

		#region Windows Forms Designer generated code
		protected Label lblempresa;
		protected TextBox txtAno;
		protected ComboBox tipo_operacion;
		protected DateTimePicker fecha_registro;
		/// <summary>
		/// Index i holds the box for column c(i+1); the boxes are created in the
		/// InitializeComponent loop.
		/// </summary>
		protected TextBox[] C=new TextBox[19];
		Button GRABAR;
		Button btncancelar;

		private void InitializeComponent()
		{
			this.lblempresa = new System.Windows.Forms.Label();
			this.txtAno = new System.Windows.Forms.TextBox();
			this.tipo_operacion = new System.Windows.Forms.ComboBox();
			this.fecha_registro = new System.Windows.Forms.DateTimePicker();
			this.GRABAR = new System.Windows.Forms.Button();
			this.btncancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.Controls.Add(etiqueta("Empresa", 12, 15, 70));
			this.lblempresa.Location = new System.Drawing.Point(85, 15);
			this.lblempresa.Size = new System.Drawing.Size(200, 20);
			this.lblempresa.Name = "lblempresa";
			this.Controls.Add(etiqueta("Año", 300, 15, 40));
			this.txtAno.Location = new System.Drawing.Point(345, 12);
			this.txtAno.Size = new System.Drawing.Size(60, 20);
			this.txtAno.Name = "txtAno";
			this.txtAno.ReadOnly = true;
			this.Controls.Add(etiqueta("Tipo operación", 12, 45, 100));
			this.tipo_operacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tipo_operacion.Location = new System.Drawing.Point(115, 42);
			this.tipo_operacion.Size = new System.Drawing.Size(330, 21);
			this.tipo_operacion.Name = "tipo_operacion";
			this.Controls.Add(etiqueta("Fecha registro", 470, 45, 100));
			this.fecha_registro.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.fecha_registro.Location = new System.Drawing.Point(575, 42);
			this.fecha_registro.Size = new System.Drawing.Size(110, 20);
			this.fecha_registro.Name = "fecha_registro";
			// c1 to c10 on the left, c11 to c19 on the right.
			for (int i = 0; i < this.C.Length; i++)
			{
				int x = i < 10 ? 12 : 480;
				int y = 80 + (i % 10) * 26;
				this.Controls.Add(etiqueta("C" + (i + 1) + " " + conceptos[i], x, y + 3, 330));
				this.C[i] = new System.Windows.Forms.TextBox();
				this.C[i].Name = "C" + (i + 1);
				this.C[i].Location = new System.Drawing.Point(x + 335, y);
				this.C[i].Size = new System.Drawing.Size(120, 20);
				this.C[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.Controls.Add(this.C[i]);
			}
			this.GRABAR.Location = new System.Drawing.Point(660, 350);
			this.GRABAR.Size = new System.Drawing.Size(120, 28);
			this.GRABAR.Name = "GRABAR";
			this.GRABAR.Text = "GRABAR";
			this.GRABAR.Click += new System.EventHandler(this.GRABARClick);
			this.btncancelar.Location = new System.Drawing.Point(800, 350);
			this.btncancelar.Size = new System.Drawing.Size(120, 28);
			this.btncancelar.Name = "btncancelar";
			this.btncancelar.Text = "Cancelar";
			this.btncancelar.Click += new System.EventHandler(this.BtncancelarClick);
			this.ClientSize = new System.Drawing.Size(950, 395);
			this.Controls.Add(this.lblempresa);
			this.Controls.Add(this.txtAno);
			this.Controls.Add(this.tipo_operacion);
			this.Controls.Add(this.fecha_registro);
			this.Controls.Add(this.GRABAR);
			this.Controls.Add(this.btncancelar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "agregar_1938";
			this.Text = "Registro DJ1938";
			this.Load += new System.EventHandler(this.Agregar_1938Load);
			this.ResumeLayout(false);
		}

		static Label etiqueta(string texto, int x, int y, int ancho)
		{
			Label label = new Label();
			label.Text = texto;
			label.Location = new System.Drawing.Point(x, y);
			label.Size = new System.Drawing.Size(ancho, 20);
			label.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			return label;
		}
		#endregion
	}

	/// <summary>
	/// The dj1938det row whose nro set_nro gives, loaded into the dialog of agregar_1938 and
	/// updated on GRABAR.
	/// </summary>
	public class modificar_1938 : agregar_1938
	{
		/// <summary>
		/// Must be set before the dialog is shown, because cargar reads it during Load.
		/// </summary>
		string gstrnro;

		public void set_nro(string valor)
		{
			gstrnro=valor;
		}

		protected override void cargar()
		{
			this.Text="Modificar Registro DJ1938 N° "+gstrnro;
			OleDbConnection oconn=conexion();
			oconn.Open();
			OleDbDataReader odr=SqlHelper.comando(" select * from dj1938det where empresa = ? and anio = ? and nro = ? ", oconn,
			                            MainForm.id_empresa(), gstranio, gstrnro).ExecuteReader();
			// If no row matches, the controls keep their empty state. A stored date that is not in
			// dd-MM-yyyy form makes ParseExact throw, and the Load handler shows the message.
			while (odr.Read())
			{
				// Works because Load binds the list before it calls cargar.
				tipo_operacion.SelectedValue=Convert.ToInt64(odr["id_tipo_operacion"]);
				fecha_registro.Value=DateTime.ParseExact(odr["fecha_registro"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
				for (int i=0;i<C.Length;i++)
					C[i].Text=odr["c"+(i+1)].ToString();
			}
			odr.Close();
			oconn.Close();
		}

		protected override void grabar(OleDbConnection oconn)
		{
			object[] datos=valores();
			object[] parametros=new object[datos.Length+3];
			// The order is the reverse of the insert: the 21 values fill the SET list and the
			// three keys go last for WHERE. nro itself is never changed.
			datos.CopyTo(parametros,0);
			parametros[datos.Length]=MainForm.id_empresa();
			parametros[datos.Length+1]=gstranio;
			parametros[datos.Length+2]=gstrnro;
			string strsql="update dj1938det set id_tipo_operacion=?, fecha_registro=?, c1=?, c2=?, c3=?, c4=?, c5=?, c6=?, c7=?, c8=?, c9=?, c10=?,"+
				" c11=?, c12=?, c13=?, c14=?, c15=?, c16=?, c17=?, c18=?, c19=? where empresa = ? and anio = ? and nro = ?";
			SqlHelper.comando(strsql,oconn,parametros).ExecuteNonQuery();
		}
	}
}
