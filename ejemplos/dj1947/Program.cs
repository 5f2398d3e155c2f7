/*
 * Builds one type 2 record of the 1947 statement, with every field given as a string, prints the
 * line it forms for the year 2023, then prints what was collected in the errores object handed to
 * the record.
 */
using System;
using dj1835_24;

// Example: one type 2 line of the 1947 statement, then the errors it logged.
class Program
{
    static void Main()
    {
        errores miserrores = new errores();
        // Object initializer assignments run in the order written, so errores is in place before
        // any of the later fields is assigned.
        dj1947.registrotipo2 registro = new dj1947.registrotipo2
        {
            errores = miserrores,
            tipo_registro = "2",
            numero_formulario = "1947",
            codigo_presentacion = "I",
            n_de_folio = "123",
            tipo_declaracion = "O",
            numero_rut = "76543210",
            digito_verificador = "3",
            numero_rut_titular = "12345678",
            digito_verificador_titular = "5",
            base_imp_titular_con_imp = "1500000",
            monto_ingreso_diferido = "0",
            retiro_remesas_periodo = "250000",
            no_sujeto_a_rest_sin_derecho_a_dev = "0",
            no_sujeto_a_rest_con_derecho_a_dev = "0",
            si_sujeto_a_rest_sin_derecho_a_dev = "0",
            si_sujeto_a_rest_con_derecho_a_dev = "0",
            cre_x_ing_dif_no_suj_ret = "0",
            cre_x_ing_dif_suj_ret = "0",
            credito_articulo = "0",
            ppm_puesto_a_disp = "0",
            certificado = "42"
        };
        // The tax year is passed to the line builder as an argument rather than held in the
        // record.
        Console.WriteLine(registro.retorna_registro_tipo_2(2023));
        Console.WriteLine(miserrores.recuperar_errores());
    }
}
