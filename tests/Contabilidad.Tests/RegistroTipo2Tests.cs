/*
 * Checks the fixed-width type 2 lines of the 1947 and 1948 forms and the errors those records
 * collect. Each record holds an errores collector. Setting a field can record a bad value there,
 * and retorna_registro_tipo_2 builds the line for a given year. The tests assert the line length,
 * the leading fields, that amounts beyond int range come through, and that recuperar_errores stays
 * an empty table when nothing was flagged.
 */
using System.Linq;
using dj1835_24;
using Xunit;

public class RegistroTipo2Tests
{
    /// <summary>
    /// digitoTitular is the titular's check digit; tests pass 5 to be accepted and K to be flagged.
    /// </summary>
    static dj1947.registrotipo2 Registro1947(errores miserrores, string digitoTitular)
    {
        return new dj1947.registrotipo2
        {
            errores = miserrores,
            tipo_registro = "2", numero_formulario = "1947", codigo_presentacion = "I", n_de_folio = "123",
            tipo_declaracion = "O", numero_rut = "76543210", digito_verificador = "3",
            numero_rut_titular = "12345678", digito_verificador_titular = digitoTitular,
            base_imp_titular_con_imp = "1500000", monto_ingreso_diferido = "0", retiro_remesas_periodo = "250000",
            no_sujeto_a_rest_sin_derecho_a_dev = "0", no_sujeto_a_rest_con_derecho_a_dev = "0",
            si_sujeto_a_rest_sin_derecho_a_dev = "0", si_sujeto_a_rest_con_derecho_a_dev = "0",
            cre_x_ing_dif_no_suj_ret = "0", cre_x_ing_dif_suj_ret = "0", credito_articulo = "0",
            ppm_puesto_a_disp = "0", certificado = "42"
        };
    }

    /// <summary>A 1948 record with its identification filled and every amount 0.</summary>
    static dj1948_24.registrotipo2 Registro1948(errores miserrores)
    {
        dj1948_24.registrotipo2 registro = new dj1948_24.registrotipo2 { errores = miserrores };
        string[][] valores = {
            new[] { "tipo_registro", "2" }, new[] { "numero_formulario", "1948" }, new[] { "codigo_presentacion", "I" },
            new[] { "n_de_folio", "123" }, new[] { "tipo_declaracion", "O" }, new[] { "numero_rut", "76543210" },
            new[] { "digito_verificador", "3" }, new[] { "tipo_seccion1", "1" }, new[] { "fecha_ret_remesa", "30042024" },
            new[] { "numero_rut_beneficiario", "12345678" }, new[] { "digito_verificador_beneficiario", "5" },
            new[] { "usufruct_o_nudo_prop", "1" }, new[] { "cant_acciones_al_31_12", "1000" }, new[] { "certificado", "42" },
            new[] { "tipo_seccion2", "2" }, new[] { "numero_rut_beneficiario_ret", "12345678" },
            new[] { "digito_verificador_beneficiario_ret", "5" } };
        // Properties are set in declaration order, since a check digit reads the RUT set before it.
        foreach (System.Reflection.PropertyInfo propiedad in typeof(dj1948_24.registrotipo2).GetProperties()
            .Where(p => p.PropertyType == typeof(string)).OrderBy(p => p.MetadataToken))
        {
            // A property absent from valores gets "0", which covers every amount.
            string[] valor = valores.FirstOrDefault(v => v[0] == propiedad.Name);
            propiedad.SetValue(registro, valor == null ? "0" : valor[1]);
        }
        return registro;
    }

    [Fact]
    public void Registro_1947_da_su_linea_de_ancho_fijo()
    {
        errores miserrores = new errores();
        // The digit 5 is accepted, so only the layout is under test here.
        string linea = Registro1947(miserrores, "5").retorna_registro_tipo_2(2023);

        Assert.Equal(271, linea.Length);
        // The prefix is type, form and presentation code, folio 123 padded to 0000123, declaration
        // type, the RUT and its digit, the titular's RUT and digit, then 1500000 zero-padded to 18
        // digits.
        Assert.StartsWith("21947I0000123O765432103123456785000000000001500000", linea);
        // This exact empty table is what recuperar_errores returns when nothing was recorded.
        Assert.Equal("<tabla>\n\r</tabla>", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1947_anota_un_digito_verificador_malo()
    {
        errores miserrores = new errores();
        // The error is recorded while the properties are set, without the line being built.
        Registro1947(miserrores, "K");
        Assert.Contains("Digito Verificador  Titular;Rut invalido", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1948_da_su_linea_de_ancho_fijo()
    {
        errores miserrores = new errores();
        string linea = Registro1948(miserrores).retorna_registro_tipo_2(dj1948_24.ddjj1948.gintanio);

        Assert.Equal(650 + 8, linea.Length);
        // After the company RUT come section type 1, the payment date and the beneficiary's RUT
        // with its digit.
        Assert.StartsWith("21948I0000123O7654321031" + "30042024" + "123456785", linea);
        Assert.Equal("<tabla>\n\r</tabla>", miserrores.recuperar_errores());
    }

    [Fact]
    public void Los_montos_sobre_el_rango_de_int_llegan_a_la_linea()
    {
        errores miserrores = new errores();
        dj1947.registrotipo2 registro1947 = Registro1947(miserrores, "5");
        // 3000000000 is above int's maximum of 2147483647; it must reach each line unchanged,
        // padded to 18 digits, with no error recorded.
        registro1947.monto_ingreso_diferido = "3000000000";
        dj1948_24.registrotipo2 registro1948 = Registro1948(miserrores);
        registro1948.cred_x_idpc_01012017 = "3000000000";

        string linea1947 = registro1947.retorna_registro_tipo_2(2023);
        Assert.Equal(271, linea1947.Length);
        Assert.Contains("000000003000000000", linea1947);
        string linea1948 = registro1948.retorna_registro_tipo_2(dj1948_24.ddjj1948.gintanio);
        Assert.Equal(650 + 8, linea1948.Length);
        Assert.Contains("000000003000000000", linea1948);
        Assert.Equal("<tabla>\n\r</tabla>", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1948_anota_un_valor_malo_y_un_anio_no_soportado()
    {
        errores miserrores = new errores();
        dj1948_24.registrotipo2 registro = Registro1948(miserrores);
        // Section type 3 is not allowed, and 2023 is not a year this record builds, so both errors
        // are recorded and the line comes back empty.
        registro.tipo_seccion1 = "3";
        Assert.Equal("", registro.retorna_registro_tipo_2(2023));
        string texto = miserrores.recuperar_errores();
        Assert.Contains("tipo seccion;valor debe ser 1", texto);
        Assert.Contains("año no soportado", texto);
    }
}
