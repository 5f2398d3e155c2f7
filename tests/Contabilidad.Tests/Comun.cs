/*
 * Helpers shared by the test classes: a fresh temporary folder per call, repository files found
 * from the solution root, SQLite databases built from SQL scripts, and PDF text read through
 * pdftotext. The assembly attribute runs the tests one at a time, which the tests that change the
 * current directory need.
 */
using System;
using System.Diagnostics;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Comun
{
    public static string CarpetaTemporal()
    {
        // A new GUID in the name gives each call its own empty folder.
        string carpeta = Path.Combine(Path.GetTempPath(), "contab_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        return carpeta;
    }

    /// <summary>A file of the repository, from its path below the root.</summary>
    public static string Archivo(string relativo)
    {
        string carpeta = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test binary folder until contabilidad.slnx is found, so that file must
        // exist in some ancestor folder.
        while (!File.Exists(Path.Combine(carpeta, "contabilidad.slnx")))
            carpeta = Path.GetDirectoryName(carpeta.TrimEnd('/'));
        return Path.Combine(carpeta, relativo);
    }

    /// <summary>A fresh SQLite file made from the shipped SQL files, then the extra statements.</summary>
    public static string Base(string[] archivosSql, params string[] sentencias)
    {
        // The SQLite file is named .mdb only as a path. A connection string without FailIfMissing
        // creates the file on Open.
        string ruta = Path.Combine(CarpetaTemporal(), "base.mdb");
        using (SqliteConnection conexion = new SqliteConnection("Data Source=" + ruta))
        {
            conexion.Open();
            foreach (string sql in archivosSql)
                Ejecutar(conexion, File.ReadAllText(Archivo(sql)));
            foreach (string sql in sentencias)
                Ejecutar(conexion, sql);
        }
        return ruta;
    }

    static void Ejecutar(SqliteConnection conexion, string sql)
    {
        using (SqliteCommand comando = new SqliteCommand(sql, conexion))
            comando.ExecuteNonQuery();
    }

    /// <summary>The text of a PDF, page by page (pdftotext, from poppler-utils).</summary>
    public static string[] TextoPdf(string pdf)
    {
        ProcessStartInfo info = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        using (Process proceso = Process.Start(info))
        {
            string texto = proceso.StandardOutput.ReadToEnd();
            proceso.WaitForExit();
            // pdftotext ends each page with a form feed. Trimming the trailing ones before the
            // split keeps out an empty last element, so a one-page PDF gives one string.
            return texto.TrimEnd('\f', '\n').Split('\f');
        }
    }
}
