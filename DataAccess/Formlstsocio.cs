/*
 * Keeps a read-only grid of the f1923socio rows filtered by MainForm.id_empresa() and the year,
 * and lets the user add, change or delete them. The database file is gstrconexion followed by
 * gstrempresa and ".mdb", so every query needs set_conexion and set_empresa first. Each button
 * either opens a Formsocio dialog through pedir_socio, which calls grabar and then listar when the
 * dialog is accepted, or deletes after a confirmation and lists again. The grid is therefore
 * always reloaded from the database after each change.
 */
namespace DataAccess
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Lists the partners (f1923socio) of the company and year it is given, and adds, edits and
	/// deletes them through Formsocio. set_conexion, set_empresa and set_anio come before the form
	/// is shown.
	/// </summary>
	public class Formlstsocio : Form
	{
		private string gstrconexion;

		/// <summary>
		/// Names the .mdb file and fills lblempresa; the SQL filter on empresa uses
		/// MainForm.id_empresa() instead.
		/// </summary>
		private string gstrempresa;

		private string gstranio;

		public Formlstsocio()
		{
			this.InitializeComponent();
		}

		public void set_conexion(string valor)
		{
			this.gstrconexion = valor;
		}

		public void set_empresa(string valor)
		{
			this.lblempresa.Text = valor;
			this.gstrempresa = valor;
		}

		public void set_anio(string valor)
		{
			this.lblanio.Text = valor;
			this.gstranio = valor;
		}

		/// <summary>
		/// Opens a connection for one statement and returns the affected row count. The ? marks
		/// bind by position, so the arguments must follow the order of the marks in strsql.
		/// </summary>
		private int ejecutar(string strsql, params object[] parametros)
		{
			OleDbConnection oconn = new OleDbConnection(this.gstrconexion + this.gstrempresa + ".mdb");
			oconn.Open();
			int filas = SqlHelper.comando(strsql, oconn, parametros).ExecuteNonQuery();
			oconn.Close();
			return filas;
		}

		/// <summary>
		/// The connection is not opened here because OleDbDataAdapter.Fill opens and closes a
		/// closed connection itself. Rebinding DataSource to a new table is how each change shows
		/// in the grid.
		/// </summary>
		public void listar()
		{
			OleDbConnection oconn = new OleDbConnection(this.gstrconexion + this.gstrempresa + ".mdb");
			OleDbCommand ocmd = SqlHelper.comando(" select rut, dvr, nombre, porcentaje_participacion from f1923socio where empresa = ? and anio = ? order by rut ",
			                                      oconn, MainForm.id_empresa(), this.gstranio);
			DataSet ds = new DataSet("tabla");
			new OleDbDataAdapter(ocmd).Fill(ds, "fila");
			this.grd.DataSource = ds.Tables[0];
		}

		/// <summary>
		/// Saves the partner entered in datos: a new row when rut_anterior is empty, otherwise the
		/// row of that RUT.
		/// </summary>
		public void grabar(Formsocio datos, string rut_anterior)
		{
			double porcentaje = Convert.ToDouble(datos.get_porcentaje_participacion());
			if (rut_anterior.Length == 0)
			{
				this.ejecutar("insert into f1923socio (empresa, anio, rut, dvr, nombre, porcentaje_participacion) values (?,?,?,?,?,?)",
				              MainForm.id_empresa(), this.gstranio, datos.get_rut(), datos.get_dvr(), datos.get_nombre(), porcentaje);
			}
			else
			{
				// The four new values come first and the three keys last. rut_anterior finds the
				// row while rut may hold a new value, so a partner's RUT can be changed.
				this.ejecutar("update f1923socio set rut = ?, dvr = ?, nombre = ?, porcentaje_participacion = ? where empresa = ? and anio = ? and rut = ?",
				              datos.get_rut(), datos.get_dvr(), datos.get_nombre(), porcentaje, MainForm.id_empresa(), this.gstranio, rut_anterior);
			}
		}

		public void eliminar(string rut)
		{
			this.ejecutar("delete from f1923socio where empresa = ? and anio = ? and rut = ?", MainForm.id_empresa(), this.gstranio, rut);
		}

		/// <summary>
		/// Reads the column from the row of the current cell; a DBNull value gives "". Callers
		/// return early when CurrentCell is null.
		/// </summary>
		private string celda(string columna)
		{
			return this.grd.Rows[this.grd.CurrentCell.RowIndex].Cells[columna].Value.ToString();
		}

		/// <summary>
		/// Both values are copied so the dialog can show the company and year it edits.
		/// </summary>
		private Formsocio nuevo_socio()
		{
			Formsocio datos = new Formsocio();
			datos.set_empresa(this.gstrempresa);
			datos.set_anio(this.gstranio);
			return datos;
		}

		/// <summary>
		/// Shows the partner dialog and, when accepted, saves it (see grabar) and lists again.
		/// </summary>
		private void pedir_socio(Formsocio datos, string rut_anterior)
		{
			datos.ShowDialog();
			// Formsocio hides itself instead of closing, after which Mono leaves this form
			// disabled.
			this.Enabled = true;
			// A cancelled dialog leaves both the table and the grid unchanged.
			if (datos.get_ok())
			{
				this.grabar(datos, rut_anterior);
				this.listar();
			}
		}

		private void FormlstsocioLoad(object sender, EventArgs e)
		{
			try
			{
				this.listar();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void BtnagregarClick(object sender, EventArgs e)
		{
			try
			{
				// The empty rut_anterior makes grabar insert instead of update.
				this.pedir_socio(this.nuevo_socio(), "");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void BtnmodificarClick(object sender, EventArgs e)
		{
			if (this.grd.CurrentCell == null) { return; }
			try
			{
				Formsocio datos = this.nuevo_socio();
				datos.set_rut(this.celda("rut"));
				datos.set_dvr(this.celda("dvr"));
				datos.set_nombre(this.celda("nombre"));
				datos.set_porcentaje_participacion(this.celda("porcentaje_participacion"));
				// The current RUT goes in as rut_anterior, so the row is still found if the user
				// edits the RUT in the dialog.
				this.pedir_socio(datos, this.celda("rut"));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void BtneliminarClick(object sender, EventArgs e)
		{
			if (this.grd.CurrentCell == null) { return; }
			try
			{
				// Deletes and reloads only on Yes.
				if (MessageBox.Show("¿Desea eliminar el socio " + this.celda("nombre") + "?", "Socios", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.eliminar(this.celda("rut"));
					this.listar();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void BtncerrarClick(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Windows Forms Designer generated code
		private Label label4;
		private Label lblempresa;
		private Label label6;
		private Label lblanio;
		private DataGridView grd;
		private Button btnagregar;
		private Button btnmodificar;
		private Button btneliminar;
		private Button btncerrar;

		/// <summary>
		/// FullRowSelect with ReadOnly means the row of CurrentCell is the selected partner that
		/// celda reads.
		/// </summary>
		private void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.lblempresa = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblanio = new System.Windows.Forms.Label();
			this.grd = new System.Windows.Forms.DataGridView();
			this.btnagregar = new System.Windows.Forms.Button();
			this.btnmodificar = new System.Windows.Forms.Button();
			this.btneliminar = new System.Windows.Forms.Button();
			this.btncerrar = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
			this.SuspendLayout();
			this.label4.Location = new System.Drawing.Point(12, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 20);
			this.label4.Text = "Empresa";
			this.lblempresa.Location = new System.Drawing.Point(75, 12);
			this.lblempresa.Name = "lblempresa";
			this.lblempresa.Size = new System.Drawing.Size(250, 20);
			this.label6.Location = new System.Drawing.Point(340, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 20);
			this.label6.Text = "Año:";
			this.lblanio.Location = new System.Drawing.Point(380, 12);
			this.lblanio.Name = "lblanio";
			this.lblanio.Size = new System.Drawing.Size(60, 20);
			this.grd.AllowUserToAddRows = false;
			this.grd.ReadOnly = true;
			this.grd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grd.Location = new System.Drawing.Point(12, 40);
			this.grd.Name = "grd";
			this.grd.Size = new System.Drawing.Size(560, 250);
			this.btnagregar.Location = new System.Drawing.Point(12, 300);
			this.btnagregar.Name = "btnagregar";
			this.btnagregar.Size = new System.Drawing.Size(100, 28);
			this.btnagregar.Text = "Agregar";
			this.btnagregar.Click += new System.EventHandler(this.BtnagregarClick);
			this.btnmodificar.Location = new System.Drawing.Point(122, 300);
			this.btnmodificar.Name = "btnmodificar";
			this.btnmodificar.Size = new System.Drawing.Size(100, 28);
			this.btnmodificar.Text = "Modificar";
			this.btnmodificar.Click += new System.EventHandler(this.BtnmodificarClick);
			this.btneliminar.Location = new System.Drawing.Point(232, 300);
			this.btneliminar.Name = "btneliminar";
			this.btneliminar.Size = new System.Drawing.Size(100, 28);
			this.btneliminar.Text = "Eliminar";
			this.btneliminar.Click += new System.EventHandler(this.BtneliminarClick);
			this.btncerrar.Location = new System.Drawing.Point(472, 300);
			this.btncerrar.Name = "btncerrar";
			this.btncerrar.Size = new System.Drawing.Size(100, 28);
			this.btncerrar.Text = "Cerrar";
			this.btncerrar.Click += new System.EventHandler(this.BtncerrarClick);
			this.ClientSize = new System.Drawing.Size(584, 340);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblempresa);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblanio);
			this.Controls.Add(this.grd);
			this.Controls.Add(this.btnagregar);
			this.Controls.Add(this.btnmodificar);
			this.Controls.Add(this.btneliminar);
			this.Controls.Add(this.btncerrar);
			this.Name = "Formlstsocio";
			this.Text = "Mantenedor de Socios";
			this.Load += new System.EventHandler(this.FormlstsocioLoad);
			((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
