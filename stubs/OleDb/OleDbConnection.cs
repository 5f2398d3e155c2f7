// Stand-in for System.Data.OleDb.OleDbConnection and OleDbTransaction (Microsoft Jet 4.0 OLE DB
// provider, Windows only). The Data Source of the connection string, the .mdb path, is opened
// as a SQLite file at that path through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection conexion;

        public OleDbConnection(string connectionString)
        {
            string archivo = "";
            foreach (string parte in connectionString.Split(';'))
            {
                int igual = parte.IndexOf('=');
                if (igual > 0 && parte.Substring(0, igual).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    archivo = parte.Substring(igual + 1).Trim();
            }
            // The Windows path of the .mdb is read as a path below the run folder (D:\x -> D:/x).
            archivo = archivo.Replace('\\', '/');
            // Registered before the connection opens, also when a data adapter opens it.
            FuncionesJet.Registrar();
            conexion = new SqliteConnection("Data Source=" + archivo + ";FailIfMissing=True");
        }

        public void Open()
        {
            conexion.Open();
        }

        /// <summary>Closing with a transaction pending rolls it back, as in OLE DB.</summary>
        public void Close()
        {
            conexion.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(conexion.BeginTransaction());
        }
    }

    /// <summary>Stand-in for the OLE DB transaction, on SQLite's.</summary>
    public class OleDbTransaction
    {
        readonly SqliteTransaction transaccion;

        internal OleDbTransaction(SqliteTransaction transaccion)
        {
            this.transaccion = transaccion;
        }

        public void Commit()
        {
            transaccion.Commit();
        }
    }
}
