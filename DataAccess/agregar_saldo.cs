/*
 * A Windows Forms dialog that edits, for one company and year, nineteen balance amounts (C1 to
 * C19) and stores them in that company's .mdb file through OleDb. The caller sets the folder,
 * company file and year with the set_ methods before showing it. On Load, lista_dato fills the
 * boxes from the stored detail row of operation type 0, and editing any of C2 to C19 recomputes
 * the total in C1. GRABAR rewrites the year's rows of types 0, 1 and 100 in one transaction, using
 * the entered amounts, their correction by the year's factor, and the corrected amounts. It then
 * sets the flag that get_ok reports and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Threading;

namespace DataAccess
{
	public class agregar_saldo : Form
	{
		/// <summary>
		/// Path prefix: every connection string is this value followed by gstrempresa and ".mdb",
		/// so set_conexion and set_empresa must both run before Load or GRABAR.
		/// </summary>
		string gstrconexion;
		string gstrempresa;
		/// <summary>
		/// Year the form works on; lista_dato reads its Length, so set_anio has to be called before
		/// the form loads.
		/// </summary>
		string gstranio;
		/// <summary>
		/// Text of the year's factor minus one. GRABAR assigns it before any lng_validar_factor or
		/// lng_validar_factor2 call reads it.
		/// </summary>
		public string strfactor_actualizacion;
		public agregar_saldo()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		/// <summary>
		/// Turns true only after GRABAR has committed; the caller reads it through get_ok once the
		/// dialog has closed.
		/// </summary>
		bool bok=false;
		public bool get_ok()
		{
			return bok;
		}
		public void set_conexion(string valor)
		{
			gstrconexion=valor;
		}
		public string get_empresa()
		{
			return "ok";
		}
		public void set_empresa(string valor)
		{
			gstrempresa=valor;
		}
		public string get_anio()
		{
			return "ok";
		}
		public void set_anio(string valor)
		{
			// Also shown in the disabled txtAno box, whose text GRABAR uses as the year of the
			// rows it writes.
			gstranio=valor;
			txtAno.Text=valor;
		}
		/// <summary>
		/// Enables all nineteen boxes, including C1, which the designer creates disabled so that
		/// only suma_campos fills it.
		/// </summary>
		public void habilitar_todo()
		{
			C1.Enabled=true;
			C2.Enabled=true;
			C3.Enabled=true;
			C4.Enabled=true;
			C5.Enabled=true;
			C6.Enabled=true;
			C7.Enabled=true;
			C8.Enabled=true;
			C9.Enabled=true;
			C10.Enabled=true;
			C11.Enabled=true;
			C12.Enabled=true;
			C13.Enabled=true;
			C14.Enabled=true;
			C15.Enabled=true;
			C16.Enabled=true;
			C17.Enabled=true;
			C18.Enabled=true;
			C19.Enabled=true;
		}
		public void desabilitar()
		{
			C1.Enabled=false;
			C2.Enabled=false;
			C3.Enabled=false;
			C4.Enabled=false;
			C5.Enabled=false;
			C6.Enabled=false;
			C7.Enabled=false;
			C8.Enabled=false;
			C9.Enabled=false;
			C10.Enabled=false;
			C11.Enabled=false;
			C12.Enabled=false;
			C13.Enabled=false;
			C14.Enabled=false;
			C15.Enabled=false;
			C16.Enabled=false;
			C17.Enabled=false;
			C18.Enabled=false;
			C19.Enabled=false;

		}
		/// <summary>
		/// Returns tasa_efectiva from the header row for this year and the company id from
		/// MainForm.id_empresa. With several rows the last one read wins, and with none the result
		/// is "". A failure is shown in a message box and then rethrown.
		/// </summary>
		public string buscar_tasa(string strano)
		{
			try
			{
				string str_retorno="";
				OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
				oconn.Open();
				StringBuilder strsql = new StringBuilder();
				string strempresa=MainForm.id_empresa();
				
				
				strsql.Append(" select * from dj1938cab where empresa = " + strempresa + " and anio = " + strano);
				
				

				string strComando = strsql.ToString();
				OleDbCommand ocmd = new OleDbCommand(strComando, oconn);
				OleDbDataReader odr;


				odr = ocmd.ExecuteReader();
				while (odr.Read())
				{
					str_retorno=odr["tasa_efectiva"].ToString();
					
				}
				oconn.Close();
				return str_retorno;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				throw ex;
			}
		}
		
		/// <summary>
		/// Reads the period row with mes=0 and returns factor minus one as text: a stored factor of
		/// 1.05 gives "0.05", and a year without that row gives "". The text follows the current
		/// culture, which is why the lng_validar_factor methods turn a comma into a point before
		/// parsing.
		/// </summary>
		public string buscar_factor_actualizacion(string strano)
		{
			try
			{
				string str_retorno="";
				OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
				oconn.Open();
				StringBuilder strsql = new StringBuilder();
				string strempresa=MainForm.id_empresa();
				
				
				string strComando=" select (factor - 1 ) as factor from ctmperiodo where empresa = " + strempresa + " and ano = " + strano+	" and mes=0 ";

				OleDbCommand ocmd = new OleDbCommand(strComando, oconn);
				OleDbDataReader odr;


				odr = ocmd.ExecuteReader();
				while (odr.Read())
				{
					str_retorno=odr["factor"].ToString();
					
				}
				oconn.Close();
				return str_retorno;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				throw ex;
			}
		}
		void Agregar_saldoLoad(object sender, EventArgs e)
		{
			// The boxes are filled before the user sees the form, so the TextChanged handlers run
			// suma_campos while loading and C1 ends up as the computed total.
			lista_dato();

			
		}
		/// <summary>
		/// Loads the stored type 0 row. Columns come back as year, rate, operation description and
		/// date, followed by c1 to c19, so box Cn takes column n+3. When several rows match, the
		/// boxes keep the values of the last one.
		/// </summary>
		private void lista_dato()
		{
			string strempresa=MainForm.id_empresa();
			string strsql=" select det.anio,cab.tasa_efectiva as tasa_efectiva,  ( select top 1 descripcion from dj1938tip_ope ope where ope.id_tipo_operacion = det.id_tipo_operacion ) as tipo_operacion, det.fecha_registro as fecha_formato  ";

			strsql +=",det.c1" ;
			strsql +=",det.c2" ;
			strsql +=",det.c3" ;
			strsql +=",det.c4" ;
			strsql +=",det.c5" ;
			strsql +=",det.c6" ;
			strsql +=",det.c7" ;
			strsql +=",det.c8" ;
			strsql +=",det.c9" ;
			strsql +=",det.c10" ;
			strsql +=",det.c11" ;
			strsql +=",det.c12" ;
			strsql +=",det.c13" ;
			strsql +=",det.c14" ;
			strsql +=",det.c15" ;
			strsql +=",det.c16" ;
			strsql +=",det.c17" ;
			strsql +=",det.c18" ;
			strsql +=",det.c19" ;



			strsql +=" from dj1938det  det " ;
			// The left join keeps detail rows whose year has no header row; their rate column is
			// then empty.
			strsql +="  left join  dj1938cab cab on cab.empresa=det.empresa and cab.anio = det.anio " ;

			// "1=1" lets each optional filter begin with "and"; an empty year or company simply
			// drops that filter.
			strsql +=" where 1=1 ";
			if(gstranio.Length>0)  strsql=strsql+ " and det.anio="+gstranio;
			if(strempresa.Length>0)  strsql=strsql+ " and det.empresa="+strempresa;

			strsql +=" and det.id_tipo_operacion =0 ";


			OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
			DataSet ds=SqlHelper.query2(strsql,oconn,null);

			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				txtAno.Text=ds.Tables[0].Rows[i][0].ToString();

				// Turns the day-month-year text of the stored date into yyyyMMdd, because
				// ParseExact below accepts only those eight digits.
				string fecha = fecha_amd(ds.Tables[0].Rows[i][3].ToString());
				
				DateTime fecha_valor = DateTime.ParseExact(fecha, "yyyyMMdd",CultureInfo.InvariantCulture);
				
				fecha_registro.Value=fecha_valor;
				
				
				// An empty database value reads as "" and is shown as "0".
				C1.Text=validar_cero(ds.Tables[0].Rows[i][4].ToString());
				C2.Text=validar_cero(ds.Tables[0].Rows[i][5].ToString());
				C3.Text=validar_cero(ds.Tables[0].Rows[i][6].ToString());
				C4.Text=validar_cero(ds.Tables[0].Rows[i][7].ToString());
				C5.Text=validar_cero(ds.Tables[0].Rows[i][8].ToString());
				C6.Text=validar_cero(ds.Tables[0].Rows[i][9].ToString());
				C7.Text=validar_cero(ds.Tables[0].Rows[i][10].ToString());
				C8.Text=validar_cero(ds.Tables[0].Rows[i][11].ToString());
				C9.Text=validar_cero(ds.Tables[0].Rows[i][12].ToString());
				C10.Text=validar_cero(ds.Tables[0].Rows[i][13].ToString());
				C11.Text=validar_cero(ds.Tables[0].Rows[i][14].ToString());
				C12.Text=validar_cero(ds.Tables[0].Rows[i][15].ToString());
				C13.Text=validar_cero(ds.Tables[0].Rows[i][16].ToString());
				C14.Text=validar_cero(ds.Tables[0].Rows[i][17].ToString());
				C15.Text=validar_cero(ds.Tables[0].Rows[i][18].ToString());
				C16.Text=validar_cero(ds.Tables[0].Rows[i][19].ToString());
				C17.Text=validar_cero(ds.Tables[0].Rows[i][20].ToString());
				C18.Text=validar_cero(ds.Tables[0].Rows[i][21].ToString());
				C19.Text=validar_cero(ds.Tables[0].Rows[i][22].ToString());


			}
			oconn.Close();
		}
		/// <summary>
		/// Picks characters by position and expects two-digit day and month with a four-digit year:
		/// "05-11-2018 0:00:00" gives "20181105".
		/// </summary>
		public string fecha_amd(string fecha)
		{
			
			fecha=fecha.Substring(6,4)+fecha.Substring(3,2)+fecha.Substring(0,2);
			return fecha;
		}
		
		                           /// <summary>
       /// Comando para operaciones como actualizar, insertar y eliminar (con parametro de transaccion)
       /// </summary>
       /// <param name="strsql">String de comando sql</param>
       /// <param name="oconn">Objeto de conexion</param>
       /// <param name="otrans">Transaccion asociada</param> 
       public static int update(string strsql, OleDbConnection oconn, OleDbTransaction otrans)
       {
          try
          {
             OleDbCommand ocmd = new OleDbCommand(strsql, oconn);
             // A null transaction, as the calls outside GRABAR pass, runs the command on its own;
             // the return value is the count of affected rows.
             ocmd.Transaction = otrans;
             int returnValue = ocmd.ExecuteNonQuery();
             ocmd = null;
             return returnValue;
          }
          catch (Exception e)
          {             
             throw e;
          }
       }
		/// <summary>
		/// Only empty or null become "0"; any other text, numeric or not, is returned unchanged.
		/// </summary>
		public string validar_cero(string dato)
		{
			if(dato=="" || dato==null)
				dato="0";
			return dato;
		}
		/// <summary>
		/// Returns the correction for one amount, amount × (factor − 1). With
		/// strfactor_actualizacion "0.05" and dato "1000" the result is 50; a blank amount gives 0.
		/// </summary>
		public long lng_validar_factor(string dato)
		{
			
			
			float flfactor = float.Parse(strfactor_actualizacion.Replace(",","."), CultureInfo.InvariantCulture.NumberFormat);
			if(dato=="" || dato==null)
				dato="0";
			float flmonto=float.Parse(dato, CultureInfo.InvariantCulture.NumberFormat);
			float flcalculo=flfactor*flmonto;
			// Convert.ToInt64 rounds to the nearest whole number and sends halves to the even one,
			// so 12.5 becomes 12.
			long lng_calculo = Convert.ToInt64(flcalculo);

			return lng_calculo;
		}
		/// <summary>
		/// Returns the amount plus its correction, which is amount × factor: "1000" with "0.05"
		/// gives 50 + 1000 = 1050.
		/// </summary>
		public long lng_validar_factor2(string dato)
		{			
			
			float flfactor = float.Parse(strfactor_actualizacion.Replace(",","."), CultureInfo.InvariantCulture.NumberFormat);
			if(dato=="" || dato==null)
				dato="0";
			float flmonto=float.Parse(dato, CultureInfo.InvariantCulture.NumberFormat);
			float flcalculo = (flfactor*flmonto)+flmonto;
			long lng_calculo = Convert.ToInt64(flcalculo);

			return lng_calculo;
		}

		/// <summary>
		/// Takes the text after "Value =" and trims it; the computed length leaves out the last
		/// character, so "Value = 42)" gives "42".
		/// </summary>
		private string obtener_valor(string dato)
		{
			int long_dato=dato.Length;
			if(long_dato==0)
				return "";
			int pos_texto=dato.IndexOf("Value =");
			int long_valor=long_dato-pos_texto-8;
			dato=dato.Substring(pos_texto+7,long_valor);
			dato=dato.Trim();
			return dato;
		}

		/// <summary>
		/// Next free nro for the company and year: the highest existing nro plus one, or 1 when the
		/// year has no rows yet.
		/// </summary>
		private string max_id(string strempresa,string stranio)
		{
			string strmaxid="";
			string strsql=" SELECT IIf(IsNull(MAX(nro)), 0, Max(nro) ) + 1 AS maxid from dj1938det  where empresa = "+ strempresa  +" and anio = " + stranio;
			OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
				DataSet ds=SqlHelper.query2(strsql,oconn,null);

				strmaxid= ds.Tables[0].Rows[0][0].ToString();

			return strmaxid;
		}
		/// <summary>
		/// Returns the signo of one operation type, "" when the type is unknown; failures are shown
		/// and then rethrown, as in buscar_tasa.
		/// </summary>
		public string buscar_signo(string strcodigo)
		{
			try
			{
				string str_retorno="";
				OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
				oconn.Open();
				StringBuilder strsql = new StringBuilder();
				
				strsql.Append(" select signo from dj1938tip_ope where id_tipo_operacion ="+strcodigo);
				

				string strComando = strsql.ToString();
				OleDbCommand ocmd = new OleDbCommand(strComando, oconn);
				OleDbDataReader odr;



				odr = ocmd.ExecuteReader();



				while (odr.Read())
				{
					str_retorno=odr["signo"].ToString();
					
				}
				oconn.Close();
				return str_retorno;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				throw ex;
			}
		}

		/// <summary>
		/// Deletes the year's header rows on a connection of its own, without a transaction, and
		/// returns 1 whatever the number of deleted rows.
		/// </summary>
		public int delete_agregar_saldo_cab(string strempresa, string stranio)
		{



			OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
			oconn.Open();
			string strComando="  delete from  dj1938cab "+
			" 	where empresa="+strempresa+" and anio ="+stranio+" ;  ";
			
			update(strComando,oconn,null);

			

			oconn.Close();


			return 1;
		}

		/// <summary>
		/// Runs on the caller's connection and transaction, so the delete is undone with the rest
		/// of the save when that fails.
		/// </summary>
		public int delete_nuevos_tipos(string strempresa, string stranio,string tipo, OleDbConnection oconn, OleDbTransaction otrans)
		{



			string strComando="  delete from  dj1938det "+
			" 	where empresa="+strempresa+" and anio ="+stranio+"  ";
			strComando +=" and id_tipo_operacion = "+tipo+ "  "; 			
			
			update(strComando,oconn,otrans);


			return 1;
		}

		/// <summary>
		/// Text that IsNumeric rejects counts as 0. Accepted text is parsed with the same style and
		/// culture and then rounded, so "1,500" gives 1500 and "1500.5" gives 1500 (the half goes
		/// to the even number).
		/// </summary>
		public long ivalidar_cero(string dato)
		{
			if(!IsNumeric(dato))
				dato="0";
			if(dato=="" || dato==null)
				dato="0";
			// Read as IsNumeric reads it, so "1500.5" or "1,500" count as well.
			return Convert.ToInt64(Double.Parse(dato, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo));
		}
		/// <summary>
		/// True when Double.TryParse with NumberStyles.Any and the invariant culture accepts the
		/// text, which admits signs, thousands separators, exponents and currency symbols; a null
		/// object becomes "" and gives false.
		/// </summary>
		public static bool IsNumeric(Object Expression)
		{
			bool isNum;
			double retNum;

			isNum =Double.TryParse( Convert.ToString( Expression ), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum );
			return isNum;
		}
		
		/// <summary>
		/// Sets C1 to the sum of C2 through C18, each read through ivalidar_cero, so blank or
		/// non-numeric boxes count as 0. Writing C1 does not run this method again, because C1 has
		/// no TextChanged handler.
		/// </summary>
		public void suma_campos()
		{

			long lng_total;
			lng_total=ivalidar_cero(C2.Text)+
			ivalidar_cero(C3.Text)+
			ivalidar_cero(C4.Text)+
			ivalidar_cero(C5.Text)+
			ivalidar_cero(C6.Text)+
			ivalidar_cero(C7.Text)+
			ivalidar_cero(C8.Text)+										
			ivalidar_cero(C9.Text)+										
			ivalidar_cero(C10.Text)+										
			ivalidar_cero(C11.Text)+										
			ivalidar_cero(C12.Text)+										
			ivalidar_cero(C13.Text)+										
			ivalidar_cero(C14.Text)+										
			ivalidar_cero(C15.Text)+										
			ivalidar_cero(C16.Text);			
			lng_total=lng_total+ivalidar_cero(C17.Text)+										
			ivalidar_cero(C18.Text);

			C1.Text=lng_total.ToString();

		
		}
		/// <summary>
		/// The save path: it reads the factor, collects the boxes, deletes the year's rows of types
		/// 0, 100 and 1, and then inserts the entered row, the correction row and the corrected row
		/// in that order, all inside one transaction.
		/// </summary>
		void GRABARClick(object sender, EventArgs e)
		{
			
			OleDbConnection oconn = new OleDbConnection(gstrconexion + gstrempresa + ".mdb");
			oconn.Open();
			try
			{
			// A year without its period row has no correction: the factor counts as 0.
			strfactor_actualizacion=validar_cero(buscar_factor_actualizacion(gstranio));
			string strmax_id="";
			string strempresa=MainForm.id_empresa();


			
			string anio=txtAno.Text;
			// Stored as dd-MM-yyyy text, the layout that fecha_amd expects when lista_dato reads
			// the date back.
			string fecha=fecha_registro.Value.ToString("dd-MM-yyyy");
			
			string c1=validar_cero(C1.Text);
			string c2=validar_cero(C2.Text);
			string c3=validar_cero(C3.Text);
			string c4=validar_cero(C4.Text);
			string c5=validar_cero(C5.Text);
			string c6=validar_cero(C6.Text);
			string c7=validar_cero(C7.Text);
			string c8=validar_cero(C8.Text);
			string c9=validar_cero(C9.Text);
			string c10=validar_cero(C10.Text);
			string c11=validar_cero(C11.Text);
			string c12=validar_cero(C12.Text);
			string c13=validar_cero(C13.Text);
			string c14=validar_cero(C14.Text);
			string c15=validar_cero(C15.Text);
			string c16=validar_cero(C16.Text);
			string c17=validar_cero(C17.Text);
			string c18=validar_cero(C18.Text);
			string c19=validar_cero(C19.Text);
			
			
			
			// These use the raw box text instead of c1 to c19, because lng_validar_factor maps
			// blanks to 0 itself.
			long factor_c1=lng_validar_factor(C1.Text);
			long factor_c2=lng_validar_factor(C2.Text);
			long factor_c3=lng_validar_factor(C3.Text);
			long factor_c4=lng_validar_factor(C4.Text);
			long factor_c5=lng_validar_factor(C5.Text);
			long factor_c6=lng_validar_factor(C6.Text);
			long factor_c7=lng_validar_factor(C7.Text);
			long factor_c8=lng_validar_factor(C8.Text);
			long factor_c9=lng_validar_factor(C9.Text);
			long factor_c10=lng_validar_factor(C10.Text);
			long factor_c11=lng_validar_factor(C11.Text);
			long factor_c12=lng_validar_factor(C12.Text);
			long factor_c13=lng_validar_factor(C13.Text);
			long factor_c14=lng_validar_factor(C14.Text);
			long factor_c15=lng_validar_factor(C15.Text);
			long factor_c16=lng_validar_factor(C16.Text);
			long factor_c17=lng_validar_factor(C17.Text);
			long factor_c18=lng_validar_factor(C18.Text);
			long factor_c19=lng_validar_factor(C19.Text);


			// The deletes and the three inserts are one transaction, so a failed insert keeps the
			// old balance rows.
			OleDbTransaction transaccion = oconn.BeginTransaction();
			// Deleting the three types first makes a repeated save replace the year's rows instead
			// of adding another set.
			delete_nuevos_tipos(strempresa,anio,"0",oconn,transaccion);
	delete_nuevos_tipos(strempresa,anio,"100",oconn,transaccion);
	delete_nuevos_tipos(strempresa,anio,"1",oconn,transaccion);



			Thread.Sleep(1000);
			// max_id uses a separate connection object; the three rows get nro n, n+1 and n+2 from
			// the value it returns.
			strmax_id=max_id(strempresa,anio);
			
			
			string strsql="";
			strsql="insert into dj1938det(empresa,anio,nro,id_tipo_operacion,fecha_registro,c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17,c18,c19) values("+
			strempresa+","+
			anio+","+
			strmax_id+",000"+",'"+
			fecha+"',"+
			"?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?);";
			
			// OleDb binds "?" placeholders by position, so this array must follow the column order
			// c1 to c19; the "@c" names play no part in the matching.
			string[] valores_ingresados={c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17,c18,c19};
			OleDbCommand ocmd_insert = new OleDbCommand(strsql, oconn);
			ocmd_insert.Transaction = transaccion;
			for(int i=0;i<valores_ingresados.Length;i++)
			{
				ocmd_insert.Parameters.AddWithValue("@c"+(i+1).ToString(), valores_ingresados[i]);
			}
			ocmd_insert.ExecuteNonQuery();
			
			Thread.Sleep(100);
			int intmax_id=int.Parse(strmax_id)+1;
			strmax_id=intmax_id.ToString();
			
			strsql="";
			// Type 1 row: the correction amount of each box, e.g. 50 for an entered 1000 with
			// factor 1.05.
			strsql="insert into dj1938det(empresa,anio,nro,id_tipo_operacion,fecha_registro,c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17,c18,c19) values("+
			strempresa+","+
			anio+","+
			strmax_id+",001"+",'"+
			fecha+"',"+
			factor_c1+","+
			factor_c2+","+
			factor_c3+","+
			factor_c4+","+
			factor_c5+","+
			factor_c6+","+
			factor_c7+","+
			factor_c8+","+
			factor_c9+","+
			factor_c10+","+
			factor_c11+","+
			factor_c12+","+
			factor_c13+","+
			factor_c14+","+
			factor_c15+","+
			factor_c16+","+
			factor_c17+","+
			factor_c18+","+
			factor_c19+");";
			
			update(strsql,oconn,transaccion);
			
			// Recomputed as corrected amounts for the type 100 row, e.g. 1050 for an entered 1000
			// with factor 1.05.
			factor_c1=lng_validar_factor2(C1.Text);
			factor_c2=lng_validar_factor2(C2.Text);
			factor_c3=lng_validar_factor2(C3.Text);
			factor_c4=lng_validar_factor2(C4.Text);
			factor_c5=lng_validar_factor2(C5.Text);
			factor_c6=lng_validar_factor2(C6.Text);
			factor_c7=lng_validar_factor2(C7.Text);
			factor_c8=lng_validar_factor2(C8.Text);
			factor_c9=lng_validar_factor2(C9.Text);
			factor_c10=lng_validar_factor2(C10.Text);
			factor_c11=lng_validar_factor2(C11.Text);
			factor_c12=lng_validar_factor2(C12.Text);
			factor_c13=lng_validar_factor2(C13.Text);
			factor_c14=lng_validar_factor2(C14.Text);
			factor_c15=lng_validar_factor2(C15.Text);
			factor_c16=lng_validar_factor2(C16.Text);
			factor_c17=lng_validar_factor2(C17.Text);
			factor_c18=lng_validar_factor2(C18.Text);
			factor_c19=lng_validar_factor2(C19.Text);
			
			Thread.Sleep(100);
			// Moves on to n+2, following the n+1 used by the type 1 row.
			intmax_id=int.Parse(strmax_id)+1;
			strmax_id=intmax_id.ToString();
			
			strsql="";
			strsql="insert into dj1938det(empresa,anio,nro,id_tipo_operacion,fecha_registro,c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17,c18,c19) values("+
			strempresa+","+
			anio+","+
			strmax_id+",100"+",'"+
			fecha+"',"+
			factor_c1+","+
			factor_c2+","+
			factor_c3+","+
			factor_c4+","+
			factor_c5+","+
			factor_c6+","+
			factor_c7+","+
			factor_c8+","+
			factor_c9+","+
			factor_c10+","+
			factor_c11+","+
			factor_c12+","+
			factor_c13+","+
			factor_c14+","+
			factor_c15+","+
			factor_c16+","+
			factor_c17+","+
			factor_c18+","+
			factor_c19+");";
			
			update(strsql,oconn,transaccion);
			// Committing only after all three inserts means a failure in any of them leaves the
			// year's previous rows in place.
			transaccion.Commit();
			}
			finally
			{
				// Closing also rolls back a transaction that did not commit.
				oconn.Close();
			}

			// Reached only after a commit; an exception leaves bok false and the form open.
			MessageBox.Show(" Se grabaron los datos ");
			bok=true;
			Close();
		}
		void Tipo_operacionSelectedIndexChanged(object sender, EventArgs e)
		{
			

		}
		/// <summary>
		/// Each amount box from C2 to C19 routes its TextChanged event here, so C1 follows every
		/// edit.
		/// </summary>
		void C10TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C2TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C3TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C9TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C14TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C15TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C16TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C17TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C18TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C19TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C4TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C5TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C6TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C7TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C8TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C11TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C12TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		void C13TextChanged(object sender, EventArgs e)
		{
			suma_campos();
		}
		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DateTimePicker fecha_registro;
		private System.Windows.Forms.TextBox C1;
		private System.Windows.Forms.TextBox C2;
		private System.Windows.Forms.TextBox C3;
		private System.Windows.Forms.TextBox C14;
		private System.Windows.Forms.TextBox C15;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button GRABAR;
		private System.Windows.Forms.TextBox txtAno;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox C8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox C7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox C6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox C5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox C4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox C10;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox C9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox C13;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox C12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox C11;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox C19;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox C18;
		private System.Windows.Forms.TextBox C17;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox C16;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// Designer layout. C1 and txtAno are created disabled, and each box C2 to C19 is wired to
		/// its TextChanged handler. GRABAR's Click goes to GRABARClick, and the form's Load event
		/// goes to Agregar_saldoLoad.
		/// </summary>
		void InitializeComponent()
		{
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.C16 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.C17 = new System.Windows.Forms.TextBox();
			this.C18 = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.C19 = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.C11 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.C12 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.C13 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.C9 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.C10 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.C4 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.C5 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.C6 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.C7 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.C8 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtAno = new System.Windows.Forms.TextBox();
			this.GRABAR = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.C15 = new System.Windows.Forms.TextBox();
			this.C14 = new System.Windows.Forms.TextBox();
			this.C3 = new System.Windows.Forms.TextBox();
			this.C2 = new System.Windows.Forms.TextBox();
			this.C1 = new System.Windows.Forms.TextBox();
			this.fecha_registro = new System.Windows.Forms.DateTimePicker();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.C16);
			this.groupBox4.Controls.Add(this.label20);
			this.groupBox4.Controls.Add(this.label21);
			this.groupBox4.Controls.Add(this.C17);
			this.groupBox4.Controls.Add(this.C18);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.label23);
			this.groupBox4.Controls.Add(this.C19);
			this.groupBox4.Location = new System.Drawing.Point(16, 455);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(454, 171);
			this.groupBox4.TabIndex = 74;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "RETIROS, REMESAS O DISTRIBUCIONES AFECTOS A IGC O IA, NO IMPUTADOS A LOS REGISTRI" +
    "OS RAP, DDAN o REX.";
			// 
			// C16
			// 
			this.C16.Location = new System.Drawing.Point(252, 38);
			this.C16.Name = "C16";
			this.C16.Size = new System.Drawing.Size(150, 20);
			this.C16.TabIndex = 19;
			this.C16.TextChanged += new System.EventHandler(this.C16TextChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(6, 38);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(169, 20);
			this.label20.TabIndex = 42;
			this.label20.Text = "SIN DERECHO A CRÉDITO";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(6, 68);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(209, 20);
			this.label21.TabIndex = 43;
			this.label21.Text = "CON DERECHO A CRÉDITO POR IDPC VOLUNTARIO";
			// 
			// C17
			// 
			this.C17.Location = new System.Drawing.Point(252, 68);
			this.C17.Name = "C17";
			this.C17.Size = new System.Drawing.Size(150, 20);
			this.C17.TabIndex = 20;
			this.C17.TextChanged += new System.EventHandler(this.C17TextChanged);
			// 
			// C18
			// 
			this.C18.Location = new System.Drawing.Point(252, 94);
			this.C18.Name = "C18";
			this.C18.Size = new System.Drawing.Size(150, 20);
			this.C18.TabIndex = 21;
			this.C18.TextChanged += new System.EventHandler(this.C18TextChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(6, 91);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(246, 28);
			this.label22.TabIndex = 44;
			this.label22.Text = "CON CRÉDITO POR IDPC ACUMULADOS HASTA EL 31.12.2016";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(6, 123);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(228, 29);
			this.label23.TabIndex = 45;
			this.label23.Text = "CON CRÉDITO POR IDPC ACUMULADOS CONTAR DEL 01.01.2017";
			// 
			// C19
			// 
			this.C19.Location = new System.Drawing.Point(252, 120);
			this.C19.Name = "C19";
			this.C19.Size = new System.Drawing.Size(150, 20);
			this.C19.TabIndex = 22;
			this.C19.TextChanged += new System.EventHandler(this.C19TextChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.C11);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.C12);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.C13);
			this.groupBox3.Controls.Add(this.label17);
			this.groupBox3.Location = new System.Drawing.Point(499, 249);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(440, 123);
			this.groupBox3.TabIndex = 73;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "ACUMULADOS HASTA EL 31.12.2016 (SAC)";
			// 
			// C11
			// 
			this.C11.Location = new System.Drawing.Point(252, 29);
			this.C11.Name = "C11";
			this.C11.Size = new System.Drawing.Size(150, 20);
			this.C11.TabIndex = 14;
			this.C11.TextChanged += new System.EventHandler(this.C11TextChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(6, 29);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(246, 20);
			this.label15.TabIndex = 37;
			this.label15.Text = "CON DERECHO A DEVOLUCIÓN ACUMULADO";
			// 
			// C12
			// 
			this.C12.Location = new System.Drawing.Point(252, 55);
			this.C12.Name = "C12";
			this.C12.Size = new System.Drawing.Size(150, 20);
			this.C12.TabIndex = 15;
			this.C12.TextChanged += new System.EventHandler(this.C12TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 60);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(169, 26);
			this.label16.TabIndex = 38;
			this.label16.Text = "SIN DERECHO A DEVOLUCIÓN";
			// 
			// C13
			// 
			this.C13.Location = new System.Drawing.Point(252, 83);
			this.C13.Name = "C13";
			this.C13.Size = new System.Drawing.Size(150, 20);
			this.C13.TabIndex = 16;
			this.C13.TextChanged += new System.EventHandler(this.C13TextChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 86);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(169, 20);
			this.label17.TabIndex = 39;
			this.label17.Text = "CRÉDITO TOTAL DISPONIBLE CONTRA IMPUESTOS FINALES (ARTS. 41 A) Y 41 C) DE LA LIR" +
    ")";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.C9);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.C10);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Location = new System.Drawing.Point(28, 258);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(465, 87);
			this.groupBox2.TabIndex = 72;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "ACUMULADOS A CONTAR DEL 01.01.2017 (SAC)";
			// 
			// C9
			// 
			this.C9.Location = new System.Drawing.Point(258, 19);
			this.C9.Name = "C9";
			this.C9.Size = new System.Drawing.Size(150, 20);
			this.C9.TabIndex = 12;
			this.C9.TextChanged += new System.EventHandler(this.C9TextChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 30);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(169, 20);
			this.label13.TabIndex = 35;
			this.label13.Text = "SIN DERECHO A DEVOLUCIÓN";
			// 
			// C10
			// 
			this.C10.Location = new System.Drawing.Point(258, 51);
			this.C10.Name = "C10";
			this.C10.Size = new System.Drawing.Size(150, 20);
			this.C10.TabIndex = 13;
			this.C10.TextChanged += new System.EventHandler(this.C10TextChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 54);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(190, 20);
			this.label14.TabIndex = 36;
			this.label14.Text = "CON DERECHO A DEVOLUCIÓN";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.C4);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.C5);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.C6);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.C7);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.C8);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Location = new System.Drawing.Point(498, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 170);
			this.groupBox1.TabIndex = 71;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "GRUPO REX";
			// 
			// C4
			// 
			this.C4.Location = new System.Drawing.Point(273, 29);
			this.C4.Name = "C4";
			this.C4.Size = new System.Drawing.Size(150, 20);
			this.C4.TabIndex = 7;
			this.C4.TextChanged += new System.EventHandler(this.C4TextChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(15, 29);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(238, 17);
			this.label8.TabIndex = 30;
			this.label8.Text = "RENTAS EXENTAS DE IMPUESTO GLOBAL COMPLEMENTARIO (IGC) Y/O ADICIONAL (IA)";
			// 
			// C5
			// 
			this.C5.Location = new System.Drawing.Point(273, 55);
			this.C5.Name = "C5";
			this.C5.Size = new System.Drawing.Size(150, 20);
			this.C5.TabIndex = 8;
			this.C5.TextChanged += new System.EventHandler(this.C5TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 55);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(198, 20);
			this.label9.TabIndex = 31;
			this.label9.Text = "INGRESOS NO RENTA";
			// 
			// C6
			// 
			this.C6.Location = new System.Drawing.Point(273, 81);
			this.C6.Name = "C6";
			this.C6.Size = new System.Drawing.Size(150, 20);
			this.C6.TabIndex = 9;
			this.C6.TextChanged += new System.EventHandler(this.C6TextChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(15, 84);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(246, 18);
			this.label10.TabIndex = 32;
			this.label10.Text = "OTRAS RENTAS PERCIBIDAS DESDE 14 TER LETRA A) O 14 LETRA C) N°S 1 y 2";
			// 
			// C7
			// 
			this.C7.Location = new System.Drawing.Point(273, 107);
			this.C7.Name = "C7";
			this.C7.Size = new System.Drawing.Size(150, 20);
			this.C7.TabIndex = 10;
			this.C7.TextChanged += new System.EventHandler(this.C7TextChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(15, 110);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(246, 17);
			this.label11.TabIndex = 33;
			this.label11.Text = "RENTAS PROVENIENTES DEL REGISTRO RAP";
			// 
			// C8
			// 
			this.C8.Location = new System.Drawing.Point(273, 133);
			this.C8.Name = "C8";
			this.C8.Size = new System.Drawing.Size(150, 20);
			this.C8.TabIndex = 11;
			this.C8.TextChanged += new System.EventHandler(this.C8TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(15, 136);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(228, 20);
			this.label12.TabIndex = 34;
			this.label12.Text = "RENTAS GENERADAS HASTA EL 31.12.83 Y UTILIDADES AFECTADAS CON ISFUT";
			// 
			// txtAno
			// 
			this.txtAno.Enabled = false;
			this.txtAno.Location = new System.Drawing.Point(136, 12);
			this.txtAno.Name = "txtAno";
			this.txtAno.Size = new System.Drawing.Size(150, 20);
			this.txtAno.TabIndex = 70;
			// 
			// GRABAR
			// 
			this.GRABAR.Location = new System.Drawing.Point(439, 14);
			this.GRABAR.Name = "GRABAR";
			this.GRABAR.Size = new System.Drawing.Size(118, 23);
			this.GRABAR.TabIndex = 69;
			this.GRABAR.Text = "GRABAR";
			this.GRABAR.UseVisualStyleBackColor = true;
			this.GRABAR.Click += new System.EventHandler(this.GRABARClick);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(16, 410);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(196, 42);
			this.label19.TabIndex = 68;
			this.label19.Text = "SALDO TOTAL DE UTILIDADES TRIBUTABLES (STUT)";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 375);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(169, 26);
			this.label18.TabIndex = 67;
			this.label18.Text = "CRÉDITO POR IMPUESTO TASA ADICIONAL EX. ART. 21 LIR. ";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(39, 182);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(263, 23);
			this.label7.TabIndex = 66;
			this.label7.Text = "DIFERENCIA ENTRE DEPRECIACIÓN ACELERADA Y NORMAL";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(39, 162);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(211, 23);
			this.label6.TabIndex = 65;
			this.label6.Text = "RENTAS ATRIBUIDAS PROPIAS  (RAP)";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(39, 105);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(114, 23);
			this.label5.TabIndex = 64;
			this.label5.Text = "CONTROL";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(34, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 42);
			this.label4.TabIndex = 63;
			this.label4.Text = "FECHA DE REGISTRO";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(39, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 23);
			this.label1.TabIndex = 60;
			this.label1.Text = "AÑO";
			// 
			// C15
			// 
			this.C15.Location = new System.Drawing.Point(218, 407);
			this.C15.Name = "C15";
			this.C15.Size = new System.Drawing.Size(150, 20);
			this.C15.TabIndex = 59;
			this.C15.TextChanged += new System.EventHandler(this.C15TextChanged);
			// 
			// C14
			// 
			this.C14.Location = new System.Drawing.Point(218, 381);
			this.C14.Name = "C14";
			this.C14.Size = new System.Drawing.Size(150, 20);
			this.C14.TabIndex = 58;
			this.C14.TextChanged += new System.EventHandler(this.C14TextChanged);
			// 
			// C3
			// 
			this.C3.Location = new System.Drawing.Point(305, 185);
			this.C3.Name = "C3";
			this.C3.Size = new System.Drawing.Size(150, 20);
			this.C3.TabIndex = 57;
			this.C3.TextChanged += new System.EventHandler(this.C3TextChanged);
			// 
			// C2
			// 
			this.C2.Location = new System.Drawing.Point(305, 159);
			this.C2.Name = "C2";
			this.C2.Size = new System.Drawing.Size(150, 20);
			this.C2.TabIndex = 56;
			this.C2.TextChanged += new System.EventHandler(this.C2TextChanged);
			// 
			// C1
			// 
			this.C1.Enabled = false;
			this.C1.Location = new System.Drawing.Point(196, 102);
			this.C1.Name = "C1";
			this.C1.Size = new System.Drawing.Size(150, 20);
			this.C1.TabIndex = 55;
			// 
			// fecha_registro
			// 
			this.fecha_registro.CustomFormat = "dd-MM-yyyy";
			this.fecha_registro.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.fecha_registro.Location = new System.Drawing.Point(136, 64);
			this.fecha_registro.Name = "fecha_registro";
			this.fecha_registro.Size = new System.Drawing.Size(200, 20);
			this.fecha_registro.TabIndex = 54;
			// 
			// agregar_saldo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1006, 640);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtAno);
			this.Controls.Add(this.GRABAR);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.C15);
			this.Controls.Add(this.C14);
			this.Controls.Add(this.C3);
			this.Controls.Add(this.C2);
			this.Controls.Add(this.C1);
			this.Controls.Add(this.fecha_registro);
			this.Name = "agregar_saldo";
			this.Text = "agregar saldo";
			this.Load += new System.EventHandler(this.Agregar_saldoLoad);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
