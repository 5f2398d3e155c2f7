/*
 * Tests the DJ1835 statement writer. Crear writes a client XML and a two-property detail XML
 * ending in a total row, calls ddjj1835.Creaddjj, and returns its errors XML. The tests read the
 * fixed-width .835 file and its zip back from the output folder, or check the messages collected
 * in an errores object. Other tests drive record classes and validaciones directly, showing that
 * bad values are logged and stored as zero-filled defaults.
 */
using System.IO;
using System.Linq;
using System.Xml;
using dj1835_24;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class DJ1835Tests
{
    /// <summary>
    /// The Ñ in the company name lets a test check that the flat file carries it as N.
    /// </summary>
    const string Cliente = "<tabla><fila><razon_social>COMERCIAL ÑUBLE</razon_social><direccion>CALLE 1</direccion><ciudad>CHILLAN</ciudad><telefonos>+56 42 2123456</telefonos></fila></tabla>";

    /// <summary>
    /// Only the sequence, the owner RUT (number, dash, check digit) and the amount vary; every
    /// other field of the row is fixed.
    /// </summary>
    static string Propiedad(string secuencia, string rutPropietario, string monto)
    {
        return "<fila><secuencia>" + secuencia + "</secuencia><tipo_declarante>A</tipo_declarante><rol>12</rol><predio>3</predio>"
            + "<codigo_comuna>401</codigo_comuna><nombre_comuna>CHILLAN</nombre_comuna><rut_propietario>" + rutPropietario + "</rut_propietario>"
            + "<rut_arrendatario></rut_arrendatario><monto>" + monto + "</monto><m1>X</m1><m2></m2><m3></m3><m4></m4><m5></m5><m6></m6>"
            + "<m7></m7><m8></m8><m9></m9><m10></m10><m11></m11><m12>X</m12><amoblado>1</amoblado><destino>1</destino><dfl2> </dfl2><naturaleza>U</naturaleza></fila>";
    }

    /// <summary>
    /// The inputs and outputs share carpeta. The default total of 3000 equals the two property
    /// amounts, 1000 + 2000.
    /// </summary>
    static string Crear(string carpeta, string rutPropietario, string correo, string rutEmpresa = "76543210-3", string total = "3000")
    {
        File.WriteAllText(Path.Combine(carpeta, "cliente.xml"), Cliente);
        File.WriteAllText(Path.Combine(carpeta, "detalle.xml"), "<tabla>" + Propiedad("1", rutPropietario, "1000")
            + Propiedad("2", "12345678-5", "2000") + "<fila><secuencia>total</secuencia><monto>" + total + "</monto><registro>2</registro></fila></tabla>");
        return ddjj1835.Creaddjj(Path.Combine(carpeta, "cliente.xml"), Path.Combine(carpeta, "detalle.xml"), "", rutEmpresa, correo,
            "55", "O", "2024", carpeta, "1", "", "", "", "12345678", "5");
    }

    [Fact]
    public void Creaddjj_escribe_los_cinco_tipos_de_registro_y_el_zip()
    {
        string carpeta = Comun.CarpetaTemporal();
        string errores = Crear(carpeta, "11111111-1", "a@b.cl");

        // With nothing wrong, the errors XML holds only a newline and a carriage return.
        Assert.Equal("<tabla>\n\r</tabla>", errores);
        string[] lineas = File.ReadAllLines(Path.Combine(carpeta, "76543210.835"));
        // A record type is read from the first character, or from the first two when that
        // character is 1. The file holds type 0, 1 1, 1 2, one type 2 line per property, and type
        // 3.
        Assert.Equal(new[] { "0", "11", "12", "2", "2", "3" }, lineas.Select(l => l.Substring(0, l[0] == '1' ? 2 : 1)).ToArray());
        // Every line is 111 characters long.
        Assert.Equal(new[] { 111 }, lineas.Select(l => l.Length).Distinct());
        Assert.Contains("COMERCIAL NUBLE", lineas[1]);
        // The total 3000 is zero-padded to 15 digits in the type 3 line.
        Assert.Contains("000000000003000", lineas[5]);
        // The zip holds only the .835 file, stored under its bare name and uncompressed to the
        // file's own size.
        using (ZipFile zip = new ZipFile(Path.Combine(carpeta, "76543210.zip")))
        {
            Assert.Equal(1, (int)zip.Count);
            Assert.Equal("76543210.835", zip[0].Name);
            Assert.Equal(new FileInfo(Path.Combine(carpeta, "76543210.835")).Length, zip[0].Size);
        }
    }

    [Fact]
    public void Un_rut_o_correo_malo_vuelve_en_el_xml_de_errores()
    {
        string carpeta = Comun.CarpetaTemporal();
        // 11111111-2 has the wrong check digit (11111111 gives 1), and "sin-arroba" has no @.
        string errores = Crear(carpeta, "11111111-2", "sin-arroba");

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(errores);
        string[] textos = doc.SelectNodes("tabla/fila/error").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        Assert.Contains(textos, t => t.Contains("Digito Verificador propietario"));
        Assert.Contains(textos, t => t.Contains("Correo electrónico;Error en formato"));
    }

    [Fact]
    public void Un_total_sobre_el_rango_de_int_llega_al_registro_3_y_uno_que_no_es_numero_cierra_el_archivo()
    {
        string carpeta = Comun.CarpetaTemporal();
        Crear(carpeta, "11111111-1", "a@b.cl", total: "3000000000");

        // 3000000000 is above int.MaxValue (2147483647) yet reaches the type 3 line whole, padded
        // to 18 digits.
        Assert.Contains("000000003000000000", File.ReadAllLines(Path.Combine(carpeta, "76543210.835"))[5]);

        // A total that does not parse ends the call, and the records written so far are on disk.
        Assert.Throws<System.FormatException>(() => Crear(carpeta, "11111111-1", "a@b.cl", total: "3.000"));
        // The second call rewrote the file and stopped before the type 3 line, leaving five of the
        // six lines.
        Assert.Equal(5, File.ReadAllLines(Path.Combine(carpeta, "76543210.835")).Length);
    }

    [Fact]
    public void Un_detalle_que_falta_o_un_cliente_que_no_es_xml_vuelven_como_errores()
    {
        string carpeta = Comun.CarpetaTemporal();
        // Neither input exists in this new folder, and the failure comes back as a load error of
        // record 1 rather than as an exception.
        string errores = ddjj1835.Creaddjj(Path.Combine(carpeta, "cliente.xml"), Path.Combine(carpeta, "no_existe.xml"), "", "76543210-3",
            "a@b.cl", "55", "O", "2024", carpeta, "1", "", "", "", "12345678", "5");
        Assert.Contains("Carga XML Registro 1", errores);

        Crear(carpeta, "11111111-1", "a@b.cl");
        // The client file is then replaced by plain text that is not XML, and the same message
        // comes back.
        File.WriteAllText(Path.Combine(carpeta, "cliente.xml"), "razon social");
        errores = ddjj1835.Creaddjj(Path.Combine(carpeta, "cliente.xml"), Path.Combine(carpeta, "detalle.xml"), "", "76543210-3",
            "a@b.cl", "55", "O", "2024", carpeta, "1", "", "", "", "12345678", "5");
        Assert.Contains("Carga XML Registro 1", errores);
    }

    [Fact]
    public void Un_rut_negativo_o_de_diez_digitos_es_un_error_y_se_guarda_en_ceros()
    {
        errores miserrores = new errores();
        registrotipo2 registro = new registrotipo2 { errores = miserrores, tipo_declarante = "C" };
        // Each assignment is checked on the spot: a negative RUT or a ten-digit RUT is logged and
        // stored as eight zeros.
        registro.numero_rut = "1234567890";
        registro.digito_verificador = "1";
        registro.numero_rut_propietario = "-12345678";
        registro.digito_verificador_propietario = "5";
        registro.numero_rut_arrendatario = "9999999999";
        registro.digito_verificador_arrendatario = "1";
        registrotipo3_1 registro3 = new registrotipo3_1 { errores = miserrores, numero_rut = "-1", digito_verificador = "1" };

        Assert.Equal(new[] { "00000000", "00000000", "00000000", "00000000" },
            new[] { registro.numero_rut, registro.numero_rut_propietario, registro.numero_rut_arrendatario, registro3.numero_rut });
        string texto = miserrores.recuperar_errores();
        foreach (string campo in new[] { "Número de RUT;", "RUT propietario;", "RUT arrendatario;", "3 1;Número de RUT;" })
            Assert.Contains(campo + "valor debe ser un numero mayor a cero", texto);
    }

    [Fact]
    public void Los_codigos_de_area_se_piden_de_dos_digitos()
    {
        errores miserrores = new errores();
        // "123" is too long for an area code and becomes "00" with an error, while "2" is accepted
        // and left-padded to "02".
        registrotipo1_2 registro = new registrotipo1_2 { errores = miserrores, cod_area_ciudad_fax = "123", cod_area_ciudad = "2" };
        // This registrotipo1_1 is built only so that it logs its own area-code error into the same
        // errores, which makes the count two.
        new registrotipo1_1 { errores = miserrores, cod_area_ciudad_fax = "123" };

        Assert.Equal("00", registro.cod_area_ciudad_fax);
        Assert.Equal("02", registro.cod_area_ciudad);
        string texto = miserrores.recuperar_errores();
        Assert.Equal(2, texto.Split('\n').Count(l => l.Contains("Código área;valor debe ser numérico de dos digitos")));
        // A later assignment is validated the same way as one made in the initializer.
        registro.cod_area_ciudad = "123";
        Assert.Equal("00", registro.cod_area_ciudad);
    }

    [Fact]
    public void Los_errores_del_registro_3_dejan_un_xml_bien_formado()
    {
        string carpeta = Comun.CarpetaTemporal();
        File.WriteAllText(Path.Combine(carpeta, "c.xml"), Cliente);
        // The check digit given to Creaddjj below is 9, while RUT 12345678 gives 5, so record 3 2
        // logs a check-digit error.
        File.WriteAllText(Path.Combine(carpeta, "d.xml"), "<tabla>" + Propiedad("1", "11111111-1", "1000")
            + "<fila><secuencia>total</secuencia><monto>1000</monto><registro>1</registro></fila></tabla>");
        string errores = ddjj1835.Creaddjj(Path.Combine(carpeta, "c.xml"), Path.Combine(carpeta, "d.xml"), "", "76543210-3", "a@b.cl",
            "55", "O", "2024", carpeta, "1", "", "", "", "12345678", "9");

        XmlDocument doc = new XmlDocument();
        // Loading the result as XML shows that the message leaves the document well formed.
        doc.LoadXml(errores);
        XmlNode error = doc.SelectSingleNode("tabla/fila/error");
        Assert.Contains("Registro tipo 3 2;Digito Verificador", error.InnerText);
    }

    /// <summary>
    /// The expected digits follow modulo 11. For 12345678, the digits from the right are weighted
    /// 2,3,4,5,6,7,2,3: 16+21+24+25+24+21+4+3 = 138, 138 mod 11 = 6, and 11−6 = 5. For 14, 4·2+1·3
    /// = 11, which gives 11, written as 0; for 6, 6·2 = 12 gives 10, written as K.
    /// </summary>
    [Theory]
    [InlineData(12345678, "5")]
    [InlineData(11111111, "1")]
    [InlineData(10, "8")]
    [InlineData(6, "K")]
    [InlineData(14, "0")]
    public void Digito_es_el_modulo_11_del_rut(int rut, string digito)
    {
        Assert.Equal(digito, validaciones.Digito(rut));
    }

    /// <summary>
    /// A valid address needs a non-empty user, an @ and a domain with a dot. A space anywhere fails
    /// it.
    /// </summary>
    [Theory]
    [InlineData("contacto@empresa.cl", true)]
    [InlineData("contacto@empresa", false)]
    [InlineData("con tacto@empresa.cl", false)]
    [InlineData("@empresa.cl", false)]
    public void IsValidEmail_pide_usuario_arroba_y_dominio(string correo, bool valido)
    {
        Assert.Equal(valido, validaciones.IsValidEmail(correo));
    }

    [Fact]
    public void Un_anio_no_soportado_no_escribe_linea()
    {
        errores miserrores = new errores();
        registrotipo3_1 registro = new registrotipo3_1 { errores = miserrores };
        // For 2023, registrotipo3_1 returns an empty line and logs "año no soportado" instead of
        // writing a record.
        Assert.Equal("", registro.retorna_registro_tipo_3_1(2023));
        Assert.Contains("año no soportado", miserrores.recuperar_errores());
    }
}
