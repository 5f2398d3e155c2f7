/*
 * A Windows Forms screen that lists the detail rows of table dj1938det from a per-company Access
 * database, opens dialogs to add or edit them, deletes them, and exports them to Excel workbooks
 * built from XML templates. The caller sets the connection prefix, the company and the year
 * through the set_ methods before showing the form. Load then builds a 25-column string table,
 * binds it to the grid and calls listar, and every add, edit or delete calls listar again. The
 * export methods read a template, fill in the company and accountant placeholders, append one
 * Excel XML row per detail record and replace the total placeholders with column sums.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DataAccess;
using System.Xml;
using System.Security;

namespace fenbebex
{
	/// <summary>
	/// Each database call opens a new OleDbConnection to gstrconexion + gstrempresa + ".mdb", so no
	/// connection is kept open between calls.
	/// </summary>
	public class Mantenedor1938 : Form
	{
		
		/// <summary>
		/// Backing table of the grid, with 25 string columns, created in Load and refilled by
		/// listar; it stays null until Load runs, so listar cannot run before that.
		/// </summary>
		private DataTable otabla;
		/// <summary>
		/// Connection-string prefix; the company value and ".mdb" are appended to it, so it must
		/// end exactly where the database file name begins.
		/// </summary>
		public string gstrconexion;
		public string gstrempresa;
		/// <summary>
		/// Year filter for listar and the exports; listar reads its Length, so it must be non-null
		/// before the form loads, and an empty value lists all years.
		/// </summary>
		public string gstranio;
		private SaveFileDialog dlg2;
		private Button btnExcelRentas;
		private Button btnAgregarSaldo;
		private SaveFileDialog dlg;
		private Button btnExcelDJ1938;
		private Button btnEliminar;
		private Button btnModificar;
		private Button btnAgregar;
		private Label label4;
		private Label lblempresa;
		private Label label6;
		private Label lblanio;
		private DataGridView grd;
		public string ruta_pdf="";

        System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; the grid is filled in Load, so set_conexion, set_empresa and
		/// set_anio must be called before the form is shown.
		/// </summary>
		public Mantenedor1938()
		{
			InitializeComponent();
		}
		
		
		public void set_conexion(string valor)
        {
            this.gstrconexion = valor;
        }
        public string get_empresa()
        {
            return lblempresa.Text;
        }
        /// <summary>
        /// Stores the company both as the label text, which the add and edit dialogs receive, and
        /// in gstrempresa, which names the database file, so the two stay in step.
        /// </summary>
        public void set_empresa(string valor)
        {
            lblempresa.Text = valor;
            gstrempresa = valor;
        }
        public string get_anio()
        {
            return lblanio.Text;
        }
        /// <summary>
        /// Keeps the label and gstranio equal; an empty string here makes listar show every year.
        /// </summary>
        public void set_anio(string valor)
        {
            lblanio.Text = valor;
            gstranio = valor;
        }

        /// <summary>
        /// Builds the display table, binds it, then fills it; an exception from any step is shown
        /// as a message box.
        /// </summary>
        private void Mantenedor1938Load(object sender, EventArgs e)
        {
            try
            {

                DataSet oDataSet = new DataSet();

                //Creamos las tablas que se cargaran en los datagrids


                otabla = new DataTable("tabla");
                // Every column is typed as string because listar copies each value with ToString,
                // so amounts and dates show as the stored text.
                otabla.Columns.Add("anio", System.Type.GetType("System.String"));
                otabla.Columns.Add("nro", System.Type.GetType("System.String"));
                otabla.Columns.Add("tipo operacion", System.Type.GetType("System.String"));
                otabla.Columns.Add("fecha registro", System.Type.GetType("System.String"));
                otabla.Columns.Add("tasa efectiva", System.Type.GetType("System.String"));
                otabla.Columns.Add("CONTROL", System.Type.GetType("System.String"));
                otabla.Columns.Add("RENTAS AFECTAS IMPUESTOS (RAI)", System.Type.GetType("System.String"));
                otabla.Columns.Add("RENTAS ATRIBUIDAS PROPIAS ", System.Type.GetType("System.String"));
                otabla.Columns.Add("DIFERENCIA ENTRE DEPRECIACIÓN ACELERADA Y NORMAL", System.Type.GetType("System.String"));
                otabla.Columns.Add("RENTAS EXENTAS DE IMPUESTO GLOBAL COMPLEMENTARIO (IGC) Y/O ADICIONAL (IA)", System.Type.GetType("System.String"));
                otabla.Columns.Add("INGRESOS NO RENTA", System.Type.GetType("System.String"));
                otabla.Columns.Add("OTRAS RENTAS PERCIBIDAS DESDE 14 TER LETRA A) O 14 LETRA C) N°S 1 y 2", System.Type.GetType("System.String"));
                otabla.Columns.Add("RENTAS PROVENIENTES DEL REGISTRO RAP", System.Type.GetType("System.String"));
                otabla.Columns.Add("RENTAS GENERADAS HASTA EL 31.12.83 Y UTILIDADES AFECTADAS CON ISFUT", System.Type.GetType("System.String"));
                otabla.Columns.Add("SIN DERECHO A DEVOLUCIÓN", System.Type.GetType("System.String"));
                otabla.Columns.Add("CON DERECHO A DEVOLUCIÓN", System.Type.GetType("System.String"));
                otabla.Columns.Add("CON DERECHO A DEVOLUCIÓN ACUMULADO", System.Type.GetType("System.String"));
                // The trailing period keeps this name distinct from the earlier "SIN DERECHO A
                // DEVOLUCIÓN" column; DataTable column names must be unique, and a repeat would
                // throw DuplicateNameException before the grid is bound.
                otabla.Columns.Add("SIN DERECHO A DEVOLUCIÓN.", System.Type.GetType("System.String"));
                otabla.Columns.Add("CREDITO TOTAL DISPONIBLE CONTRA IMPUESTOS FINALES (ARTS. 41 A) Y 41 C) DE LA LIR)", System.Type.GetType("System.String"));
                otabla.Columns.Add("CREDITO POR IMPUESTO TASA ADICIONAL EX. ART. 21 LIR.", System.Type.GetType("System.String"));
                otabla.Columns.Add("SALDO TOTAL DE UTILIDADES TRIBUTABLES (STUT)", System.Type.GetType("System.String"));
                otabla.Columns.Add("SIN DERECHO A CREDITO", System.Type.GetType("System.String"));
                otabla.Columns.Add("CON DERECHO A CREDITO POR IDPC VOLUNTARIO", System.Type.GetType("System.String"));
                otabla.Columns.Add("CON CREDITO POR IDPC ACUMULADOS HASTA EL 31.12.2016", System.Type.GetType("System.String"));
                otabla.Columns.Add("CON CREDITO POR IDPC ACUMULADOS CONTAR DEL 0 1.01.2017", System.Type.GetType("System.String"));

                oDataSet.Tables.Add(otabla);

                // Binding through the DataSet with DataMember "tabla" makes the grid generate one
                // column per otabla column in the same order, and the widths set below by index
                // rely on that order.
                this.grd.DataSource = oDataSet;
                this.grd.DataMember = "tabla";

                // Widths go by position: 0 is the year, 1 the number, 2 the wide operation
                // description; adding or reordering otabla columns shifts every width below.
                grd.Columns[0].Width = 80;
                grd.Columns[1].Width = 30;
                grd.Columns[2].Width = 250;
                grd.Columns[3].Width = 80;
                grd.Columns[4].Width = 80;
                grd.Columns[5].Width = 80;
                grd.Columns[6].Width = 80;
                grd.Columns[7].Width = 80;
                grd.Columns[8].Width = 80;
                grd.Columns[9].Width = 80;
                grd.Columns[10].Width = 80;
                grd.Columns[11].Width = 80;
                grd.Columns[12].Width = 80;
                grd.Columns[13].Width = 80;
                grd.Columns[14].Width = 80;
                grd.Columns[15].Width = 80;
                grd.Columns[16].Width = 80;
                grd.Columns[17].Width = 80;
                grd.Columns[18].Width = 80;
                grd.Columns[19].Width = 80;
                grd.Columns[20].Width = 80;
                grd.Columns[21].Width = 80;
                grd.Columns[22].Width = 80;
                grd.Columns[23].Width = 80;
                grd.Columns[24].Width = 80;



                // Rows are loaded only after the grid columns exist and have their widths; a null
                // gstranio or a database that cannot be opened ends up in the catch below.
                this.listar();
            }
            catch ( Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Reloads the grid with every detail row, joined to its header's tasa_efectiva and ordered
        /// by operation type, filtered by year when gstranio is not empty.
        /// </summary>
        public void listar()
        {

            // The select returns 25 fields in this order: anio, nro, a text built as "(id)" plus
            // the first matching dj1938tip_ope description, fecha_registro and tasa_efectiva, then
            // c1 to c20 at positions 5 to 24; the copy loop below reads them by these positions.
            string strselect = " select det.anio,det.nro,  '(' + Cstr(det.id_tipo_operacion) + ')' + ( select top 1 descripcion from dj1938tip_ope ope where ope.id_tipo_operacion = det.id_tipo_operacion ) as tipo_operacion, det.fecha_registro as fecha_formato, cab.tasa_efectiva as tasa_efectiva ";

                  strselect += ",det.c1,det.c2,det.c3,det.c4,det.c5,det.c6,det.c7,det.c8,det.c9,det.c10,det.c11,det.c12,det.c13,det.c14,det.c15,det.c16,det.c17,det.c18,det.c19 ,det.c20 ";

            // The left join keeps detail rows that have no dj1938cab header for the same empresa
            // and anio; their tasa_efectiva comes back as DBNull and shows as an empty string.
            strselect += " from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";


            // The always-true condition lets the optional year clause begin with "and" whether or
            // not it is added.
            strselect += " where 1=1  ";

            // OleDb binds "?" markers by position, not by name, so the year parameter is added
            // under the same condition as its marker and the counts stay matched.
            if (gstranio.Length>0) strselect=strselect + " and det.anio= ? ";
            

            strselect += " order by det.id_tipo_operacion ";
            // Clearing first makes each call a full reload, so refreshing after an add, edit or
            // delete does not duplicate rows.
            this.otabla.Clear();
            
            // The database file is chosen per company: a prefix that ends in a folder path plus
            // company "ABC" opens ABC.mdb in that folder.
            OleDbConnection cn = new OleDbConnection(this.gstrconexion + this.gstrempresa + ".mdb");

            OleDbCommand cmdlistar = new OleDbCommand(strselect, cn);
            if (gstranio.Length > 0) cmdlistar.Parameters.AddWithValue("@anio", gstranio);

            DataSet dt = new DataSet();
            OleDbDataAdapter adaptador = new OleDbDataAdapter(cmdlistar);
            // Fill opens the closed connection itself and closes it again afterwards, so no
            // explicit Open is needed here.
            adaptador.Fill(dt);
            
            // Each value is copied as text; a DBNull field becomes an empty string through
            // ToString.
            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
            {

                DataRow fila = otabla.NewRow();
                fila[0] = dt.Tables[0].Rows[i][0].ToString();
                fila[1] = dt.Tables[0].Rows[i][1].ToString();
                fila[2] = dt.Tables[0].Rows[i][2].ToString();
                fila[3] = dt.Tables[0].Rows[i][3].ToString();
                fila[4] = dt.Tables[0].Rows[i][4].ToString();
                fila[5] = dt.Tables[0].Rows[i][5].ToString();
                // The column after CONTROL (c1) takes c20 from position 24, so each later grid
                // column reads one position earlier: grid column 7 gets c2 from position 6, and so
                // on up to grid column 24, which gets c19 from position 23.
                fila[6] = dt.Tables[0].Rows[i][24].ToString(); //c20
                fila[7] = dt.Tables[0].Rows[i][6].ToString();
                fila[8] = dt.Tables[0].Rows[i][7].ToString();
                fila[9] = dt.Tables[0].Rows[i][8].ToString();
                fila[10] = dt.Tables[0].Rows[i][9].ToString();
                fila[11] = dt.Tables[0].Rows[i][10].ToString();
                fila[12] = dt.Tables[0].Rows[i][11].ToString();
                fila[13] = dt.Tables[0].Rows[i][12].ToString();
                fila[14] = dt.Tables[0].Rows[i][13].ToString();
                fila[15] = dt.Tables[0].Rows[i][14].ToString();
                fila[16] = dt.Tables[0].Rows[i][15].ToString();
                fila[17] = dt.Tables[0].Rows[i][16].ToString();
                fila[18] = dt.Tables[0].Rows[i][17].ToString();
                fila[19] = dt.Tables[0].Rows[i][18].ToString();
                fila[20] = dt.Tables[0].Rows[i][19].ToString();

                fila[21] = dt.Tables[0].Rows[i][20].ToString();
                fila[22] = dt.Tables[0].Rows[i][21].ToString();
                fila[23] = dt.Tables[0].Rows[i][22].ToString();
                fila[24] = dt.Tables[0].Rows[i][23].ToString();

                otabla.Rows.Add(fila);
            }


            cn.Close();

        }

        /// <summary>
        /// Returns the node's inner text, or an empty string when the node is null; with tipo "n"
        /// an empty result becomes "0", so a missing numeric element reads as zero, while any other
        /// tipo leaves it empty.
        /// </summary>
        public static string nodo_texto(XmlNode  nodo, string tipo)
        {

            string strvalor = "";
            
            if (null != nodo ) strvalor = nodo.InnerText;
            if (tipo == "n" && strvalor =="") strvalor="0";
            return strvalor;

        }
        void GrdCellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        void Label6Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the add dialog modally with the form's year, the connection prefix and the company
        /// text from lblempresa; the grid reloads only when get_ok reports success, and an
        /// exception from the dialog or the reload is shown as a message.
        /// </summary>
        void BtnAgregarClick(object sender, EventArgs e)
        {
            try
            {
                agregar_1938 form = new agregar_1938();
                form.set_anio(this.gstranio);
                form.set_conexion(this.gstrconexion);
                form.set_empresa(this.lblempresa.Text);
                form.ShowDialog();

                if (form.get_ok()==true )
                {
                    this.listar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show ( ex.Message);
                
            }
        }
        /// <summary>
        /// Edits the record in the row of the current cell: its number from grid column 1 goes to
        /// the modify dialog along with the form's year, connection and company, and the grid
        /// reloads only when the dialog reports success.
        /// </summary>
        void BtnModificarClick(object sender, EventArgs e)
        {
            // With an empty grid there is no current cell, and the click does nothing.
            if (grd.CurrentCell != null && grd.CurrentCell.RowIndex >= 0)
            {
                int index = grd.CurrentCell.RowIndex;
                // Cells 0 and 1 are the year and number columns, which listar always fills with
                // strings, so Value is not null for bound rows.
                string strano = grd.Rows[index].Cells[0].Value.ToString();
                string strnro = grd.Rows[index].Cells[1].Value.ToString();

                modificar_1938 form = new modificar_1938();
                form.set_anio(this.gstranio);
                form.set_conexion(this.gstrconexion);
                form.set_empresa(this.lblempresa.Text);
                form.set_nro(strnro);

                form.ShowDialog();

                if (form.get_ok() == true)
                {
                    this.listar();
                }
            }
        }
        /// <summary>
        /// Deletes the record in the selected row, identified by its year and number together with
        /// an empresa value fixed at 1 in the statement, after the user confirms.
        /// </summary>
        void BtnEliminarClick(object sender, EventArgs e)
        {
            if (grd.CurrentCell != null && grd.CurrentCell.RowIndex >= 0)
            {
                int index = grd.CurrentCell.RowIndex;
                string strano = grd.Rows[index].Cells[0].Value.ToString();
                string strnro = grd.Rows[index].Cells[1].Value.ToString();

                // Nothing is deleted unless the user answers Yes to the prompt that names the
                // record number.
                if (MessageBox.Show("Esta seguro que desea eliminar el registro: " + strnro, "Eliminar Registro", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    OleDbConnection cn = new OleDbConnection(this.gstrconexion + gstrempresa + ".mdb");
                    cn.Open();

                    string strsql = "DELETE from dj1938det  where anio= ? and nro= ? and empresa=1 ";

                    OleDbCommand cmdeliminar = new OleDbCommand(strsql, cn);
                    // Parameters must be added in the order of the "?" markers: year first, then
                    // number.
                    cmdeliminar.Parameters.AddWithValue("@anio", strano);
                    cmdeliminar.Parameters.AddWithValue("@nro", strnro);
                    cmdeliminar.ExecuteNonQuery();
                    
                    cn.Close();
                    // Reloading afterwards removes the deleted row from the grid.
                    this.listar();

                }

            }
        }
        /// <summary>
        /// Asks for an .xls target, then builds the workbook with DJ_1938 from the template in the
        /// program directory; the success message and opening the file follow only on an "OK"
        /// result.
        /// </summary>
        void BtnExcelDJ1938Click(object sender, EventArgs e)
        {
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strarchivo = dlg.FileName;
                string strconexion = "";
                strconexion = gstrconexion + gstrempresa + ".mdb";


                // The template name is appended directly to the value of MainForm.id_directorio(),
                // so that value must already end with a path separator.
                string strarchivo_plantilla = MainForm.id_directorio() + "PLANTILLA -DJ1938.xml";

                // The company argument is the literal "1", not gstrempresa, while the database
                // file is still chosen from gstrempresa.
                string resultado = DJ_1938(strconexion, strarchivo, strarchivo_plantilla, "1", this.gstranio);


                if (resultado == "OK")
                {
                    MessageBox.Show( " Archivo DJ Generado ");
                    
                    Process.Start(strarchivo);
                }              

            }
        }
        /// <summary>
        /// Formats integer-like text for display, with "." as the thousands separator and no
        /// decimals. Non-numeric text comes back unchanged, and "0" comes back empty, so zero
        /// amounts print blank. Example: "1234567" parses to 1234567, formats as "1,234,567" under
        /// a culture that groups with commas, and becomes "1.234.567"; a fraction is rounded by the
        /// format, so "1234.6" gives "1.235".
        /// </summary>
        public static string format_numero2(string numero)
        {
     
            string strvalor = "";

            // An empty string fails IsNumeric and is returned as is.
            if (!IsNumeric(numero)) strvalor = numero; else
            {
                if (numero.Length == 0 | numero == "0")
                {
                    strvalor = "";
                }
                else
                {
                    decimal montodisponible = 0;

                     // decimal.Parse uses the current culture, whereas IsNumeric used invariant
                     // rules, so the text has to parse under both.
                     montodisponible = decimal.Parse(numero);
                    


                    //componer la salida

                    strvalor = string.Format("{0:#,##0}", montodisponible);
                    // Swapping commas for periods gives "." grouping when the current culture
                    // groups with commas; under a culture that already groups with periods, the
                    // text is left as it is.
                    strvalor = strvalor.Replace(",", ".");

                    

                }
            }




            return strvalor;
        }
        /// <summary>
        /// Writes the rentas workbook. It loads the template text and fills the company header
        /// placeholders. It sums c1 to c19 over the rows whose id_tipo_operacion is 100 or more,
        /// puts one display-formatted row per detail record of the given company and year at
        /// &lt;aaa/&gt;, then replaces the xc and xwc total placeholders and saves the text as
        /// UTF-8. It returns "OK" on completion, and any failure comes out as an exception.
        /// </summary>
        public string DJ_RRE(string strconexion, string strarchivo, string strarchivo_plantilla, string glbEmpresa, string strano)
        {



            string empresa = glbEmpresa;
            string strarchivo_resultado = "";




            strarchivo_resultado = strarchivo;

            // From here on strarchivo_plantilla holds the template's contents, not its path; all
            // later replacements work on this string, which is written once at the end.
            strarchivo_plantilla = System.IO.File.ReadAllText(strarchivo_plantilla);


            string[] arregloplantilla;

            string strregistro = "";

            // The writer opens before any database work, with append false, so an existing file at
            // the target is truncated at once even though the content is written only at the end.
            StreamWriter fileresultado = new StreamWriter(strarchivo, false, Encoding.UTF8);

            OleDbConnection fbcn = new OleDbConnection(strconexion);
            fbcn.Open();



            //ABRIR LA TABLA DE DATOS DE CONTADOR
            string strrut_profesional = "";

            string strsqlconta = " select rut from  contador  ";
            OleDbCommand fbcmdconta = new OleDbCommand(strsqlconta, fbcn);


            OleDbDataReader reader_conta = fbcmdconta.ExecuteReader();


            // If contador has several rows the last one read wins; with none, the accountant RUT
            // placeholder is replaced by an empty string.
            while (reader_conta.Read())
            {
                strrut_profesional = reader_conta["rut"].ToString();
            }

            //abri la tabla con los datos DE LA EMPRESA
            string strsqlempresa = "";

            strsqlempresa = " select * from admempresa where empresa =  ? ";
            OleDbCommand fbcmdempresa = new OleDbCommand(strsqlempresa, fbcn);
            fbcmdempresa.Parameters.AddWithValue("@empresa", glbEmpresa);

            string strrut = "";
            string strrazon = "";
            string strdomicilio = "";
            string strcomuna = "";
            string strtelefono = "";
            string strcorreo = "";

            string strid_codigo = "";


            strrut = "";
            strrazon = "";
            strdomicilio = "";
            strcomuna = "";
            strtelefono = "";
            strcorreo = "";
            string strProvincia="";

            OleDbDataReader readerempresa = fbcmdempresa.ExecuteReader();
            // Likewise the last matching admempresa row supplies the header values, and strcorreo
            // stays empty.
            while (readerempresa.Read())
            {
                strrut = readerempresa["ruc"].ToString();
                strrazon = readerempresa["n_empresa"].ToString();
                strdomicilio = readerempresa["direccion"].ToString();
                strcomuna = readerempresa["ciudad"].ToString();
                strtelefono = readerempresa["telefonos"].ToString();
                strcorreo = "";
                strProvincia = readerempresa["provincia"].ToString();

            }

            // abrir la tabla dj1938det
            strsqlempresa = "select det.* , cab.tasa_efectiva  from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";
            // The markers are bound in order, empresa first and then anio, matching the two
            // AddWithValue calls below.
            strsqlempresa += " where det.empresa = ?  and det.anio= ? ";
            OleDbCommand fbcmddet = new OleDbCommand(strsqlempresa, fbcn);
            fbcmddet.Parameters.AddWithValue("@empresa", empresa);
            fbcmddet.Parameters.AddWithValue("@anio", strano);
            string strnro = "";
            string strfecha = "";

            //---------CABECERA
            arregloplantilla = System.Text.RegularExpressions.Regex.Split(strarchivo_plantilla, "<xxx/>");

            strregistro = arregloplantilla[0];


            
            


            // Placeholders are replaced everywhere in the template text. Name, address, city and
            // phone go through SecurityElement.Escape, so characters such as & and < stay valid
            // XML, while the RUT and the mail text go in as they are.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rolunico", strrut);
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_razon_social", SecurityElement.Escape(strrazon));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_domicilio", SecurityElement.Escape(strdomicilio));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_comuna", SecurityElement.Escape(strcomuna));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_telefono", SecurityElement.Escape(strtelefono));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_correo", strcorreo);





            //--------CABECERA FIN
            string strh1 = "";
            string strf1 = "";
        
            
            long tx1 = 0;
            long tot01 = 0;
            long tot02 = 0;
            long tot03 = 0;
            long tot04 = 0;
            long tot05 = 0;
            long tot06 = 0;
            long tot07 = 0;
            long tot08 = 0;
            long tot09 = 0;

            long tot10 = 0;
            long tot11 = 0;
            long tot12 = 0;
            long tot13 = 0;
            long tot14 = 0;
            long tot15 = 0;
            long tot16 = 0;
            long tot17 = 0;
            long tot18 = 0;
            long tot19 = 0;

            long id_tipo_operacion = 0;


            tx1 = 1;//contador de filas de detalle


       

            strregistro = "";

            OleDbDataReader reader = fbcmddet.ExecuteReader();
            while (reader.Read())
            {

                
                id_tipo_operacion =System.Convert.ToInt64(reader["id_tipo_operacion"].ToString());
                // Only operation types 100 and up feed the totals, yet every row is still written
                // below. Example: rows with ids 50 and 120 and c1 values 10 and 5 give 5 for xc1,
                // while both rows appear. Each summed value must be integer text, because DBNull
                // gives "" and Convert.ToInt64 then throws FormatException.
                if (id_tipo_operacion >= 100)
                {
                    
                    tot01 = tot01 + System.Convert.ToInt64( reader["c1"].ToString());
                    tot02 = tot02 + System.Convert.ToInt64(reader["c2"].ToString());
                    tot03 = tot03 + System.Convert.ToInt64(reader["c3"].ToString());
                    tot04 = tot04 + System.Convert.ToInt64(reader["c4"].ToString());
                    tot05 = tot05 + System.Convert.ToInt64(reader["c5"].ToString());
                    tot06 = tot06 + System.Convert.ToInt64(reader["c6"].ToString());
                    tot07 = tot07 + System.Convert.ToInt64(reader["c7"].ToString());
                    tot08 = tot08 + System.Convert.ToInt64(reader["c8"].ToString());
                    tot09 = tot09 + System.Convert.ToInt64(reader["c9"].ToString());

                    tot10 = tot10 +   System.Convert.ToInt64(reader["c10"].ToString());
                    tot11 = tot11 +   System.Convert.ToInt64(reader["c11"].ToString());
                    tot12 = tot12 + System.Convert.ToInt64(reader["c12"].ToString());
                    tot13 = tot13 + System.Convert.ToInt64(reader["c13"].ToString());
                    tot14 = tot14 + System.Convert.ToInt64(reader["c14"].ToString());
                    tot15 = tot15 + System.Convert.ToInt64(reader["c15"].ToString());
                    tot16 = tot16 + System.Convert.ToInt64(reader["c16"].ToString());
                    tot17 = tot17 + System.Convert.ToInt64(reader["c17"].ToString());
                    tot18 = tot18 + System.Convert.ToInt64(reader["c18"].ToString());
                    tot19 = tot19 + System.Convert.ToInt64(reader["c19"].ToString());


                }

                
                strnro = reader["nro"].ToString();
                // fecha_dma expects the stored date text in a dd?MM?yyyy layout at least ten
                // characters long; shorter text makes Substring throw.
                strfecha = fecha_dma(reader["fecha_registro"].ToString());
                strid_codigo = reader["id_tipo_operacion"].ToString();
         
                strh1 = reader["c1"].ToString();
                strf1 = reader["c2"].ToString();

                string strc3 = reader["c3"].ToString();
                string strc4 = reader["c4"].ToString();
                string strc5 = reader["c5"].ToString();
                string strc6 = reader["c6"].ToString();
                string strc7 = reader["c7"].ToString();
                string strc8 = reader["c8"].ToString();
                string strc9 = reader["c9"].ToString();
                string strc10 = reader["c10"].ToString();
                string strc11 = reader["c11"].ToString();
                string strc12 = reader["c12"].ToString();
                string strc13 = reader["c13"].ToString();
                string strc14 = reader["c14"].ToString();
                string strc15 = reader["c15"].ToString();

                string strc16 = reader["c16"].ToString();
                string strc17 = reader["c17"].ToString();
                string strc18 = reader["c18"].ToString();
                string strc19 = reader["c19"].ToString();

               
                strid_codigo = reader["id_tipo_operacion"].ToString();

                // Each detail record becomes one spreadsheet row in Excel XML format, built with
                // single-quoted attributes so it can be placed in the template text as is.
                strregistro = strregistro + "<Row ss:AutoFitHeight='0' ss:Height='30'>\n";
                // The first cell starts at column 2 and spans four merged columns. It holds "(id)"
                // and the escaped description from buscar_descripcion_concepto, which opens its
                // own connection for each row.
                strregistro = strregistro + "<Cell ss:Index='2' ss:MergeAcross='3' ss:StyleID='m350156784'><Data  ss:Type='String'>(" + strid_codigo + ")" + SecurityElement.Escape(buscar_descripcion_concepto(strid_codigo)) + "</Data></Cell>\n";
                // Amounts go out as String cells formatted by format_numero2, so zeros show blank
                // and thousands use periods; the order is c1, c2, then c4 through c13.
                strregistro = strregistro + "<Cell ss:StyleID='s148'><Data ss:Type='String'>" + format_numero2(strh1) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strf1) + "</Data></Cell>\n";

                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc4) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc5) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc6) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc7) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc8) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc9) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc10) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc11) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc12) + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc13) + "</Data></Cell>\n";



                // An empty cell sits between c13 and c15, which closes the row.
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'></Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s149'><Data ss:Type='String'>" + format_numero2(strc15) + "</Data></Cell>\n";
                strregistro = strregistro + "</Row>\n";
                
                

                tx1 = tx1 + 1; //contador de filas detalle
            }

            // All accumulated rows replace the single <aaa/> marker; Replace matches ordinally and
            // case-sensitively, so the marker must appear in the template exactly as written.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "<aaa/>", strregistro);


            // Placeholders pair with sums as written: xc1 and xc2 take tot01 and tot02, then xc3
            // to xc9 take tot04 to tot10. The two-digit placeholders use the xwc prefix, so
            // replacing xc1 does not touch text inside them.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc1", format_numero2(tot01.ToString())); // campo 2
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc2", format_numero2(tot02.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc3", format_numero2(tot04.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc4", format_numero2(tot05.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc5", format_numero2(tot06.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc6", format_numero2(tot07.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc7", format_numero2(tot08.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc8", format_numero2(tot09.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xc9", format_numero2(tot10.ToString()));


            // The xwc totals get a leading space before the formatted value, and xwc13 takes
            // tot15.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xwc10", " " + format_numero2(tot11.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xwc11", " " + format_numero2(tot12.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xwc12", " " + format_numero2(tot13.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xwc13", " " + format_numero2(tot15.ToString()));


            // The representative RUT placeholder receives the company's provincia field.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rut_representante", strProvincia);
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rut_profesional", strrut_profesional);




            // The whole filled template is written in one call, after which the writer and the
            // connection are closed.
            fileresultado.WriteLine(strarchivo_plantilla);


            fileresultado.Close();
            fbcn.Close();

            return "OK";
        }
        /// <summary>
        /// Writes the workbook for the visible export button by the same template flow as DJ_RRE,
        /// with these differences: details are ordered by year and number, every row counts toward
        /// the totals, cells hold raw values typed as Number with c20 placed after c1, and totals
        /// go to placeholders p1 to p9 and w10 to w19, the last of which holds the row counter.
        /// </summary>
        public string DJ_1938(string strconexion, string strarchivo, string strarchivo_plantilla, string glbEmpresa, string strano)
        {



            string empresa = glbEmpresa;
            string strarchivo_resultado = "";




            strarchivo_resultado = strarchivo;

            strarchivo_plantilla = System.IO.File.ReadAllText(strarchivo_plantilla);


            string[] arregloplantilla;

            string strregistro = "";

            // As in DJ_RRE, the target is truncated here, before any query runs.
            StreamWriter fileresultado = new StreamWriter(strarchivo, false, Encoding.UTF8);

            OleDbConnection fbcn = new OleDbConnection(strconexion);
            fbcn.Open();



            //ABRIR LA TABLA DE DATOS DE CONTADOR
            string strrut_profesional = "";

            string strsqlconta = " select rut from  contador  ";
            OleDbCommand fbcmdconta = new OleDbCommand(strsqlconta, fbcn);


            OleDbDataReader reader_conta = fbcmdconta.ExecuteReader();


            while (reader_conta.Read())
            {
                strrut_profesional = reader_conta["rut"].ToString();
            }

            //abri la tabla con los datos DE LA EMPRESA
            string strsqlempresa = "";

            strsqlempresa = " select * from admempresa where empresa =  ? ";
            OleDbCommand fbcmdempresa = new OleDbCommand(strsqlempresa, fbcn);
            fbcmdempresa.Parameters.AddWithValue("@empresa", glbEmpresa);

            string strrut = "";
            string strrazon = "";
            string strdomicilio = "";
            string strcomuna = "";
            string strtelefono = "";
            string strcorreo = "";

            string strid_codigo = "";


            strrut = "";
            strrazon = "";
            strdomicilio = "";
            strcomuna = "";
            strtelefono = "";
            strcorreo = "";
            string strProvincia = "";

            OleDbDataReader readerempresa = fbcmdempresa.ExecuteReader();
            while (readerempresa.Read())
            {
                strrut = readerempresa["ruc"].ToString();
                strrazon = readerempresa["n_empresa"].ToString();
                strdomicilio = readerempresa["direccion"].ToString();
                strcomuna = readerempresa["ciudad"].ToString();
                strtelefono = readerempresa["telefonos"].ToString();
                strcorreo = "";
                strProvincia = readerempresa["provincia"].ToString();

            }

            // abrir la tabla dj1938det
            strsqlempresa = "select det.* , cab.tasa_efectiva  from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";
            strsqlempresa += " where det.empresa = ?  and det.anio= ? ";
            // Rows come out by year, then number, which sets their order in the sheet.
            strsqlempresa += "  order by det.anio,det.nro ";
            OleDbCommand fbcmddet = new OleDbCommand(strsqlempresa, fbcn);
            fbcmddet.Parameters.AddWithValue("@empresa", empresa);
            fbcmddet.Parameters.AddWithValue("@anio", strano);
            string strnro = "";
            string strfecha = "";

            //---------CABECERA
            arregloplantilla = System.Text.RegularExpressions.Regex.Split(strarchivo_plantilla, "<xxx/>");

            strregistro = arregloplantilla[0];

            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rolunico", strrut);
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_razon_social", SecurityElement.Escape(strrazon));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_domicilio", SecurityElement.Escape(strdomicilio));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_comuna", SecurityElement.Escape(strcomuna));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_telefono", SecurityElement.Escape(strtelefono));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_correo", strcorreo);



            //--------CABECERA FIN

            string strh1 = "";
            string strf1 = "";

            long tx1 = 0;
            long tot01 = 0;
            long tot02 = 0;
            long tot03 = 0;
            long tot04 = 0;
            long tot05 = 0;
            long tot06 = 0;
            long tot07 = 0;
            long tot08 = 0;
            long tot09 = 0;

            long tot10 = 0;
            long tot11 = 0;
            long tot12 = 0;
            long tot13 = 0;
            long tot14 = 0;
            long tot15 = 0;
            long tot16 = 0;
            long tot17 = 0;
            long tot18 = 0;
            long tot19 = 0;

           

            tx1 = 1;//contador de filas de detalle




            strregistro = "";

            OleDbDataReader reader = fbcmddet.ExecuteReader();
            while (reader.Read())
            {

                // Every row is summed, with no operation-type filter; a DBNull or non-integer
                // value in c1 to c19 throws FormatException, which ends the export before the
                // filled template is written.
                tot01 = tot01 + System.Convert.ToInt64(reader["c1"].ToString());
                tot02 = tot02 + System.Convert.ToInt64(reader["c2"].ToString());
                tot03 = tot03 + System.Convert.ToInt64(reader["c3"].ToString());
                tot04 = tot04 + System.Convert.ToInt64(reader["c4"].ToString());
                tot05 = tot05 + System.Convert.ToInt64(reader["c5"].ToString());
                tot06 = tot06 + System.Convert.ToInt64(reader["c6"].ToString());
                tot07 = tot07 + System.Convert.ToInt64(reader["c7"].ToString());
                tot08 = tot08 + System.Convert.ToInt64(reader["c8"].ToString());
                tot09 = tot09 + System.Convert.ToInt64(reader["c9"].ToString());

                tot10 = tot10 +   System.Convert.ToInt64(reader["c10"].ToString());
                tot11 = tot11 +   System.Convert.ToInt64(reader["c11"].ToString());
                tot12 = tot12 +   System.Convert.ToInt64(reader["c12"].ToString());
                tot13 = tot13 +   System.Convert.ToInt64(reader["c13"].ToString());
                tot14 = tot14 +   System.Convert.ToInt64(reader["c14"].ToString());
                tot15 = tot15 +   System.Convert.ToInt64(reader["c15"].ToString());
                tot16 = tot16 +   System.Convert.ToInt64(reader["c16"].ToString());
                tot17 = tot17 +   System.Convert.ToInt64(reader["c17"].ToString());
                tot18 = tot18 +   System.Convert.ToInt64(reader["c18"].ToString());
                tot19 = tot19 +   System.Convert.ToInt64(reader["c19"].ToString());


                strnro = reader["nro"].ToString();
                strfecha = fecha_dma(reader["fecha_registro"].ToString());
   
                strid_codigo = reader["id_tipo_operacion"].ToString();


                strh1 = reader["c1"].ToString();
                strf1 = reader["c2"].ToString();


                string strc3 = reader["c3"].ToString();
                string strc4 = reader["c4"].ToString();
                string strc5 = reader["c5"].ToString();
                string strc6 = reader["c6"].ToString();
                string strc7 = reader["c7"].ToString();
                string strc8 = reader["c8"].ToString();
                string strc9 = reader["c9"].ToString();
                string strc10 = reader["c10"].ToString();
                string strc11 = reader["c11"].ToString();
                string strc12 = reader["c12"].ToString();
                string strc13 = reader["c13"].ToString();
                string strc14 = reader["c14"].ToString();
                string strc15 = reader["c15"].ToString();

                string strc16 = reader["c16"].ToString();
                string strc17 = reader["c17"].ToString();
                string strc18 = reader["c18"].ToString();
                string strc19 = reader["c19"].ToString();

                string strc20 = reader["c20"].ToString();

                strid_codigo = reader["id_tipo_operacion"].ToString();

                strregistro = strregistro + "<Row ss:AutoFitHeight='0' ss:Height='42'>\n";
                // The id in parentheses is read straight from the reader, and the escaped
                // description follows after a space.
                strregistro = strregistro + "<Cell ss:Index='2' ss:MergeAcross='3' ss:StyleID='m468159120'><Data ss:Type='String'>(" + reader["id_tipo_operacion"].ToString() + ") " + SecurityElement.Escape(buscar_descripcion_concepto(strid_codigo)) + "</Data></Cell>\n";
                // Values go in unformatted, in Number cells, so Excel receives them as numbers; an
                // empty value, possible for c20 since it is not summed, gives an empty Number
                // cell.
                strregistro = strregistro + "<Cell ss:StyleID='s193'><Data ss:Type='Number'>" + strh1 + "</Data></Cell>\n";
                // c20 is in the second amount column, the same place it has in the grid after the
                // CONTROL column.
                strregistro = strregistro + "<Cell ss:StyleID='s194'><Data ss:Type='Number'>" + strc20 + "</Data></Cell>\n";

                strregistro = strregistro + "<Cell ss:StyleID='s195'><Data ss:Type='Number'>" + strf1 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc4 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc5 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc6 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc7 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc8 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc9 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc10 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc11 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc12 + "</Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc13 + "</Data></Cell>\n";
                // As in DJ_RRE, an empty String cell sits between c13 and c15.
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='String'></Data></Cell>\n";
                strregistro = strregistro + "<Cell ss:StyleID='s196'><Data ss:Type='Number'>" + strc15 + "</Data></Cell>\n";
                strregistro = strregistro + "</Row>\n";


                tx1 = tx1 + 1; //contador de filas detalle
            }

            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "<aaa/>", strregistro);


            // p1 takes tot02, and p2 to p9 take tot03 to tot10, each shown through format_numero2,
            // so a zero total prints blank.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p1", format_numero2(tot02.ToString())); // campo 2
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p2", format_numero2(tot03.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p3", format_numero2(tot04.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p4", format_numero2(tot05.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p5", format_numero2(tot06.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p6", format_numero2(tot07.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p7", format_numero2(tot08.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p8", format_numero2(tot09.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "p9", format_numero2(tot10.ToString()));


            // w10 to w12 take tot11 to tot13, and w13 to w18 below take tot14 to tot19.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w10",  format_numero2(tot11.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w11",  format_numero2(tot12.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w12",  format_numero2(tot13.ToString()));

            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w13", format_numero2(tot14.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w14", format_numero2(tot15.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w15", format_numero2(tot16.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w16", format_numero2(tot17.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w17", format_numero2(tot18.ToString()));
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w18", format_numero2(tot19.ToString()));
            // tx1 starts at 1 and gains 1 per row, so w19 shows the row count plus one: three
            // detail rows print "4", and no rows print "1".
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "w19", format_numero2(tx1.ToString()));


            // As in DJ_RRE, the representative RUT placeholder receives the company's provincia
            // field.
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rut_representante", strProvincia);
            strarchivo_plantilla = Remplazar(strarchivo_plantilla, "xxx_rut_profesional", strrut_profesional);




            fileresultado.WriteLine(strarchivo_plantilla);


            fileresultado.Close();
            fbcn.Close();

            return "OK";
        }
        /// <summary>
        /// Rebuilds a dd?MM?yyyy string as yyyyMMdd from the fixed positions 6-9, 3-4 and 0-1; the
        /// separator characters are ignored, and text shorter than ten characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string fecha_amd(string fecha)
        {
            fecha = fecha.Substring(6, 4) + fecha.Substring(3, 2) + fecha.Substring(0, 2);
            return fecha;
        }
        /// <summary>
        /// Keeps day, month and year from their fixed positions and joins them with "/", dropping
        /// anything after the tenth character, such as a time part; shorter text throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string fecha_dma(string fecha)
        {

            fecha = fecha.Substring(0, 2) + "/" + fecha.Substring(3, 2) + "/" + fecha.Substring(6, 4);
            return fecha;
        }
        /// <summary>
        /// Replaces every occurrence using ordinal, case-sensitive matching; the exports call it in
        /// sequence, so a placeholder that is a substring of a later one would be consumed first.
        /// </summary>
        public string Remplazar(string cadena, string busqueda, string reemplazo)
        {

            cadena = cadena.Replace(busqueda, reemplazo);

            return cadena;

        }
     
        /// <summary>
        /// btnAgregarSaldo is created hidden. Errors here are reported with their stack trace.
        /// </summary>
        void BtnAgregarSaldoClick(object sender, EventArgs e)
        {
            try
            {
                // Same modal flow as the add button, with agregar_saldo, passing the year, the
                // connection prefix and the company label text.
                agregar_saldo form = new agregar_saldo();
                form.set_anio(this.gstranio);
                form.set_conexion(this.gstrconexion);
                form.set_empresa(this.lblempresa.Text);
                form.ShowDialog();

                // The grid reloads only when the dialog reports success through get_ok.
                if (form.get_ok() == true)
                {
                    this.listar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " log:" + ex.StackTrace);

            }
        }
        /// <summary>
        /// True when the text converts to a double under invariant rules with NumberStyles.Any,
        /// which accepts a sign, surrounding spaces, parentheses, thousands commas and a period as
        /// decimal point; null converts to an empty string and gives false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            bool isNum;
            double retNum;
            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }
        /// <summary>
        /// Formats a number with "." grouping and "," decimals, keeping the fraction's digits as
        /// stored; a comma in the input is first read as the decimal point. Example: "1234,50"
        /// becomes "1234.50", the fraction 0.50 prints "0.50", dropping "0." leaves "50", and the
        /// result is "1.234,50"; "7.0" leaves "0" and gives "7". Non-numeric text returns
        /// unchanged, and "0" returns "0".
        /// </summary>
        public static string format_numero(string numero)
        {

            try
            {

                numero = numero.Replace(",", ".");

                string strvalor = "";

                if (!IsNumeric(numero)) strvalor = numero; else
                {
                    if (numero.Length == 0 | numero == "0")
                    {
                        strvalor = "0";
                    }
                    else
                    {

                        decimal montodisponible = 0;


                        montodisponible = decimal.Parse(numero, System.Globalization.CultureInfo.InvariantCulture);

                        // Abs keeps the fraction positive, so a negative amount gets no minus sign
                        // in its decimal part.
                        decimal num = System.Math.Abs(montodisponible - System.Math.Truncate(montodisponible));

                        string numerodecimal = num.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace("0.", "");

                        // A zero fraction leaves "0" or "00" after "0." is stripped and is
                        // dropped; any other fraction gets a leading comma.
                        if (numerodecimal != "00" & numerodecimal != "0")
                        {
                            numerodecimal = "," + numerodecimal;
                        }
                        else
                        {
                            numerodecimal = "";
                        }





                        //componer la salida

                        strvalor = string.Format("{0:#,##0}", System.Math.Truncate(montodisponible));

                        // This swap yields "." grouping only when the current culture groups the
                        // integer part with commas.
                        strvalor = strvalor.Replace(",", ".");

                        strvalor = strvalor + numerodecimal;

                    }
                }

                return strvalor;

            }

            catch (Exception ex)
            {
                // On any error the message is shown and the text as it stood after the comma swap
                // is returned; null input throws at the first Replace and comes back as null.
                MessageBox.Show(ex.Message);

                return numero;
            }
        }
        /// <summary>
        /// Treats an empty string as 0; other text must be an integer, since "12.5" throws
        /// FormatException, and null throws on Length.
        /// </summary>
        public long valor(string strtexto)
        {
            if (strtexto.Length == 0) return 0; else
                return System.Convert.ToInt64(strtexto);

        }
        /// <summary>
        /// Convert.ToInt64 rounds a float to the nearest whole number, with ties going to the even
        /// one, so 2.5 gives 2 and 3.5 gives 4; values outside the long range throw
        /// OverflowException.
        /// </summary>
        public long valor(float strtexto)
        {
          
                return System.Convert.ToInt64(strtexto);

        }
        /// <summary>
        /// Reads monto for one year and item from f1923detalle in the current company's database
        /// and returns the first row's value as text, or an empty string when nothing matches.
        /// </summary>
        public string monto_concepto(string anio, string id_item)
        {

            string strvalor = "";
            string strempresa = gstrempresa;
            string stranio = gstranio;

            OleDbConnection fbcn = new OleDbConnection(gstrconexion + strempresa + ".mdb");
            fbcn.Open();

            string strsql = " select monto from f1923detalle where anio= ? and id_item = ? ";
            OleDbCommand fbcmd = new OleDbCommand(strsql, fbcn);
            fbcmd.Parameters.AddWithValue("@anio", anio);
            fbcmd.Parameters.AddWithValue("@id_item", id_item);

            OleDbDataReader reader = fbcmd.ExecuteReader();
            while (reader.Read())
            {
                strvalor = reader["monto"].ToString();
                break;
            }

            fbcn.Close();

            return strvalor;
        }
        public string fila_concepto(string concepto, string monto)
        {

            string strfila = "";
            // A monto of exactly "0" gives an empty string, while "" or "0.0" still produce a
            // <fila> element; concepto and monto are joined in without escaping.
            if (monto != "0") strfila = "<fila><concepto>" + concepto + "</concepto><monto>" + monto + "</monto></fila>";



            return strfila;

        }
        /// <summary>
        /// Returns the dj1938tip_ope description for an operation id, or an empty string when none
        /// matches; if several match, the last one read wins. It opens a new connection on each
        /// call, and both export loops call it once per detail row.
        /// </summary>
        public string buscar_descripcion_concepto(string strcodigo)
        {
            try
            {
                string strvalor = "";

                OleDbConnection fbcn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
                fbcn.Open();

                StringBuilder ssql = new StringBuilder();
                ssql.Append(" select descripcion from dj1938tip_ope where id_tipo_operacion  = ? ");

                string strsql = ssql.ToString();
                
                OleDbCommand fbcmd = new OleDbCommand(strsql, fbcn);
                fbcmd.Parameters.AddWithValue("@id_tipo_operacion", strcodigo);

                OleDbDataReader reader = fbcmd.ExecuteReader();
                while (reader.Read())
                {
                    strvalor = reader["descripcion"].ToString();
                }

                fbcn.Close();

                return strvalor;
            }
            catch (Exception er) {
                MessageBox.Show(er.Message);
                // After the message, the exception is thrown again, so the export that called this
                // also stops.
                throw er;
            }


        }


        /// <summary>
        /// btnExcelRentas is created with Visible = false, so this handler and DJ_RRE run only if
        /// that is changed.
        /// </summary>
        void BtnExcelRentasClick(object sender, EventArgs e)
        {
            // Same flow as the DJ_1938 button, but with dlg2, the template DJ_RE.xml and DJ_RRE,
            // again for company "1".
            if (dlg2.ShowDialog() == DialogResult.OK)
            {
                string strarchivo = dlg2.FileName;
                string strconexion = "";
                strconexion = gstrconexion + gstrempresa + ".mdb";

                string strarchivo_plantilla = MainForm.id_directorio() + "DJ_RE.xml";

                string resultado = DJ_RRE(strconexion, strarchivo, strarchivo_plantilla, "1", this.gstranio);

                if (resultado == "OK")
                {
                    MessageBox.Show(" Archivo rentas empresariales generado");
                    
                    Process.Start(strarchivo);
                }



            }
        }
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is disposed only on an explicit Dispose, not from the
			// finalizer; the base Form then releases its own controls.
			if ( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Creates and places the controls. The grid does not let users add or delete rows, so its
		/// rows come only from listar. Both save dialogs offer only .xls, and Load is hooked to
		/// Mantenedor1938Load.
		/// </summary>
		void InitializeComponent()
        {
            this.grd = new System.Windows.Forms.DataGridView();
            this.lblanio = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblempresa = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnExcelDJ1938 = new System.Windows.Forms.Button();
            this.dlg = new System.Windows.Forms.SaveFileDialog();
            this.btnAgregarSaldo = new System.Windows.Forms.Button();
            this.btnExcelRentas = new System.Windows.Forms.Button();
            this.dlg2 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // grd
            // 
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new System.Drawing.Point(19, 51);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(1007, 356);
            this.grd.TabIndex = 18;
            this.grd.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdCellContentClick);
            // 
            // lblanio
            // 
            this.lblanio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblanio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblanio.Location = new System.Drawing.Point(415, 10);
            this.lblanio.Name = "lblanio";
            this.lblanio.Size = new System.Drawing.Size(76, 21);
            this.lblanio.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(355, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 25);
            this.label6.TabIndex = 21;
            this.label6.Text = "Año:";
            this.label6.Click += new System.EventHandler(this.Label6Click);
            // 
            // lblempresa
            // 
            this.lblempresa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblempresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblempresa.Location = new System.Drawing.Point(101, 9);
            this.lblempresa.Name = "lblempresa";
            this.lblempresa.Size = new System.Drawing.Size(223, 24);
            this.lblempresa.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(34, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 22);
            this.label4.TabIndex = 19;
            this.label4.Text = "Empresa";
            // 
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(34, 413);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(101, 30);
            this.btnAgregar.TabIndex = 23;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.BtnAgregarClick);
            // 
            // btnModificar
            // 
            this.btnModificar.Location = new System.Drawing.Point(183, 413);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(107, 29);
            this.btnModificar.TabIndex = 24;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.BtnModificarClick);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(334, 413);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(122, 28);
            this.btnEliminar.TabIndex = 25;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.BtnEliminarClick);
            // 
            // btnExcelDJ1938
            // 
            this.btnExcelDJ1938.Location = new System.Drawing.Point(503, 413);
            this.btnExcelDJ1938.Name = "btnExcelDJ1938";
            this.btnExcelDJ1938.Size = new System.Drawing.Size(168, 30);
            this.btnExcelDJ1938.TabIndex = 26;
            this.btnExcelDJ1938.Text = "Excel Rentas Empresariales";
            this.btnExcelDJ1938.UseVisualStyleBackColor = true;
            this.btnExcelDJ1938.Click += new System.EventHandler(this.BtnExcelDJ1938Click);
            // 
            // dlg
            // 
            this.dlg.DefaultExt = "xls";
            this.dlg.Filter = "xls|*.xls";
            // 
            // btnAgregarSaldo
            // 
            this.btnAgregarSaldo.Location = new System.Drawing.Point(691, 413);
            this.btnAgregarSaldo.Name = "btnAgregarSaldo";
            this.btnAgregarSaldo.Size = new System.Drawing.Size(148, 31);
            this.btnAgregarSaldo.TabIndex = 27;
            this.btnAgregarSaldo.Text = "Agregar Saldo";
            this.btnAgregarSaldo.UseVisualStyleBackColor = true;
            this.btnAgregarSaldo.Visible = false;
            this.btnAgregarSaldo.Click += new System.EventHandler(this.BtnAgregarSaldoClick);
            // 
            // btnExcelRentas
            // 
            this.btnExcelRentas.Location = new System.Drawing.Point(875, 417);
            this.btnExcelRentas.Name = "btnExcelRentas";
            this.btnExcelRentas.Size = new System.Drawing.Size(133, 43);
            this.btnExcelRentas.TabIndex = 28;
            this.btnExcelRentas.Text = "Excel Rentas Empresariales";
            this.btnExcelRentas.UseVisualStyleBackColor = true;
            this.btnExcelRentas.Visible = false;
            this.btnExcelRentas.Click += new System.EventHandler(this.BtnExcelRentasClick);
            // 
            // dlg2
            // 
            this.dlg2.DefaultExt = "xls";
            this.dlg2.Filter = "xls|*.xls";
            // 
            // Mantenedor1938
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(1038, 487);
            this.Controls.Add(this.btnExcelRentas);
            this.Controls.Add(this.btnAgregarSaldo);
            this.Controls.Add(this.btnExcelDJ1938);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnModificar);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.lblanio);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblempresa);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.grd);

            this.Name = "Mantenedor1938";
            this.Text = "Rentas Empresariales";
            this.Load += new System.EventHandler(this.Mantenedor1938Load);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
