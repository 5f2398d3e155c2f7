/*
 * Tests two forms. fenbebex.DJ1940 lists the year's withdrawals and exports them to a spreadsheet
 * XML file. Frmcentros searches ctmcentros and returns the row the user picks. Both are built the
 * same way: Instalar prepares the databases with any extra SQL, then the year, connection and
 * company setters are called before Show.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using brivovel;
using Xunit;

public class DJ1940Tests
{
    static fenbebex.DJ1940 Retiros(params string[] sentencias)
    {
        Fenbebex.Instalar(sentencias);
        fenbebex.DJ1940 retiros = new fenbebex.DJ1940();
        // The setters come before Show, and the grid is read straight after Show, so the list must
        // already be filled by then.
        retiros.set_anio("2023");
        retiros.set_conexion(Fenbebex.Conexion);
        retiros.set_empresa("andes");
        retiros.Show();
        return retiros;
    }

    [Fact]
    public void Lista_los_retiros_del_anio_con_factor_y_monto_actualizado()
    {
        using (fenbebex.DJ1940 retiros = Retiros())
        {
            DataGridView grilla = Fenbebex.Control<DataGridView>(retiros, "grd");
            Assert.Equal(2, grilla.Rows.Count);
            // The first row holds the date, the rut, the amount, a factor written with a decimal
            // comma, and the updated amount: 1000000 × 1.032 = 1032000.
            Assert.Equal(new object[] { "30/04/2023", "12345678-5", "1000000", "1,032", "1032000" },
                grilla.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
            Assert.Equal("2023", Fenbebex.Control<ComboBox>(retiros, "cmbAno").Text);
        }
    }

    [Fact]
    public void Generar_dj1940_escribe_filas_total_y_cantidad_en_la_plantilla()
    {
        // Entered out of date order: the sheet lists them by date, as Jet sorts a Date/Time column.
        using (fenbebex.DJ1940 retiros = Retiros(
            "insert into f1940 values (3, 1, 2023, 3, '2023-10-10', '15555555-6', 100, 1, 100)",
            "insert into f1940 values (4, 1, 2023, 4, '2023-01-02', '15555555-6', 200, 1, 200)"))
        {
            string archivo = Path.Combine(Directory.GetCurrentDirectory(), "dj1940.xls");
            // Exactly two windows are expected. Guardar types the path into the window that has a
            // Save button and closes the other.
            Assert.Equal(2, Fenbebex.Responder(() => Fenbebex.Control<Button>(retiros, "btngenerar").PerformClick(), Fenbebex.Guardar(archivo)));

            XmlDocument libro = new XmlDocument();
            libro.Load(archivo);
            XmlNamespaceManager ns = new XmlNamespaceManager(libro.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            // Each ss:Row becomes the trimmed texts of its Data cells, so a label row compares as
            // a two-string array such as { "TOTAL", "1539800" }.
            string[][] filas = libro.SelectNodes("//ss:Row", ns).Cast<XmlNode>()
                .Select(f => f.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(d => d.InnerText.Trim()).ToArray()).ToArray();
            Assert.Contains(new[] { "RUT", "76543210-3" }, filas);
            Assert.Equal(new[] {
                new[] { "4", "02/01/2023", "15555555-6", "200" },
                new[] { "1", "30/04/2023", "12345678-5", "1032000" },
                new[] { "2", "31/08/2023", "11111111-1", "507500" },
                new[] { "3", "10/10/2023", "15555555-6", "100" } },
                filas.Where(f => f.Length == 4 && f[1].EndsWith("/2023")));
            Assert.Contains(new[] { "TOTAL", "1539800" }, filas);
            Assert.Contains(new[] { "CANTIDAD DE REGISTROS", "4" }, filas);
            Assert.Contains(new[] { "RUT PROFESIONAL", "9876543-3" }, filas);
        }
    }

    static Frmcentros Centros(params string[] sentencias)
    {
        Fenbebex.Instalar(sentencias);
        Frmcentros centros = new Frmcentros();
        centros.set_conexion(Fenbebex.Conexion);
        centros.set_empresa("andes");
        centros.Show();
        return centros;
    }

    /// <summary>
    /// Sets the group, code and name filters, clicks search, and returns the first column of each
    /// grid row.
    /// </summary>
    static string[] Buscar(Frmcentros centros, string grupo, string codigo, string nombre)
    {
        Fenbebex.Control<ComboBox>(centros, "grcuenta").Text = grupo;
        Fenbebex.Control<TextBox>(centros, "txtcodigo").Text = codigo;
        Fenbebex.Control<TextBox>(centros, "txtnombre").Text = nombre;
        Fenbebex.Control<Button>(centros, "btnbuscar").PerformClick();
        return Fenbebex.Control<DataGridView>(centros, "grd").Rows.Cast<DataGridViewRow>().Select(f => f.Cells[0].Value.ToString()).ToArray();
    }

    [Fact]
    public void Frmcentros_filtra_por_grupo_codigo_y_nombre()
    {
        using (Frmcentros centros = Centros())
        {
            // With no filters all 9 centros come back, and the "RESULTADO R" group gives 5. "REM*"
            // matches by prefix, but "REM" without the asterisk matches nothing.
            Assert.Equal(9, Buscar(centros, "", "", "").Length);
            Assert.Equal(new[] { "3101", "3201", "3301", "3401", "4101" }, Buscar(centros, "RESULTADO R", "", ""));
            Assert.Equal(new[] { "2101" }, Buscar(centros, "", "2101", ""));
            Assert.Equal(new[] { "3201" }, Buscar(centros, "RESULTADO R", "", "REM*"));
            Assert.Empty(Buscar(centros, "", "", "REM"));
        }
    }

    [Fact]
    public void Frmcentros_trae_a_lo_mas_20_y_devuelve_el_elegido()
    {
        // Inserts 25 extra centros, 9001 to 9025, so that an unfiltered search has more than 20
        // rows to cap.
        string[] muchos = Enumerable.Range(1, 25).Select(i => "insert into ctmcentros values ('9" + i.ToString("000") + "', 'OTRO " + i + "', 'A', NULL)").ToArray();
        using (Frmcentros centros = Centros(muchos))
        {
            Assert.Equal(20, Buscar(centros, "", "", "").Length);

            Buscar(centros, "", "", "VENT*");
            DataGridView grilla = Fenbebex.Control<DataGridView>(centros, "grd");
            // The current cell chooses the row, and btnseleccionar reports it through get_ok,
            // get_codigo and get_nombre.
            grilla.CurrentCell = grilla.Rows[0].Cells[0];
            Fenbebex.Control<Button>(centros, "btnseleccionar").PerformClick();
            Assert.True(centros.get_ok());
            Assert.Equal("4101", centros.get_codigo());
            Assert.Equal("VENTAS", centros.get_nombre());
        }
    }
}
