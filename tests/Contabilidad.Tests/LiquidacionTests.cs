/*
 * Exercises the payroll slip printer from start to finish, along with its helpers. Each Imprimir
 * call builds a database from the two SQL scripts plus the test's own statements. The caller can
 * adjust the printer before printing. The slip is then written as liquidacion.pdf beside the
 * database, and the PDF text comes back with one entry per page, so assertions index pages in
 * print order. The last three tests call Lng, format_numero and enletras directly, without a
 * database.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using drasario;
using NumerosaLetras;
using Xunit;

public class LiquidacionTests
{
    static readonly string[] Remuneraciones = { "drasario/sql/remuneracion.sql", "drasario/sql/ejemplo.sql" };

    /// <summary>
    /// Shortcut for the common case: the printer is left as constructed and the year is 2022.
    /// </summary>
    static string[] Imprimir(string opcion, string trabajador, params string[] sentencias)
    {
        return Imprimir(liquidacion => { }, opcion, trabajador, "2022", sentencias);
    }

    /// <summary>
    /// preparar runs after construction and before Imprimir, so a field set there, such as the
    /// worker RUT, is in place when the slips are selected.
    /// </summary>
    static string[] Imprimir(Action<ImprimeLiquidacion> preparar, string opcion, string trabajador, string ano, params string[] sentencias)
    {
        string mdb = Comun.Base(Remuneraciones, sentencias);
        string carpeta = Path.GetDirectoryName(mdb);
        string pdf = Path.Combine(carpeta, "liquidacion.pdf");
        // The connection string points the Jet OLE DB provider at the database file just built;
        // the output folder and the PDF both sit beside it.
        ImprimeLiquidacion liquidacion = new ImprimeLiquidacion("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdb + ";");
        preparar(liquidacion);
        liquidacion.Imprimir(opcion, "7", trabajador, ano, "8", carpeta, carpeta, "", "", pdf);
        return Comun.TextoPdf(pdf);
    }

    [Fact]
    public void Imprimir_escribe_una_liquidacion_por_trabajador_con_su_liquido_en_palabras()
    {
        // An empty worker filter prints every worker: two pages, each with its net pay in figures
        // with dot thousands and in words.
        string[] paginas = Imprimir("L1", "");

        Assert.Equal(2, paginas.Length);
        Assert.Contains("ANA ROJAS PEREZ", paginas[0]);
        Assert.Matches(@"TOTAL A PAGAR\s+639\.040", paginas[0]);
        Assert.Contains("SON: SEISCIENTOS TREINTA Y NUEVE MIL CUARENTA PESOS", paginas[0]);
        Assert.Contains("LUIS SOTO DIAZ", paginas[1]);
        Assert.Matches(@"TOTAL A PAGAR\s+485\.760", paginas[1]);
        Assert.Contains("SON: CUATROCIENTOS OCHENTA Y CINCO MIL SETECIENTOS SESENTA PESOS", paginas[1]);
    }

    [Theory]
    [InlineData("L1", "699.040")]
    [InlineData("L3", "689.040")]
    [InlineData("E1", "639.040")]
    public void La_opcion_decide_el_alcance_liquido(string opcion, string alcance)
    {
        // With diferencia_isapre set to 10000 for worker 1, E1 shows the plain net pay of 639.040,
        // while L1 and L3 show 60.000 and 50.000 more.
        string[] paginas = Imprimir(opcion, "1", "update liquidacion set diferencia_isapre = 10000 where trabajador = 1");

        Assert.Single(paginas);
        Assert.Matches(@"ALCANCE LIQUIDO\s+" + alcance.Replace(".", @"\."), paginas[0]);
    }

    [Fact]
    public void Sin_trabajador_que_coincida_el_pdf_lo_dice()
    {
        // Worker 99 matches no row, yet one page is still produced, and it carries the no-data
        // message.
        string[] paginas = Imprimir("L1", "99");

        Assert.Single(paginas);
        Assert.Contains("No existen Datos para", paginas[0]);
    }

    [Fact]
    public void Con_el_rut_del_trabajador_sale_una_liquidacion_por_periodo()
    {
        // The worker filter is empty and the RUT is set, so selection is by RUT. The three
        // statements copy worker 1's row into period 7, so that worker has two periods and two
        // pages; their month names are read back and sorted.
        string[] paginas = Imprimir(liquidacion => liquidacion.strtrabajador_rut = "12345678", "L1", "", "2022",
            "create temp table julio as select * from liquidacion where trabajador = 1",
            "update julio set periodo = 7", "insert into liquidacion select * from julio");

        Assert.Equal(new[] { "Agosto", "Julio" }, paginas.Select(p => Regex.Match(p, @"Mes: (\w+)").Groups[1].Value).OrderBy(m => m));
    }

    [Fact]
    public void Sin_anio_salen_las_liquidaciones_que_coinciden_con_lo_demas()
    {
        // With the year empty, both workers still print.
        Assert.Equal(2, Imprimir(liquidacion => { }, "L1", "", "").Length);
    }

    [Theory]
    [InlineData("660000", 660000)]
    [InlineData("null", 0)]
    [InlineData("12,5", 0)]
    [InlineData("abc", 0)]
    public void Lng_lee_enteros_y_da_cero_en_lo_demas(string dato, long valor)
    {
        // GetUninitializedObject skips the constructor, so Lng is tested without a connection.
        // Only whole numbers convert; the word null, a comma decimal and letters all give 0.
        ImprimeLiquidacion liquidacion = (ImprimeLiquidacion)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImprimeLiquidacion));
        Assert.Equal(valor, liquidacion.Lng(dato));
    }

    [Theory]
    [InlineData("639040", "639.040")]
    [InlineData("1234567", "1.234.567")]
    [InlineData("0", "0")]
    [InlineData("1234,5", "1.234,5")]
    [InlineData("-1234,5", "-1.234,5")]
    [InlineData("ABC", "ABC")]
    public void Format_numero_separa_los_miles(string numero, string texto)
    {
        // Digits are grouped by dots from the right, a comma fraction and a leading minus are
        // kept, and text that is not a number comes back as it was.
        Assert.Equal(texto, ImprimeLiquidacion.format_numero(numero));
    }

    [Theory]
    [InlineData("0", "CERO")]
    [InlineData("7", "SIETE")]
    [InlineData("16", "DIECISÉIS")]
    [InlineData("21", "VEINTIÚN")]
    [InlineData("45", "CUARENTA Y CINCO")]
    [InlineData("100", "CIEN")]
    [InlineData("101", "CIENTO UN")]
    [InlineData("999", "NOVECIENTOS NOVENTA Y NUEVE")]
    [InlineData("1000", "MIL")]
    [InlineData("21000", "VEINTIÚN MIL")]
    [InlineData("660000", "SEISCIENTOS SESENTA MIL")]
    [InlineData("1000000", "UN MILLÓN")]
    [InlineData("2500300", "DOS MILLONES QUINIENTOS MIL TRESCIENTOS")]
    public void Enletras_escribe_el_monto_en_palabras(string numero, string letras)
    {
        // The cases pin Spanish number forms: 21 is VEINTIÚN even alone or before MIL, 100 is CIEN
        // but 101 is CIENTO UN, and one million is UN MILLÓN while the plural is MILLONES.
        Assert.Equal(letras, new NumeroaLetra().enletras(numero));
    }
}
