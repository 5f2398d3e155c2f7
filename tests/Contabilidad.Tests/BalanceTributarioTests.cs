/*
 * Tests the tax balance report. Procesar hands ImprimeBalanceTributario.procesar an XML table of
 * account rows built by Fila, then reads the PDF back as text through Comun.TextoPdf. The asserts
 * compare whole lines picked out by Linea, with amounts printed using dots as thousand separators.
 * One test instead runs the GENERA_PDF form on copied example data files, with Fenbebex.Guardar
 * given the PDF path.
 */
using System.IO;
using System.Text.RegularExpressions;
using drasario;
using Xunit;

public class BalanceTributarioTests
{
    /// <summary>
    /// Each amount is written into the element named by ImprimeBalanceTributario.columnas at the
    /// same index, so montos must follow that array's order; CAJA's 5000000, for example, lands in
    /// columnas[0]. More amounts than columnas holds would index out of range.
    /// </summary>
    static string Fila(string cuenta, string nombre, params long[] montos)
    {
        string fila = "<fila><cuenta>" + cuenta + "</cuenta><nombre>" + nombre + "</nombre>";
        for (int c = 0; c < montos.Length; c++)
            fila += "<" + ImprimeBalanceTributario.columnas[c] + ">" + montos[c] + "</" + ImprimeBalanceTributario.columnas[c] + ">";
        return fila + "</fila>";
    }

    /// <summary>
    /// Each call writes balance.pdf into a new temporary folder, so no test reads another's output.
    /// The fixed header arguments are the texts that the asserts look for.
    /// </summary>
    static string Procesar(string filas)
    {
        string carpeta = Comun.CarpetaTemporal();
        new ImprimeBalanceTributario().procesar("S", "balance.pdf", carpeta, "76.543.210-3", "COMERCIAL LOS ANDES", "MARIA",
            "31-12-2023", "01-01-2023", "31-12-2023", "9.876.543-3", "PEDRO MUNOZ", "12345", "12.345.678-5", "ANA ROJAS",
            "<tabla>" + filas + "</tabla>");
        return string.Join("\n", Comun.TextoPdf(Path.Combine(carpeta, "balance.pdf")));
    }

    /// <summary>
    /// Takes the first line that starts with titulo, which is used as a regex pattern with
    /// Multiline so that ^ and $ match at each line. It then collapses whitespace runs to one
    /// space, so "SUMAS    5.400.000" compares as "SUMAS 5.400.000" whatever the pdftotext layout.
    /// </summary>
    static string Linea(string texto, string titulo)
    {
        return Regex.Replace(Regex.Match(texto, "^" + titulo + ".*$", RegexOptions.Multiline).Value, @"\s+", " ").Trim();
    }

    [Fact]
    public void Genera_pdf_escribe_el_balance_de_los_archivos_del_sistema_contable()
    {
        string raiz = Comun.CarpetaTemporal();
        // The example files go under a folder literally named "C:" inside the temp root, and the
        // current directory is then moved to that root. A relative path C:/contabpro2010 therefore
        // resolves here.
        Directory.CreateDirectory(Path.Combine(raiz, "C:", "contabpro2010"));
        foreach (string archivo in Directory.GetFiles(Comun.Archivo("GENERA_PDF/ejemplo")))
            File.Copy(archivo, Path.Combine(raiz, "C:", "contabpro2010", Path.GetFileName(archivo)));
        // The current directory is process-wide. Comun disables test parallelization, so no other
        // test runs while it is changed.
        Directory.SetCurrentDirectory(raiz);
        string pdf = Path.Combine(raiz, "balance.pdf");

        Fenbebex.Responder(() =>
        {
            GENERA_PDF.MainForm programa = new GENERA_PDF.MainForm();
            programa.Show();
            // The form writes the report once shown, then disposes itself.
            while (!programa.IsDisposed)
                System.Windows.Forms.Application.DoEvents();
        }, Fenbebex.Guardar(pdf));

        string texto = string.Join("\n", Comun.TextoPdf(pdf));
        Assert.Contains("COMERCIAL LOS ANDES LTDA (76.543.210-3)", texto);
        Assert.Contains("REMUNERACIONES", texto);
        // 2.200.000 is the result in the copied example files, and it appears in both amount
        // columns of the line.
        Assert.Equal("UTILIDAD DEL EJERCICIO 2.200.000 2.200.000", Linea(texto, "UTILIDAD DEL EJERCICIO"));
        Assert.Contains("PEDRO MUNOZ LAGOS", texto);
    }

    [Fact]
    public void Procesar_escribe_cuentas_sumas_y_utilidad_del_ejercicio()
    {
        // SUMAS adds each column down the rows: the first is 5.000.000+100.000+300.000+0 =
        // 5.400.000, the seventh is 300.000 and the eighth is 1.000.000.
        string texto = Procesar(
            Fila("1101", "CAJA", 5000000, 3800000, 1200000, 0, 1200000, 0, 0, 0)
            + Fila("2101", "PROVEEDORES", 100000, 600000, 0, 500000, 0, 500000, 0, 0)
            + Fila("3101", "REMUNERACIONES", 300000, 0, 300000, 0, 0, 0, 300000, 0)
            + Fila("4101", "VENTAS", 0, 1000000, 0, 1000000, 0, 0, 0, 1000000));

        Assert.Contains("BALANCE TRIBUTARIO", texto);
        Assert.Contains("COMERCIAL LOS ANDES (76.543.210-3)", texto);
        Assert.Contains("Desde 01-01-2023 hasta 31-12-2023", texto);
        foreach (string cuenta in new[] { "CAJA", "PROVEEDORES", "REMUNERACIONES", "VENTAS" })
            Assert.Contains(cuenta, texto);
        Assert.Equal("SUMAS 5.400.000 5.400.000 1.500.000 1.500.000 1.200.000 500.000 300.000 1.000.000", Linea(texto, "SUMAS"));
        // Column 8 minus column 7 is 1.000.000−300.000 = 700.000, which matches column 5 minus
        // column 6: 1.200.000−500.000.
        Assert.Equal("UTILIDAD DEL EJERCICIO 700.000 700.000", Linea(texto, "UTILIDAD DEL EJERCICIO"));
        // TOTALES is SUMAS plus the result line. Column 6 becomes 500.000+700.000 = 1.200.000,
        // matching column 5, and column 7 becomes 300.000+700.000 = 1.000.000, matching column 8.
        Assert.Equal("TOTALES 5.400.000 5.400.000 1.500.000 1.500.000 1.200.000 1.200.000 1.000.000 1.000.000", Linea(texto, "TOTALES"));
        Assert.Contains("PEDRO MUNOZ", texto);
        // Space runs are collapsed first, because layout mode pads between the fields.
        Assert.Contains("RUT: 9.876.543-3 Registro: 12345", Regex.Replace(texto, @"[ ]+", " "));
        Assert.Contains("REPRESENTANTE LEGAL", texto);
    }

    [Fact]
    public void Una_perdida_cuadra_activo_y_ganancia()
    {
        string texto = Procesar(
            Fila("1101", "CAJA", 1000000, 400000, 600000, 0, 600000, 0, 0, 0)
            + Fila("2301", "CAPITAL", 0, 1000000, 0, 1000000, 0, 1000000, 0, 0)
            + Fila("3101", "REMUNERACIONES", 400000, 0, 400000, 0, 0, 0, 400000, 0));

        // With a loss of 400.000 and no gain, the result goes into the opposite columns. Column 5
        // becomes 600.000+400.000 = 1.000.000 against column 6's 1.000.000, and column 8 becomes
        // 0+400.000 against column 7's 400.000.
        Assert.Equal("PERDIDA DEL EJERCICIO 400.000 400.000", Linea(texto, "PERDIDA DEL EJERCICIO"));
        Assert.Equal("TOTALES 1.400.000 1.400.000 1.000.000 1.000.000 1.000.000 1.000.000 400.000 400.000", Linea(texto, "TOTALES"));
    }

    [Fact]
    public void Sin_filas_escribe_el_encabezado_y_totales_en_cero()
    {
        // An empty table still writes the labels, and Linea then returns just the label.
        string texto = Procesar("");

        Assert.Contains("BALANCE TRIBUTARIO", texto);
        Assert.Contains("DEBITOS", texto);
        // Zero amounts print as empty cells, as everywhere in drasario.
        Assert.Equal("SUMAS", Linea(texto, "SUMAS"));
        Assert.Equal("TOTALES", Linea(texto, "TOTALES"));
    }
}
