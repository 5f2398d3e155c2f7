/*
 * Drives the DJ 1938 register forms through their buttons and checks both the grid and the
 * database behind them. Registro installs the data set with the test's own statements, then sets
 * year 2023, the connection and the company before Show; the grid starts from two rows. Clicks
 * that open a window go through Fenbebex.Responder, with a callback that fills the window the
 * click opens. Afterwards the test reads stored values back with Fenbebex.Valor. The Excel tests
 * export XML files to the working folder and find sheet rows by their first cell.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DataAccess;
using Xunit;

public class Mantenedor1938Tests
{
    /// <summary>
    /// The setters come before Show, and callers read the grid right after Registro returns, so it
    /// must already be listed by then.
    /// </summary>
    static Mantenedor1938 Registro(params string[] sentencias)
    {
        Fenbebex.Instalar(sentencias);
        Mantenedor1938 registro = new Mantenedor1938();
        registro.set_anio("2023");
        registro.set_conexion(Fenbebex.Conexion);
        registro.set_empresa("andes");
        registro.Show();
        return registro;
    }

    static DataGridView Grilla(Form registro)
    {
        return Fenbebex.Control<DataGridView>(registro, "grd");
    }

    static void Clic(Form ventana, string boton)
    {
        Fenbebex.Control<Button>(ventana, boton).PerformClick();
    }

    [Fact]
    public void Listar_pone_c1_a_c19_en_las_columnas_5_a_23()
    {
        // Row nro 1 gets distinct values in c14, c18 and c19, so that their columns can be told
        // apart.
        using (Mantenedor1938 registro = Registro(
            "update dj1938det set c14 = 14, c18 = 18, c19 = 19 where nro = 1"))
        {
            DataGridView grilla = Grilla(registro);
            Assert.Equal(2, grilla.Rows.Count);
            // Column 1 holds nro, so rows are found by it rather than by position.
            DataGridViewRow fila = grilla.Rows.Cast<DataGridViewRow>().First(f => f.Cells[1].Value.ToString() == "1");
            Assert.Equal("(101)INCREMENTOS DEL EJERCICIO", fila.Cells[2].Value);
            Assert.Equal("31-12-2023", fila.Cells[3].Value);
            // Column N+4 holds cN: c1 is at 5, c14 at 18, c15 at 19, c18 at 22 and c19 at 23.
            Assert.Equal("8500000", fila.Cells[5].Value);
            Assert.Equal("14", fila.Cells[18].Value);
            Assert.Equal("8500000", fila.Cells[19].Value);
            Assert.Equal("18", fila.Cells[22].Value);
            Assert.Equal("19", fila.Cells[23].Value);
        }
    }

    [Fact]
    public void Agregar_y_modificar_pasan_por_sus_dialogos_y_relistan()
    {
        using (Mantenedor1938 registro = Registro())
        {
            // The new row has type 101 and c2 300; it lands as nro 3, after the two rows already
            // there.
            Fenbebex.Responder(() => Clic(registro, "btnAgregar"), ventana =>
            {
                Fenbebex.Control<ComboBox>(ventana, "tipo_operacion").SelectedValue = 101L;
                Fenbebex.Control<TextBox>(ventana, "C2").Text = "300";
                Fenbebex.Control<Button>(ventana, "GRABAR").PerformClick();
            });
            Assert.Equal(3, Grilla(registro).Rows.Count);
            Assert.Equal(300L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and nro = 3"));

            DataGridView grilla = Grilla(registro);
            // Making a cell of row 3 current selects it for Modificar, whose dialog must open
            // showing the stored 300.
            grilla.CurrentCell = grilla.Rows.Cast<DataGridViewRow>().First(f => f.Cells[1].Value.ToString() == "3").Cells[0];
            Fenbebex.Responder(() => Clic(registro, "btnModificar"), ventana =>
            {
                Assert.Equal("300", Fenbebex.Control<TextBox>(ventana, "C2").Text);
                Fenbebex.Control<TextBox>(ventana, "C2").Text = "450";
                Fenbebex.Control<Button>(ventana, "GRABAR").PerformClick();
            });
            Assert.Equal(450L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and nro = 3"));
            // Column 6 holds c2, so the relisted grid must show the new 450.
            Assert.Contains(Grilla(registro).Rows.Cast<DataGridViewRow>(), f => f.Cells[6].Value.ToString() == "450");
        }
    }

    [Fact]
    public void Modificar_y_eliminar_sin_filas_no_hacen_nada()
    {
        using (Mantenedor1938 registro = Registro("delete from dj1938det"))
        {
            // With every row deleted, the grid is empty, and each click must leave Responder at 0.
            Assert.Empty(Grilla(registro).Rows);
            Assert.Equal(0, Fenbebex.Responder(() => Clic(registro, "btnModificar")));
            Assert.Equal(0, Fenbebex.Responder(() => Clic(registro, "btnEliminar")));
        }
    }

    [Fact]
    public void Eliminar_borra_la_fila_elegida_tras_confirmar()
    {
        using (Mantenedor1938 registro = Registro())
        {
            DataGridView grilla = Grilla(registro);
            // Row nro 2 is made current and the confirmation is answered Yes; after that only one
            // row is left and none with nro 2 remains in the table.
            grilla.CurrentCell = grilla.Rows.Cast<DataGridViewRow>().First(f => f.Cells[1].Value.ToString() == "2").Cells[0];
            Fenbebex.Responder(() => Clic(registro, "btnEliminar"), ventana => Fenbebex.Boton(ventana, "Yes").PerformClick());

            Assert.Single(Grilla(registro).Rows);
            Assert.Equal(0L, Fenbebex.Valor("select count(*) from dj1938det where nro = 2"));
        }
    }

    [Fact]
    public void Agregar_saldo_graba_los_tipos_0_1_y_100_con_el_factor_del_anio()
    {
        using (Mantenedor1938 registro = Registro())
        {
            Fenbebex.Responder(() => Clic(registro, "btnAgregarSaldo"), ventana =>
            {
                // Any window other than the balance dialog is closed unanswered, so only
                // agregar_saldo is filled and saved.
                if (!(ventana is agregar_saldo)) { ventana.Close(); return; }
                Fenbebex.Control<TextBox>(ventana, "C2").Text = "1000000";
                Fenbebex.Control<TextBox>(ventana, "C19").Text = "500";
                Fenbebex.Control<Button>(ventana, "GRABAR").PerformClick();
            });

            // ctmperiodo's factor for 2023 is 1.048: type 1 holds the 4.8% correction, type 100 the corrected balance.
            Assert.Equal(1000000L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and id_tipo_operacion = 0"));
            Assert.Equal(1000000L, Fenbebex.Valor("select c1 from dj1938det where anio = 2023 and id_tipo_operacion = 0"));
            Assert.Equal(48000L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and id_tipo_operacion = 1"));
            Assert.Equal(1048000L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and id_tipo_operacion = 100"));
            // c19 is corrected with the same factor: 500 × 1.048 = 524.
            Assert.Equal(524L, Fenbebex.Valor("select c19 from dj1938det where anio = 2023 and id_tipo_operacion = 100"));
            // Saving adds three rows, of types 0, 1 and 100, to the two already listed, giving 5.
            Assert.Equal(5, Grilla(registro).Rows.Count);

            // A fresh dialog opens showing the saved C2 and C19, so the stored balance is loaded
            // again.
            agregar_saldo otra_vez = Saldo();
            Assert.Equal("1000000", Fenbebex.Control<TextBox>(otra_vez, "C2").Text);
            Assert.Equal("500", Fenbebex.Control<TextBox>(otra_vez, "C19").Text);
        }
    }

    /// <summary>
    /// Opens the balance dialog with the same year, connection and company that Registro uses.
    /// </summary>
    static agregar_saldo Saldo()
    {
        agregar_saldo saldo = new agregar_saldo();
        saldo.set_anio("2023");
        saldo.set_conexion(Fenbebex.Conexion);
        saldo.set_empresa("andes");
        saldo.Show();
        return saldo;
    }

    [Fact]
    public void Agregar_saldo_suma_c2_a_c18_en_c1_tambien_c10_y_con_decimales()
    {
        Fenbebex.Instalar();
        using (agregar_saldo saldo = Saldo())
        {
            // C1 follows the other boxes as they change: 1000 + 500 = 1500, and adding 250.4 in C3
            // shows 1750, without the fraction.
            Fenbebex.Control<TextBox>(saldo, "C2").Text = "1000";
            Fenbebex.Control<TextBox>(saldo, "C10").Text = "500";
            Assert.Equal("1500", Fenbebex.Control<TextBox>(saldo, "C1").Text);
            Fenbebex.Control<TextBox>(saldo, "C3").Text = "250.4";
            Assert.Equal("1750", Fenbebex.Control<TextBox>(saldo, "C1").Text);
        }
    }

    [Fact]
    public void Agregar_saldo_que_falla_al_grabar_deja_el_saldo_anterior()
    {
        Fenbebex.Instalar();
        using (agregar_saldo saldo = Saldo())
        {
            Fenbebex.Control<TextBox>(saldo, "C2").Text = "1000000";
            // The first save succeeds and stores types 0, 1 and 100 based on 1.000.000.
            Fenbebex.Responder(() => Fenbebex.Control<Button>(saldo, "GRABAR").PerformClick());
        }

        // The trigger aborts only inserts of type 100, so the second save, for 2.000.000, ends in
        // an exception.
        Fenbebex.Valor("create trigger falla before insert on dj1938det when new.id_tipo_operacion = 100 begin select raise(abort, 'falla'); end");
        using (agregar_saldo saldo = Saldo())
        {
            Fenbebex.Control<TextBox>(saldo, "C2").Text = "2000000";
            Assert.ThrowsAny<Exception>(() => Fenbebex.Control<Button>(saldo, "GRABAR").PerformClick());
        }
        // All three types still hold the first save's values, so the failed save changed none of
        // them, types 0 and 1 included.
        Assert.Equal(new object[] { 1000000L, 48000L, 1048000L }, new[] { 0, 1, 100 }.Select(tipo =>
            Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and id_tipo_operacion = " + tipo)));
    }

    [Fact]
    public void Un_nombre_con_ampersand_deja_las_planillas_bien_formadas()
    {
        // An ampersand in the company name must be escaped in every generated sheet:
        // XmlDocument.Load rejects a bare one, and InnerText gives the name back unescaped.
        Fenbebex.Instalar("update admempresa set n_empresa = 'ANDES & CIA'");
        string conexion = Fenbebex.Conexion + "andes.mdb";
        string carpeta = Directory.GetCurrentDirectory();
        // Three different exporters write a.xml, b.xml and c.xml, each from its own template in
        // the application folder.
        new Mantenedor1938().ExportDj1938(conexion, Path.Combine(carpeta, "a.xml"), MainForm.id_directorio() + "DJ_1938.xml", "1", "2023");
        new fenbebex.Mantenedor1938 { gstrconexion = Fenbebex.Conexion, gstrempresa = "andes" }
            .DJ_1938(conexion, Path.Combine(carpeta, "b.xml"), MainForm.id_directorio() + "PLANTILLA -DJ1938.xml", "1", "2023");
        new fenbebex.DJ1940().DJ_GENERAR_1940(conexion, Path.Combine(carpeta, "c.xml"), MainForm.id_directorio() + "dj_1940.xml", "1", "2023");

        foreach (string archivo in new[] { "a.xml", "b.xml", "c.xml" })
        {
            XmlDocument libro = new XmlDocument();
            libro.Load(Path.Combine(carpeta, archivo));
            Assert.Contains("ANDES & CIA", libro.InnerText);
        }
    }

    static XmlDocument Exportar(Mantenedor1938 registro, string boton)
    {
        // The file is named after the button, so each export test reads its own file.
        string archivo = Path.Combine(Directory.GetCurrentDirectory(), boton + ".xml");
        try
        {
            // Responder is given Fenbebex.Guardar(archivo) for the window the button opens, so the
            // export is written to archivo, which is loaded next.
            Fenbebex.Responder(() => Clic(registro, boton), Fenbebex.Guardar(archivo));
        }
        catch (System.ComponentModel.Win32Exception)
        {
            // Opening the written file with its associated program fails under Mono.
        }
        XmlDocument libro = new XmlDocument();
        libro.Load(archivo);
        return libro;
    }

    static string[] Fila(XmlDocument libro, string primera)
    {
        XmlNamespaceManager ns = new XmlNamespaceManager(libro.NameTable);
        ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
        // Rows are SpreadsheetML ss:Row elements. First returns the first row whose trimmed first
        // cell equals primera, and throws InvalidOperationException when no row matches.
        return libro.SelectNodes("//ss:Row", ns).Cast<XmlNode>()
            .Select(f => f.SelectNodes("ss:Cell", ns).Cast<XmlNode>().Select(c => c.InnerText.Trim()).ToArray())
            .First(celdas => celdas.Length > 0 && celdas[0] == primera);
    }

    [Fact]
    public void Excel_dj1938_escribe_las_filas_desde_el_tipo_100_y_sus_totales()
    {
        // The added row nro 3 has type 0 and c2 7.
        using (Mantenedor1938 registro = Registro(
            "insert into dj1938det (empresa, anio, nro, id_tipo_operacion, fecha_registro, c2) values (1, 2023, 3, 0, '01-01-2023', 7)"))
        {
            XmlDocument libro = Exportar(registro, "btnExcelDJ1938");

            Assert.Equal("76543210-3", Fila(libro, "RUT")[1]);
            Assert.Equal("COMERCIAL LOS ANDES LTDA", Fila(libro, "RAZON SOCIAL")[1]);
            // Row 1 gives nro, type 101, the date with slashes and two amounts with dot thousands.
            Assert.Equal(new[] { "1", "101", "31/12/2023", "8.500.000", "8.500.000" }, Fila(libro, "1").Take(5));
            Assert.Equal("102", Fila(libro, "2")[1]);
            // Row 3 has type 0, which is below 100, so it is not written and the lookup throws.
            Assert.Throws<InvalidOperationException>(() => Fila(libro, "3"));
            // p1 is the total of c2 over the types 100 and above: 8.500.000 + 1.000.000.
            Assert.Equal("9.500.000", Fila(libro, "TOTALES")[2]);
            Assert.Equal("12345678-5", Fila(libro, "RUT REPRESENTANTE LEGAL")[1]);
            Assert.Equal("9876543-3", Fila(libro, "RUT PROFESIONAL")[1]);
        }
    }

    [Fact]
    public void Excel_rentas_empresariales_escribe_todas_las_filas_y_suma_solo_desde_el_tipo_100()
    {
        using (Mantenedor1938 registro = Registro(
            "insert into dj1938det (empresa, anio, nro, id_tipo_operacion, fecha_registro, c1) values (1, 2023, 3, 0, '01-01-2023', 7)"))
        {
            XmlDocument libro = Exportar(registro, "btnExcelRentas");

            Assert.Equal("76543210-3", Fila(libro, "RUT")[1]);
            // The type 0 row, with c1 7, is listed as (0)SALDO INICIAL, yet TOTALES stays at
            // 9.500.000, without the 7.
            Assert.Equal("7", Fila(libro, "(0)SALDO INICIAL")[1]);
            Assert.Equal("8.500.000", Fila(libro, "(101)INCREMENTOS DEL EJERCICIO")[1]);
            Assert.Equal("9.500.000", Fila(libro, "TOTALES")[1]);
        }
    }
}
