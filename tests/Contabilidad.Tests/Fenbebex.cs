using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;

/// <summary>
/// A run folder for fenbebex, as the start command lays it out: C:/contabpro2010 with the install
/// folder, the admin database and the example company database "andes", and the link c: -> C:.
/// The programs name those Windows paths, so the tests run there (MONO_IOMAP=all).
/// </summary>
static class Fenbebex
{
    public static string Instalar(params string[] sentencias)
    {
        string raiz = Comun.CarpetaTemporal();
        string instalacion = Path.Combine(raiz, "C:", "contabpro2010");
        Directory.CreateDirectory(instalacion);
        foreach (string archivo in Directory.GetFiles(Comun.Archivo("DataAccess/contabpro2010")))
            File.Copy(archivo, Path.Combine(instalacion, Path.GetFileName(archivo)));
        Process.Start("ln", "-s C: \"" + Path.Combine(raiz, "c:") + "\"").WaitForExit();
        File.Move(Comun.Base(new[] { "DataAccess/contabpro2010/admin.sql", "DataAccess/ejemplo/adm.sql" }),
            Path.Combine(instalacion, "adm.mdb"));
        File.Move(Comun.Base(new[] { "DataAccess/contabpro2010/empresa.sql", "DataAccess/ejemplo/andes.sql" }, sentencias),
            Path.Combine(instalacion, "andes.mdb"));
        Environment.CurrentDirectory = raiz;
        return raiz;
    }

    /// <summary>The connection prefix that MainForm hands to the forms it opens.</summary>
    public const string Conexion = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\contabpro2010\\";

    /// <summary>One value of the example company database.</summary>
    public static object Valor(string sql)
    {
        using (SqliteConnection conexion = new SqliteConnection("Data Source=C:/contabpro2010/andes.mdb"))
        {
            conexion.Open();
            using (SqliteCommand comando = new SqliteCommand(sql, conexion))
                return comando.ExecuteScalar();
        }
    }

    public static T Control<T>(Control padre, string nombre) where T : Control
    {
        return (T)padre.Controls.Find(nombre, true).First();
    }

    /// <summary>
    /// Runs accion while answering the modal windows it opens: respuesta gets each new window
    /// (by default it is closed, as for a MessageBox). Returns how many windows were answered.
    /// </summary>
    public static int Responder(Action accion, Action<Form> respuesta = null)
    {
        Form[] antes = Application.OpenForms.Cast<Form>().ToArray();
        int respondidas = 0;
        Timer reloj = new Timer { Interval = 300 };
        reloj.Tick += delegate
        {
            foreach (Form ventana in Application.OpenForms.Cast<Form>().Except(antes).ToArray())
            {
                antes = antes.Concat(new[] { ventana }).ToArray();
                respondidas++;
                // Answered after this tick returns, so that a window the answer opens in turn
                // is answered too.
                Action<Form> responder = respuesta ?? (v => v.Close());
                ventana.BeginInvoke((Action)(() => responder(ventana)));
            }
        };
        reloj.Start();
        try { accion(); }
        finally { reloj.Stop(); }
        return respondidas;
    }

    /// <summary>Answers a save dialog with archivo; closes any other window.</summary>
    public static Action<Form> Guardar(string archivo)
    {
        return ventana =>
        {
            Button guardar = Boton(ventana, "Save");
            if (guardar == null) { ventana.Close(); return; }
            Todos(ventana).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = archivo;
            guardar.PerformClick();
        };
    }

    /// <summary>The button of a window whose text, without its mnemonic, is texto.</summary>
    public static Button Boton(Form ventana, string texto)
    {
        return Todos(ventana).OfType<Button>().FirstOrDefault(b => b.Text.Replace("_", "").Replace("&", "") == texto);
    }

    static System.Collections.Generic.IEnumerable<Control> Todos(Control padre)
    {
        foreach (Control hijo in padre.Controls)
        {
            yield return hijo;
            foreach (Control nieto in Todos(hijo))
                yield return nieto;
        }
    }
}
