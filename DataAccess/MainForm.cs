/*
 * Loads, edits, saves and prints one year's amounts per company; the amounts are edited in an HTML
 * page shown in the embedded browser. On load, an ini file supplies two connection strings: a
 * complete one for a directory database that lists the companies, and a prefix that needs the
 * chosen company's name plus ".mdb" appended to reach that company's database. Buscar loads saved
 * rows, and Cargar loads sums of ledger movements, into page fields named "txt" plus an item
 * number, then runs the page's sumar script. Grabar reads the fields back and rewrites that year's
 * rows in one transaction. Printing reads the saved rows again, builds three XML strings shaped as
 * tabla/fila, and Imprimir passes them to Pdf, which lays out iTextSharp tables through the cell
 * helpers; Buscar must run first because it enables the save, load and print buttons.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using System.Data;
using System.Xml;
using System.Security;
	
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace DataAccess
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Static so that code without a form instance can read it through id_empresa.
		/// </summary>
		public static string strid_empresa="1";
		/// <summary>
		/// Static so that code without a form instance can read it through id_directorio.
		/// </summary>
		public static string gbl_directorio="c:\\contabpro2010\\";
		private string gstrbase;
		/// <summary>
		/// Value of the baseB key in the ini file: the file name or path of the directory database
		/// that lists the companies.
		/// </summary>
		private string gstrbaseB;
		/// <summary>
		/// Prefix that ends just after "Data Source=" plus, in the default case, the data
		/// directory. Callers append the company name and ".mdb"; for example, company "emp1"
		/// completes it to a source of that directory plus "emp1.mdb".
		/// </summary>
		private string gstrconexion;
		/// <summary>
		/// Complete connection string for the directory database, used only by cargar_empresa.
		/// </summary>
		private string gstrconexionB;
		/// <summary>
		/// Holds the path of the last PDF that Imprimir wrote.
		/// </summary>
		public string ruta_pdf="";

		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		public static string id_empresa()
		{
			return strid_empresa;
		}
		
		public static string id_directorio()
		{
			return gbl_directorio;
		}
		
		/// <summary>
		/// Any failure in these steps, such as a missing ini file, is shown in a message box and
		/// the remaining steps are skipped, so the company list can stay empty.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e)
		{
			try
			{
				// Buscar, Cargar and Grabar use the page loaded here, and they need its elements
				// txt1 to txt37, renta_liquida, renta_liquida_antes, renta_liquida_antes_c14ter
				// and its sumar function.
				web.Navigate(@"C:\contabpro2010\fenbebex.html");
				
				string archivo = leer_archivo(@"C:\contabpro2010\zeus.ini");
				gstrbase=leer_ini(archivo,"base");
				gstrbaseB=leer_ini(archivo,"baseB");
				string strsubbase="c:\\contabpro2010\\";
				// A baseB value longer than 10 characters counts as a full path and gets no
				// directory prefix. That also leaves the company prefix with no directory, so
				// company databases then resolve against the process's working directory.
				if (gstrbaseB.Length>10) {strsubbase="";}
				gstrconexionB="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+strsubbase+gstrbaseB+";";
				// Deliberately incomplete: each handler appends cmbempresa.Text + ".mdb" to this
				// string.
				gstrconexion="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+strsubbase;
				
				cargar_empresa();
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Returns the whole file as one string, decoded as ISO-8859-1, so each byte maps to one
		/// character and accented Latin-1 text reads correctly.
		/// </summary>
		private string leer_archivo(string strarchivo)
		{
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-1");
            StreamReader reader = new StreamReader(strarchivo, enc);
            string strtexto =  reader.ReadToEnd();
            reader.Close();
            return strtexto;
		}

		/// <summary>
		/// Takes the whole ini text, not a path. It returns what follows "key=" on the first line
		/// that contains that text anywhere, and an empty string when no line does. For example,
		/// the line "baseB=empresas.mdb" with key "baseB" gives position 0, so the substring starts
		/// at 6 and yields "empresas.mdb". Spaces around "=" stop a match.
		/// </summary>
		private string leer_ini(string strarchivo,string strcampo)
		{
			String strinicializar=strarchivo;
			// Splits on all three line-ending styles, so a file saved with CRLF, CR or LF line
			// ends parses the same way.
			string[] splitStrings=strinicializar.Split(new string[] {"\r\n", "\r", "\n"}, StringSplitOptions.None);
			String strvalor="";

			foreach (string s in splitStrings){
				int intposicion=s.IndexOf(strcampo+"=");
				if (intposicion>=0)
				{
					strvalor=s.Substring(intposicion+strcampo.Length+1);
					break;
				}
			}
			return strvalor;
		}
		
		/// <summary>
		/// The same column serves as display and value, so cmbempresa.Text is the company's
		/// database file name without ".mdb", and every handler builds its connection from it.
		/// </summary>
		void cargar_empresa()
		{
			try{
				OleDbConnection connection = new OleDbConnection(gstrconexionB);
				
				// The connection is left closed because OleDbDataAdapter.Fill opens a closed
				// connection and closes it again when it finishes.
				DataSet filas =query2("select n_base from admbasedir",connection,null);
				cmbempresa.DisplayMember="n_base";
				cmbempresa.ValueMember="n_base";
				cmbempresa.DataSource=filas.Tables[0];
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Fills a DataSet named "tabla" whose table is named "fila", then returns its XML, which
		/// has the same tabla/fila shape that Pdf reads with SelectNodes.
		/// </summary>
		string query(string strsql, OleDbConnection oconn, OleDbTransaction otrans)
		{
			try
			{
				OleDbCommand cmd = new OleDbCommand(strsql, oconn);
				cmd.Transaction=otrans;
				OleDbDataAdapter dap = new OleDbDataAdapter(cmd);
				DataSet sqlds=new DataSet("tabla");
				dap.Fill(sqlds, "fila");
				String strxml= sqlds.GetXml();
				cmd=null;
				sqlds=null;
				dap=null;
				return strxml;
			}catch(Exception E)
			{
				throw E;
			}
		}
		
		/// <summary>
		/// OleDb binds "?" placeholders by position and ignores the names, so the values in
		/// parametros must appear in the order of the placeholders in strsql. The single result
		/// table is Tables[0], named "fila"; with no rows it is empty.
		/// </summary>
		DataSet query2(string strsql, OleDbConnection oconn, OleDbTransaction otrans, params object[] parametros)
		{			
			try
            {
                OleDbCommand cmd = new OleDbCommand(strsql, oconn);
                cmd.Transaction = otrans;
                foreach (object parametro in parametros) { cmd.Parameters.AddWithValue("?", parametro); }
                OleDbDataAdapter dap = new OleDbDataAdapter(cmd);
                DataSet sqlds = new DataSet("tabla");
                dap.Fill(sqlds, "fila");
                return sqlds;
            }
            catch (Exception E)
            {
                throw E;
            }
		}
		
		/// <summary>
		/// Unlike Fill, ExecuteNonQuery needs a connection that is already open, so callers open it
		/// and pass in the transaction, if any. Returns the number of rows affected.
		/// </summary>
		int update(string strsql, OleDbConnection oconn, OleDbTransaction otrans, params object[] parametros)
		{
			
			try
            {
                OleDbCommand cmd = new OleDbCommand(strsql, oconn);
                cmd.Transaction = otrans;
                foreach (object parametro in parametros) { cmd.Parameters.AddWithValue("?", parametro); }
                int rowaffects = cmd.ExecuteNonQuery();
                cmd = null;
                return rowaffects;
            }
            catch (Exception E)
            {
                throw E;
            }
		}

		/// <summary>
		/// A new company makes the loaded fields stale, so saving, loading and printing stay off
		/// until Buscar runs again for that company.
		/// </summary>
		void CmbempresaSelectedIndexChanged(object sender, EventArgs e)
		{
			btngrabar.Enabled=false;
			btncargar.Enabled=false;
			btnbuscar.Enabled=true;
			btnimprimir.Enabled=false;
		}

		/// <summary>
		/// Loads the saved amounts for the chosen company and year into the page, then lets the
		/// page recompute its totals.
		/// </summary>
		void BtnbuscarClick(object sender, EventArgs e)
		{
			try{
				if (cmbempresa.Text.Length==0) {MessageBox.Show("Ingrese una empresa");return;}
				// Only emptiness is checked here. A year that is not a number fails at
				// Convert.ToInt32 below and ends in the catch.
				if (txtanio.Text.Length==0) {MessageBox.Show("Ingrese una año");return;}
				// The buttons are enabled before the query runs, so they stay enabled even when
				// the query fails.
				dj_1940.Enabled=true;
				btndj1938.Enabled=true;
				btngrabar.Enabled=true;
				btncargar.Enabled=true;
				btnbuscar.Enabled=false;
				btnimprimir.Enabled=true;
				
				OleDbConnection connection = new OleDbConnection(gstrconexion+cmbempresa.Text+".mdb");
				// The company is chosen by which .mdb file is opened; the empresa column is always
				// matched against 1.
				DataSet ds=query2("select id_item, monto from f1923detalle where empresa=1 and anio=?",connection,null,System.Convert.ToInt32(txtanio.Text));
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					string id_item=ds.Tables[0].Rows[i][0].ToString();
					string monto=ds.Tables[0].Rows[i][1].ToString();
					// Only ids of one or two characters have a page field (txt1 to txt37). The
					// summary rows 101 to 104 that Grabar writes are skipped here.
					if (id_item.Length>2){continue;}
					// GetElementById returns null when the page has no such field, so the next
					// line then throws and the loop stops in the catch.
					HtmlElement head = web.Document.GetElementById("txt"+id_item);
					head.SetAttribute("value",monto);
				}
				
				// Runs the page's own sumar function so that its totals reflect the values just
				// set.
				web.Document.InvokeScript("sumar");
			}catch(Exception ex)
			{
				MessageBox.Show("error:"+ex.Message+ " detalle: "+ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Replaces the saved rows for the year with the current page values: the delete runs
		/// first, then an insert for each non-empty field txt1 to txt37, then four summary rows
		/// with ids 101 to 104.
		/// </summary>
		void BtngrabarClick(object sender, EventArgs e)
		{
			OleDbConnection connection = null;
			try{
				string str_empresa=cmbempresa.Text;
				string str_anio=txtanio.Text;
				
				//eliminar informacion
				string query="delete from f1923detalle where empresa=1 and anio=?";
				connection = new OleDbConnection(gstrconexion+str_empresa+".mdb");
				connection.Open();
				// The delete and the inserts below are one transaction: an amount that fails to
				// convert leaves the year's saved rows as they were.
				OleDbTransaction transaccion = connection.BeginTransaction();
				// Removes every row for the year before the inserts, so saving twice never
				// duplicates rows.
				update(query,connection,transaccion,System.Convert.ToInt32(str_anio));
				
				//buscar maximo
				query="select max(id_detalle) as maximo from f1923detalle";
				DataSet sqlds=query2(query,connection,transaccion);
				int id_detalle=1;
				// On an empty table MAX returns DBNull, which is not null but gives an empty
				// string, so the length check below is what keeps id_detalle at 1. Otherwise, a
				// maximum of 57 gives a first new id of 58.
				if (sqlds.Tables[0].Rows[0][0]!=null) 
				{
					string max_detalle=sqlds.Tables[0].Rows[0][0].ToString() ;
					if (max_detalle.Length>0)
					{
						id_detalle=int.Parse(sqlds.Tables[0].Rows[0][0].ToString())+1;
					}
				}
								
				//insertar en detalle campos de formulario primer parte
				int i=1;
				// Field numbers 1 to 37 become id_item values 1 to 37. An empty field is not
				// stored, so Buscar leaves it empty next time.
				while (i<=37)
				{
					HtmlElement head_item = web.Document.GetElementById("txt"+i.ToString());
					string item=head_item.GetAttribute("value").ToString();
					if (item.Length>0)
					{
						query="insert into f1923detalle (id_detalle, empresa, anio, id_item, monto) values(?,1,?,?,?)";
						// The amount is parsed with the invariant culture, so a dot is the decimal
						// point. A field text that is not a number throws, and so does an empty
						// summary field further down.
						update(query,connection,transaccion,id_detalle,System.Convert.ToInt32(str_anio),i,System.Convert.ToDouble(item,System.Globalization.CultureInfo.InvariantCulture));
						id_detalle++;
					}
					i++;
				}

				// The three renta fields below are stored even when empty, so each one must hold a
				// number or the whole save fails.
				HtmlElement body_renta_liquida = web.Document.GetElementById("renta_liquida");
				string body_renta_liquida_val=body_renta_liquida.GetAttribute("value").ToString();
				query="insert into f1923detalle (id_detalle, empresa, anio, id_item, monto) values(?,1,?,101,?)";
				update(query,connection,transaccion,id_detalle,System.Convert.ToInt32(str_anio),System.Convert.ToDouble(body_renta_liquida_val,System.Globalization.CultureInfo.InvariantCulture));
				id_detalle++;
				
				HtmlElement body_renta_liquida_antes = web.Document.GetElementById("renta_liquida_antes");
				string body_renta_liquida_antes_val=body_renta_liquida_antes.GetAttribute("value").ToString();
				query="insert into f1923detalle (id_detalle, empresa, anio, id_item, monto) values(?,1,?,102,?)";
				update(query,connection,transaccion,id_detalle,System.Convert.ToInt32(str_anio),System.Convert.ToDouble(body_renta_liquida_antes_val,System.Globalization.CultureInfo.InvariantCulture));
				id_detalle++;
				
				HtmlElement body_renta_liquida_antes_c14ter = web.Document.GetElementById("renta_liquida_antes_c14ter");
				string body_renta_liquida_antes_c14ter_val=body_renta_liquida_antes_c14ter.GetAttribute("value").ToString();
				query="insert into f1923detalle (id_detalle, empresa, anio, id_item, monto) values(?,1,?,103,?)";
				update(query,connection,transaccion,id_detalle,System.Convert.ToInt32(str_anio),System.Convert.ToDouble(body_renta_liquida_antes_c14ter_val,System.Globalization.CultureInfo.InvariantCulture));
				id_detalle++;
				
				// Id 104 is filled from the same renta_liquida element as id 101. The print path
				// reads id 104 as the taxable income.
				HtmlElement body_renta_liquida_104 = web.Document.GetElementById("renta_liquida");
				string body_renta_liquida_104_val=body_renta_liquida_104.GetAttribute("value").ToString();
				query="insert into f1923detalle (id_detalle, empresa, anio, id_item, monto) values(?,1,?,104,?)";
				update(query,connection,transaccion,id_detalle,System.Convert.ToInt32(str_anio),System.Convert.ToDouble(body_renta_liquida_104_val,System.Globalization.CultureInfo.InvariantCulture));
				id_detalle++;
			
				transaccion.Commit();
				connection.Close();
				MessageBox.Show("Información Grabada");
			}catch(Exception ex)
			{
				// Closing rolls back what the transaction had done.
				if (connection!=null){connection.Close();}
				MessageBox.Show("error:"+ex.Message +" detalle:"+ex.StackTrace);
			}
		}
		
		/// <summary>
		/// The print button's Enabled state works as the sign that Buscar has run for the current
		/// company, since only Buscar turns it on and a company change turns it off.
		/// </summary>
		void ListarToolStripMenuItemClick(object sender, EventArgs e)
		{
			try{
				if (btnimprimir.Enabled)
				{
					Formlstsocio socios= new Formlstsocio();
					socios.set_anio(txtanio.Text);
					// Passes the connection prefix, not a full connection string, along with the
					// company name, so the dialog can build the same database path.
					socios.set_conexion(gstrconexion);
					socios.set_empresa(cmbempresa.Text);
					socios.ShowDialog();
				}else{
					MessageBox.Show("Seleccione Empresa, ingrese año y presione el botón BUSCAR");
				}
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		void WebDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
		}
		/// <summary>
		/// Returns one XML row, or an empty string when monto is exactly "0". An empty monto (no
		/// saved row) still gives a row. The texts are inserted without escaping.
		/// </summary>
		public string fila_concepto(string concepto, string monto)
		{
			string fila="";
			if (monto!="0")
			{
				fila="<fila><concepto>"+concepto+"</concepto><monto>"+monto+"</monto></fila>";
			}
			
			return fila;
		}
		
		/// <summary>
		/// Opens a separate connection on each call and returns the first matching amount as text,
		/// or an empty string when there is no row. The query does not filter by empresa. A year or
		/// id that is not a number throws from Convert.ToInt32.
		/// </summary>
		public string monto_concepto(string anio, string id_item)
		{
			string monto="";
			string empresa=cmbempresa.Text;
			OleDbConnection connection = new OleDbConnection(gstrconexion+empresa+".mdb");
			connection.Open();
			
			string query=" select monto from f1923detalle where anio=? and id_item =?";
			OleDbCommand mysqlCommand = new OleDbCommand(query, connection);
			mysqlCommand.Parameters.AddWithValue("?", System.Convert.ToInt32(anio));
			mysqlCommand.Parameters.AddWithValue("?", System.Convert.ToInt32(id_item));
			OleDbDataReader reader= mysqlCommand.ExecuteReader(); 
			while (reader.Read()) 
			{
				monto=reader["monto"].ToString();
				break;
			}
			connection.Close();
			
			
			return monto;
		}
		
		
		/// <summary>
		/// Writes the form into an already opened document, in this order: header with logo, title,
		/// section A (declarant), B (concepts), the B summary, C (one row per partner), D (totals
		/// of C), the oath text and the legal representative's RUT. Errors are shown in a message
		/// box rather than thrown, so whatever was added before the failure stays in the document.
		/// </summary>
		public void Pdf(iTextSharp.text.Document document, string ruta_logo, string strXmlDatosGenerales, string strXmlDetalleConceptos,string strXmlDetalleSocios)
		{
			try
			{

				string folio="";
				string rut="";
				string razonsocial="";
				string domicilio="";
				string comuna="";
				string correo="";
				string telefono="";
				string renta_liquida="";
				string renta_a_atribuir="";
				string rut_replegal="";
				
				

				//variables para datos generales
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(strXmlDatosGenerales);
				XmlNodeList XmlNodeListFilas = doc.SelectNodes(@"tabla/fila");
				// Each element found overwrites the variables, so with several rows the last one
				// wins; a missing element gives an empty string.
				foreach (XmlNode Fila in XmlNodeListFilas)
				{

					folio = nodo_texto(Fila["folio"],"t");
					rut = nodo_texto(Fila["rol_unico_tributario"],"t");
					razonsocial = nodo_texto(Fila["razon_social"],"t");
					domicilio = nodo_texto(Fila["domicilio"],"t");
					comuna = nodo_texto(Fila["comuna"],"t");
					correo = nodo_texto(Fila["correo_electronico"],"t");
					telefono = nodo_texto(Fila["telefono"],"t");
					renta_liquida = nodo_texto(Fila["renta_liquida_imponible"],"t");
					renta_a_atribuir = nodo_texto(Fila["renta_a_atribuir"],"t");
					rut_replegal = nodo_texto(Fila["rut_representante_legal"],"t");
					

				}
				

				
				//encabezado
				float[] cabecera = { 50F, 50F, 50F, 50F};
				// Four equal columns; a cell with colspan 4 takes a whole row. The blank cells pad
				// the rows.
				PdfPTable TablaCab = new PdfPTable(cabecera);
				TablaCab.WidthPercentage = 80;
				TablaCab.DefaultCell.Border = 0;
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8,"L"));
				
				TablaCab.AddCell(cell_config_tit("F 1923",4,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_tit("FOLIO "+folio,4,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_tit(" ",4,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_celda(" ",4,1, 0, 0, 0, 0 ,8, "C"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8,"L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8, "L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8, "L"));
				TablaCab.AddCell(cell_config_celda(" ",1,1, 0, 0, 0, 0 ,8, "L"));
				
				

				//columnas, ancho
				float[] medidaanchoraiz = { 100F, 150F,100F};
				// Three columns: logo, empty spacer and the nested header table, so the title
				// block sits at the right of the logo.
				PdfPTable TablaRaiz = new PdfPTable(medidaanchoraiz);
				TablaRaiz.WidthPercentage = 100;
				TablaRaiz.DefaultCell.Border = 0;
				
				TablaRaiz.AddCell(cell_config_logo(ruta_logo, 1,1, 0, 0, 0, 0, 6, "L"));
				TablaRaiz.AddCell(cell_config_celda_top("  ", 1,1, 0, 0, 0, 0, 8, "L"));
				TablaRaiz.AddCell(TablaCab);
	
				document.Add(TablaRaiz);
				
				float[] cabecera0 = { 500F};
				// A one-cell table with only spaces, added between sections as vertical space.
				PdfPTable TablaCab0 = new PdfPTable(cabecera0);
				TablaCab0.WidthPercentage = 80;
				TablaCab0.DefaultCell.Border = 0;
				TablaCab0.AddCell(cell_config_celda("    ",1,1, 0, 0, 0, 0 ,8,"L"));
				document.Add(TablaCab0);
				
				
				
				float[] col2 = { 500F };
				PdfPTable TablaHeader2 = new PdfPTable(col2);
				TablaHeader2.WidthPercentage = 100;
				TablaHeader2.DefaultCell.Border = 0;
				TablaHeader2.AddCell(cell_config_tit("Declaración Jurada Anual sobre determinación de la Renta Líquida Imponible, Renta a atribuir  y Renta Atribuida a los propietarios, titulares, socios, accionistas de SpA o comuneros  para contribuyentes acogidos a las disposiciones de la letra A) del artículo 14 de la Ley sobre Impuesto a la Renta. (Régimen de Renta Atribuida)",1,1, 0, 0, 0, 0 ,8,"L"));
				document.Add(TablaHeader2);
				document.Add(TablaCab0);
				
				float[] col3 = { 600F, 600F};
				// Two columns; the title spans both, and each pair that follows is a caption row
				// and then its value row.
				PdfPTable TablaHeader3 = new PdfPTable(col3);
				TablaHeader3.WidthPercentage = 100;
				TablaHeader3.DefaultCell.Border = 0;
				
				TablaHeader3.AddCell(cell_config_tit("Sección A: IDENTIFICACION DEL DECLARANTE",2,1, 1, 1, 1, 0 ,8,"L"));
				
				TablaHeader3.AddCell(cell_config_celda("ROL ÚNICO TRIBUTARIO ",1,1, 1, 1, 1, 0 ,8,"C"));
				TablaHeader3.AddCell(cell_config_celda("NOMBRE O RAZÓN SOCIAL",1,1, 0, 1, 1, 0 , 8,"C"));
				
				TablaHeader3.AddCell(cell_config_celda(rut,1,1, 1, 1, 1, 0,8,"C" ));
				TablaHeader3.AddCell(cell_config_celda(razonsocial,1,1,0, 1, 1, 0 ,8,"C"));
				
                TablaHeader3.AddCell(cell_config_celda("DOMICILIO",1,1, 1, 1, 1, 0,8,"C"));
                TablaHeader3.AddCell(cell_config_celda("CIUDAD",1,1, 0, 1, 1, 0 , 8,"C"));
				
				TablaHeader3.AddCell(cell_config_celda(domicilio,1,1, 1, 1, 1, 0,8,"C"));
				TablaHeader3.AddCell(cell_config_celda(comuna,1,1, 0, 1, 1, 0 , 8,"C"));
				
                
                
                TablaHeader3.AddCell(cell_config_celda("CORREO ELECTRÓNICO",1,1, 1, 1, 1, 0,8,"C"));
                TablaHeader3.AddCell(cell_config_celda("TELÉFONO",1,1, 0, 1, 1, 0 , 8,"C"));
				
				TablaHeader3.AddCell(cell_config_celda(correo,1,1, 1, 1, 1, 0,8,"C"));
				TablaHeader3.AddCell(cell_config_celda(telefono,1,1, 0, 1, 1, 0 ,8,"C"));
				
				TablaHeader3.AddCell(cell_config_celda(" ",1,1,0, 0, 1, 0 ,8,"C"));
				TablaHeader3.AddCell(cell_config_celda(" ",1,1,0, 0, 1, 0 ,8,"C"));
					
	
				document.Add(TablaHeader3);

				
				float[] col4 = { 50F,50F,50F,50F,50F,50F,50F,50F,50F,50F,50F,50F };
				
				// Twelve columns. Each data row uses 1 + 5 + 6 = 12 of them: number, concept and
				// amount.
				PdfPTable TablaBody = new PdfPTable(col4);
				TablaBody.WidthPercentage = 100;
				TablaBody.DefaultCell.Border = 0;
				//titulo
				TablaBody.AddCell(cell_config_tit("Sección B: Detalle de conceptos y/o partidas que componen la RLI y la Renta a Atribuir",12,1,1,1,1,1,8, "L"));
				
				//cells
                TablaBody.AddCell(cell_config_celda("Nº",1,2 ,1,0,0,1, 8, "C"));
				TablaBody.AddCell(cell_config_celda("CONCEPTO O PARTIDA",5,2,1,0,0,1, 8, "C"));
				TablaBody.AddCell(cell_config_celda("MONTO",5,2,1,0,0,1,8, "C"));
				TablaBody.AddCell(cell_config_celda(" ",1,1,0,1,0,0,8, "C"));
				TablaBody.AddCell(cell_config_celda(" ",1,1,0,1,0,1,8, "C"));
				
				
				//detalle
				XmlDocument doc2 = new XmlDocument();
				doc2.LoadXml(strXmlDetalleConceptos);
				XmlNodeList XmlNodeListFilas2 = doc2.SelectNodes(@"tabla/fila");
				int cont=0;
				foreach (XmlNode Fila in XmlNodeListFilas2)
				{
					// The number column shows the row's position, not the item id. Zero amounts
					// were dropped when the XML was built, so the numbers stay consecutive; the
					// concept column shows the item id.
					cont++;
					string concepto="";
					string monto="";
					concepto = nodo_texto(Fila["concepto"],"t");
					monto = nodo_texto(Fila["monto"],"t");
					
					TablaBody.AddCell(cell_config_celda(cont.ToString(), 1, 1, 1, 0, 0, 1, 8, "C"));
					TablaBody.AddCell(cell_config_celda(concepto, 5, 1, 1, 0, 0, 1, 8, "C"));
					TablaBody.AddCell(cell_config_celda(format_numero(monto), 6, 1, 1, 1, 0, 1, 8, "R"));
					
				}
				
				
				TablaBody.AddCell(cell_config_celda("",12,1, 0, 0, 0, 0 ,8,"R"));

				
				document.Add(TablaBody);
				document.Add(TablaCab0);
				
				//resumen seccion B
				float[] col5 = { 600F};
				PdfPTable TablaB2 = new PdfPTable(col5);
				TablaB2.WidthPercentage = 100;
				TablaB2.DefaultCell.Border = 0;
				//cells
                TablaB2.AddCell(cell_config_tit("CUADRO RESUMEN DE LA SECCIÓN B (Detalle de conceptos y/o partidas que componen la RLI y la Renta a Atribuir)",1,1,1,1,1,1,8, "L"));
				TablaB2.AddCell(cell_config_celda("RENTA LÍQUIDA IMPONIBLE",1,1,1,1,0,1, 8, "C"));
				TablaB2.AddCell(cell_config_celda(format_numero(renta_liquida),1,1,1,1,0,1,8, "R"));
				TablaB2.AddCell(cell_config_celda("RENTA A ATRIBUIR",1,1,1,1,0,1, 8, "C"));
				TablaB2.AddCell(cell_config_celda(format_numero(renta_a_atribuir),1,1,1,1,0,1,8, "R"));
				document.Add(TablaB2);
				document.Add(TablaCab0);
				
				//seccion C titulo
				float[] col6 = { 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F,50F,50F};
				// Twenty columns. Each partner row below uses 3 + 3 + 4 + 4 + 6 = 20 of them, and
				// the closing spacer uses 14 + 6.
				PdfPTable TablaB3 = new PdfPTable(col6);
				TablaB3.WidthPercentage = 100;
				TablaB3.DefaultCell.Border = 0;
				TablaB3.AddCell(cell_config_tit("Sección C: RENTA ATRIBUIDA A LOS PROPIETARIOS, TITULARES, SOCIOS,  ACCIONISTAS DE SpA O COMUNEROS",20,1,1,1,1, 0,8, "L"));
				
				TablaB3.AddCell(cell_config_celda("RUT Titular, Socio, comunero o accionista",3,3,1,0,1, 0,8, "C"));
				TablaB3.AddCell(cell_config_celda("Monto Renta Atribuida",3,3,1,0,1, 0,8, "C"));
				TablaB3.AddCell(cell_config_celda("Crédito por Impuesto de Primera Categoría",8,2,1,0,1, 0,8, "C"));
				TablaB3.AddCell(cell_config_celda("Crédito por Impuestos pagados en el exterior, imputable a impuestos finales",5,3,1,0,1,1,8, "C"));
				
				TablaB3.AddCell(cell_config_celda(" ",1,1,0,1,1,0,8, "R"));
				TablaB3.AddCell(cell_config_celda(" ",1,1,0,1,0,0,8, "R"));
				
				TablaB3.AddCell(cell_config_celda("Con Derecho a devolución",4,1,1,0,1,0,8, "R"));
				TablaB3.AddCell(cell_config_celda("Sin Derecho a devolución",4,1,1,0,1,0,8, "R"));
				TablaB3.AddCell(cell_config_celda("  ",4,1,0,1,0,1,8, "R"));
				
				//renta atribuida colocar
				XmlDocument doc3 = new XmlDocument();
				doc3.LoadXml(strXmlDetalleSocios);
				XmlNodeList XmlNodeListFilas3 = doc3.SelectNodes(@"tabla/fila");
				int cont3=0;
				long acum_monto_3=0;
				long acum_con_derecho_3=0;
				long acum_sin_derecho_3=0;
				long acum_credito_3=0;
				// Sums the four amount columns over all partner rows for section D; cont3 counts
				// the rows.
				foreach (XmlNode Fila in XmlNodeListFilas3)
				{
					cont3++;
					string rut_socio="";
					string monto="";
					string con_derecho="";
					string sin_derecho="";
					string credito="";
					rut_socio = nodo_texto(Fila["rut"],"t");
					monto = nodo_texto(Fila["monto"],"t");
					con_derecho = nodo_texto(Fila["con_derecho"],"t");
					sin_derecho = nodo_texto(Fila["sin_derecho"],"t");
					credito = nodo_texto(Fila["credito"],"t");
					
					// Dots are removed before parsing, so "1.234" becomes 1234; an empty value
					// adds 0, and a value with a comma or other text throws.
					acum_monto_3=acum_monto_3+valor(monto.Replace(".",""));
					acum_con_derecho_3=acum_con_derecho_3+valor(con_derecho.Replace(".",""));
					acum_sin_derecho_3=acum_sin_derecho_3+valor(sin_derecho.Replace(".",""));
					acum_credito_3=acum_credito_3+valor(credito.Replace(".",""));
					
					TablaB3.AddCell(cell_config_celda(rut_socio,3,1,1,0,1,0,8, "R"));
					TablaB3.AddCell(cell_config_celda(format_numero(monto),3,1,1,0,1,0,8, "R"));
					TablaB3.AddCell(cell_config_celda(format_numero(con_derecho),4,1,1,0,1,0,8, "R"));
					TablaB3.AddCell(cell_config_celda(format_numero(sin_derecho),4,1,1,0,1,0,8, "R"));
					TablaB3.AddCell(cell_config_celda(format_numero(credito),6,1,1,1,0,1,8, "R"));
					
				}
				
				TablaB3.AddCell(cell_config_celda(" ",14, 1, 0, 0, 1, 0, 8, "R"));
				TablaB3.AddCell(cell_config_celda(" ",6, 1, 0, 0, 0, 0, 8, "R"));

				document.Add(TablaB3);
				
				//seccion D titulo
				float[] col7 = { 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F, 50F,50F,50F,50F,50F};
				PdfPTable TablaB4 = new PdfPTable(col7);
				TablaB4.WidthPercentage = 100;
				TablaB4.DefaultCell.Border = 0;
				//cells
				TablaB4.AddCell(cell_config_tit("Sección D: CUADRO RESUMEN DE SECCIÓN C (RENTA ATRIBUIDA A LOS PROPIETARIOS, TITULARES, SOCIOS,  ACCIONISTAS DE SpA O COMUNEROS)",20,1,1,1,1, 0,8, "L"));
				
				TablaB4.AddCell(cell_config_celda("Total Informados",3,3,1,0,1, 0,8, "C"));
				TablaB4.AddCell(cell_config_celda("Total Renta Atribuida",3,3,1,0,1, 0,8, "C"));
				TablaB4.AddCell(cell_config_celda("Total Crédito por Impuesto de Primera Categoría",8,2,1,0,1, 0,8, "C"));
				TablaB4.AddCell(cell_config_celda("Total Crédito por Impuestos pagados en el exterior imputable a impuestos finales",5,3,1,0,1,1,8, "C"));
				
				TablaB4.AddCell(cell_config_celda(" ",1,1,0,1,1,0,8, "R"));
				TablaB4.AddCell(cell_config_celda(" ",1,1,0,1,0,0,8, "R"));
				
				TablaB4.AddCell(cell_config_celda("Con Derecho a devolución",4,1,1,0,1,0,8, "R"));
				TablaB4.AddCell(cell_config_celda("Sin Derecho a devolución",4,1,1,0,1,0,8, "R"));
				TablaB4.AddCell(cell_config_celda("  ",4,1,0,1,0,1,8, "R"));
				
				// The first total is the number of partner rows, not an amount.
				TablaB4.AddCell(cell_config_celda(format_numero(cont3.ToString()),3,1,1,0,1, 0,8, "R"));
				TablaB4.AddCell(cell_config_celda(format_numero(acum_monto_3.ToString()),3,1,1,0,1, 0,8, "R"));
				TablaB4.AddCell(cell_config_celda(format_numero(acum_con_derecho_3.ToString()),4,1,1,0,1, 0,8, "R"));
				TablaB4.AddCell(cell_config_celda(format_numero(acum_sin_derecho_3.ToString()),4,1,1,0,1,0,8, "R"));
				TablaB4.AddCell(cell_config_celda(format_numero(acum_credito_3.ToString()),6,1,1,1,0,1,8, "R"));
				
				TablaB4.AddCell(cell_config_celda(" ",14,1,0,0,1,0,8, "R"));
				TablaB4.AddCell(cell_config_celda(" ",6,0,0,0,0,0,8, "R"));
				
				
				document.Add(TablaB4);
				document.Add(TablaCab0);
				
				//declaracion
				float[] col8 = { 500F};
				PdfPTable TablaB5 = new PdfPTable(col8);
				TablaB5.WidthPercentage = 100;
				TablaB5.DefaultCell.Border = 0;
				//cells
				TablaB5.AddCell(cell_config_tit("DECLARO BAJO JURAMENTO QUE LOS DATOS CONTENIDOS EN EL PRESENTE DOCUMENTO SON LA EXPRESION FIEL DE LA VERDAD, POR LO QUE ASUMO LA RESPONSABILIDAD CORRESPONDIENTE",1,1,0,0,0,0,8, "L"));
				document.Add(TablaB5);
				document.Add(TablaCab0);
				
				
				//representante legal
				float[] col9 = { 50F,50F,50F,50F,50F,50F};
				PdfPTable TablaB6 = new PdfPTable(col9);
				TablaB6.WidthPercentage = 100;
				TablaB6.DefaultCell.Border = 0;
				//cells
				TablaB6.AddCell(cell_config_celda("RUT REPRESENTANTE LEGAL",2,1,1,1,1, 0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				
				TablaB6.AddCell(cell_config_celda(rut_replegal,2,1,1,1,1,1,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				TablaB6.AddCell(cell_config_celda(" ",1,1,0,0,0,0,8, "C"));
				document.Add(TablaB6);
				document.Add(TablaCab0);
		
		}catch(Exception e)
		{
			MessageBox.Show("error "+e.Message+" detalle:"+e.StackTrace);	
		}
	}

		/// <summary>
		/// A null node gives an empty string. Type "n" turns an empty result into "0"; every call
		/// in this form passes "t", so missing elements stay empty.
		/// </summary>
		public static string nodo_texto(XmlNode nodo, string tipo)
		{			
			string strvariable = "";
		    if (nodo != null) { strvariable = nodo.InnerText; }
		    if (tipo=="n" && strvariable== "") { strvariable = "0"; }
		    return strvariable;
		}

		/// <summary>
		/// Regular-weight Helvetica text cell. Each border flag equal to 1 draws a 0.5-point line
		/// on that side, and any other value draws none. "R", "L" and "C" set iText's right (2),
		/// left (0) and centre (1) alignment; any other code keeps the default. Vertical alignment
		/// 5 is iText's middle.
		/// </summary>
		public static iTextSharp.text.pdf.PdfPCell cell_config_celda(string texto, int col, int row, int iz, int der, int tope, int bot, int tama, string alinear)
		{
			texto=caracter_especial(texto);
			PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", tama, BaseColor.Black))));
            cell.Rowspan = row;
			cell.Colspan = col;
		
			float top=0;
			float right=0;
			float bottom=0;
			float left=0;
		
			if (tope==1){top=0.5f;}
			if (der==1){right=0.5f;}
			if (iz==1){left=0.5f;}
			if (bot==1){bottom=0.5f;}

            cell.BorderWidthTop = top;
            cell.BorderWidthRight = right;
            cell.BorderWidthBottom = bottom;
            cell.BorderWidthLeft = left;

            if (alinear=="R"){cell.HorizontalAlignment = 2;}
			if (alinear=="L"){cell.HorizontalAlignment = 0;}
			if (alinear=="C"){cell.HorizontalAlignment = 1;}
			
            cell.VerticalAlignment = 5;
	        return cell;
    	}
		
		
		/// <summary>
		/// Same as cell_config_celda except for the font style 1, which is iText's bold, used for
		/// titles.
		/// </summary>
		public static iTextSharp.text.pdf.PdfPCell cell_config_tit(string texto, int col, int row, int iz, int der, int tope, int bot, int tama, string alinear)
		{
			texto=caracter_especial(texto);
			PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", tama,1, BaseColor.Black))));
            cell.Rowspan = row;
			cell.Colspan = col;
		
			float top=0;
			float right=0;
			float bottom=0;
			float left=0;
		
			if (tope==1){top=0.5f;}
			if (der==1){right=0.5f;}
			if (iz==1){left=0.5f;}
			if (bot==1){bottom=0.5f;}

            cell.BorderWidthTop = top;
            cell.BorderWidthRight = right;
            cell.BorderWidthBottom = bottom;
            cell.BorderWidthLeft = left;

            if (alinear=="R"){cell.HorizontalAlignment = 2;}
			if (alinear=="L"){cell.HorizontalAlignment = 0;}
			if (alinear=="C"){cell.HorizontalAlignment = 1;}
            cell.VerticalAlignment = 5;
	        return cell;
    	}
		
		/// <summary>
		/// Logo cell: loads the image at the given path and scales it to 70 by 65 points. An empty
		/// path, or an image that fails to load, gives a blank bold cell instead, and a failed load
		/// also shows its error. Borders are 0.11 points.
		/// </summary>
		public iTextSharp.text.pdf.PdfPCell cell_config_logo(string texto, int col, int row, int iz, int der, int tope, int bot, int tama, string alinear)
		{
			Image img;
			PdfPCell cell;
			
			if (texto.Length>0)
			{
				try{
					img= Image.GetInstance(texto);
					img.ScaleAbsolute(70f,65f);
					cell = new PdfPCell(img);
					
				}catch(Exception e){
					cell = new PdfPCell(new Phrase(new Chunk(" ", FontFactory.GetFont("Helvetica", tama, 1, BaseColor.Black))));
					MessageBox.Show(e.Message);
				}
			}else{
                cell = new PdfPCell(new Phrase(new Chunk(" ", FontFactory.GetFont("Helvetica", tama, 1, BaseColor.Black))));
            }
			
			
			cell.Rowspan = row;
			cell.Colspan = col;
		
			float top=0;
			float right=0;
			float bottom=0;
			float left=0;
		
			if (tope==1){top=0.11f;}
			if (der==1){right=0.11f;}
			if (iz==1){left=0.11f;}
			if (bot==1){bottom=0.11f;}

			cell.BorderWidthTop = top;
			cell.BorderWidthRight = right;
			cell.BorderWidthBottom = bottom;
			cell.BorderWidthLeft = left;
		
			if (alinear=="R"){cell.HorizontalAlignment = 2;}
			if (alinear=="L"){cell.HorizontalAlignment = 0;}
			if (alinear=="C"){cell.HorizontalAlignment = 1;}
			cell.VerticalAlignment = 5;
			return cell;
    	}
		
		
		/// <summary>
		/// Like cell_config_celda but with 0.11-point borders and vertical alignment 4, iText's
		/// top.
		/// </summary>
		public static iTextSharp.text.pdf.PdfPCell cell_config_celda_top(string texto, int col, int row, int iz, int der, int tope, int bot, int tama, string alinear)
		{
			texto=caracter_especial(texto);
			PdfPCell cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", tama, BaseColor.Black))));
            cell.Rowspan = row;
			cell.Colspan = col;
		
			float top=0;
			float right=0;
			float bottom=0;
			float left=0;
		
			if (tope==1){top=0.11f;}
			if (der==1){right=0.11f;}
			if (iz==1){left=0.11f;}
			if (bot==1){bottom=0.11f;}

            cell.BorderWidthTop = top;
            cell.BorderWidthRight = right;
            cell.BorderWidthBottom = bottom;
            cell.BorderWidthLeft = left;

            if (alinear=="R"){cell.HorizontalAlignment = 2;}
			if (alinear=="L"){cell.HorizontalAlignment = 0;}
			if (alinear=="C"){cell.HorizontalAlignment = 1;}
            cell.VerticalAlignment = 4;
	        return cell;
    	}
		
		/// <summary>
		/// Formats a number for display with dots grouping thousands and a comma before the
		/// decimals. Commas are first turned into dots, so "1234567,5" is read as 1234567.5 and
		/// comes out as "1.234.567,5". Text that is not numeric is returned with only the commas
		/// replaced, and a parse error shows a message and returns that same text.
		/// </summary>
		public static string format_numero(string numero)
        {
            try
            {
				numero=numero.Replace(",",".");
            	
                string variable = "";
                if (!IsNumeric(numero)) { variable = numero; }
                else
                {
                    if ((numero.Length == 0) || (numero == "0")) { variable = "0"; }
                    else
                    {
                        decimal num = 0;
                        num = decimal.Parse(numero, System.Globalization.CultureInfo.InvariantCulture);
                        decimal trunc = Math.Abs(num - Math.Truncate(num));
                        // Keeps only the fractional digits: a fraction of 0.5 prints "0.5", which
                        // becomes "5". A zero fraction becomes an empty string, so whole numbers
                        // get no decimal part.
                        string truncstring=trunc.ToString(System.Globalization.CultureInfo.InvariantCulture).Replace("0.","");
						if (truncstring!="00" && truncstring!="0"){truncstring=","+truncstring;}else{truncstring="";}
						// The whole part gets dots as thousands separators. Example: "1234567"
						// becomes "1.234.567".
						variable = String.Format("{0:#,##0}", Math.Truncate(num)).Replace(",",".")+truncstring;
                    }
                }
                return variable;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return numero;
            }
			
        }
		/// <summary>
		/// Uses NumberStyles.Any with the invariant culture, so thousands commas, signs,
		/// parentheses, exponents and surrounding spaces all count as numeric.
		/// </summary>
		public static bool IsNumeric(Object Expression)
        {
            bool isNum;
			

            double retNum;

            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
            return isNum;
        }

        /// <summary>
        /// Applies a fixed list of replacements, in order, to each text before it goes into a text
        /// cell. The logo path never passes through it.
        /// </summary>
        public static string caracter_especial(string dato)
        {
            dato = dato.Replace("Ñ", "Ñ");
            dato = dato.Replace("ñ", "ñ");
            dato = dato.Replace("Á", "Á");
            dato = dato.Replace("á", "á");
            dato = dato.Replace("É", "É");
         	dato = dato.Replace("é", "é");
            dato = dato.Replace("Í", "Í");
            dato = dato.Replace("í", "í");
            dato = dato.Replace("ó", "ó");
            dato = dato.Replace("Ó", "Ó");
            dato = dato.Replace("ú", "ú");
            dato = dato.Replace("Ú", "Ú");
            dato = dato.Replace("Ã‘", "Ñ");
            dato = dato.Replace("Ã±", "ñ");
            dato = dato.Replace("Ã\u0081", "Á");
            dato = dato.Replace("Ã¡", "á");
            dato = dato.Replace("Ã‰", "É");
            dato = dato.Replace("Ã©", "é");
            dato = dato.Replace("Ã\u008D", "Í");
            dato = dato.Replace("Ã\u00AD", "í");
            dato = dato.Replace("Ã³", "ó");
            dato = dato.Replace("Ã“", "Ó");
            dato = dato.Replace("Ãº", "ú");
            dato = dato.Replace("Ãš", "Ú");
			dato = dato.Replace("º", "º");
            return dato;
        }

		/// <summary>
		/// Builds the three XML inputs from the saved data of the chosen company and year, writes
		/// the PDF through Imprimir and opens it. Nothing is written when the save dialog is
		/// cancelled.
		/// </summary>
		void BtnimprimirClick(object sender, EventArgs e)
		{
			try{
				string archivo_pdf="";
				string anio=txtanio.Text;

				//encabezado
				string strXmlDatosGenerales="";
				string strXmlDetalleConceptos="";
				string strXmlDetalleSocios2="";
				string detalle_socios="";
				// Read before the save dialog appears, so this query runs even when the user then
				// cancels. The item 104 amount serves both as taxable income and as the base that
				// each partner's share is taken from.
				string renta_liquida=monto_concepto(anio, "104");
				
				string rol_contribuyente="";
				
				
				if (dlg.ShowDialog()==DialogResult.OK)
				{
					archivo_pdf=dlg.FileName;
				
				string empresa=cmbempresa.Text;
				
				string str_anio=txtanio.Text;
				
				OleDbConnection connection = new OleDbConnection(gstrconexion+empresa+".mdb");
				connection.Open();
				
				//empresa
				string query=" select *  from admempresa  where empresa = 1 ";
				OleDbCommand mysqlCommand = new OleDbCommand(query, connection);
				OleDbDataReader reader= mysqlCommand.ExecuteReader(); 
				string rol_empresa="";
				string razon_social="";
				string calle="";
				string telefono="";
				string repre_legal="";
				string ciudad="";
				string provincia="";
				string correo="";
				// With several company rows the last one wins; with none, the fields stay empty.
				while (reader.Read()) 
				{
					rol_contribuyente=reader["ruc"].ToString();
					razon_social=reader["n_empresa"].ToString();
					calle=reader["direccion"].ToString();
					telefono=reader["telefonos"].ToString();
					// Both the declarant's RUT and rol_empresa come from the ruc column.
					rol_empresa=reader["ruc"].ToString();
					repre_legal=reader["rep_legal"].ToString();
					ciudad=reader["ciudad"].ToString();
					provincia=reader["provincia"].ToString();
					
				}
				// The folio field carries the year.
				// The company's texts are escaped, so a name such as "A & B" keeps the XML well formed.
				strXmlDatosGenerales="<tabla><fila><folio>"+anio+"</folio><rol_unico_tributario>"+rol_contribuyente+"</rol_unico_tributario><razon_social>"+SecurityElement.Escape(razon_social)+"</razon_social> "+
				"<domicilio>"+SecurityElement.Escape(calle)+"</domicilio><comuna>"+SecurityElement.Escape(ciudad)+"</comuna><correo_electronico>"+correo+"</correo_electronico><telefono>"+SecurityElement.Escape(telefono)+"</telefono>"+
				"<renta_liquida_imponible>"+renta_liquida+"</renta_liquida_imponible><renta_a_atribuir>"+renta_liquida+"</renta_a_atribuir><rut_representante_legal>"+SecurityElement.Escape(provincia)+"</rut_representante_legal></fila></tabla>";

				
				
				//detalle conceptos
				string monto="";
				// Items 1 to 37 are read one at a time, in order; each read opens its own
				// connection, and fila_concepto drops the items whose amount is "0".
				monto=monto_concepto(anio, "1");
				strXmlDetalleConceptos+=fila_concepto("1",monto);

				monto=monto_concepto(anio, "2");
				strXmlDetalleConceptos+=fila_concepto("2",monto);
				
				monto=monto_concepto(anio, "3");
				strXmlDetalleConceptos+=fila_concepto("3",monto);
				
				monto=monto_concepto(anio, "4");
				strXmlDetalleConceptos+=fila_concepto("4",monto);
				
				monto=monto_concepto(anio, "5");
				strXmlDetalleConceptos+=fila_concepto("5",monto);
				
				monto=monto_concepto(anio, "6");
				strXmlDetalleConceptos+=fila_concepto("6",monto);
				
				monto=monto_concepto(anio, "7");
				strXmlDetalleConceptos+=fila_concepto("7",monto);
				
				monto=monto_concepto(anio, "8");
				strXmlDetalleConceptos+=fila_concepto("8",monto);
				
				monto=monto_concepto(anio, "9");
				strXmlDetalleConceptos+=fila_concepto("9",monto);
				
				monto=monto_concepto(anio, "10");
				strXmlDetalleConceptos+=fila_concepto("10",monto);
				
				monto=monto_concepto(anio, "11");
				strXmlDetalleConceptos+=fila_concepto("11",monto);
				
				monto=monto_concepto(anio, "12");
				strXmlDetalleConceptos+=fila_concepto("12",monto);
				
				monto=monto_concepto(anio, "13");
				strXmlDetalleConceptos+=fila_concepto("13",monto);
				
				monto=monto_concepto(anio, "14");
				strXmlDetalleConceptos+=fila_concepto("14",monto);
				
				monto=monto_concepto(anio, "15");
				strXmlDetalleConceptos+=fila_concepto("15",monto);
				
				monto=monto_concepto(anio, "16");
				strXmlDetalleConceptos+=fila_concepto("16",monto);
				
				monto=monto_concepto(anio, "17");
				strXmlDetalleConceptos+=fila_concepto("17",monto);
				
				monto=monto_concepto(anio, "18");
				strXmlDetalleConceptos+=fila_concepto("18",monto);
				
				monto=monto_concepto(anio, "19");
				strXmlDetalleConceptos+=fila_concepto("19",monto);
				
				monto=monto_concepto(anio, "20");
				strXmlDetalleConceptos+=fila_concepto("20",monto);
				
				monto=monto_concepto(anio, "21");
				strXmlDetalleConceptos+=fila_concepto("21",monto);
				
				monto=monto_concepto(anio, "22");
				strXmlDetalleConceptos+=fila_concepto("22",monto);
				
				monto=monto_concepto(anio, "23");
				strXmlDetalleConceptos+=fila_concepto("23",monto);
				
				monto=monto_concepto(anio, "24");
				strXmlDetalleConceptos+=fila_concepto("24",monto);
				
				monto=monto_concepto(anio, "25");
				strXmlDetalleConceptos+=fila_concepto("25",monto);
				
				monto=monto_concepto(anio, "26");
				strXmlDetalleConceptos+=fila_concepto("26",monto);
				
				monto=monto_concepto(anio, "27");
				strXmlDetalleConceptos+=fila_concepto("27",monto);
				
				monto=monto_concepto(anio, "28");
				strXmlDetalleConceptos+=fila_concepto("28",monto);
				
				monto=monto_concepto(anio, "29");
				strXmlDetalleConceptos+=fila_concepto("29",monto);
				
				monto=monto_concepto(anio, "30");
				strXmlDetalleConceptos+=fila_concepto("30",monto);
				
				monto=monto_concepto(anio, "31");
				strXmlDetalleConceptos+=fila_concepto("31",monto);
				
				monto=monto_concepto(anio, "32");
				strXmlDetalleConceptos+=fila_concepto("32",monto);
				
				monto=monto_concepto(anio, "33");
				strXmlDetalleConceptos+=fila_concepto("33",monto);
				
				monto=monto_concepto(anio, "34");
				strXmlDetalleConceptos+=fila_concepto("34",monto);
				
				monto=monto_concepto(anio, "35");
				strXmlDetalleConceptos+=fila_concepto("35",monto);
				
				monto=monto_concepto(anio, "36");
				strXmlDetalleConceptos+=fila_concepto("36",monto);
				
				monto=monto_concepto(anio, "37");
				strXmlDetalleConceptos+=fila_concepto("37",monto);	
				
				// The wrapper gives the tabla/fila shape that Pdf selects; with no rows left it is
				// just an empty tabla element.
				strXmlDetalleConceptos="<tabla>"+strXmlDetalleConceptos+"</tabla>";

				
				//detalle socios
				
				StringBuilder buildstr3 = new StringBuilder();
				buildstr3.Append(" select rut ,dvr,nombre,porcentaje_participacion from f1923socio where empresa =1 and anio =?");
				query=buildstr3.ToString();
				mysqlCommand = new OleDbCommand(query, connection);
				mysqlCommand.Parameters.AddWithValue("?", System.Convert.ToInt32(str_anio));
				reader= mysqlCommand.ExecuteReader(); 
				string rut_socio="";
				string dvr_socio="";
				string nombre_socio="";
				string porcentaje="";
				detalle_socios="";
				
				// Each partner gets porcentaje × taxable income / 100 as attributed income and 25%
				// of that as credit. For example, 40 and 1000000 give 400000 and a credit of
				// 100000. The credit fills the con_derecho column, and the other two credit
				// columns are "0".
				while (reader.Read()) 
				{
					rut_socio=reader["rut"].ToString();
					dvr_socio=reader["dvr"].ToString();
					nombre_socio=reader["nombre"].ToString();
					porcentaje=reader["porcentaje_participacion"].ToString();
					double porcentaje_num=System.Convert.ToDouble(porcentaje);
					// The amount text must be empty (counted as 0) or a whole number, because
					// valor parses it with Convert.ToInt64.
					double renta_liquida_num=valor(renta_liquida);
					double renta_atribuir=porcentaje_num*renta_liquida_num/100;
					double credito=renta_atribuir*0.25;
					// Convert.ToInt64 on a double rounds to the nearest whole number, and exact
					// halves go to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
					long renta_atribuir_entero=valor(renta_atribuir);
					long credito_entero=valor(credito);
					string renta_atribuir_string=System.Convert.ToString(renta_atribuir_entero);
					string credito_string=System.Convert.ToString(credito_entero);
					
					// The RUT column shows the rut and dvr columns joined by a hyphen.
					detalle_socios=detalle_socios+"<fila><rut>"+rut_socio+"-"+dvr_socio+"</rut><monto>"+renta_atribuir_string+"</monto><con_derecho>"+credito_string+"</con_derecho><sin_derecho>0</sin_derecho><credito>0</credito></fila>";
				}
				strXmlDetalleSocios2="<tabla>"+detalle_socios+"</tabla>";
				reader.Close();
				connection.Close();

				//Exportar a PDF
				string ruta_logo=@"c:\contabpro2010\sii.jpg";	
				string resultado=Imprimir(archivo_pdf, ruta_logo, strXmlDatosGenerales, strXmlDetalleConceptos,strXmlDetalleSocios2);
				if (resultado.Length>0)
				{
					// Opens the new file with whatever program the system associates with .pdf.
					System.Diagnostics.Process.Start(archivo_pdf);
					
				}else{
					MessageBox.Show("ERROR: No se imprimio");
				}
				
				}

			}catch(Exception ex)
			{
				MessageBox.Show(" Problemas para generar archivo "+ex.Message +" detalle:"+ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Document metadata is added before Open, and Close finishes the file and closes the
		/// stream. An existing file at the path is deleted first, and FileShare.None keeps other
		/// processes from opening it while it is written. Errors are rethrown as a new exception
		/// whose message starts with "ERROR:".
		/// </summary>
		public string Imprimir(string archivo_pdf, string ruta_logo, string strXmlDatosGenerales, string strXmlDetalleConceptos,string strXmlDetalleSocios)
		{
			try
			{
			
			iTextSharp.text.Document doc = new iTextSharp.text.Document();
			PdfWriter writer = null;
			ruta_pdf=archivo_pdf;
			if (System.IO.File.Exists(ruta_pdf) == true){System.IO.File.Delete(ruta_pdf);}
			System.IO.FileStream fs = new FileStream(ruta_pdf, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
		
			// Binds the writer to the document, so what Pdf adds to doc is written to fs.
			writer = PdfWriter.GetInstance(doc, fs);
			
			
			doc.AddTitle("DJ");
			doc.AddSubject("This is an Example 4 of Chapter 1 of Book 'iText in Action'");
			doc.AddKeywords("Metadata, iTextSharp 5.4.4, Chapter 1, Tutorial");
			doc.AddCreator("iTextSharp 5.4.4");
			doc.AddAuthor("Jane Roe");
			doc.AddHeader("Nothing", "No Header");	
		
			doc.Open();
			Pdf(doc, ruta_logo, strXmlDatosGenerales, strXmlDetalleConceptos,strXmlDetalleSocios);

			doc.Close();

			return "ok";
		}catch(Exception ex)
		{
			Console.WriteLine("ERROR:"+ex.Message );
			throw new System.Exception("ERROR:"+ex.Message);	
		}
	}
		void MenuStrip1ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			
		}
		
		/// <summary>
		/// Opens the DJ1938 dialog modally with the year, the connection prefix and the company
		/// name, the same three values the other dialogs get.
		/// </summary>
		void Btndj1938Click(object sender, EventArgs e)
		{
			try{
				Mantenedor1938 registro= new Mantenedor1938();
				registro.set_anio(txtanio.Text);
				registro.set_conexion(gstrconexion);
				registro.set_empresa(cmbempresa.Text);
				registro.ShowDialog();
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Parses a whole number; an empty string gives 0. Text with a decimal separator or
		/// grouping throws FormatException.
		/// </summary>
		public long valor(string strtexto)
		{
			if (strtexto.Length==0){return 0;}
			return System.Convert.ToInt64(strtexto);
		}
		
		/// <summary>
		/// Rounds to the nearest long; a value outside the long range throws OverflowException.
		/// </summary>
		public long valor(double dblvalor)
		{
			return System.Convert.ToInt64(dblvalor);
		}
		
		/// <summary>
		/// Fills the page from the ledger instead of the saved rows. First it checks that every
		/// account movement for the year has an item code; if any does not, it lists those centros
		/// and stops. Otherwise it sets each item's field from its summed balance. Nothing is saved
		/// until Grabar runs.
		/// </summary>
		void BtncargarClick(object sender, EventArgs e)
		{
			try{
				StringBuilder buildstr = new StringBuilder();
				buildstr.Append(" SELECT m.centro, c.id_item, sum(debe_nacional) as debe, sum(haber_nacional) as haber ");
				buildstr.Append(" from ctmcentros c , ctmgcuenta g , ctdcomprmm m  ");
				buildstr.Append(" where g.g_cuenta=c.g_cuenta ");
				buildstr.Append(" and m.centro=c.centro  ");
				buildstr.Append(" and  g.transitorio='1' ");
				buildstr.Append(" and m.empresa=1");
				buildstr.Append(" and year(m.f_comp)=?");
				// Picks the movements whose centro has no item assigned; each row that is returned
				// is one centro that blocks the load.
				buildstr.Append(" and c.id_item is null ");
				buildstr.Append(" group by m.centro, c.id_item  order by m.centro,c.id_item ");
				
				OleDbConnection connection = new OleDbConnection(gstrconexion+cmbempresa.Text+".mdb");
			    DataSet filas =query2(buildstr.ToString(),connection,null,System.Convert.ToInt32(txtanio.Text));
			    
			    string no_balance="";
			    for (int i=0;i<filas.Tables[0].Rows.Count;i++)
				{
			    	string centro=filas.Tables[0].Rows[i][0].ToString();
			    	// Joins the centros with ", " so that, for example, centros A and B read "A,
			    	// B".
			    	if (i>0)
			    		{
			    			no_balance+=", "+centro;
			    		}else{
			    			no_balance+=centro;}
				}
			    if (no_balance.Length>0)
                {
                	MessageBox.Show("Existen cuentas en el plan de cuentas que no tienen configurado los codigos, lista de cuentas "+no_balance);
                	return;
                } 
			    
				buildstr.Clear();
				// Credits minus debits per item for the year; signo comes from the item table so
				// each item can flip its sign below.
				buildstr.Append("  SELECT  c.id_item,  sum(haber_nacional) - sum(debe_nacional) as monto , i.signo      ");
				buildstr.Append(" from ctmcentros c  , ctmgcuenta g , ctdcomprmm m, f1923item i    ");
				buildstr.Append(" where g.g_cuenta=c.g_cuenta ");
				buildstr.Append(" and m.centro=c.centro ");
				buildstr.Append(" and i.id_item=c.id_item ");
				buildstr.Append(" and g.transitorio='1'  ");
				buildstr.Append(" and m.empresa=1  ");
				buildstr.Append(" and year(m.f_comp)=?");
				buildstr.Append(" group by  c.id_item, i.signo order by c.id_item  ");
				filas =query2(buildstr.ToString(),connection,null,System.Convert.ToInt32(txtanio.Text));
			    
				for (int i=0;i<filas.Tables[0].Rows.Count;i++)
				{
					string id_item=filas.Tables[0].Rows[i][0].ToString();
					string monto=filas.Tables[0].Rows[i][1].ToString();
					string signo=filas.Tables[0].Rows[i][2].ToString();
					// As in Buscar, ids longer than two characters have no page field and are
					// skipped.
					if (id_item.Length>2){continue;}
					if (signo=="-")
					{
						// For an item with signo "-", a credit-minus-debit balance of 300 (credits
						// 500, debits 200) is shown as -300. long.Parse needs a whole-number text,
						// so a sum with a fraction throws.
						monto=(long.Parse(monto)*-1).ToString();
					}
					HtmlElement head = web.Document.GetElementById("txt"+id_item);
					head.SetAttribute("value",monto);
				}
				web.Document.InvokeScript("sumar");
				
			}catch(Exception ex)
			{
					MessageBox.Show("error:"+ex.Message +" - detalle: "+ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Opens the DJ1940 dialog modally with the same year, connection prefix and company name.
		/// </summary>
		void Dj_1940Click(object sender, EventArgs e)
		{
			try{
				
					fenbebex.DJ1940 retiros= new fenbebex.DJ1940();
					retiros.set_anio(txtanio.Text);
					retiros.set_conexion(gstrconexion);
					retiros.set_empresa(cmbempresa.Text);
					retiros.ShowDialog();
				
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		
	}
}
