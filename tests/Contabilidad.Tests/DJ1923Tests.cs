/*
 * Drives the 1923 screen of MainForm end to end. Each test reinstalls the databases with
 * Fenbebex.Instalar, optionally running extra SQL on the example company, then shows the form for
 * 2023, clicks its buttons and checks text boxes or f1923detalle rows. Fenbebex.Responder closes
 * the message boxes a click opens and returns how many it saw, so asserting 1 also asserts that
 * exactly one message appeared. Every test clicks btnbuscar first, to load the year before
 * loading, saving or printing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using Xunit;

public class DJ1923Tests
{
    /// <summary>
    /// The SQL statements go to Instalar, which applies them while building andes.mdb. The year is
    /// typed only after Show, once the form's controls exist.
    /// </summary>
    static MainForm Principal(params string[] sentencias)
    {
        Fenbebex.Instalar(sentencias);
        MainForm principal = new MainForm();
        principal.Show();
        Fenbebex.Control<TextBox>(principal, "txtanio").Text = "2023";
        return principal;
    }

    static string Pagina(MainForm principal, string id)
    {
        return Fenbebex.Control<TextBox>(principal, id).Text;
    }

    static void Clic(MainForm principal, string boton)
    {
        Fenbebex.Control<Button>(principal, boton).PerformClick();
    }

    [Fact]
    public void Buscar_pone_los_montos_grabados_del_anio_y_suma()
    {
        using (MainForm principal = Principal())
        {
            Clic(principal, "btnbuscar");

            // These values come from the rows the example database holds for 2023. An empty txt4
            // means item 4 has no saved row.
            Assert.Equal("50000000", Pagina(principal, "txt1"));
            Assert.Equal("-30000000", Pagina(principal, "txt2"));
            Assert.Equal("", Pagina(principal, "txt4"));
            Assert.Equal("8500000", Pagina(principal, "renta_liquida"));
            Assert.Equal("8500000", Pagina(principal, "renta_liquida_antes_c14ter"));
        }
    }

    [Fact]
    public void Cargar_pone_los_montos_del_mayor_con_el_signo_del_item()
    {
        // Emptying f1923detalle leaves nothing saved, so only Cargar can fill the boxes, from the
        // ledger.
        using (MainForm principal = Principal("delete from f1923detalle"))
        {
            Clic(principal, "btnbuscar");
            Clic(principal, "btncargar");

            Assert.Equal("50000000", Pagina(principal, "txt1"));
            Assert.Equal("-12000000", Pagina(principal, "txt3"));
            // Item 10 has signo '-': the ledger's -500000 is shown as 500000.
            Assert.Equal("500000", Pagina(principal, "txt10"));
            Assert.Equal("8500000", Pagina(principal, "renta_liquida"));
        }
    }

    [Fact]
    public void Cargar_se_niega_si_un_centro_transitorio_no_tiene_item()
    {
        // This inserts a 2023 ledger movement on centro 3401. The test expects Cargar to show one
        // message and leave every box unfilled, with renta_liquida at 0.
        using (MainForm principal = Principal("delete from f1923detalle",
            "insert into ctdcomprmm values (1, '31-12-2023', '3401', 250000, 0)"))
        {
            Clic(principal, "btnbuscar");
            Assert.Equal(1, Fenbebex.Responder(() => Clic(principal, "btncargar")));

            Assert.Equal("", Pagina(principal, "txt1"));
            Assert.Equal("", Pagina(principal, "txt10"));
            Assert.Equal("0", Pagina(principal, "renta_liquida"));
        }
    }

    [Fact]
    public void Grabar_reemplaza_las_filas_del_anio_por_los_items_no_vacios_y_los_resumenes()
    {
        using (MainForm principal = Principal())
        {
            Clic(principal, "btnbuscar");
            // Clearing txt2 should remove item 2's row instead of saving a zero, and 1500.5 should
            // be stored with its decimal.
            Fenbebex.Control<TextBox>(principal, "txt2").Text = "";
            Fenbebex.Control<TextBox>(principal, "txt4").Text = "1500.5";
            Fenbebex.Control<TextBox>(principal, "renta_liquida").Text = "700";
            Assert.Equal(1, Fenbebex.Responder(() => Clic(principal, "btngrabar")));

            // After the save the year holds 8 rows, and item 2 has none.
            Assert.Equal(8L, Fenbebex.Valor("select count(*) from f1923detalle where anio = 2023"));
            Assert.Equal(0L, Fenbebex.Valor("select count(*) from f1923detalle where anio = 2023 and id_item = 2"));
            Assert.Equal(1500.5, Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = 4"));
            Assert.Equal(700.0, Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = 101"));
            // Items 101 and 104 take the typed 700, while 103 keeps the 8500000 that Buscar
            // loaded.
            Assert.Equal(8500000.0, Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = 103"));
            // Item 104, the renta líquida that the PDF prints, is the one typed over.
            Assert.Equal(700.0, Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = 104"));
        }
    }

    [Fact]
    public void Grabar_con_un_monto_que_no_es_numero_deja_lo_grabado_y_libera_la_base()
    {
        using (MainForm principal = Principal())
        {
            Clic(principal, "btnbuscar");
            // Snapshots every saved row of the year as "id=monto" pairs. After the failed save
            // with "abc" the snapshot must be unchanged.
            object antes = Fenbebex.Valor("select group_concat(id_item || '=' || monto) from f1923detalle where anio = 2023");
            Fenbebex.Control<TextBox>(principal, "txt4").Text = "abc";
            Assert.Equal(1, Fenbebex.Responder(() => Clic(principal, "btngrabar")));
            Assert.Equal(antes, Fenbebex.Valor("select group_concat(id_item || '=' || monto) from f1923detalle where anio = 2023"));

            // A second, valid save must then succeed, which shows the failed one did not leave the
            // database unusable.
            Fenbebex.Control<TextBox>(principal, "txt4").Text = "50000";
            Assert.Equal(1, Fenbebex.Responder(() => Clic(principal, "btngrabar")));
            Assert.Equal(50000.0, Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = 4"));
        }
    }

    [Fact]
    public void Un_item_que_el_usuario_cambia_suma_los_totales_que_graba()
    {
        using (MainForm principal = Principal())
        {
            Clic(principal, "btnbuscar");
            TextBox item4 = Fenbebex.Control<TextBox>(principal, "txt4");
            // Focus moves from txt4 to the save button and DoEvents processes the pending
            // messages, so the edit is made as a user would make it before Grabar runs. Items 101
            // to 104 then all hold 8500000 + 50000 = 8550000.
            item4.Focus();
            item4.Text = "50000";
            Fenbebex.Control<Button>(principal, "btngrabar").Focus();
            Application.DoEvents();
            Assert.Equal(1, Fenbebex.Responder(() => Clic(principal, "btngrabar")));

            Assert.Equal(new object[] { 8550000.0, 8550000.0, 8550000.0, 8550000.0 }, Enumerable.Range(101, 4)
                .Select(item => Fenbebex.Valor("select monto from f1923detalle where anio = 2023 and id_item = " + item)));
        }
    }

    [Fact]
    public void Pdf_dj1923_escribe_empresa_conceptos_y_renta_atribuida_a_los_socios()
    {
        // Sets a company name containing "&", a large item 104, and a 70/30 split between the two
        // partners, so the PDF's separators and share arithmetic can be checked.
        using (MainForm principal = Principal("update admempresa set n_empresa = 'ANDES & CIA'",
            "update f1923detalle set monto = 123456789 where id_item = 104",
            "update f1923socio set porcentaje_participacion = 70 where rut = 12345678",
            "update f1923socio set porcentaje_participacion = 30 where rut = 11111111"))
        {
            Clic(principal, "btnbuscar");
            string pdf = Path.Combine(Directory.GetCurrentDirectory(), "dj1923.pdf");
            // Guardar types the PDF path into the save dialog and closes any other window that
            // opens.
            Fenbebex.Responder(() => Clic(principal, "btnimprimir"), Fenbebex.Guardar(pdf));

            string texto = string.Join("\n", Comun.TextoPdf(pdf));
            Assert.Contains("ANDES & CIA", texto);
            Assert.Contains("76543210-3", texto);
            Assert.Contains("FOLIO 2023", texto);
            Assert.Contains("-30.000.000", texto);
            // Partners: 70% and 30% of item 104 (123.456.789, to the peso), credit 25% of each share.
            Assert.Matches(@"12345678-5\s+86\.419\.752\s+21\.604\.938", texto);
            Assert.Matches(@"11111111-1\s+37\.037\.037\s+9\.259\.259", texto);
            // A line starting with 2 holds the whole item 104 and 25% of it: 123456789 × 0.25 =
            // 30864197.25, printed as 30.864.197.
            Assert.Matches(@"\n\s*2\s+123\.456\.789\s+30\.864\.197", texto);
            Assert.Contains("RUT REPRESENTANTE LEGAL", texto);
        }
    }

    [Theory]
    [InlineData("8500000", "8.500.000")]
    [InlineData("-30000000", "-30.000.000")]
    [InlineData("0", "0")]
    [InlineData("", "")]
    [InlineData("1234,5", "1.234,5")]
    [InlineData("-1234.5", "-1.234,5")]
    public void Format_numero_separa_miles_con_punto(string numero, string texto)
    {
        // All three format_numero methods must agree. Each groups thousands with dots, writes the
        // decimal with a comma whether the input used "," or ".", keeps the sign, and leaves "" as
        // "".
        Assert.Equal(texto, MainForm.format_numero(numero));
        Assert.Equal(texto, Mantenedor1938.format_numero(numero));
        Assert.Equal(texto, fenbebex.Mantenedor1938.format_numero(numero));
    }
}
