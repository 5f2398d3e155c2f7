/*
 * Shows the DJ1938 detail rows of one Access database in a grid and writes two Excel XML
 * spreadsheets from templates. The caller sets the connection prefix, company and year through the
 * setters before the form loads. The Load handler builds a 24-column string table, binds it to the
 * grid and calls listar, which reads the file gstrconexion + gstrempresa + ".mdb". The add, modify
 * and balance buttons open dialogs and reload the grid when the dialog reports success; delete
 * runs a DELETE and reloads. The two export buttons fill an XML template by text replacement:
 * company header fields, one row of markup per detail record, then column totals.
 */
namespace DataAccess {
    using System;
    using System.IO;
    using System.Xml;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using System.Data.OleDb;
    using System.Security;
    
    
    public partial class Mantenedor1938 : Form {
        
        /// <summary>
        /// Backing table for the grid. It is created in Mantenedor1938Load, and listar clears and
        /// refills it, so listar can only run after Load has created it.
        /// </summary>
        private DataTable otabla;

        public string ruta_pdf = "";
        
        /// <summary>
        /// Prefix of every connection string. Each connection in this class uses gstrconexion +
        /// gstrempresa + ".mdb", so this value must end exactly where the database file name
        /// begins.
        /// </summary>
        public string gstrconexion;
        
        /// <summary>
        /// Company key. It is set through set_empresa, which also shows it in lblempresa, and it
        /// selects which .mdb file is opened.
        /// </summary>
        public string gstrempresa;
        
        /// <summary>
        /// Year used by listar's filter and handed to every dialog. It is converted with valor, so
        /// it must be empty or integer text. If set_anio is never called it stays null and listar
        /// throws on its Length check.
        /// </summary>
        public string gstranio;

        /// <summary>
        /// Disposed by the designer's Dispose override. Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public Mantenedor1938() {
            // Creates the labels that set_empresa and set_anio write to, and wires the Load
            // handler. The setters can therefore run right after construction and before the form
            // is shown.
            this.InitializeComponent();
        }

        public void set_conexion(string valor)
        {
            // Only stores the prefix. Unlike company and year, it has no label.
            gstrconexion = valor;
        }

        public string get_empresa()
        {
            // Returns the label text. This equals gstrempresa only as long as the label is changed
            // through set_empresa alone.
            return this.lblempresa.Text;
        }

        public void set_empresa(string valor)
        {
            // Keeps the label and the field in step. The dialogs receive the label text, while the
            // queries use the field.
            this.lblempresa.Text = valor;
            this.gstrempresa = valor;
        }

        public string get_anio()
        {
            return this.lblanio.Text;
        }

        public void set_anio(string valor)
        {
            // Same pairing as set_empresa: the label is what the user sees, and gstranio is what
            // listar and the dialogs use.
            this.lblanio.Text = valor;
            this.gstranio = valor;
        }

        
        /// <summary>
        /// Runs once when the form loads. Any exception, including one from listar when the year is
        /// null or not numeric, is shown in a message box, and the grid is left with columns but no
        /// rows.
        /// </summary>
        private void Mantenedor1938Load(object sender, EventArgs e) {
            try 
			{
				
				// The grid binds through DataSource plus DataMember, so the table is wrapped in a
				// DataSet and looked up by its name "tabla".
				DataSet myDataSet = new DataSet();
				otabla = new DataTable("tabla");
				// Add columns.
				otabla.Columns.Add("anio", typeof(string));
				// The column order must match the 24 fields that listar selects, because rows are
				// copied by position. Columns 0 to 4 hold anio, nro, the operation text, the date
				// and tasa_efectiva. Columns 5 to 23 take c1 to c19, so "CONTROL" shows c1.
				otabla.Columns.Add("nro", typeof(string));
				otabla.Columns.Add("tipo operacion", typeof(string));
				otabla.Columns.Add("fecha registro", typeof(string));
				otabla.Columns.Add("tasa efectiva", typeof(string));
				otabla.Columns.Add("CONTROL", typeof(string));
				// The trailing space belongs to the column name and also appears as the grid
				// header.
				otabla.Columns.Add("RENTAS ATRIBUIDAS PROPIAS ", typeof(string));
				otabla.Columns.Add("DIFERENCIA ENTRE DEPRECIACIÓN ACELERADA Y NORMAL", typeof(string));
				otabla.Columns.Add("RENTAS EXENTAS DE IMPUESTO GLOBAL COMPLEMENTARIO (IGC) Y/O ADICIONAL (IA)", typeof(string));
				otabla.Columns.Add("INGRESOS NO RENTA", typeof(string));
				otabla.Columns.Add("OTRAS RENTAS PERCIBIDAS DESDE 14 TER LETRA A) O 14 LETRA C) N°S 1 y 2", typeof(string));
				otabla.Columns.Add("RENTAS PROVENIENTES DEL REGISTRO RAP", typeof(string));
				otabla.Columns.Add("RENTAS GENERADAS HASTA EL 31.12.83 Y UTILIDADES AFECTADAS CON ISFUT", typeof(string));
				otabla.Columns.Add("SIN DERECHO A DEVOLUCIÓN", typeof(string));
				otabla.Columns.Add("CON DERECHO A DEVOLUCIÓN", typeof(string));
				otabla.Columns.Add("CON DERECHO A DEVOLUCIÓN ACUMULADO", typeof(string));
				// DataTable column names must be unique without regard to case. The trailing
				// period is what keeps this name distinct from the one added two lines earlier.
				otabla.Columns.Add("SIN DERECHO A DEVOLUCIÓN.", typeof(string));
				otabla.Columns.Add("CREDITO TOTAL DISPONIBLE CONTRA IMPUESTOS FINALES (ARTS. 41 A) Y 41 C) DE LA LIR)", typeof(string));
				otabla.Columns.Add("CREDITO POR IMPUESTO TASA ADICIONAL EX. ART. 21 LIR.", typeof(string));
				otabla.Columns.Add("SALDO TOTAL DE UTILIDADES TRIBUTABLES (STUT)", typeof(string));
				otabla.Columns.Add("SIN DERECHO A CREDITO", typeof(string));
				otabla.Columns.Add("CON DERECHO A CREDITO POR IDPC VOLUNTARIO", typeof(string));
				otabla.Columns.Add("CON CREDITO POR IDPC ACUMULADOS HASTA EL 31.12.2016", typeof(string));
				otabla.Columns.Add("CON CREDITO POR IDPC ACUMULADOS CONTAR DEL 0 1.01.2017", typeof(string));

				
				// Add the new DataTable to the DataSet.
				myDataSet.Tables.Add(otabla);
				//show in grid
				grd.DataSource = myDataSet;
				// Must equal the name given to otabla when it was created, or the grid shows no
				// columns.
				grd.DataMember = "tabla";
				
				// Columns exist only after binding, which generates them in otabla's order. Widths
				// are therefore set by index after DataMember is assigned. Index 2, the operation
				// type plus its description, gets the widest width, 250.
				grd.Columns[0].Width=80;
				grd.Columns[1].Width=30;
				grd.Columns[2].Width=250;
				grd.Columns[3].Width=80;
				grd.Columns[4].Width=80;
				grd.Columns[5].Width=80;
				grd.Columns[6].Width=80;
				grd.Columns[7].Width=80;
				grd.Columns[8].Width=80;
				grd.Columns[9].Width=80;
				grd.Columns[10].Width=80;
				grd.Columns[11].Width=80;
				grd.Columns[12].Width=80;
				grd.Columns[13].Width=80;
				grd.Columns[14].Width=80;
				grd.Columns[15].Width=80;
				grd.Columns[16].Width=80;
				grd.Columns[17].Width=80;
				grd.Columns[18].Width=80;
				grd.Columns[19].Width=80;
				grd.Columns[20].Width=80;
				grd.Columns[21].Width=80;
				grd.Columns[22].Width=80;
				grd.Columns[23].Width=80;	
				// Rows added by listar appear in the grid because otabla is already bound.
				this.listar();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
        }
        
        /// <summary>
        /// Builds one SELECT, reads it into a DataSet through SqlHelper.query2, and copies each
        /// result row into otabla as 24 strings. The grid updates through binding. It is called
        /// from Load and again after each successful add, modify, balance or delete.
        /// </summary>
        public void listar()
        {
			// The operation column is built in SQL as "(" + id + ")" followed by the first
			// matching description from dj1938tip_ope. For example, id 110 with description "X"
			// shows as "(110)X". TOP 1 keeps the subquery to a single value when the id repeats.
			string strsql=" select det.anio,det.nro,  '(' + Cstr(det.id_tipo_operacion) + ')' + ( select top 1 descripcion from dj1938tip_ope ope where ope.id_tipo_operacion = det.id_tipo_operacion ) as tipo_operacion, det.fecha_registro as fecha_formato, cab.tasa_efectiva as tasa_efectiva ";
				   	strsql=strsql+",det.c1,det.c2,det.c3,det.c4,det.c5,det.c6,det.c7,det.c8,det.c9,det.c10,det.c11,det.c12,det.c13,det.c14,det.c15,det.c16,det.c17,det.c18,det.c19 ";
				   	// A LEFT JOIN keeps detail rows that have no header row for the same company
				   	// and year. Their tasa_efectiva comes back null and shows as empty text.
				   	strsql=strsql+" from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";
				   	// The always-true condition lets the optional year filter be appended as " and
				   	// ...".
				   	strsql=strsql+" where 1=1  ";
				   	
				   	// Only the year filters the rows; the company does not appear in this WHERE
				   	// clause. valor turns the year into a number, so "2020x" throws
				   	// FormatException and an empty year lists every year.
				   	if(this.gstranio.Length>0)strsql=strsql+" and det.anio="+this.valor(this.gstranio);
				   	strsql=strsql+" order by det.id_tipo_operacion ";
					// Clearing first makes repeated calls replace the grid's contents instead of
					// appending to them.
					this.otabla.Clear();
				   	OleDbConnection   mycon= new OleDbConnection(this.gstrconexion+this.gstrempresa+".mdb");
				   	// The result is read as ds.Tables[0]. Its field positions 0 to 23 follow the
				   	// select list above.
				   	DataSet ds=SqlHelper.query2(strsql,mycon,null);
				   	for(int i=0;i<ds.Tables[0].Rows.Count;i=i+1)
				   	{
						DataRow myrow = otabla.NewRow();
						// ToString turns DBNull into an empty string, so null amounts appear as
						// blank cells.
						myrow[0]= ds.Tables[0].Rows[i][0].ToString();
						myrow[1]= ds.Tables[0].Rows[i][1].ToString();
						myrow[2]= ds.Tables[0].Rows[i][2].ToString();
						myrow[3]= ds.Tables[0].Rows[i][3].ToString();
						myrow[4]= ds.Tables[0].Rows[i][4].ToString();
						myrow[5]= ds.Tables[0].Rows[i][5].ToString();
						myrow[6]= ds.Tables[0].Rows[i][6].ToString();
						myrow[7]= ds.Tables[0].Rows[i][7].ToString();
						myrow[8]= ds.Tables[0].Rows[i][8].ToString();
						myrow[9]= ds.Tables[0].Rows[i][9].ToString();
						myrow[10]= ds.Tables[0].Rows[i][10].ToString();
						myrow[11]= ds.Tables[0].Rows[i][11].ToString();
						myrow[12]= ds.Tables[0].Rows[i][12].ToString();
						myrow[13]= ds.Tables[0].Rows[i][13].ToString();
						myrow[14]= ds.Tables[0].Rows[i][14].ToString();
						myrow[15]= ds.Tables[0].Rows[i][15].ToString();
						myrow[16]= ds.Tables[0].Rows[i][16].ToString();
						myrow[17]= ds.Tables[0].Rows[i][17].ToString();
						myrow[18]= ds.Tables[0].Rows[i][18].ToString();
						myrow[19]= ds.Tables[0].Rows[i][19].ToString();
						myrow[20]= ds.Tables[0].Rows[i][20].ToString();
						myrow[21]= ds.Tables[0].Rows[i][21].ToString();
						myrow[22]= ds.Tables[0].Rows[i][22].ToString();
						myrow[23]= ds.Tables[0].Rows[i][23].ToString();
						otabla.Rows.Add(myrow);
				   	}
                   mycon.Close();
        }
        /// <summary>
        /// Returns the node's InnerText, or "" when the node is null. With tipo "n" an empty result
        /// becomes "0": a missing node gives "0" for "n" and "" for any other tipo.
        /// </summary>
        public static string nodo_texto(System.Xml.XmlNode nodo,string tipo)
		{
			string retorno="";
			if(nodo!=null)retorno=nodo.InnerText;
			if(tipo=="n" && retorno=="")retorno="0";
			return retorno;
		}
        /// <summary>
        /// The designer wires this handler to the grid. It does nothing, so clicking only moves the
        /// current cell that modify and delete read.
        /// </summary>
        void GrdCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        	
        }
        void Label6Click(object sender, EventArgs e)
        {
        	
        }
        /// <summary>
        /// Opens agregar_1938 modally with the year, the connection prefix and the company label.
        /// The grid is reloaded only when the dialog's get_ok returns true. Any exception is shown
        /// as a message.
        /// </summary>
        void BtnAgregarClick(object sender, EventArgs e)
        {
            try {
            	//nuevo
				agregar_1938  datos = new agregar_1938();
				datos.set_anio(this.gstranio);
				datos.set_conexion(this.gstrconexion);
				datos.set_empresa(this.lblempresa.Text);
				datos.ShowDialog();
				if(datos.get_ok())this.listar();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
        }
        void BtnModificarClick(object sender, EventArgs e)
        {
        	// With an empty grid or no selection there is no row to edit, so the handler returns
        	// without opening the dialog.
        	if(this.grd.CurrentCell == null || this.grd.CurrentCell.RowIndex < 0)
        	{
        		return ;
        	}
        	// Reads the selected row, wherever the current cell is within it.
        	int fila = this.grd.CurrentCell.RowIndex;
        	string strccolumna_0 = this.grd.Rows[fila].Cells[0].Value.ToString();
        	string strccolumna_1 = this.grd.Rows[fila].Cells[1].Value.ToString();


		    // The dialog receives nro from grid column 1 and the form's year, not the year shown
		    // in the row's column 0. No exception handling surrounds this dialog.
		    modificar_1938   datos = new modificar_1938();
			datos.set_anio(this.gstranio);
			datos.set_conexion(this.gstrconexion);
			datos.set_empresa(this.lblempresa.Text);
			datos.set_nro(strccolumna_1);	
			datos.ShowDialog();
			if(datos.get_ok())this.listar();
		    
        }
        /// <summary>
        /// Deletes the selected detail record after a Yes/No confirmation that shows its nro, then
        /// reloads the grid.
        /// </summary>
        void BtnEliminarClick(object sender, EventArgs e)
        {
        	if(this.grd.CurrentCell == null || this.grd.CurrentCell.RowIndex < 0)
        	{
        		return ;
        	}
        	int fila = this.grd.CurrentCell.RowIndex;
        	
        	string strccolumna_0 = this.grd.Rows[fila].Cells[0].Value.ToString();
        	string strccolumna_1 = this.grd.Rows[fila].Cells[1].Value.ToString();
            if(MessageBox.Show("Esta seguro que desea eliminar el registro: "+strccolumna_1,"Eliminar Registro",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
            {
        	    // The connection is opened here before the SQL is run through SqlHelper.update,
        	    // and closed right after.
        	    System.Data.OleDb.OleDbConnection   cnn = new System.Data.OleDb.OleDbConnection(this.gstrconexion+this.gstrempresa+".mdb");
				cnn.Open();
				// Year and nro come from the grid row and pass through valor, so non-numeric text
				// throws FormatException out of this handler. The company key is the literal 1,
				// the same "1" that both export buttons pass.
				string strsql="DELETE from dj1938det  where anio= "+this.valor(strccolumna_0)+" and nro= "+this.valor(strccolumna_1)+" and empresa=1 ";
				SqlHelper.update(strsql,cnn,null);
				cnn.Close();
				this.listar();
            }

        }
        /// <summary>
        /// Asks for a target .xls file, fills the DJ_1938.xml template through ExportDj1938 and
        /// opens the result.
        /// </summary>
        void BtnExcelDJ1938Click(object sender, EventArgs e)
        {
        	if (dlg.ShowDialog() == DialogResult.OK)
			{
				string strarchivo = dlg.FileName;
				string strconex;//recuperar conexion
				

		   		strconex=this.gstrconexion+this.gstrempresa+".mdb";

				// The directory returned by MainForm.id_directorio() is joined to the file name by
				// plain concatenation, so it must end with a path separator.
				string strarchivo_plantilla=MainForm.id_directorio()+"DJ_1938.xml";

				// Passes company key "1" and the form's year. ExportDj1938 either returns "OK" or
				// throws, and this handler does not catch the exception.
				string strresp=this.ExportDj1938(strconex,strarchivo,strarchivo_plantilla,"1",this.gstranio);
				if(strresp=="OK")
        		{
					MessageBox.Show(" Archivo DJ Generado ");
					// Opens the generated file with whatever program the system associates with
					// .xls.
					System.Diagnostics.Process.Start(strarchivo);
        		}
			}
        }
        /// <summary>
        /// Formats an integer amount for the spreadsheets. Non-numeric text, including "", is
        /// returned unchanged, and the exact text "0" becomes blank. Other values are grouped with
        /// "#,##0" and commas are swapped for dots, so "1234567" gives "1.234.567". The zero test
        /// compares text only, so "00" is formatted and shows as "0".
        /// </summary>
        public static string format_numero2(string numero)
		{
			string strretorno="";
			if (!IsNumeric(numero) ) {
				strretorno=numero;
				return strretorno;
			}
			if(numero.Length==0 || numero=="0")
			{
				strretorno="";
				return strretorno;
			}
			else
			{
				decimal decvalor=new decimal(0);
				decvalor=decimal.Parse(numero);
				strretorno=String.Format( "{0:#,##0}", decvalor ).Replace(",", ".");
			}
			return strretorno;
		}	
		//<aaa/> linea repetitiva
        public string ExportRentasEmpresariales(string strconexion,string strarchivo,string strarchivo_plantilla,string glbEmpresa,string strano)
		{
			string glbempresa=glbEmpresa;
			// The path parameter is reused to hold the template text. Every token replacement
			// works on this string in memory.
			strarchivo_plantilla =System.IO.File.ReadAllText(strarchivo_plantilla); //lee

			// With append set to false the target file is overwritten as soon as the writer opens,
			// before any query runs. A later failure leaves it without the filled template.
			System.IO.StreamWriter file = new System.IO.StreamWriter(strarchivo,false,System.Text.Encoding.UTF8);
			OleDbConnection   mycon= new OleDbConnection(strconexion);
			try
			{
           mycon.Open();
           		//leer el contador
				string strcontador="";
        		string strsql="";
           		// If contador has several rows the last rut read wins. If it has none the token is
           		// replaced with "".
           		strsql=" select rut from  contador  ";
            	OleDbCommand  mycommand1= new OleDbCommand(strsql,mycon);
           		OleDbDataReader myreader1 = mycommand1.ExecuteReader(); 
				while (myreader1.Read()){
				    strcontador=myreader1["rut"].ToString();
				}
           		// DATOS EMPRESA      
				strsql=""; 
           		// valor makes the company key numeric, so a non-numeric glbEmpresa throws here.
           		strsql=" select * from admempresa where empresa =  "+this.valor(glbEmpresa);
            	OleDbCommand  mycommand2= new OleDbCommand(strsql,mycon);
           		OleDbDataReader myreader2 = mycommand2.ExecuteReader();    
				string n0="";
				string n1="";
				string n2="";
				string n3="";
				string n4="";            	
			
				string n5="";
				string n6="";
				string n7="";
				string n8="";
				string n9="";            	
			
				string n10="";
				string n11="";
				string n12="";
				string n13="";
				string n14="";     
				
				string n15="";
				string n16="";
				string n17="";
				string n18="";
				string n19="";
				
				string n20="";

				
              	n0="";
              	n1="";
              	n2="";
              	n3="";
              	n4="";  
              	// With no matching company the header fields stay empty, and with several the last
              	// row wins. n0 takes the company's ruc, and n5 is always blank.
              	while (myreader2.Read()){
              		n0=myreader2["ruc"].ToString();
     				n1= myreader2["n_empresa"].ToString();
     				n2= myreader2["direccion"].ToString();
     				n3= myreader2["ciudad"].ToString();
     				n4= myreader2["telefonos"].ToString();
     				n5= ""; 	
     				n20= myreader2["provincia"].ToString();
     			}
				//DETALLES
				strsql="select det.* , cab.tasa_efectiva  from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";
           		strsql=strsql+" where det.empresa =";
           		strsql=strsql+this.valor(glbempresa);
           		strsql=strsql+"  and det.anio=";
           		strsql=strsql+this.valor(strano);
            	OleDbCommand  mycommand3= new OleDbCommand(strsql,mycon);
				//el xml
				string parrafo="";
								//DETALLE
								
				//reemplazo variables generales
				

				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rolunico",n0);
				// Header tokens are replaced before the loop reuses n0 to n19 for row values. n20
				// is never touched by the loop, so it still holds the company's provincia when it
				// is used near the end. Company text is passed through SecurityElement.Escape
				// because it lands inside XML text.
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_razon_social",SecurityElement.Escape(n1));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_domicilio",SecurityElement.Escape(n2));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_comuna",SecurityElement.Escape(n3));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_telefono",SecurityElement.Escape(n4));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_correo",n5);
				
				//variables
				string strnro="";
				string strfecha="";
				//excel
				long lngexc_fila=0;
				
				long lngexc_c1=0;
				
				long lngexc_c2=0;
				
				long lngexc_c3=0;
				
				long lngexc_c4=0;
				
				long lngexc_c5=0;
				
				long lngexc_c6=0;
				
				long lngexc_c7=0;
				
				long lngexc_c8=0;
				
				long lngexc_c9=0;
				
				long lngexc_c10=0;
				
				long lngexc_c11=0;
				
				long lngexc_c12=0;
				
				long lngexc_c13=0;
				
				long lngexc_c14=0;
				
				long lngexc_c15=0;
				
				long lngexc_c16=0;
				
				long lngexc_c17=0;
				
				long lngexc_c18=0;
				
				long lngexc_c19=0;
				
				
				long lngexc_id=0;
				
				
				// The row counter starts at 1 and grows once per record. This export does not put
				// it into the template.
				lngexc_fila=1;
				parrafo="";
				OleDbDataReader myreader3 = mycommand3.ExecuteReader();    
				while (myreader3.Read()){
						// Records with an id below 100 still get a row but are left out of the
						// totals. A null amount reads as "", and Convert.ToInt64 then throws
						// FormatException, which ends the export through the finally block.
						lngexc_id=System.Convert.ToInt64(myreader3["id_tipo_operacion"].ToString());
						if(lngexc_id >= 100)
						{
							lngexc_c1=lngexc_c1+System.Convert.ToInt64(myreader3["c1"].ToString());
							lngexc_c2=lngexc_c2+System.Convert.ToInt64(myreader3["c2"].ToString());
							lngexc_c3=lngexc_c3+System.Convert.ToInt64(myreader3["c3"].ToString());
							lngexc_c4=lngexc_c4+System.Convert.ToInt64(myreader3["c4"].ToString());
							lngexc_c5=lngexc_c5+System.Convert.ToInt64(myreader3["c5"].ToString());
							lngexc_c6=lngexc_c6+System.Convert.ToInt64(myreader3["c6"].ToString());
							lngexc_c7=lngexc_c7+System.Convert.ToInt64(myreader3["c7"].ToString());
							lngexc_c8=lngexc_c8+System.Convert.ToInt64(myreader3["c8"].ToString());
							lngexc_c9=lngexc_c9+System.Convert.ToInt64(myreader3["c9"].ToString());
							lngexc_c10=lngexc_c10+System.Convert.ToInt64(myreader3["c10"].ToString());
							lngexc_c11=lngexc_c11+System.Convert.ToInt64(myreader3["c11"].ToString());
							lngexc_c12=lngexc_c12+System.Convert.ToInt64(myreader3["c12"].ToString());
							lngexc_c13=lngexc_c13+System.Convert.ToInt64(myreader3["c13"].ToString());
							lngexc_c14=lngexc_c14+System.Convert.ToInt64(myreader3["c14"].ToString());
							lngexc_c15=lngexc_c15+System.Convert.ToInt64(myreader3["c15"].ToString());
							lngexc_c16=lngexc_c16+System.Convert.ToInt64(myreader3["c16"].ToString());
							lngexc_c17=lngexc_c17+System.Convert.ToInt64(myreader3["c17"].ToString());
							lngexc_c18=lngexc_c18+System.Convert.ToInt64(myreader3["c18"].ToString());
							lngexc_c19=lngexc_c19+System.Convert.ToInt64(myreader3["c19"].ToString());
						}
				               
								strnro=myreader3["nro"].ToString();
								// fecha_dma cuts fixed positions, so a null or short
								// fecha_registro makes Substring throw.
								strfecha=myreader3["fecha_registro"].ToString();
								strfecha=this.fecha_dma(strfecha);
				                n0=myreader3["id_tipo_operacion"].ToString();
				                n1=myreader3["c1"].ToString();
				                n2=myreader3["c2"].ToString();
				                n3=myreader3["c3"].ToString();
				                n4=myreader3["c4"].ToString();
				                n5=myreader3["c5"].ToString();
				                n6=myreader3["c6"].ToString();
				                n7=myreader3["c7"].ToString();
				                n8=myreader3["c8"].ToString();
				                n9=myreader3["c9"].ToString();
				                n10=myreader3["c10"].ToString();
				                n11=myreader3["c11"].ToString();
				                n12=myreader3["c12"].ToString();
				                n13=myreader3["c13"].ToString();
				                n14=myreader3["c14"].ToString();
				                n15=myreader3["c15"].ToString();
				                n16=myreader3["c16"].ToString();
				                n17=myreader3["c17"].ToString();
				                n18=myreader3["c18"].ToString();
				                n19=myreader3["c19"].ToString();
				               n0=myreader3["id_tipo_operacion"].ToString();
				                // Each record becomes one <Row>. The first cell is "(id)" plus the
				                // escaped description and spans columns 2 to 5. Amounts follow in
				                // columns 6 to 19: c1, c2, then c4 to c13, an empty cell, then
				                // c15. c3, c14 and c16 to c19 are not written. Zero amounts show
				                // blank through format_numero2.
				                parrafo=parrafo+"<Row ss:AutoFitHeight='0' ss:Height='30'>\n";
                                // buscar_descripcion_concepto opens its own connection for every
                                // row, built from the form's fields rather than strconexion. The
                                // buttons pass the same file, so both point at one database.
                                parrafo=parrafo+"<Cell ss:Index='2' ss:MergeAcross='3' ss:StyleID='m350156784'><Data  ss:Type='String'>("+n0+")"+SecurityElement.Escape(this.buscar_descripcion_concepto(n0))+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s148'><Data ss:Type='String'>"+format_numero2(n1)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n2)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n4)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n5)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n6)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n7)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n8)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n9)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n10)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n11)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n12)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n13)+"</Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'></Data></Cell>\n";
	                            parrafo=parrafo+"<Cell ss:StyleID='s149'><Data ss:Type='String'>"+format_numero2(n15)+"</Data></Cell>\n";
								parrafo=parrafo+"</Row>\n";		
				            
				            lngexc_fila=lngexc_fila+1;
				} //fin del leer datos
				//parrafo
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"<aaa/>",parrafo);
				//suma control
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc1",format_numero2(lngexc_c1.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc2",format_numero2(lngexc_c2.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc3",format_numero2(lngexc_c4.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc4",format_numero2(lngexc_c5.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc5",format_numero2(lngexc_c6.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc6",format_numero2(lngexc_c7.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc7",format_numero2(lngexc_c8.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc8",format_numero2(lngexc_c9.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xc9",format_numero2(lngexc_c10.ToString()));
				// Replace changes every occurrence, so a token such as "xc10" would be cut by the
				// earlier "xc1" replacement. The tokens from ten up start with "xwc", which does
				// not contain "xc1". They also get a leading space.
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xwc10"," "+format_numero2(lngexc_c11.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xwc11"," "+format_numero2(lngexc_c12.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xwc12"," "+format_numero2(lngexc_c13.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xwc13"," "+format_numero2(lngexc_c15.ToString()));
				// The company's provincia fills the representative rut token, and the contador rut
				// fills the professional rut token.
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rut_representante",n20);
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rut_profesional",strcontador);
				//
				file.WriteLine(strarchivo_plantilla);
				file.Close();//
				return "OK";
			}
			finally
			{
				// The connection, its readers and the output file are released also when an
				// amount or a query fails.
				mycon.Close();
				file.Close();
			}
		}


        /// <summary>
        /// Builds the DJ1938 sheet with the same steps as ExportRentasEmpresariales, with four
        /// differences. The SQL keeps only id_tipo_operacion 100 and above and orders by anio and
        /// nro. Every record read is totalled. Rows carry nro, id, date and all of c1 to c19. The
        /// totals go to the p and w tokens.
        /// </summary>
        public string ExportDj1938(string strconexion,string strarchivo,string strarchivo_plantilla,string glbEmpresa,string strano)
		{
			string glbempresa=glbEmpresa;
			strarchivo_plantilla =System.IO.File.ReadAllText(strarchivo_plantilla); //lee

			System.IO.StreamWriter file = new System.IO.StreamWriter(strarchivo,false,System.Text.Encoding.UTF8);
			OleDbConnection   mycon= new OleDbConnection(strconexion);
			try
			{
           mycon.Open();
           		//leer el contador
				string strcontador="";
        		string strsql="";
           		strsql=" select rut from  contador  ";
            	OleDbCommand  mycommand1= new OleDbCommand(strsql,mycon);
           		OleDbDataReader myreader1 = mycommand1.ExecuteReader(); 
				while (myreader1.Read()){
				    strcontador=myreader1["rut"].ToString();
				}
           		// DATOS EMPRESA      
				strsql=""; 
           		strsql=" select * from admempresa where empresa =  "+this.valor(glbEmpresa);
            	OleDbCommand  mycommand2= new OleDbCommand(strsql,mycon);
           		OleDbDataReader myreader2 = mycommand2.ExecuteReader();    
				string n0="";
				string n1="";
				string n2="";
				string n3="";
				string n4="";            	
			
				string n5="";
				string n6="";
				string n7="";
				string n8="";
				string n9="";            	
			
				string n10="";
				string n11="";
				string n12="";
				string n13="";
				string n14="";     
				
				string n15="";
				string n16="";
				string n17="";
				string n18="";
				string n19="";
				
				string n20="";

				
              	n0="";
              	n1="";
              	n2="";
              	n3="";
              	n4="";  
              	// Same header rules as the other export.
              	while (myreader2.Read()){
              		n0=myreader2["ruc"].ToString();
     				n1=myreader2["n_empresa"].ToString();
     				n2=myreader2["direccion"].ToString();
     				n3=myreader2["ciudad"].ToString();
     				n4=myreader2["telefonos"].ToString();
     				n5= ""; 	
     				n20=myreader2["provincia"].ToString();
     			}
				//DETALLES
				strsql="select det.* , cab.tasa_efectiva  from dj1938det  det  left join dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio  ";
           		strsql=strsql+" where det.empresa = ";
           		strsql=strsql+this.valor(glbempresa);
           		strsql=strsql+"  and det.anio=";
           		strsql=strsql+this.valor(strano);
				// Because the id filter runs in SQL, the loop below can total every record without
				// checking the id.
				strsql=strsql+" and  det.id_tipo_operacion >= 100 order by det.anio,det.nro ";
            	OleDbCommand  mycommand3= new OleDbCommand(strsql,mycon);
				//el xml
				string parrafo="";
								//DETALLE
								
				//reemplazo variables generales
				

				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rolunico",n0);
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_razon_social",SecurityElement.Escape(n1));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_domicilio",SecurityElement.Escape(n2));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_comuna",SecurityElement.Escape(n3));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_telefono",SecurityElement.Escape(n4));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_correo",n5);
				
				//variables
				string strnro="";
				string strfecha="";
				//excel
				long lngexc_fila=0;
				
				long lngexc_c1=0;
				
				long lngexc_c2=0;
				
				long lngexc_c3=0;
				
				long lngexc_c4=0;
				
				long lngexc_c5=0;
				
				long lngexc_c6=0;
				
				long lngexc_c7=0;
				
				long lngexc_c8=0;
				
				long lngexc_c9=0;
				
				long lngexc_c10=0;
				
				long lngexc_c11=0;
				
				long lngexc_c12=0;
				
				long lngexc_c13=0;
				
				long lngexc_c14=0;
				
				long lngexc_c15=0;
				
				long lngexc_c16=0;
				
				long lngexc_c17=0;
				
				long lngexc_c18=0;
				
				long lngexc_c19=0;
				
				
				
				
				lngexc_fila=1;
				parrafo="";
				OleDbDataReader myreader3 = mycommand3.ExecuteReader();    
				while (myreader3.Read()){
				               
				               // The totals are added before the record's text is copied. A null
				               // amount throws here, as in the other export.
				               lngexc_c1=lngexc_c1+System.Convert.ToInt64(myreader3["c1"].ToString());
				               lngexc_c2=lngexc_c2+System.Convert.ToInt64(myreader3["c2"].ToString());
				               lngexc_c3=lngexc_c3+System.Convert.ToInt64(myreader3["c3"].ToString());
				               lngexc_c4=lngexc_c4+System.Convert.ToInt64(myreader3["c4"].ToString());
				               lngexc_c5=lngexc_c5+System.Convert.ToInt64(myreader3["c5"].ToString());
				               lngexc_c6=lngexc_c6+System.Convert.ToInt64(myreader3["c6"].ToString());
				               lngexc_c7=lngexc_c7+System.Convert.ToInt64(myreader3["c7"].ToString());
				               lngexc_c8=lngexc_c8+System.Convert.ToInt64(myreader3["c8"].ToString());
				               lngexc_c9=lngexc_c9+System.Convert.ToInt64(myreader3["c9"].ToString());
				               lngexc_c10=lngexc_c10+System.Convert.ToInt64(myreader3["c10"].ToString());
				               lngexc_c11=lngexc_c11+System.Convert.ToInt64(myreader3["c11"].ToString());
				               lngexc_c12=lngexc_c12+System.Convert.ToInt64(myreader3["c12"].ToString());
				               lngexc_c13=lngexc_c13+System.Convert.ToInt64(myreader3["c13"].ToString());
				               lngexc_c14=lngexc_c14+System.Convert.ToInt64(myreader3["c14"].ToString());
				               lngexc_c15=lngexc_c15+System.Convert.ToInt64(myreader3["c15"].ToString());
				               lngexc_c16=lngexc_c16+System.Convert.ToInt64(myreader3["c16"].ToString());
				               lngexc_c17=lngexc_c17+System.Convert.ToInt64(myreader3["c17"].ToString());
				               lngexc_c18=lngexc_c18+System.Convert.ToInt64(myreader3["c18"].ToString());
				               lngexc_c19=lngexc_c19+System.Convert.ToInt64(myreader3["c19"].ToString());
								strnro=myreader3["nro"].ToString();
								strfecha=myreader3["fecha_registro"].ToString();
								strfecha=this.fecha_dma(strfecha);
				                n0=myreader3["id_tipo_operacion"].ToString();
				                n1=myreader3["c1"].ToString();
				                n2=myreader3["c2"].ToString();
				                n3=myreader3["c3"].ToString();
				                n4=myreader3["c4"].ToString();
				                n5=myreader3["c5"].ToString();
				                n6=myreader3["c6"].ToString();
				                n7=myreader3["c7"].ToString();
				                n8=myreader3["c8"].ToString();
				                n9=myreader3["c9"].ToString();
				                n10=myreader3["c10"].ToString();
				                n11=myreader3["c11"].ToString();
				                n12=myreader3["c12"].ToString();
				                n13=myreader3["c13"].ToString();
				                n14=myreader3["c14"].ToString();
				                n15=myreader3["c15"].ToString();
				                n16=myreader3["c16"].ToString();
				                n17=myreader3["c17"].ToString();
				                n18=myreader3["c18"].ToString();
				                n19=myreader3["c19"].ToString();
				               
				               n0=myreader3["id_tipo_operacion"].ToString();
				                // Attributes here use double quotes, while the other export uses
				                // single quotes. Both are valid in XML.
				                parrafo=parrafo+"<Row ss:AutoFitHeight=\"0\" ss:Height=\"19.5\">";
                                parrafo=parrafo+"<Cell ss:Index=\"2\" ss:StyleID=\"s126\"><Data ss:Type=\"String\">"+strnro+"</Data></Cell>";
	                            // The id is written with ss:Type "Number", so it must be numeric
	                            // text. It spans columns 3 and 4.
	                            parrafo=parrafo+"<Cell ss:MergeAcross=\"1\" ss:StyleID=\"m446812320\"><Data ss:Type=\"Number\">"+n0+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s148\"><Data ss:Type=\"String\">"+strfecha+"</Data></Cell>";
	                            // The cells run in a fixed sequence: nro in column 2, the date in
	                            // 5, c1 to c9 in 6 to 14, an empty styled cell in 15, and c10 to
	                            // c18 in 16 to 24. c19 spans columns 25 and 26.
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s150\"><Data ss:Type=\"String\">"+format_numero2(n1)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n2)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n3)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s152\"><Data ss:Type=\"String\">"+format_numero2(n4)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s153\"><Data ss:Type=\"String\">"+format_numero2(n5)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s154\"><Data ss:Type=\"String\">"+format_numero2(n6)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s154\"><Data ss:Type=\"String\">"+format_numero2(n7)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s154\"><Data ss:Type=\"String\">"+format_numero2(n8)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s152\"><Data ss:Type=\"String\">"+format_numero2(n9)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s155\"/>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s153\"><Data ss:Type=\"String\">"+format_numero2(n10)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s152\"><Data ss:Type=\"String\">"+format_numero2(n11)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s152\"><Data ss:Type=\"String\">"+format_numero2(n12)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s155\">"+"<Data ss:Type=\"String\">"+format_numero2(n13)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n14)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s156\"><Data ss:Type=\"String\">"+format_numero2(n15)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n16)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n17)+"</Data></Cell>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s151\"><Data ss:Type=\"String\">"+format_numero2(n18)+"</Data></Cell>";
	                            
								parrafo=parrafo+"<Cell ss:MergeAcross=\"1\" ss:StyleID=\"m446812340\"><Data ss:Type=\"String\">"+format_numero2(n19)+"</Data></Cell>";
	                            
								// ss:Index jumps past columns 27 to 36. Seven empty s66 cells fill
								// columns 37 to 43, and after a second jump seven s65 cells fill
								// columns 45 to 51.
								parrafo=parrafo+"<Cell ss:Index=\"37\" ss:StyleID=\"s66\"/>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";
	                            parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s66\"/>";	
								
								parrafo=parrafo+"<Cell ss:Index=\"45\" ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"<Cell ss:StyleID=\"s65\"/>";
								parrafo=parrafo+"</Row>";		
				            
				            lngexc_fila=lngexc_fila+1;
				} //fin del leer datos
				//parrafo
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"<aaa/>",parrafo);
				//suma control
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p1",format_numero2(lngexc_c2.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p2",format_numero2(lngexc_c3.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p3",format_numero2(lngexc_c4.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p4",format_numero2(lngexc_c5.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p5",format_numero2(lngexc_c6.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p6",format_numero2(lngexc_c7.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p7",format_numero2(lngexc_c8.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p8",format_numero2(lngexc_c9.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"p9",format_numero2(lngexc_c10.ToString()));
				// w10 to w18 take the totals of c11 to c19. These tokens use "w" so that the "p1"
				// replacement cannot match inside them.
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w10",format_numero2(lngexc_c11.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w11",format_numero2(lngexc_c12.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w12",format_numero2(lngexc_c13.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w13",format_numero2(lngexc_c14.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w14",format_numero2(lngexc_c15.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w15",format_numero2(lngexc_c16.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w16",format_numero2(lngexc_c17.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w17",format_numero2(lngexc_c18.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w18",format_numero2(lngexc_c19.ToString()));				
				// lngexc_fila started at 1, so w19 shows the record count plus one. Three records
				// give "4", and no records give "1".
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"w19",format_numero2(lngexc_fila.ToString()));
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rut_representante",n20);
				strarchivo_plantilla=this.Remplazar(strarchivo_plantilla,"xxx_rut_profesional",strcontador);
				//
				file.WriteLine(strarchivo_plantilla);
				file.Close();//
				return "OK";
			}
			finally
			{
				// The connection, its readers and the output file are released also when an
				// amount or a query fails.
				mycon.Close();
				file.Close();
			}
		}
		
		
		  /// <summary>
		  /// Rebuilds a day/month/year string as year, month, day by fixed positions, turning
		  /// "dd/mm/yyyy" into "yyyymmdd". Input shorter than 10 characters throws.
		  /// </summary>
		  public string fecha_amd(string fecha)
          {
          fecha=fecha.Substring(6,4)+fecha.Substring(3,2)+fecha.Substring(0,2);
          return fecha;
          }
          /// <summary>
          /// Takes characters 0–1, 3–4 and 6–9 and joins them with "/". Whatever separators the
          /// input had are replaced, and anything after position 10, such as a time, is dropped.
          /// The input comes from the reader's ToString, so its field order follows the current
          /// culture.
          /// </summary>
          public string fecha_dma(string fecha)
          {
          fecha=fecha.Substring(0,2)+"/"+fecha.Substring(3,2)+"/"+fecha.Substring(6,4);
          return fecha;
          }
		  /// <summary>
		  /// Replaces every occurrence of busqueda, which is why the token names are chosen so that
		  /// none of them contains another token replaced before it. An empty busqueda throws.
		  /// </summary>
		  public string Remplazar(string cadena,string busqueda,string reemplazo)
		  {
              cadena=cadena.Replace(busqueda,reemplazo);
              return cadena ;
		  }

        /// <summary>
        /// Opens agregar_saldo modally with the year, prefix and company label, and reloads the
        /// grid only when get_ok returns true. Errors are shown together with their stack trace.
        /// </summary>
        void BtnAgregarSaldoClick(object sender, EventArgs e)
        {
          try
          {
          	
          	agregar_saldo saldo = new agregar_saldo();
			saldo.set_anio(this.gstranio);
			saldo.set_conexion(this.gstrconexion);
			saldo.set_empresa(this.lblempresa.Text);
			saldo.ShowDialog();	
			if(saldo.get_ok())
				this.listar();				
		  }
          catch (Exception ex)
          {
							MessageBox.Show(ex.Message + " log:"+ ex.StackTrace);
		  }
          
        }
        /// <summary>
        /// Convert.ToString turns null into "", which fails the parse, so null and "" are not
        /// numeric. NumberStyles.Any with invariant format also accepts forms such as "1,234",
        /// "(5)" or "1e3".
        /// </summary>
        public static bool IsNumeric(object Expression)
		{
			// Variable to collect the Return value of the TryParse method.
			bool isNum;
			// Define variable to collect out parameter of the TryParse method. If the conversion fails, the out parameter is zero.
			double retNum;
			// The TryParse method converts a string in a specified style and culture-specific format to its double-precision floating point number equivalent.
			// The TryParse method does not generate an exception if the conversion fails. If the conversion passes, True is returned. If it does not, False is returned.
			isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
			return isNum;
		}
        /// <summary>
        /// Commas are first turned into dots, so the input's decimal mark is taken to be ".":
        /// "1234.25" gives "1.234,25", the integer part grouped with dots and the fraction after a
        /// comma. Zero yields "0", not blank as in
        /// format_numero2.
        /// </summary>
        public static string format_numero(string numero)
		{
			try
			{
				// Commas are turned into dots before the numeric check, so "12,5" is read as 12.5.
				numero=numero.Replace(",",".");
			string strretorno="";
			if (!IsNumeric(numero) ) {
				strretorno=numero;
				return strretorno;
			}
			if(numero.Length==0 || numero=="0")
			{
				strretorno="0";
				return strretorno;
			}
			else
			{
				decimal decvalor=new decimal(0);
				decvalor=decimal.Parse(numero, System.Globalization.CultureInfo.InvariantCulture);
				// The fractional part is taken as a positive value: -12.5 gives 0.5, written as
				// "5".
				decimal decmodulo=Math.Abs(decvalor % 1);
				// Decimal keeps trailing zeros, so 2.00 gives a fraction of "0.00". That becomes
				// "00" once "0." is removed and is dropped by the next check. "2.50" keeps ",50",
				// and "2.000" gives ",000".
				string strdecimal= decmodulo.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace("0.", "");
				if(strdecimal!="00" && strdecimal!="0")strdecimal =","+strdecimal;
				else strdecimal="";
				// Truncate drops the fraction toward zero before grouping, and the fraction text
				// is appended after a comma. For example, "-1234.5" gives "-1.234,5".
				strretorno=String.Format( "{0:#,##0}", decimal.Truncate(decvalor) ).Replace(",", ".")+strdecimal;
			}
			return strretorno;
			}
			catch (Exception ex)
			{
				// On any exception the message is shown and the text is returned as it was after
				// the comma swap.
				MessageBox.Show(ex.Message);
				return numero;
			}
		}
		/// <summary>
		/// Turns text into a number for splicing into SQL. "" gives 0, and any other text that is
		/// not an integer throws FormatException.
		/// </summary>
		public long valor(string strtexto)
		{
			if(strtexto.Length==0)return 0;
			return System.Convert.ToInt64(strtexto);
		}
		/// <summary>
		/// Convert.ToInt64 rounds a float to the nearest integer and sends halves to the even
		/// neighbour, so 2.5f gives 2 and 3.5f gives 4.
		/// </summary>
		public long valor(float flvalor)
		{
			return System.Convert.ToInt64(flvalor);
		}	
		
		/// <summary>
		/// Returns the first monto in f1923detalle for the given year and item, or "" when there is
		/// none. It opens and closes its own connection to the form's company database.
		/// </summary>
		public string monto_concepto(string anio,string id_item)
		{
			string strretorno="";
			string glbempresa=this.gstrempresa;
			string glbanio=this.gstranio;
					OleDbConnection   mycon= new OleDbConnection(this.gstrconexion+glbempresa+".mdb");
           			mycon.Open();
					string strsql=" select monto from f1923detalle where anio="+ this.valor(anio)+ " and id_item ="+ this.valor(id_item);
					OleDbCommand  mycommand = new OleDbCommand(strsql,mycon);
					OleDbDataReader myreader= mycommand.ExecuteReader();  
						while(myreader.Read()){
							strretorno= myreader["monto"].ToString();
							break;
						}
							mycon.Close();	
					return strretorno;
		}
		
		/// <summary>
		/// Builds one &lt;fila&gt; element, or "" when monto is exactly "0". Values such as "" or
		/// "0.00" still produce a row. Neither value is escaped.
		/// </summary>
		public string fila_concepto(string concepto,string monto)
		{
			string strretorno="";
			if(monto!="0")strretorno="<fila><concepto>"+ concepto+"</concepto><monto>"+ monto+"</monto></fila>";
			return strretorno;
		}
		//busca la descripcion del concepto
        public string buscar_descripcion_concepto(string strcodigo)
        {
        	try
        	{
        		string strretorno="";
	            //Nueva Conexion
	            System.Data.OleDb.OleDbConnection  mycon = new System.Data.OleDb.OleDbConnection(this.gstrconexion+this.gstrempresa+".mdb");
	            mycon.Open();
	            //el sql	            
	            System.Text.StringBuilder sb= new StringBuilder(); 
	            // valor makes the code numeric, so a non-numeric id from the detail record throws
	            // here.
	            sb.Append(" select descripcion from dj1938tip_ope where id_tipo_operacion  =" + this.valor(strcodigo));
	            string strsql = sb.ToString(); //consulta   
	            //fin el sql
	            //comando y lector
	            System.Data.OleDb.OleDbCommand  mycommand = new System.Data.OleDb.OleDbCommand(strsql,mycon);
	            System.Data.OleDb.OleDbDataReader myreader = mycommand.ExecuteReader(); 
	            while (myreader.Read()){
	            	strretorno= myreader["descripcion"].ToString();
	            } 
	            //fin comando y lector
	            //cerrando la conexion
	            mycon.Close();
	            //regresar el valor
	            return strretorno;
        	}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				throw ex;
			}
        }

        /// <summary>
        /// Same steps as the DJ1938 button, but it uses the DJ_RE.xml template and
        /// ExportRentasEmpresariales, again with company key "1".
        /// </summary>
        void BtnExcelRentasClick(object sender, EventArgs e)
        {
        	if (dlg2.ShowDialog() == DialogResult.OK)
			{
				string strarchivo = dlg2.FileName;
				string strconex;//recuperar conexion
				

		   		strconex=this.gstrconexion+this.gstrempresa+".mdb";

				string strarchivo_plantilla=MainForm.id_directorio()+"DJ_RE.xml";

				string strresp=this.ExportRentasEmpresariales(strconex,strarchivo,strarchivo_plantilla,"1",this.gstranio);
				if(strresp=="OK")
        		{
					MessageBox.Show(" Archivo rentas empresariales generado");
					System.Diagnostics.Process.Start(strarchivo);
        		}
			}
        }
    }
}
