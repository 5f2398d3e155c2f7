/*
 * Fills one type 2 record of the 1948 statement, both its section 1 fields and its section 2
 * fields, prints the line it builds for the year in ddjj1948.gintanio, then prints what was
 * collected in the shared errores object.
 */
using System;
using dj1835_24;

// Example: one type 2 line of the 1948 statement, then the errors it logged.
class Program
{
    static void Main()
    {
        // This one errores instance is handed to the record through its errores field and read
        // back at the end.
        errores miserrores = new errores();
        // Initializer assignments run in the order written, so errores is set before any other
        // field of the record.
        dj1948_24.registrotipo2 registro = new dj1948_24.registrotipo2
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
        // The year comes from the static field ddjj1948.gintanio, not from a literal. The line
        // therefore follows whatever year that field holds when Main runs.
        Console.WriteLine(registro.retorna_registro_tipo_2(dj1948_24.ddjj1948.gintanio));
        // Prints the messages held by miserrores, the same object the record was given.
        Console.WriteLine(miserrores.recuperar_errores());
    }
}
