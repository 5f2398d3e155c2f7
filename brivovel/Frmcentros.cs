/*
 * Searches the ctmcentros table of one company database and lets the user pick a row. Load binds
 * an empty two-column table to the grid and runs listar. listar turns the group combo and the code
 * and name boxes into a query of at most 20 rows and copies centro and n_centro into that table.
 * Select copies the current row back into the boxes, sets the ok flag and hides the form, so the
 * caller then reads get_ok, get_codigo and get_nombre. set_conexion and set_empresa must be called
 * before the form loads, because listar builds its connection string from both.
 */
using System;
using System.Windows.Forms;

namespace brivovel { 
public class Frmcentros : System.Windows.Forms.Form
	{
	
     /// <summary>
     /// Backing table of the grid. Load creates it and each listar call empties and refills it, so
     /// listar can't run before Load.
     /// </summary>
     private System.Data.DataTable otabla;
      public string gstrconexion; 
    public string   gstrempresa;
    public string   gstranio ;

    private System.Windows.Forms.Label lblempresa;
    private System.Windows.Forms.Button btnseleccionar;
    private System.Windows.Forms.Button btnbuscar;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtnombre;
    private System.Windows.Forms.TextBox txtcodigo;
    private System.Windows.Forms.ComboBox grcuenta;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DataGridView grd;

     	public void set_conexion(string valor)
{
 this.gstrconexion  = valor; 
}

public string get_empresa()
{
 return this.lblempresa.Text ;
}

public void set_empresa(string valor)
{
 this.lblempresa.Text = valor ;
 this.gstrempresa = valor; 
}

/// <summary>
/// Set only by the Select button, so it stays false if the form is closed any other way.
/// </summary>
private bool bok = false ;

    private System.ComponentModel.IContainer components = null;

public bool get_ok()
{
  return this.bok;
}

public string get_codigo()
{
  return this.txtcodigo.Text;
}
public string get_nombre()
{
  return this.txtnombre.Text ;
}




  	public Frmcentros()
	{
		InitializeComponent();
		
	}
	void FrmcentrosLoad(object sender, System.EventArgs e)
    {
        
        System.Data.DataSet ds; 
	    ds = new System.Data.DataSet();
		otabla = new System.Data.DataTable("tabla" );
		 otabla.Columns.Add("CODIGO",typeof(string));
		 otabla.Columns.Add("NOMBRE",typeof(string));
		
		ds.Tables.Add(otabla); 

	    this.grd.DataSource = ds	;
		this.grd.DataMember = "tabla"; 
		this.grd.Columns[0].Width = 80 ;
		this.grd.Columns[1].Width = 200 ;

   this.listar();   
    
    }
 void listar()
{

  try
  { 
   otabla.Clear();
  
  
 // The database file is the connection prefix, then the company name, then ".mdb"; for example
 // prefix + "emp1" + ".mdb".
 System.Data.OleDb.OleDbConnection vcon  = new System.Data.OleDb.OleDbConnection(gstrconexion+this.gstrempresa +".mdb"); 
   
   
string strfiltro; 
string strsql;
strsql = "";

   strfiltro = "";
   string strgrupo; 
   string strcodigo;
   string strnombre;
   strgrupo = "";
   strcodigo = "";
   strnombre = "";
   
   strgrupo =  this.grcuenta.Text;
   strcodigo = this.txtcodigo.Text;
   strnombre = this.txtnombre.Text;
  
 // Only the last character of the combo text is kept, so "ACTIVOS  A" gives "A" and the empty item
 // adds no group filter.
 if ( strgrupo.Length > 0 )
    strgrupo = strgrupo.Substring( this.grcuenta.Text.Length-1 , 1 ) ;

    
  // A '*' in the name becomes the LIKE wildcard, so "ca*" filters n_centro like 'ca%'. Without a
  // '*' the match is exact.
  strnombre = strnombre.Replace ( "*", "%");
  // Single quotes are doubled so each value stays inside its SQL literal.
  strgrupo = strgrupo.Replace ( "'", "''");
  strcodigo = strcodigo.Replace ( "'", "''");
  strnombre = strnombre.Replace ( "'", "''");

   if ( strgrupo != "" )
   	  strfiltro =  strfiltro + " and  g_cuenta='" + strgrupo + "'  ";
   
    if ( strcodigo != "" )
   	  strfiltro =  strfiltro + " and  centro='" + strcodigo + "'  ";
   
   if ( strnombre != "" )
   	  strfiltro =  strfiltro + " and  n_centro like '" + strnombre + "'  ";
  
     if ( strgrupo != "" )
   	  strfiltro =  strfiltro + " and  g_cuenta='" + strgrupo + "'  ";
  
   // "1=1" lets every filter start with " and", and top 20 caps the rows returned.
   strsql =" SELECT top 20 centro,n_centro FROM ctmcentros where 1=1 " + strfiltro;
   
   System.Data.DataSet ds  = DataAccess.SqlHelper.query2(strsql,vcon,null);
   for (int i = 0  ; i <= ds.Tables[0].Rows.Count-1;i++)
   {
     string  cuenta = ds.Tables[0].Rows[i][0].ToString() ;
     string  n_cuenta = ds.Tables[0].Rows[i][1].ToString() ;

   System.Data.DataRow nueva;
  
   nueva = otabla.NewRow();
    nueva[0] = cuenta;
    nueva[1] = n_cuenta;
 
   this.otabla.Rows.Add(nueva);
   }
  
  vcon.Close();
  
  }
  	  
  catch ( Exception  ex)
  {
   MessageBox.Show(ex.Message);
  }

}




/// <summary>
/// Empty, so changing the group does not search again until Buscar is pressed.
/// </summary>
void GrcuentaSelectedIndexChanged(object sender, System.EventArgs e)
{

  
}
void BtnbuscarClick(object sender, System.EventArgs e)
{
   this.listar ();
	
	
}
void BtnseleccionarClick(object sender, System.EventArgs e)
{
	
	// With no current row the boxes keep what the user typed, and the form still reports ok.
	if ( this.grd.CurrentCell != null && this.grd.CurrentCell.RowIndex >= 0 )
	{
	   int fila = this.grd.CurrentCell.RowIndex;
	   			 string codigo  ;
	   			 string nombre  ;
 codigo  =  this.grd.Rows[fila].Cells[0].Value.ToString();
 nombre  =   this.grd.Rows[fila].Cells[1].Value.ToString();
 
 this.txtcodigo .Text = codigo ;
 this.txtnombre.Text = nombre ;
	}
 
           this.bok = true ;
     // The form is hidden rather than closed, so the caller can still read the controls through
     // the getters.
     this.Visible = false;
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
  this.label1 = new System.Windows.Forms.Label();
  this.grcuenta = new System.Windows.Forms.ComboBox();
  this.txtcodigo = new System.Windows.Forms.TextBox();
  this.txtnombre = new System.Windows.Forms.TextBox();
  this.label2 = new System.Windows.Forms.Label();
  this.label3 = new System.Windows.Forms.Label();
  this.btnbuscar = new System.Windows.Forms.Button();
  this.btnseleccionar = new System.Windows.Forms.Button();
  this.lblempresa = new System.Windows.Forms.Label();
  ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
  this.SuspendLayout();
  // 
  // grd
  // 
  this.grd.AllowUserToAddRows = false;
  this.grd.AllowUserToDeleteRows = false;
  this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
  this.grd.Location = new System.Drawing.Point(26, 136);
  this.grd.Name = "grd";
  this.grd.Size = new System.Drawing.Size(503, 188);
  this.grd.TabIndex = 18;
  // 
  // label1
  // 
  this.label1.Location = new System.Drawing.Point(303, 22);
  this.label1.Name = "label1";
  this.label1.Size = new System.Drawing.Size(100, 23);
  this.label1.TabIndex = 19;
  this.label1.Text = "Grupo de Cuentas";
  // 
  // grcuenta
  // 
  this.grcuenta.FormattingEnabled = true;
  this.grcuenta.Items.AddRange(new object[] {
  "",
  "ACTIVOS  A",
  "PASIVOS  P",
  "RESULTADO R",
  "PATRIMONIO T"});
  this.grcuenta.Location = new System.Drawing.Point(424, 22);
  this.grcuenta.Name = "grcuenta";
  this.grcuenta.Size = new System.Drawing.Size(121, 21);
  this.grcuenta.TabIndex = 20;
  this.grcuenta.SelectedIndexChanged += new System.EventHandler(this.GrcuentaSelectedIndexChanged);
  // 
  // txtcodigo
  // 
  this.txtcodigo.Location = new System.Drawing.Point(101, 68);
  this.txtcodigo.Name = "txtcodigo";
  this.txtcodigo.Size = new System.Drawing.Size(113, 20);
  this.txtcodigo.TabIndex = 21;
  // 
  // txtnombre
  // 
  this.txtnombre.Location = new System.Drawing.Point(317, 65);
  this.txtnombre.Name = "txtnombre";
  this.txtnombre.Size = new System.Drawing.Size(212, 20);
  this.txtnombre.TabIndex = 22;
  // 
  // label2
  // 
  this.label2.Location = new System.Drawing.Point(26, 68);
  this.label2.Name = "label2";
  this.label2.Size = new System.Drawing.Size(69, 23);
  this.label2.TabIndex = 23;
  this.label2.Text = "Codigo";
  // 
  // label3
  // 
  this.label3.Location = new System.Drawing.Point(241, 68);
  this.label3.Name = "label3";
  this.label3.Size = new System.Drawing.Size(69, 23);
  this.label3.TabIndex = 24;
  this.label3.Text = "Nombre";
  // 
  // btnbuscar
  // 
  this.btnbuscar.Location = new System.Drawing.Point(67, 107);
  this.btnbuscar.Name = "btnbuscar";
  this.btnbuscar.Size = new System.Drawing.Size(75, 23);
  this.btnbuscar.TabIndex = 25;
  this.btnbuscar.Text = "BUSCAR";
  this.btnbuscar.UseVisualStyleBackColor = true;
  this.btnbuscar.Click += new System.EventHandler(this.BtnbuscarClick);
  // 
  // btnseleccionar
  // 
  this.btnseleccionar.Location = new System.Drawing.Point(197, 107);
  this.btnseleccionar.Name = "btnseleccionar";
  this.btnseleccionar.Size = new System.Drawing.Size(99, 23);
  this.btnseleccionar.TabIndex = 26;
  this.btnseleccionar.Text = "SELECCIONAR";
  this.btnseleccionar.UseVisualStyleBackColor = true;
  this.btnseleccionar.Click += new System.EventHandler(this.BtnseleccionarClick);
  // 
  // lblempresa
  // 
  this.lblempresa.Location = new System.Drawing.Point(26, 22);
  this.lblempresa.Name = "lblempresa";
  this.lblempresa.Size = new System.Drawing.Size(169, 23);
  this.lblempresa.TabIndex = 27;
  this.lblempresa.Text = "label4";
  // 
  // Frmcentros
  // 
  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
  this.ClientSize = new System.Drawing.Size(557, 336);
  this.Controls.Add(this.lblempresa);
  this.Controls.Add(this.btnseleccionar);
  this.Controls.Add(this.btnbuscar);
  this.Controls.Add(this.label3);
  this.Controls.Add(this.label2);
  this.Controls.Add(this.txtnombre);
  this.Controls.Add(this.txtcodigo);
  this.Controls.Add(this.grcuenta);
  this.Controls.Add(this.label1);
  this.Controls.Add(this.grd);
  this.Name = "Frmcentros";
  this.Text = "Buscador de Cuenta";
  this.Load += new System.EventHandler(this.FrmcentrosLoad);
  ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
  this.ResumeLayout(false);
  this.PerformLayout();
}
}

}
