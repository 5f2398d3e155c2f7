// Stand-in for System.Data.OleDb.OleDbConnection and OleDbTransaction (Microsoft Jet 4.0 OLE DB
// provider, Windows only). The Data Source of the connection string, the .mdb path, is opened
// as a SQLite file at that path through Mono.Data.Sqlite.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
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
            ConnectionString = connectionString;
            conexion = new SqliteConnection("Data Source=" + archivo + ";FailIfMissing=True");
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State { get { return conexion.State; } }

        public void Open()
        {
            FuncionesJet.Registrar();
            conexion.Open();
        }

        public void Close()
        {
            conexion.Close();
        }

        public void Dispose()
        {
            conexion.Dispose();
        }
    }

    /// <summary>Stand-in for the OLE DB transaction: the code only passes it on (null).</summary>
    public class OleDbTransaction
    {
    }
}
