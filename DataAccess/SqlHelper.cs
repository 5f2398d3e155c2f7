/*
 * Static helpers that run SQL text over a caller-supplied OLE DB connection and transaction.
 * Queries fill a DataSet named "tabla" with one table named "fila", and return either the DataSet
 * or its XML. Updates return the affected row count. The caller owns the connection and
 * transaction, and no method here commits them.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;

namespace DataAccess
{
    public class SqlHelper
    {
        public SqlHelper()
        {

        }

        /// <summary>
        /// Returns the rows as XML, with root element "tabla" and one "fila" element per row.
        /// </summary>
        public static string query(string strsql, OleDbConnection oconn, OleDbTransaction otrans)
        {
            try
            {
                OleDbCommand comando = new OleDbCommand(strsql, oconn);

                comando.Transaction = otrans;

                OleDbDataAdapter adaptador = new OleDbDataAdapter(comando);
                DataSet ds = new DataSet("tabla");
                adaptador.Fill(ds, "fila");
                string strxml = ds.GetXml();

                comando = null;
                ds = null;
                adaptador = null;

                return strxml;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static DataSet query2(string strsql, OleDbConnection oconn, OleDbTransaction otrans)
        {
            try
            {
                OleDbCommand comando = new OleDbCommand(strsql, oconn);
                comando.Transaction = otrans;
                OleDbDataAdapter adaptador = new OleDbDataAdapter(comando);
                DataSet ds = new DataSet("tabla");
                adaptador.Fill(ds, "fila");

                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// A command with the values bound in order to its "?" markers.
        /// </summary>
        public static OleDbCommand comando(string strsql, OleDbConnection oconn, params object[] parametros)
        {
            OleDbCommand ocmd = new OleDbCommand(strsql, oconn);
            // OLE DB binds by position and ignores the "?" name, so the order of parametros must
            // match the order of markers in strsql. No transaction is set on this command.
            foreach (object parametro in parametros) { ocmd.Parameters.AddWithValue("?", parametro); }
            return ocmd;
        }

        public static int update(string strsql, OleDbConnection oconn, OleDbTransaction otrans)
        {
            try
            {
                OleDbCommand comando = new OleDbCommand(strsql, oconn);
                comando.Transaction = otrans;
                // ExecuteNonQuery needs an already open connection and returns the number of rows
                // affected.
                int filas = comando.ExecuteNonQuery();

                comando = null;
                return filas;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
