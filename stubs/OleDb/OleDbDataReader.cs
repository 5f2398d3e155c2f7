// Stand-in for System.Data.OleDb.OleDbDataReader and OleDbDataAdapter (Microsoft Jet 4.0 OLE DB
// provider, Windows only), handing on to Mono.Data.Sqlite's reader and adapter.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        readonly SqliteDataReader lector;

        internal OleDbDataReader(SqliteDataReader lector)
        {
            this.lector = lector;
        }

        public bool Read()
        {
            return lector.Read();
        }

        public object this[string name]
        {
            get { return lector[name]; }
        }

        public object this[int i]
        {
            get { return lector[i]; }
        }

        public void Close()
        {
            lector.Close();
        }
    }

    public class OleDbDataAdapter
    {
        readonly SqliteDataAdapter adaptador;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            adaptador = new SqliteDataAdapter(selectCommand.comando);
        }

        public int Fill(DataSet dataSet)
        {
            return adaptador.Fill(dataSet);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return adaptador.Fill(dataSet, srcTable);
        }
    }
}
