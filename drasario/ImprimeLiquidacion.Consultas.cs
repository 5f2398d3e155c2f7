/*
 * Runs read-only lookups for the liquidation printer over the class's OleDb connection `oconn`.
 * `query` and `query_con_parametros` return result sets as DataSet XML (root `tabla`, one `fila`
 * element per row), which `XML_Nodo` and `nodo_texto` then read. The three scalar lookups use a
 * data reader and return the first row's column as text, or "0" when no row matches. Parameters
 * are positional "?" markers, so values must be added in the order the SQL names them.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Xml.XPath;

namespace drasario
{
	/// Imprime liquidacion
	public partial class ImprimeLiquidacion
	{
		#region FUNCIONES DE SELECCION
		/// <summary>
		/// Runs raw SQL inside the current transaction `otrans` and returns the rows as XML; any
		/// exception is rethrown to the caller.
		/// </summary>
		public string query(string strsql)
		{
		    try
		    {
		    	OleDbCommand cmd = new OleDbCommand(strsql, oconn);
                cmd.Transaction = otrans;
                cmd.CommandTimeout = 36000;
		        OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
		        DataSet ds = new DataSet("tabla");

		        adapter.Fill(ds, "fila");
		        string xmlstring = ds.GetXml();
		        cmd = null;
		        ds = null;
		        adapter = null;
		        // Removes line breaks that GetXml puts before indented elements, and literal
		        // backslash-r-backslash-n text, so the XML comes back as a compact string.
		        xmlstring = xmlstring.Replace("\r\n  ", "");
                xmlstring = xmlstring.Replace("\\r\\n", "");

		        return xmlstring;
		    }
		    catch (Exception excepcion)
		    {
		        throw excepcion;
		    }
		}

		/// <summary>
		/// Works like `query`, but binds each value in turn to the next "?" marker, sending null as
		/// DBNull; exceptions reach the caller.
		/// </summary>
		private string query_con_parametros(string strsql, params string[] valores)
		{
			OleDbCommand cmd = new OleDbCommand(strsql, oconn);
			cmd.Transaction = otrans;
			cmd.CommandTimeout = 36000;
			foreach (string valor in valores)
				cmd.Parameters.AddWithValue("?", (object)valor ?? DBNull.Value);
			OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
			DataSet ds = new DataSet("tabla");

			adapter.Fill(ds, "fila");
			string xmlstring = ds.GetXml();
			xmlstring = xmlstring.Replace("\r\n  ", "");
			xmlstring = xmlstring.Replace("\\r\\n", "");

			return xmlstring;
		}

		/// <summary>
		/// Returns the node's text, or "" for a null node; type "n" turns an empty result into "0",
		/// so a null node gives "0" for "n" and "" for "t".
		/// </summary>
		public string nodo_texto(XmlNode nodo, string tipo)
		{
			string salida = "";
			if(nodo != null)
				salida = nodo.InnerText;
			if(tipo=="n" & salida =="")
				salida = "0";
			return salida;
		}
		/// <summary>
		/// Any failure is swallowed and "" is returned, which `XML_Nodo` then treats as unparsable
		/// XML.
		/// </summary>
		public string search_parametro_empresa(string empresa,string ano,string periodo)
		{
			StringBuilder sb = new StringBuilder();
			string salida = "";
			try
			{
				sb.Append(" select * from parametro_empresa where empresa = ? and ano=?  and periodo = ?   ");
				salida = query_con_parametros(sb.ToString(), empresa, ano, periodo);

			}
			catch (Exception){}
			return salida;
		}

		/// <summary>
		/// Scans the `tabla/fila` rows and returns `valor` from the first row whose `nombre` equals
		/// `campo`; if no row matches or the XML fails to load, `strdefecto` is returned.
		/// </summary>
		public string XML_Nodo(string campo,string stringXML,string strdefecto)
		{
			string sNombre;
			string sValor = strdefecto;
			try
			{
				XmlNodeList xnList;
				XmlDocument xml = new XmlDocument();
				xml.LoadXml(stringXML);
				sNombre = "tabla/fila";
				xnList = xml.SelectNodes(sNombre);
				foreach (XmlNode xn in xnList)
				{
					if (nodo_texto(xn["nombre"], "t") == campo)
					{
						sValor = nodo_texto(xn["valor"], "t");
						break;
					}
				}
			}
			catch (Exception) {}
			return sValor;
		}

		/// <summary>
		/// Binds trabajador, empresa, periodo, ano in SQL order, which differs from the argument
		/// order; only the first row is read.
		/// </summary>
		public string obtener_base_afp(string empresa,string ano,string periodo,string trabajador)
		{
			string salida = "0";
			string sql = " select base_imponible from liquidacion where trabajador =? and empresa = ?  and periodo = ? and ano=?";
			OleDbCommand cmd = new OleDbCommand(sql, oconn);
			cmd.Parameters.AddWithValue("?", (object)trabajador ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)empresa ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)periodo ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)ano ?? DBNull.Value);
			OleDbDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				salida = reader["base_imponible"].ToString();
				break;
			}
			reader.Close();
			return salida;
		}
		
		
		/// <summary>
		/// Same pattern as `obtener_base_afp`, reading `campo27` from the matching `previred` row.
		/// </summary>
		public string imponible_previred(string empresa,string ano,string periodo,string trabajador)
		{
			string salida = "0";
			string sql = " select campo27 from previred where trabajador =? and empresa = ?  and periodo = ? and ano=?";
			OleDbCommand cmd = new OleDbCommand(sql, oconn);
			cmd.Parameters.AddWithValue("?", (object)trabajador ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)empresa ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)periodo ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)ano ?? DBNull.Value);
			OleDbDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				salida = reader["campo27"].ToString();
				break;
			}
			reader.Close();
			return salida;
		}
		
		
		/// <summary>
		/// Returns the worker's `base_afp` as text; a database null gives "" through ToString,
		/// while a missing worker gives "0".
		/// </summary>
		public string obtener_base_afp_trabajador(string empresa,string trabajador)
		{
			string salida = "0";
			string sql = " select base_afp from trabajador where trabajador =? and empresa = ?";
			OleDbCommand cmd = new OleDbCommand(sql, oconn);
			cmd.Parameters.AddWithValue("?", (object)trabajador ?? DBNull.Value);
			cmd.Parameters.AddWithValue("?", (object)empresa ?? DBNull.Value);
			OleDbDataReader reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				salida = reader["base_afp"].ToString();
				break;
			}
			reader.Close();
			return salida;
		}
		#endregion
	}
}
