/*
 * Once the form is first shown, this code reads a header XML file and a data XML file from a fixed
 * folder and asks the user where to save the PDF. It then passes the header values and the raw
 * data text to drasario.ImprimeBalanceTributario.procesar, which writes the report, and opens the
 * result. Whether the user saves, cancels or an error occurs, the form then disposes itself. The
 * static helpers turn placeholder tokens into accented letters and format numbers with dot
 * thousand separators.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GENERA_PDF
{
	public class MainForm : Form
	{
		public string ruta_pdf = "";
		
		// Variable designer
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Every path ends in this.Dispose(), so closing the main form ends Application.Run and the
		/// program exits after a single attempt.
		/// </summary>
		private void generar_archivo()
		{
			try {
				string raiz = "C:\\contabpro2010";

				// Inclusión de nuevos DLLS 	
				drasario.ImprimeBalanceTributario balance = new drasario.ImprimeBalanceTributario();
				drasario.Xml xml;
				string datos = "";
				string empresa = "";
				string usuario_nombre = "";
				string fecha = "";
				string fecha_desde = "";
				string fecha_hasta = "";
				string nombre_empresa = "";
				string rut_contador = "";
				string nombre_contador = "";
				string registro_contador = "";
				string rut_rep_legal = "";
				string nombre_rep_legal = "";
				
	    		// LECTURA DEL ARCHIVO BURBUJA
				datos = raiz + "//balance_tributario_empresa.xml";
				datos = System.IO.File.ReadAllText(datos);
				// The header file's text is parsed by drasario.Xml, and each get below reads one
				// field by its name.
				xml = new drasario.Xml(datos);

    			nombre_empresa = xml.get("nombre_empresa");
    			empresa  = xml.get("empresa");
    			usuario_nombre = xml.get("usuario_nombre");
    			fecha = xml.get("fecha"); 
    			fecha_desde = xml.get("fecha_desde"); 
    			fecha_hasta = xml.get("fecha_hasta");
    			rut_contador = xml.get("rut_contador"); 
    			nombre_contador = xml.get("nombre_contador"); 
    			registro_contador = xml.get("registro_contador"); 
    			rut_rep_legal = xml.get("rut_rep_legal"); 
    			nombre_rep_legal = xml.get("nombre_rep_legal"); 
    			
    			datos = raiz + "//balance_tributario_datos.xml";
				// Unlike the header file, the data file is not parsed here; its whole text goes to
				// procesar as one string.
				datos = System.IO.File.ReadAllText(datos);
            	
    			string ruta_archivo_pdf = "";
                // If the dialog is cancelled, no report is produced and the form closes without a
                // message.
                if( dlg.ShowDialog() == DialogResult.OK )
				{
		            ruta_archivo_pdf = dlg.FileName;
		            // procesar takes the file name and the folder as separate arguments, split
		            // from the dialog's full path.
		            string NombreArchivo = System.IO.Path.GetFileName(dlg.FileName);
		            string RutaArchivo = System.IO.Path.GetDirectoryName(dlg.FileName);
					
					// GENERAR EL INFORME
            		balance.procesar("S", NombreArchivo, RutaArchivo, 
            		             empresa, nombre_empresa, usuario_nombre, fecha, fecha_desde, fecha_hasta,
            		             rut_contador, nombre_contador, registro_contador, rut_rep_legal, nombre_rep_legal, 
            		             datos
            		            );

		            MessageBox.Show("PDF Generado Impreso");
		            // Starting the .pdf path opens it in the program the system has registered for
		            // that extension.
		            System.Diagnostics.Process.Start(ruta_archivo_pdf);
				}				
			    this.Dispose();
			} catch(Exception ex){
				// A missing input file, a read error or an exception from procesar all end here,
				// show the message and close the form.
				MessageBox.Show("Error al generar pdf, mensaje:" + ex.Message);
				this.Dispose();
			}
		}
		
		void BtnaceptarClick(object sender, EventArgs e)
		{
			this.Dispose();
		}
		
		/// <summary>
		/// Each Replace works on the output of the previous one, so the order of these calls can
		/// change the result; null input throws.
		/// </summary>
		public static string caracter_especial(string dato)
		{
			dato = dato.Replace("Ãƒâ€˜", "Ñ");
			dato = dato.Replace("ÃƒÂ±", "ñ");
			dato = dato.Replace("ÃƒÂ\u0081", "Á");
			dato = dato.Replace("ÃƒÂ¡", "á");
			dato = dato.Replace("Ãƒâ€°", "É");
			dato = dato.Replace("ÃƒÂ©", "é");
			dato = dato.Replace("ÃƒÂ\u008D", "Í");
			dato = dato.Replace("ÃƒÂ\u00AD", "í");
			dato = dato.Replace("ÃƒÂ³", "ó");
			dato = dato.Replace("Ãƒâ€œ", "Ó");
			dato = dato.Replace("ÃƒÂº", "ú");
			dato = dato.Replace("ÃƒÅ¡", "Ú");

			return dato;
		}
			
		/// <summary>
		/// Retorna el valor del nodo, si es que no esta definido o no existe el valor del nodo, retorna string vacío
		/// </summary>
		/// <param name="nodo">Nodo Xml</param>
		/// <param name="tipo">n:Valor numérico, s:valor string</param>
		/// <returns></returns>
		public string nodo_texto(XmlNode nodo, string tipo)
		{
			string texto = "";
			if ( nodo != null ) 
				texto = nodo.InnerText;
			
			if ( tipo == "n" && texto == "")
				texto = "0";
			
			return tilde(texto);
		}
		
	    	
		/// <summary>
		/// Entrega un string en formato sólo numérico
		/// </summary>
		/// <param name="numero"></param>
		/// <returns></returns>
		public static string format_numero(string numero)
		{
			string valor = "";
			// For example, "1234567" parses to 1234567, and {0:#,##0} gives "1,234,567" under
			// comma grouping, which becomes "1.234.567"; the format has no decimals, so fractions
			// are rounded. Both "" and "0" return "0".
			if ( numero.Length > 0 && numero != "0" ) 
			{
				// Parseo
				decimal valor_decimal = new decimal();
				valor_decimal = decimal.Parse(numero);
				
				// Formatea
				valor = string.Format("{0:#,##0}", valor_decimal).Replace(",",".");
			} else {
				valor = "0";
			}
			return valor;
		}
		
		
		/// <summary>
		/// Conversión de caracteres para dar con las tildes
		/// </summary>
		/// <param name="strvalor"></param>
		/// <returns></returns>
		public static string tilde(string strvalor )
		{
			string valor = strvalor.Replace("(--a--)","á");
			valor = valor.Replace("(--e--)","é");
			valor = valor.Replace("(--i--)","í");
			valor = valor.Replace("(--o--)","ó");
			valor = valor.Replace("(--u--)","ú");
			valor = valor.Replace("(--amp--)","&");
			//Mayusculas
			valor = valor.Replace("(--A--)","Á");
			valor = valor.Replace("(--E--)","É");
			valor = valor.Replace("(--I--)","Í");
			valor = valor.Replace("(--O--)","Ó");
			valor = valor.Replace("(--U--)","Ú");
			valor = valor.Replace("(--n--)","ñ");
			valor = valor.Replace("(--N--)","Ñ");
			return valor;
		}
		
		/// <summary>
		/// Shown fires after the form is first displayed, so the waiting label is visible while the
		/// blocking work runs.
		/// </summary>
		void MainFormShown(object sender, EventArgs e)
		{
			// Starts here
			generar_archivo();
		}
		void MainFormLoad(object sender, EventArgs e)
		{
			
		}
		
		#region Windows Forms Designer generated code

		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	
		//Required by the Windows Form Designer
	    private System.Windows.Forms.Button btnaceptar;
		/// <summary>
		/// The dialog suggests the pdf extension and lists only *.pdf files.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog dlg;
		private System.Windows.Forms.Label label1;
		
		private void InitializeComponent()
		{
            this.btnaceptar = new System.Windows.Forms.Button();
            this.dlg = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnaceptar
            // 
            this.btnaceptar.Location = new System.Drawing.Point(150, 91);
            this.btnaceptar.Name = "btnaceptar";
            this.btnaceptar.Size = new System.Drawing.Size(128, 31);
            this.btnaceptar.TabIndex = 0;
            this.btnaceptar.Text = "Aceptar";
            this.btnaceptar.UseVisualStyleBackColor = true;
            this.btnaceptar.Click += new System.EventHandler(this.BtnaceptarClick);
            // 
            // dlg
            // 
            this.dlg.DefaultExt = "pdf";
            this.dlg.Filter = "pdf|*.pdf";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(82, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cargando, por favor espere...";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 158);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnaceptar);
            this.Name = "MainForm";
            this.Text = "GENERA_PDF";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.Shown += new System.EventHandler(this.MainFormShown);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
