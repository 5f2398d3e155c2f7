/*
 * Lists the f1940 rows of company 1 for one year and writes them into a spreadsheet built from an
 * XML template. Before the form loads, the caller sets the connection prefix, company name and
 * year through the setters. Load then binds a five-column table to the grid, fills it through
 * listar and loads the years found in ctmperiodo into the combo. The generate button asks for an
 * output path and calls DJ_GENERAR_1940. That method reads contador and admempresa for header
 * data, turns each f1940 row into a spreadsheet row, fills the template's placeholders and writes
 * the result as UTF-8.
 */
using System;
using System.Windows.Forms;
using DataAccess;

namespace fenbebex {
public class DJ1940 : System.Windows.Forms.Form
{ 
    /// <summary>
    /// Backing table of the grid, created in Load before listar fills it.
    /// </summary>
    private System.Data.DataTable otabla;
      public string gstrconexion; 
    public string   gstrempresa;
public  string gstranio ;

    private System.Windows.Forms.SaveFileDialog dlg2;
    private System.Windows.Forms.Button btngenerar;
    private System.Windows.Forms.ComboBox cmbAno;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblempresa;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.DataGridView grd;

public string ruta_pdf = "" ;                       

    private System.ComponentModel.IContainer components = null;

 public DJ1940()
 {
  InitializeComponent();
 }

  public  void set_conexion(string valor)
 {
  this.gstrconexion  = valor; 
}
public string get_empresa()
{
 return this.lblempresa.Text ;
}

public  void set_empresa(string valor)
{
 this.lblempresa.Text = valor ;
 this.gstrempresa = valor; 
}
/// <summary>
/// Must be called before Load, since listar converts this text to a number; a null year converts to
/// 0.
/// </summary>
public  void set_anio(string valor)
{
 this.gstranio = valor; 
}


/// <summary>
/// String.Replace changes every occurrence, so a placeholder repeated in the template is filled
/// everywhere.
/// </summary>
public string Remplazar (string cadena ,string busqueda , string reemplazo )
{
   cadena = cadena.Replace ( busqueda , reemplazo );
	 return  cadena ;
}

  public  void listar () 
{
      
	string strsql ;
	   strsql = "" ;
		   
     // The year goes through Convert.ToInt32, so only an integer reaches the SQL and non-numeric
     // text throws. id_f1940 is selected, but only the first five columns are copied to the grid.
     strsql = " select fecha ,rut,retiro ," +
      "factor,retiro_actualizado,id_f1940 from f1940 where " +
     " empresa =1 and anio ="+System.Convert.ToInt32(this.gstranio).ToString()  + " order by id_f1940 ";
    
  this.otabla.Clear() ;
 
  
System.Data.OleDb.OleDbConnection vcon = new System.Data.OleDb.OleDbConnection(gstrconexion+this.gstrempresa +".mdb"); 
   System.Data.DataSet ds  = SqlHelper.query2(strsql,vcon,null);
   for (int i = 0  ; i <= ds.Tables[0].Rows.Count-1;i++)
   {
   	     System.Data.DataRow nueva;
		 nueva = otabla.NewRow();
		 
		 // fecha_dma reformats the date text, and a value shorter than ten characters throws here.
		 nueva[0] = fecha_dma ( ds.Tables[0].Rows[i][0].ToString() );
		 nueva[1] = ds.Tables[0].Rows[i][1].ToString() ;
		 nueva[2] = ds.Tables[0].Rows[i][2].ToString() ;
		 nueva[3] = ds.Tables[0].Rows[i][3].ToString() ;
		 nueva[4] = ds.Tables[0].Rows[i][4].ToString() ;
		 this.otabla.Rows.Add(nueva);
	 }
	 
	 vcon.Close();
	 
 }	
	

   /// <summary>
   /// Returns "OK" once the file is written. Failures are not caught here; they reach the caller as
   /// exceptions after the finally block has closed the connection and the writer.
   /// </summary>
   public string DJ_GENERAR_1940(string strconexion ,string strarchivo  , string strarchivo_plantilla,string glbEmpresa ,string strano )
  {
  
  
   string glbempresa = glbEmpresa ;
           
			// The parameter is reused, so from here on it holds the template's text rather than
			// its path.
			strarchivo_plantilla = System.IO.File.ReadAllText( strarchivo_plantilla);

 // The file is opened without append before any query runs, so a file already at that path is
 // replaced from the start.
 System.IO.StreamWriter objWriter = new System.IO.StreamWriter(strarchivo ,false, System.Text.Encoding.UTF8);
                 
             
    System.Data.OleDb.OleDbConnection Conexion = new System.Data.OleDb.OleDbConnection (strconexion)   ;
    Conexion.Open();
    try
    {
	
string rut_profesional = "";
   string strsql =  " select rut from  contador  " ;
   System.Data.OleDb.OleDbCommand cmdBuscar = new System.Data.OleDb.OleDbCommand(strsql ,Conexion );
   
         
   System.Data.OleDb.OleDbDataReader objrs =  cmdBuscar.ExecuteReader();
   // Every row of contador is read and the last one's rut is kept; with no rows it stays empty.
   while (objrs.Read())
   {
    rut_profesional = objrs["rut"].ToString();
   }
 
 
string strclie = ""; 
       strclie = " select * from admempresa where empresa = ? ";
        
        System.Data.OleDb.OleDbCommand cmdempresa = new     System.Data.OleDb.OleDbCommand(strclie ,Conexion );
        // OleDb binds ? parameters by position, not by name, so the AddWithValue calls must follow
        // the order of the ? marks, here and for the year query below.
        cmdempresa.Parameters.AddWithValue("@empresa", System.Convert.ToInt32(glbEmpresa));

string razonsocial ; 
   string rolunico ; 
   string domicilio ;
   string ciudad ;
   string telefonos ;
   string correo ;
   string representante ;
  
   razonsocial = "" ;
   rolunico = "" ;
   domicilio = ""; 
   ciudad = "" ;
   telefonos = "" ;
   correo = "" ;
   representante = "" ;
   
    System.Data.OleDb.OleDbDataReader objrs1 =  cmdempresa.ExecuteReader();
   // If several rows match, the last one read wins; with none, every header placeholder is filled
   // with empty text.
   while (objrs1.Read())
   {
     rolunico = objrs1["ruc"].ToString();
     razonsocial = objrs1["n_empresa"].ToString();
     domicilio = objrs1["direccion"].ToString();
     ciudad = objrs1["ciudad"].ToString();
     telefonos = objrs1["telefonos"].ToString();
     correo = "" ;
     // The representative placeholder is filled from the provincia column.
     representante = objrs1["provincia"].ToString();
   }
    
   strclie = " select * from  f1940 where empresa=? and anio=? order by fecha, secuencia";
         
          System.Data.OleDb.OleDbCommand cmdretiros = new  System.Data.OleDb.OleDbCommand (strclie ,Conexion );
          cmdretiros.Parameters.AddWithValue("@empresa", System.Convert.ToInt32(glbempresa));
          cmdretiros.Parameters.AddWithValue("@anio", System.Convert.ToInt32(strano));
		  
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_rolunico" , rolunico);
// The company's texts are escaped, so a name such as "A & B" keeps the sheet well formed.
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_razon_social" , System.Security.SecurityElement.Escape(razonsocial));	
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_domicilio" , System.Security.SecurityElement.Escape(domicilio));
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_comuna" , System.Security.SecurityElement.Escape(ciudad));
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_telefono" , System.Security.SecurityElement.Escape(telefonos));
strarchivo_plantilla = this.Remplazar ( strarchivo_plantilla,"xxx_correo" , correo);

             
            // Running sum of retiro_actualizado and row count, written into xxx_total and
            // xxx_cantidad after the loop.
            long filaTOTAL ;
			long filaCANT ;
            filaTOTAL = 0 ;
            filaCANT = 0 ;
            string linea ;
			linea = "";


System.Data.OleDb.OleDbDataReader  objrs2 =  cmdretiros.ExecuteReader();
string nrofila ;
string  fecha  ;
string 	rut ;
		string  retiro ;
        
       while (objrs2.Read())
       {
        filaCANT = filaCANT + 1 ;

        nrofila = objrs2["secuencia"].ToString();
        fecha = this.fecha_dma (objrs2["fecha"].ToString()) ;
        rut = objrs2["rut"].ToString();
        retiro = objrs2["retiro_actualizado"].ToString();
        // An empty amount counts as 0. Text that is not a whole number, such as "12.5", makes
        // ToInt64 throw and aborts the file.
        if ( retiro.Length == 0 )
         retiro = "0";
         
        // For example, amounts 1000, empty and 2500 give a total of 3500 and a count of 3.
        filaTOTAL = filaTOTAL +  System.Convert.ToInt64( retiro );
     
      // Each record becomes one SpreadsheetML Row. It holds secuencia in column 2, the date merged
      // over two cells, the rut, six blank styled cells and then the amount. The remaining cells
      // are empty styled cells, with ss:Index jumping to columns 38 and 45.
      linea =	 linea + "<Row ss:AutoFitHeight=\"0\" ss:Height=\"18\">"  ;
		 					 
	   linea =	linea +"    <Cell ss:Index=\"2\" ss:StyleID=\"s167\"><Data ss:Type=\"Number\">"+ nrofila +"</Data></Cell>" ; 
        linea = linea +"    <Cell ss:MergeAcross=\"1\" ss:StyleID=\"m298847632\"><Data ss:Type=\"String\">"+fecha+"</Data></Cell>";
        linea =	 		linea +"    <Cell ss:StyleID=\"s176\"><Data ss:Type=\"String\">" + rut +"</Data></Cell>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>"; 
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>"; 
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";

        linea = linea +"    <Cell ss:StyleID=\"s167\"><Data ss:Type=\"Number\">"+ retiro +"</Data></Cell>";

        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>"; 
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>"; 
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea = linea +"    <Cell ss:StyleID=\"s177\"/>"; 
        linea =     linea +"    <Cell ss:StyleID=\"s177\"/>";
        linea =     linea +"    <Cell ss:StyleID=\"s178\"/>";
        linea =     linea +"    <Cell ss:StyleID=\"s178\"/>";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s154\"/>";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:StyleID=\"s67\"/> ";
        linea =     linea +"    <Cell ss:Index=\"38\" ss:StyleID=\"s66\"/>";
        linea =     linea +"    <Cell ss:StyleID=\"s66\"/> ";
        linea =     linea +"    <Cell ss:Index=\"45\" ss:StyleID=\"s67\"/>";
        // The newline ends the row, and linea collects all rows until the loop finishes.
        linea =     linea +" </Row>\n";

       }

// Rows and totals are filled only after the loop, when the count and sum are final. The empty
// <xxx_filas/> element marks where all rows go.
strarchivo_plantilla  = this.Remplazar ( strarchivo_plantilla  ,"<xxx_filas/>" , linea ); 
strarchivo_plantilla  = this.Remplazar ( strarchivo_plantilla  ,"xxx_total" , filaTOTAL.ToString() ); 
strarchivo_plantilla  = this.Remplazar ( strarchivo_plantilla  ,"xxx_cantidad" , filaCANT.ToString() ); 
strarchivo_plantilla  = this.Remplazar ( strarchivo_plantilla  ,"xxx_rut_representante" , representante ); 
strarchivo_plantilla  = this.Remplazar ( strarchivo_plantilla  ,"xxx_rut_profesional" , rut_profesional ); 
	 
	 // The whole filled template is written in one call.
	 objWriter.WriteLine(strarchivo_plantilla);
	 objWriter.Close();
	 
	 return "OK";
    }
    finally
    {
     // The connection and the output file are released also when a query or an amount fails.
     Conexion.Close();
     objWriter.Close();
    }
 }
	 
 
/// <summary>
/// Takes characters 0–1, 3–4 and 6–9 and joins them with '/'. It therefore expects two digits, a
/// separator, two digits, a separator and four digits at the start; anything after the tenth
/// character is dropped.
/// </summary>
public string fecha_dma( string  fecha)
{

    fecha =  fecha.Substring(0,2) + "/" + fecha.Substring(3,2) + "/"  + fecha.Substring(6,4);
  return fecha;
}	

/// <summary>
/// Errors in grid setup and listing are shown in a message box. The year list below is loaded
/// outside that try, so its errors are not caught.
/// </summary>
void DJ1940Load(object sender, System.EventArgs e)
{ 
   try
	   {
 	  System.Data.DataSet oDS = new System.Data.DataSet();
	  otabla = new System.Data.DataTable("tabla");

	 otabla.Columns.Add("FECHA",typeof(string));
	 otabla.Columns.Add("RUT",typeof(string));
	 otabla.Columns.Add("RETIRO",typeof(string));
	 otabla.Columns.Add("FACTOR",typeof(string));
	 otabla.Columns.Add("RETIRO ACTUALIZADO",typeof(string));

	oDS.Tables.Add(otabla);
 
	this.grd.DataSource = oDS	;
	this.grd.DataMember = "tabla"; 
	this.grd.Columns[0].Width = 80 ;
	this.grd.Columns[1].Width = 80 ;
	this.grd.Columns[2].Width = 80 ;
	this.grd.Columns[3].Width = 80 ;
	this.grd.Columns[4].Width = 250 ;

 	this.listar ();	
	}
 catch (Exception ex)
 {
  MessageBox.Show(ex.Message);
 }

 cmbAno.DisplayMember = "Text";
			cmbAno.ValueMember = "Value";
		string strsql;
		// Each distinct year in ctmperiodo is added with the same text for display and value.
		strsql = "SELECT distinct ano  from ctmperiodo a ";
   System.Data.OleDb.OleDbConnection vcon = new System.Data.OleDb.OleDbConnection(gstrconexion+this.gstrempresa +".mdb"); 
   System.Data.DataSet ds  = SqlHelper.query2(strsql,vcon,null);
   for (int i = 0  ; i <= ds.Tables[0].Rows.Count-1 ;i++)
   {
      string ano_texto =  ds.Tables[0].Rows[i][0].ToString() ;
      string ano_valor =  ds.Tables[0].Rows[i][0].ToString() ;
      this.cmbAno.Items.Add(new ComboItem<string, string>(ano_texto, ano_valor));
   }
   	 	// Shows the year passed in through set_anio.
   	 	this.cmbAno.Text = this.gstranio ;   
}



void BtngenerarClick(object sender, System.EventArgs e)
{

  // Nothing happens if the dialog is cancelled.
  if ( dlg2.ShowDialog() == DialogResult.OK ) {

              string strArchivo =  dlg2.FileName;
              string strconexion_local;   
 string	glbEmpresa;
    // The company number is fixed at 1, as in listar.
    glbEmpresa =   "1"; 
 string	strano;
   // The year comes from gstranio, and the combo's current text is not read.
   strano = this.gstranio  ;

strconexion_local = this.gstrconexion + this.gstrempresa +".mdb";

     // The template name is appended directly, so id_directorio's result must end with a path
     // separator.
     string	glbPathSystem = MainForm.id_directorio() ;      
    
    string plantilla =  glbPathSystem + "dj_1940.xml"  ;       
      
	                      string strmsg ;
                      
                      strmsg = DJ_GENERAR_1940(strconexion_local, strArchivo,plantilla ,glbEmpresa , strano );
                    
                      // Only success shows a message, and an exception from generation is not
                      // caught here.
                      if ( strmsg == "OK" ) 
                      {
                            MessageBox.Show(" DJ impresa ");
                      }
		}
}

protected override void Dispose(bool disposing)
{
  if (disposing)
  {
    if (components != null)
    {
      components.Dispose();
    }
  }
  base.Dispose(disposing);
}

private void InitializeComponent()
{
  this.grd = new System.Windows.Forms.DataGridView();
  this.label6 = new System.Windows.Forms.Label();
  this.lblempresa = new System.Windows.Forms.Label();
  this.label4 = new System.Windows.Forms.Label();
  this.cmbAno = new System.Windows.Forms.ComboBox();
  this.btngenerar = new System.Windows.Forms.Button();
  this.dlg2 = new System.Windows.Forms.SaveFileDialog();
  ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
  this.SuspendLayout();
  // 
  // grd
  // 
  this.grd.AllowUserToAddRows = false;
  this.grd.AllowUserToDeleteRows = false;
  this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
  this.grd.Location = new System.Drawing.Point(30, 70);
  this.grd.Name = "grd";
  this.grd.Size = new System.Drawing.Size(1007, 295);
  this.grd.TabIndex = 19;
  // 
  // label6
  // 
  this.label6.Location = new System.Drawing.Point(384, 20);
  this.label6.Name = "label6";
  this.label6.Size = new System.Drawing.Size(54, 25);
  this.label6.TabIndex = 25;
  this.label6.Text = "Año:";
  // 
  // lblempresa
  // 
  this.lblempresa.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
  this.lblempresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
  this.lblempresa.Location = new System.Drawing.Point(130, 18);
  this.lblempresa.Name = "lblempresa";
  this.lblempresa.Size = new System.Drawing.Size(223, 24);
  this.lblempresa.TabIndex = 24;
  // 
  // label4
  // 
  this.label4.Location = new System.Drawing.Point(63, 20);
  this.label4.Name = "label4";
  this.label4.Size = new System.Drawing.Size(61, 22);
  this.label4.TabIndex = 23;
  this.label4.Text = "Empresa";
  // 
  // cmbAno
  // 
  this.cmbAno.FormattingEnabled = true;
  this.cmbAno.Location = new System.Drawing.Point(417, 18);
  this.cmbAno.Name = "cmbAno";
  this.cmbAno.Size = new System.Drawing.Size(227, 21);
  this.cmbAno.TabIndex = 90;
  // 
  // btngenerar
  // 
  this.btngenerar.Location = new System.Drawing.Point(684, 15);
  this.btngenerar.Name = "btngenerar";
  this.btngenerar.Size = new System.Drawing.Size(145, 23);
  this.btngenerar.TabIndex = 91;
  this.btngenerar.Text = "GENERAR DJ 1940";
  this.btngenerar.UseVisualStyleBackColor = true;
  this.btngenerar.Click += new System.EventHandler(this.BtngenerarClick);
  // 
  // dlg2
  // 
  this.dlg2.DefaultExt = "xls";
  this.dlg2.Filter = "xls|*.xls";
  // 
  // DJ1940
  // 
  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  this.ClientSize = new System.Drawing.Size(1066, 557);
  this.Controls.Add(this.btngenerar);
  this.Controls.Add(this.cmbAno);
  this.Controls.Add(this.label6);
  this.Controls.Add(this.lblempresa);
  this.Controls.Add(this.label4);
  this.Controls.Add(this.grd);
  this.Name = "DJ1940";
  this.Text = "DJ 1940";
  this.Load += new System.EventHandler(this.DJ1940Load);
  ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
  this.ResumeLayout(false);
}

}
}
