using dj1835_24;
using Xunit;

public class RegistroTipo2Tests
{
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

    static dj1948_24.registrotipo2 Registro1948(errores miserrores)
    {
        return new dj1948_24.registrotipo2
        {
            errores = miserrores,
            tipo_registro = "2",
            numero_formulario = "1948",
            codigo_presentacion = "I",
            n_de_folio = "123",
            tipo_declaracion = "O",
            numero_rut = "76543210",
            digito_verificador = "3",
            tipo_seccion1 = "1",
            fecha_ret_remesa = "30042024",
            numero_rut_beneficiario = "12345678",
            digito_verificador_beneficiario = "5",
            usufruct_o_nudo_prop = "1",
            cant_acciones_al_31_12 = "1000",
            cred_x_idpc_01012017 = "0",
            cred_x_idpc_acc_31122016 = "0",
            con_der_cred_idpc_voluntario = "0",
            sin_der_cred = "350000",
            rentas_prov_reg_rap = "0",
            rentas_gen_311283 = "0",
            exceso_dist_despro = "0",
            util_afec_imp_sust_fut_20780 = "0",
            otra_renta_perc = "0",
            renta_exe_igc_afec_imp_adis_18401 = "0",
            renta_exe_igc_afec_imp_adis = "0",
            ing_no_const_renta = "0",
            no_rest_31122019_sin_dev = "0",
            no_rest_31122019_con_dev = "0",
            no_rest_01012020_sin_dev = "0",
            no_rest_01012020_con_dev = "0",
            si_rest_sin_dev = "0",
            si_rest_con_dev = "0",
            si_rest_sin_dev_exe = "0",
            si_rest_con_dev_exe = "0",
            credito_ipe = "0",
            acc_31122016_rentas_afec_sin_dev = "0",
            acc_31122016_rentas_afec_con_dev = "0",
            acc_31122016_rentas_exe_sin_dev = "0",
            acc_31122016_rentas_exe_con_dev = "0",
            credito_ipe_31122016 = "0",
            cre_imp_add_art_21 = "0",
            dev_capital_art_17 = "0",
            certificado = "42",
            tipo_seccion2 = "2",
            numero_rut_beneficiario_ret = "12345678",
            digito_verificador_beneficiario_ret = "5",
            retiros_exesos_reajust = "0",
        };
    }

    [Fact]
    public void Registro_1947_da_su_linea_de_ancho_fijo()
    {
        errores miserrores = new errores();
        string linea = Registro1947(miserrores, "5").retorna_registro_tipo_2(2023);

        Assert.Equal(271, linea.Length);
        Assert.StartsWith("21947I0000123O765432103123456785000000000001500000", linea);
        Assert.Equal("<tabla>\n\r</tabla>", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1947_anota_un_digito_verificador_malo()
    {
        errores miserrores = new errores();
        Registro1947(miserrores, "K");
        Assert.Contains("Digito Verificador  Titular;Rut invalido", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1948_da_su_linea_de_ancho_fijo()
    {
        errores miserrores = new errores();
        string linea = Registro1948(miserrores).retorna_registro_tipo_2(dj1948_24.ddjj1948.gintanio);

        Assert.Equal(650 + 8, linea.Length);
        Assert.StartsWith("21948I0000123O7654321031" + "30042024" + "123456785", linea);
        Assert.Equal("<tabla>\n\r</tabla>", miserrores.recuperar_errores());
    }

    [Fact]
    public void Registro_1948_anota_un_valor_malo_y_un_anio_no_soportado()
    {
        errores miserrores = new errores();
        dj1948_24.registrotipo2 registro = Registro1948(miserrores);
        registro.tipo_seccion1 = "3";
        Assert.Equal("", registro.retorna_registro_tipo_2(2023));
        string texto = miserrores.recuperar_errores();
        Assert.Contains("tipo seccion;valor debe ser 1", texto);
        Assert.Contains("año no soportado", texto);
    }
}
