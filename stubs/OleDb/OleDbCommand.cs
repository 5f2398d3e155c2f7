// Stand-in for System.Data.OleDb.OleDbCommand and its parameters (Microsoft Jet 4.0 OLE DB
// provider, Windows only), handing on to Mono.Data.Sqlite. As in OLE DB, parameters are bound by
// position to the "?" markers, whatever name AddWithValue gives them; the Jet SQL the code uses
// and SQLite lacks is turned into SQLite's first.
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        internal SqliteCommand comando;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            comando = new SqliteCommand(TraducirJet(cmdText), connection.conexion);
            Parameters = new OleDbParameterCollection(comando);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbTransaction Transaction { get; set; }

        public int CommandTimeout { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(comando.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return comando.ExecuteNonQuery();
        }

        static readonly Regex literal = new Regex(@"'(?:[^']|'')*'");
        static readonly Regex top = new Regex(@"\bselect\s+(distinct\s+)?top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        /// <summary>
        /// Jet to SQLite: "+" beside a quoted literal becomes "||"; IsNull(x) and Cstr(x) become
        /// the functions of FuncionesJet; "select top n ..." becomes "select ... limit n" at the
        /// end of its own (sub-)select.
        /// </summary>
        public static string TraducirJet(string sql)
        {
            StringBuilder salida = new StringBuilder();
            int desde = 0;
            foreach (Match m in literal.Matches(sql))
            {
                salida.Append(Fuera(sql.Substring(desde, m.Index - desde), desde > 0, true));
                salida.Append(m.Value);
                desde = m.Index + m.Length;
            }
            salida.Append(Fuera(sql.Substring(desde), desde > 0, false));
            sql = salida.ToString();

            Match t;
            while ((t = top.Match(sql)).Success)
            {
                int fin = FinDelSelect(sql, t.Index + t.Length);
                sql = sql.Substring(0, fin) + " limit " + t.Groups[2].Value + " " + sql.Substring(fin);
                sql = sql.Substring(0, t.Index) + "select " + t.Groups[1].Value + sql.Substring(t.Index + t.Length);
            }
            return sql;
        }

        // Text outside the quoted literals: a "+" right after the previous literal or right before
        // the next one joins strings.
        static string Fuera(string texto, bool trasLiteral, bool anteLiteral)
        {
            if (trasLiteral)
                texto = new Regex(@"^\s*\+").Replace(texto, " ||", 1);
            if (anteLiteral)
                texto = Regex.Replace(texto, @"\+\s*$", "|| ");
            texto = Regex.Replace(texto, @"\bIsNull\s*\(", "jet_isnull(", RegexOptions.IgnoreCase);
            return Regex.Replace(texto, @"\bCstr\s*\(", "jet_cstr(", RegexOptions.IgnoreCase);
        }

        // The closing parenthesis of the sub-select that starts before desde, or the end of the text.
        static int FinDelSelect(string sql, int desde)
        {
            int nivel = 0;
            bool enLiteral = false;
            for (int i = desde; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') enLiteral = !enLiteral;
                else if (enLiteral) continue;
                else if (c == '(') nivel++;
                else if (c == ')' && nivel-- == 0) return i;
            }
            return sql.Length;
        }
    }

    public class OleDbParameterCollection
    {
        readonly SqliteCommand comando;

        internal OleDbParameterCollection(SqliteCommand comando)
        {
            this.comando = comando;
        }

        /// <summary>Adds the next positional value; the name is not used, as in OLE DB.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            SqliteParameter parametro = new SqliteParameter();
            parametro.Value = value ?? DBNull.Value;
            comando.Parameters.Add(parametro);
        }
    }

    /// <summary>Jet functions that SQLite lacks, registered for every connection.</summary>
    static class FuncionesJet
    {
        static bool registradas;

        public static void Registrar()
        {
            if (registradas) return;
            SqliteFunction.RegisterFunction(typeof(JetIsNull));
            SqliteFunction.RegisterFunction(typeof(JetCstr));
            SqliteFunction.RegisterFunction(typeof(JetYear));
            registradas = true;
        }

        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        class JetIsNull : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] == null || args[0] is DBNull ? 1 : 0;
            }
        }

        [SqliteFunction(Name = "jet_cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
        class JetCstr : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return Convert.ToString(args[0]);
            }
        }

        /// <summary>year(d) of a date stored as text dd-MM-yyyy (or yyyy-MM-dd).</summary>
        [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
        class JetYear : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string fecha = Convert.ToString(args[0]);
                Match m = Regex.Match(fecha, @"\b(\d{4})\b");
                if (!m.Success) return DBNull.Value;
                return long.Parse(m.Groups[1].Value);
            }
        }
    }
}
