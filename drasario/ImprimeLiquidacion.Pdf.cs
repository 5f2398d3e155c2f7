/*
 * Renders one monthly pay-settlement page into an iTextSharp Document that must already be open,
 * using a long list of precomputed string values from the caller. It first adds a company header,
 * with or without the logo and with a different layout for long company names. It then adds a
 * title table and one 20-column table, where every row gives 11 columns to earnings on the left
 * and 9 to deductions on the right. Most values are only formatted and shown. A few are chosen or
 * computed here: the AFP base, FONASA labels and Previred values, a combined bonus for some opcion
 * codes, and the net amount.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using iTextSharp.text;
using NumerosaLetras;

namespace drasario
{
    public partial class ImprimeLiquidacion
    {

        // PDF con la liquidacion
        public void Pdf(Int32 conteo, string fecha_contrato, string nombres, string apellido_mat, string apellido_pat, string empresa, string periodo, string ano, string trabajador, string dias_trabajados, string dias_periodo, string sueldo_base, string sueldo, string numero_horas, string porcentaje_horas, string numero_horas2, string porcentaje_horas2, string numero_horas3, string porcentaje_horas3, string total_horas_extraordinarias, string gratificacion_porcentaje_sueldo, string gratificacion, string calculo_gratificacion, string venta1, string comision1, string venta2, string comision2, string total_comision, string otro_imponible1, string atraso, string horas_atraso, string promedio_sueldo, string valor_otro1, string otro_imponible2, string valor_otro2, string otro_imponible3, string valor_otro3, string otro_imponible4, string valor_otro4, string otro_imponible5, string valor_otro5, string otro_imponible6, string valor_otro6, string total_imponible, string numero_cargas, string bono_colacion, string bono_moviliacion, string otro_bono1, string valor_bono1, string otro_bono2, string valor_bono2, string otro_bono3, string valor_bono3, string total_haber, string afp, string porcentaje_afp, string cotizacion_afp, string porc_trabajo_pesado_emp, string porc_trabajo_pesado_trab, string monto_trabajo_pesado_emp, string monto_trabajo_pesado_trab, string cotizacion_afc, string isapre, string cotizacion_isapre_pactada, string salud_uf_pesos, string cotizacion_obligatoria, string diferencia_isapre, string total_prevision, string impuesto, string anticipo, string prestamo_empresa, string dividendo_habitacional, string prestamos, string seguro_ccaf, string otros_descuento1, string valor_otros_descuento1, string otros_descuento2, string valor_otros_descuento2, string otros_descuento3, string valor_otros_descuento3, string otros_descuento4, string valor_otros_descuento4, string otros_descuento5, string valor_otros_descuento5, string otros_descuento6, string valor_otros_descuento6, string otros_descuento7, string valor_otros_descuento7, string total_debes, string total_a_pagar, string base_imponible, string base_tributable_zona_extrema, string base_tributable, string base_afc, string uf, string utm, string cotizacion_afc_empleador, string porcentaje_afc, string porcentaje_afc_empleador, string cargo, string centro_costo, string ley19933, string ley19410, string ley19464, string bono_rec_prof, string des_dificil, string zona15, string bono_anos, string horas_prof, string valor_horas_prof, string haberes_colegio, string dias_vacacion, string glosa_vacacion, string dias_licencia, string glosa_licencia, string dias_falta, string glosa_falta,  string cuota_prestamo, string cuota_prestamo_empresa, string glosa_liquidacion, string apv, string seguro_accidente, string seguro_accidente_trabajador, string renta_imponible_anterior, string nombre, string dvr, string rut, string utilidades, string cuenta2_afp, string seguro_invalidez, string total_cargas, string empresa_apv, string horas_solo_sueldo, string factor_horas, string semana_corrida, string ruta_liquidacion, string ruta_logo, string opcion, Document doc, PdfWriter writer, Image logo, bool ir_logo, string dias_hab_trab, string cargas_retroactivas, string nro_cargas_maternales, string ahorro_voluntario2, string cotizacion_pactada_salud, string base_afp2, string horas_cargo_domingo, string monto_cargo_domingo, string prestamo_solidario)
        {
            try
            {
                // The company parameter text is fetched once for this empresa, year and period and
                // reused by every XML_Nodo label lookup below. The Ley 19410 label is read here,
                // before the combined-bonus branch can clear it.
                string parametro_empresa = search_parametro_empresa(empresa, ano, periodo);
                string ley_19410 = XML_Nodo("ley19410", parametro_empresa, "Ley 19410");

                // Reused for the relative column widths of the title table and then of the worker
                // table.
                float[] medida;

                // Picks the header layout from the company name length. A 40-character name keeps
                // the logo and company block side by side, with the name at size 12. A
                // 60-character name puts the logo in its own table above, and the company block
                // goes full width below with the name at size 10.
                if (nombre_empresa.Length < 50)
                {
                    // A one-column inner table stacks four rows: company name, "RUT : " plus the
                    // company RUT, address and phone. It is nested into an outer table so it can
                    // sit beside the logo.
                    float[] medida3 = new float[] { 600 };
                    PdfPTable tabla3 = new PdfPTable(medida3);
                    tabla3.DefaultCell.Border = 0;
                    tabla3.WidthPercentage = 100;
                    tabla3.DefaultCell.FixedHeight = 100;
                    tabla3.AddCell(cell_titulo_especial(12, nombre_empresa, 3, 1, 0, 0, 0, 0));
                    tabla3.AddCell(cell_titulo_especial(10, "RUT : " + rut_empresa, 3, 1, 0, 0, 0, 0));
                    tabla3.AddCell(cell_config_ultra(10, direccion_empresa, 1, 1, 0, 0, 0, 0));
                    tabla3.AddCell(cell_config_ultra(10, telefono_empresa, 1, 1, 0, 0, 0, 0));
                    if (ir_logo)
                    {
                        // The widths are relative: 250:50:600 out of 900 units gives the logo
                        // about 28% of the page width, an empty spacer about 6% and the company
                        // block about 67%. The three cells added below fill exactly one row.
                        float[] medida4 = new float[] { 250, 50, 600 };
                        PdfPTable tabla4 = new PdfPTable(medida4);
                        tabla4.DefaultCell.Border = 0;
                        tabla4.WidthPercentage = 100;
                        tabla4.AddCell(logo);
                        tabla4.AddCell(cell_titulo(12, "", 1, 1, 0, 0, 0, 0));
                        tabla4.AddCell(tabla3);
                        doc.Add(tabla4);
                    }
                    else
                    {
                        // Without a logo, the same block is wrapped in a single full-width column
                        // so the header has the same outer structure in both cases.
                        float[] medida5 = new float[] { 600 };
                        PdfPTable tabla5 = new PdfPTable(medida5);
                        tabla5.DefaultCell.Border = 0;
                        tabla5.WidthPercentage = 100;
                        tabla5.AddCell(tabla3);
                        doc.Add(tabla5);
                    }
                }
                else
                {
                    // The long-name block adds a fifth row holding a single space, which puts a
                    // blank line under the phone before the title table.
                    float[] medida6 = new float[] { 600 };
                    PdfPTable tabla6 = new PdfPTable(medida6);
                    tabla6.DefaultCell.Border = 0;
                    tabla6.WidthPercentage = 100;
                    tabla6.DefaultCell.FixedHeight = 100;
                    tabla6.AddCell(cell_titulo_especial(10, nombre_empresa, 3, 1, 0, 0, 0, 0));
                    tabla6.AddCell(cell_titulo_especial(10, "RUT : " + rut_empresa, 3, 1, 0, 0, 0, 0));
                    tabla6.AddCell(cell_config_ultra(10, direccion_empresa, 1, 1, 0, 0, 0, 0));
                    tabla6.AddCell(cell_config_ultra(10, telefono_empresa, 1, 1, 0, 0, 0, 0));
                    tabla6.AddCell(cell_config_ultra(10, " ", 1, 1, 0, 0, 0, 0));
                    if (ir_logo)
                    {
                        // The logo goes in the first of two columns (300:600). The three
                        // single-space cells complete two full rows. This table and the company
                        // block are added as separate tables, so the block spans the full width
                        // under the logo.
                        float[] medida1 = new float[] { 300, 600 };
                        PdfPTable tabla1 = new PdfPTable(medida1);
                        tabla1.DefaultCell.Border = 0;
                        tabla1.WidthPercentage = 100;
                        tabla1.AddCell(logo);
                        tabla1.AddCell(" ");
                        tabla1.AddCell(" ");
                        tabla1.AddCell(" ");
                        doc.Add(tabla1);
                        doc.Add(tabla6);
                    }
                    else
                    {
                        // Long name and no logo: the company block is wrapped in a one-column
                        // full-width table, as in the short-name case.
                        float[] medida7 = new float[] { 600 };
                        PdfPTable tabla7 = new PdfPTable(medida7);
                        tabla7.DefaultCell.Border = 0;
                        tabla7.WidthPercentage = 100;
                        tabla7.AddCell(tabla6);
                        doc.Add(tabla7);
                    }
                }


                // The title table has three columns (200:200:100) and six cells, filling exactly
                // two rows. Adding or removing a cell would leave an incomplete last row, which
                // iTextSharp does not draw.
                medida = new float[] { 200f, 200f, 100f };
                PdfPTable tabla_titulo = new PdfPTable(medida);
                tabla_titulo.DefaultCell.Border = 0;
                tabla_titulo.WidthPercentage = 100;
                tabla_titulo.DefaultCell.FixedHeight = 100;
                tabla_titulo.AddCell(cell_titulo(12, "Liquidación de Sueldo Mensual", 1, 1, 0, 0, 0, 0));
                tabla_titulo.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                tabla_titulo.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                tabla_titulo.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                tabla_titulo.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                tabla_titulo.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));

                doc.Add(tabla_titulo);



                // The worker table has 20 columns with relative widths summing to 98; columns four
                // and five are narrower (4 instead of 5). Every row below must add cells whose
                // colspans total 20. After the headings, each row spends 11 columns on the
                // earnings side and 9 on the deductions side. Rows are often started inside an
                // if/else and finished after it, so every branch of a condition must add the same
                // total span. Otherwise later cells shift into the wrong column.
                medida = new float[] { 5f, 5f, 5f, 4f, 4f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f };
                PdfPTable tabla_trabajador = new PdfPTable(medida);
                tabla_trabajador.DefaultCell.Border = 0;
                tabla_trabajador.WidthPercentage = 100;
                tabla_trabajador.DefaultCell.FixedHeight = 100;
                // First row: RUT label, RUT joined to its check digit with "-", name label, name,
                // then contract-date label and value. Spans are 1+2+2+9+3+3 = 20.
                tabla_trabajador.AddCell(cell2_mas3("RUT:", 1, 1));
                tabla_trabajador.AddCell(cell2_mas4(rut + "-" + dvr,2, 1));
                tabla_trabajador.AddCell(cell2_mas3("Nombre: ",2,  1));
                tabla_trabajador.AddCell(cell_arriba(nombre, 9, 1));
                tabla_trabajador.AddCell(cell_derecha_no("Fecha Contrato :", 3, 1));
                tabla_trabajador.AddCell(cell_izquierda_no2(fecha_contrato, 3, 1));

                // Second row: year, month name from periodo_mes, cost centre, base salary and UF.
                // Spans are 1+1+1+3+1+4+3+2+2+2 = 20. Only the base salary goes through
                // format_numero; the UF text is shown as passed.
                tabla_trabajador.AddCell(cell_titulo_no_derecha("Año:", 1, 1));
                tabla_trabajador.AddCell(cell_solo_bordes(ano, 1, 1));

                tabla_trabajador.AddCell(cell_titulo_no_izquierda_derecha("Mes:", 1, 1));
                tabla_trabajador.AddCell(cell_solo_bordes(periodo_mes(periodo), 3, 1));

                tabla_trabajador.AddCell(cell_titulo_no_derecha("CC:", 1, 1));
                tabla_trabajador.AddCell(cell_izquierda_no(centro_costo, 4, 1));

                tabla_trabajador.AddCell(cell_titulo_no_izquierda_derecha("Sueldo Base:", 3, 1));
                tabla_trabajador.AddCell(cell_izquierda_no(format_numero(sueldo_base), 2, 1));

                tabla_trabajador.AddCell(cell_titulo_no_izquierda_derecha("UF:", 2, 1));
                tabla_trabajador.AddCell(cell_izquierda_no(uf, 2, 1));


                // The Cargo label (2), the cargo value (9) and the glosa (9) make one 20-column
                // row. The last 2-span cell opens the next row, which the HABERES, blank and
                // DESCUENTOS headings (9+2+7) complete.
                tabla_trabajador.AddCell(cell_titulo_no_derecha_SINTOP("Cargo:", 2, 1));
                tabla_trabajador.AddCell(cell_config("" + format_numero(cargo), 9, 1, 0, 1, 0, 1));
                
                tabla_trabajador.AddCell(cell_config(" " + glosa_liquidacion, 9, 1, 0, 1, 0, 1)); // glosa_liquidacion
                tabla_trabajador.AddCell(cell_titulo_no_derecha_SINTOP("    ", 2, 1));

                tabla_trabajador.AddCell(cell_config_titulo("HABERES", 9, 1, 0, 1, 0, 1));
                tabla_trabajador.AddCell(cell_config_titulo(" ", 2, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config_titulo("DESCUENTOS", 7, 1, 0, 1, 0, 1));

                // The earnings half of the days row is 1+5+5 = 11 in both branches. The
                // business-days count is printed only when dias_hab_trab is neither empty nor "0".
                // A null value passes both comparisons and then throws at the Length check.
                if (dias_hab_trab != "0" && dias_hab_trab != "" && dias_hab_trab.Length > 0)
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    // The dots in convertir_decimal2's output are replaced with commas for
                    // display, so a returned "22.5" is printed as "22,5".
                    tabla_trabajador.AddCell(cell_config_titulo("Días Trabajados:  " + convertir_decimal2(dias_trabajados).Replace(".", ","), 5, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo("Días Hábiles:  " + convertir_decimal2(dias_hab_trab).Replace(".", ","), 5, 1, 0, 1, 0, 0));
                }
                else
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo("Días Trabajados:  " + convertir_decimal2(dias_trabajados).Replace(".", ","), 5, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo("  ", 5, 1, 0, 1, 0, 0));

                }


                // The deductions half of the days row shows the AFP name and its rate. Spans are
                // 1+2+1+1+1+2+1 = 9. The rate gets a literal "%" appended without any number
                // formatting.
                tabla_trabajador.AddCell(cell_config_titulo("AFP:", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(afp, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));

                tabla_trabajador.AddCell(cell_config3(porcentaje_afp + "%", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // The plain "Sueldo:" row is used only when haberes_colegio is not "1" and
                // horas_prof is exactly "0". Any other combination takes the hours-based row
                // below. Both earnings halves total 11 columns (1+3+2+1+1+2+1 and 1+3+3+1+2+1).
                if (haberes_colegio != "1" && horas_prof == "0")
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config_titulo("Sueldo:", 3, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(format_numero(sueldo), 2, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));

                    // The Base AFP deductions half spans 2+2+1+1+2+1 = 9, matching the same cells
                    // in the hours-based branch.
                    tabla_trabajador.AddCell(cell_config_titulo("Base AFP:", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));

                    // The AFP base shown defaults to base_imponible and may be replaced by
                    // base_afp2 below. Both are converted with Lng so they can be compared as
                    // whole numbers.
                    string base_imponible_afp = "";
                    long base_imponible_long = 0;
                    long base_imponible_afp2_long = 0;

                    base_imponible_long = Lng(base_imponible);
                    base_imponible_afp2_long = Lng(base_afp2);

                    base_imponible_afp = base_imponible;

                    if (Convert.ToDouble(porcentaje_afp) > 0)
                    {



                        // base_afp2 is shown only when base_imponible exceeds it by more than 5.
                        // For example, 1,200,000 against 1,100,000 gives a difference of 100,000,
                        // so 1,100,000 is shown. 500,003 against 500,000 gives 3, so
                        // base_imponible stays. A larger base_afp2 gives a negative difference and
                        // also keeps base_imponible.
                        if ((base_imponible_long - base_imponible_afp2_long) > 5)
                        {
                            base_imponible_afp = base_imponible_afp2_long.ToString();

                        }
                    }

                    tabla_trabajador.AddCell(cell_config(format_numero(base_imponible_afp), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // Hours-based salary row. The label is "R.B.M.N:" when haberes_colegio is "1";
                    // otherwise it is "SUELDO:", reached when horas_prof is not "0". The hour
                    // count is followed by " Horas". Base AFP here always shows base_imponible,
                    // without the base_afp2 substitution made in the other branch.
                    string texto_sueldo;
                    

                    if (haberes_colegio == "1")
                        texto_sueldo = "R.B.M.N:";
                    else
                        texto_sueldo = "SUELDO:";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_sueldo, 3, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(format_numero(horas_prof) + " Horas", 3, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(format_numero(sueldo), 2, 1, 0, 0, 0, 1));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));


                    tabla_trabajador.AddCell(cell_config_titulo("Base AFP:", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(base_imponible), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }

                // Prepares the label and percentage for the first of three overtime lines. The
                // percentage passes through transformar_porcentaje and then convertir_decimal2,
                // with "%" appended. The three pairs are printed on three separate rows further
                // down.
                string horas = "";
                string valor_horas = "";
                horas = "Horas : " + convertir_decimal2(numero_horas);
                valor_horas = convertir_decimal2(transformar_porcentaje(porcentaje_horas)) + "%";

                string horas2 = "";
                string valor_horas2 = "";
                horas2 = "Horas : " + convertir_decimal2(numero_horas2);
                valor_horas2 = convertir_decimal2(transformar_porcentaje(porcentaje_horas2)) + "%";

                string horas3 = "";
                string valor_horas3 = "";
                horas3 = "Horas : " + convertir_decimal2(numero_horas3);
                valor_horas3 = convertir_decimal2(transformar_porcentaje(porcentaje_horas3)) + "%";


                // The total-overtime label is later shown in its own row. It is cleared when the
                // total is "0", and again below when all three hour counts are "0".
                string horas_totales = "Total Horas Extras:";
                string valor_horas_totales = format_numero( total_horas_extraordinarias);
                if (total_horas_extraordinarias == "0") horas_totales = "";
                Int32 contador_horas = 0;

               

                // An overtime line is blanked only when its count text is exactly "0". A value
                // such as "0.00" or "" keeps the "Horas : " label and its percentage.
                // contador_horas counts the blanked lines, so a count of 3 means none remain.
                if (numero_horas == "0")
                {
                    horas = "";
                    valor_horas = "";
                    contador_horas++;
                }

                if (numero_horas2 == "0")
                {
                    horas2 = "";
                    valor_horas2 = "";
                    contador_horas++;
                }

                if (numero_horas3 == "0")
                {
                    horas3 = "";
                    valor_horas3 = "";
                    contador_horas++;
                }

                if (numero_horas == "0" && numero_horas2 == "0" && numero_horas3 == "0") horas_totales = "";

                if (contador_horas == 3) horas_totales = "";

                // In the non-school branch both paths set valor_ley_19933 to empty, so the value
                // cell that follows receives format_numero of an empty string.
                string valor_ley_19933 = ley19933;

                // Non-school layout of the fourth row. The earnings half is 7 columns inside the
                // inner branch plus 1+2+1 after it, making 11. The deductions half carries the AFP
                // contribution (3+1+1+1+2+1 = 9).
                if (haberes_colegio != "1")
                {


                    if (ley19933 == "0" || haberes_colegio != "1")
                    {
                        valor_ley_19933 = "";

                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config_titulo(horas, 3, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(valor_horas, 2, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    }
                    else
                    {
                        valor_ley_19933 = "";
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config_titulo("", 4, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                        horas_totales = "";
                        valor_horas_totales = "";
                    }

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(valor_ley_19933), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                }
                else
                {
                    // For school payrolls under opcion S1, S2, L1, L2, E1 or E2, the Ley 19933 and
                    // Ley 19410 amounts are summed into one line. For example, "12000" and "8000"
                    // give 20000 under the combined label. Convert.ToInt64 throws on empty or
                    // decimal text such as "1500.5".
                    if (opcion == "S1" || opcion == "S2" || opcion == "L1" || opcion == "L2" || opcion == "E1" || opcion == "E2")
                    {
                        Int64 ley19933_046 = Convert.ToInt64(ley19933) + Convert.ToInt64(ley19410);
                        // Clearing both the amount and its label here makes the later Ley 19410
                        // row print an empty label and an empty value. That row falls into its
                        // label branch because the value is no longer "0" and haberes_colegio is
                        // "1". This keeps the 19410 amount from appearing a second time.
                        ley19410 = "";
                        string ley19933_046_f = ley19933_046.ToString();


                        ley_19410 = "";
                        string textoley19933 = XML_Nodo("ley19933/ley19410", parametro_empresa, "Bonificación Ley 19410/19933 :");
                        // If the summed amount formats as "0", the combined label is dropped and
                        // only the empty-looking value cell remains.
                        if (format_numero(ley19933_046_f) == "0") textoley19933 = "";

                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config_titulo(textoley19933, 5, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(format_numero(ley19933_046_f), 2, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                        tabla_trabajador.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    }
                    else
                    {
                        // For school payrolls with any other opcion, the earnings half of this row
                        // is blank (1+5+1+1+2+1 = 11) and only the AFP contribution appears on the
                        // right.
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config_titulo(" ", 5, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                        tabla_trabajador.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                        tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    }
                }




                // Fifth row. Outside school mode it shows the second overtime line, and the 19410
                // value is emptied so its value cell stays blank. In school mode with a non-zero
                // amount it shows the 19410 label instead and clears the overtime total. Both
                // branches add 7 columns, and the 1+2 after them plus one more closing cell make
                // 11.
                if (ley19410 == "0" || haberes_colegio != "1")
                {
                    ley19410 = "";
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(horas2, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_horas2, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    ley19410 = "";
                }  else
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(ley_19410, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    horas_totales = "";
                    valor_horas_totales = "";
                }
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(ley19410), 2, 1, 0, 0, 0, 0));





                // The voluntary-savings (AFP account 2) label and value appear only when
                // cuenta2_afp is neither empty nor "0".
                string ahorro_voluntario_cuenta2_afp = "";
                string cuenta2_afp_valor = "";

                if (cuenta2_afp != "" && cuenta2_afp != "0")
                {
                    ahorro_voluntario_cuenta2_afp = "Ahorro Voluntario(Cuenta2 AFP):";
                    cuenta2_afp_valor = format_numero(cuenta2_afp);
                }
                else
                {
                    ahorro_voluntario_cuenta2_afp = "";
                    cuenta2_afp_valor = "";
                }


                // This single cell closes the earnings half started by the fifth-row branch
                // (7+1+2+1 = 11). The account-2 savings then fill the 5+1+2+1 = 9 deductions
                // columns.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(ahorro_voluntario_cuenta2_afp, 5, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(cuenta2_afp_valor, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                // Sixth row, same pattern as the fifth: the third overtime line outside school
                // mode, or the Ley 19464 label when it is non-zero. Clearing ley19464 in the first
                // branch leaves its value cell below empty. The label branch also clears the
                // overtime total and its value.
                if (ley19464 == "0" || haberes_colegio != "1")
                {
                    ley19464 = "";
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(horas3, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_horas3, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));


                }
                else
                {
                    string textoley19464 = XML_Nodo("ley19464", parametro_empresa, "Ley 19464");
                    if (format_numero(ley19464) == "0") textoley19464 = "";
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(textoley19464, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    horas_totales = "";
                    valor_horas_totales = "";
                }

                // Two separate APV amounts are prepared. apv is shown in the deductions half
                // beside the sixth row. ahorro_voluntario2 appears near the end of the deductions
                // column under the same label text. Each is shown only when it is neither empty
                // nor "0".
                string texto_apv = "";
                string valor_apv = "";
                string texto_apv_empresa = "";
                string valor_apv_empresa = "";

                if (apv != "0" && apv != "")
                {
                    texto_apv = "Ahorro Previsional Voluntario (APV):";
                    valor_apv = format_numero(apv);
                }
                else
                {
                    texto_apv = "";
                    valor_apv = "";
                }

                if (ahorro_voluntario2 != "0" && ahorro_voluntario2 != "")
                {
                    texto_apv_empresa = "Ahorro Previsional Voluntario (APV):";
                    valor_apv_empresa = format_numero(ahorro_voluntario2);
                }
                else
                {
                    texto_apv_empresa = "";
                    valor_apv_empresa = "";
                }

                // inserto apv

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                // The Ley 19464 value and the closing cell complete the sixth row's earnings half
                // (7+1+2+1 = 11). The APV cells then take 6+2+1 = 9 columns on the right.
                tabla_trabajador.AddCell(cell_config(format_numero(ley19464), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_apv, 6, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(valor_apv, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // inserto nuevos haberes

                if (horas_cargo_domingo != "0" && horas_cargo_domingo != "0.00" && monto_cargo_domingo != "0" && monto_cargo_domingo != "0.00" && horas_cargo_domingo != "" && monto_cargo_domingo != "")
                {

                    // The Sunday-hours row is inserted only when both the hours and the amount are
                    // non-empty and not "0" or "0.00". It is a complete extra row: 1+6+3+1 = 11 on
                    // the left and four blank cells (2+4+2+1 = 9) on the right. Dots in the hour
                    // count are shown as commas.
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo("Incremento Horas Domingo: " + horas_cargo_domingo.Replace(".", ","), 6, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(monto_cargo_domingo), 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo(" ", 2, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                }

                // fin nuevos haberes

                if (haberes_colegio != "1")
                {
                    // Outside school mode this row shows the overtime total label, which may have
                    // been cleared above, and its formatted value (1+4+2 then 1+2+1 = 11). The
                    // deductions half shows heavy-work pay only when monto_trabajo_pesado_trab is
                    // neither empty nor "0".
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(horas_totales, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));

                    horas_totales = "";

                    string valor_monto_trabajo_pesado_texto = "";
                    string valor_monto_trabajo_pesado = "";

                    if (monto_trabajo_pesado_trab != "" && monto_trabajo_pesado_trab != "0")
                    {
                        valor_monto_trabajo_pesado_texto = "Trabajo Pesado:";
                        valor_monto_trabajo_pesado = format_numero(monto_trabajo_pesado_trab);
                    }
                    else
                    {
                        valor_monto_trabajo_pesado_texto = "";
                        valor_monto_trabajo_pesado = "";
                    }
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_horas_totales, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(valor_monto_trabajo_pesado_texto, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_monto_trabajo_pesado, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // In school mode the same row carries the professional-recognition allowance
                    // instead. Its label is dropped when the formatted amount, trimmed, equals
                    // "0". The earnings half is 1+5+1 plus 1+2+1 = 11, and the heavy-work cells on
                    // the right are the same as in the other branch.
                    string texto_des_dificil = XML_Nodo("bono_rec_prof", parametro_empresa, "Asignación Reconocimiento Profesional");
                    if (format_numero(bono_rec_prof).Trim() == "0") texto_des_dificil = "";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_des_dificil, 5, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    horas_totales = "";

                    string valor_monto_trabajo_pesado_texto = "";
                    string valor_monto_trabajo_pesado = "";

                    if (monto_trabajo_pesado_trab != "" && monto_trabajo_pesado_trab != "0")
                    {
                        valor_monto_trabajo_pesado_texto = "Trabajo Pesado:";
                        valor_monto_trabajo_pesado = format_numero(monto_trabajo_pesado_trab);
                    }
                    else
                    {
                        valor_monto_trabajo_pesado_texto = "";
                        valor_monto_trabajo_pesado = "";
                    }
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero( bono_rec_prof), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(valor_monto_trabajo_pesado_texto, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_monto_trabajo_pesado, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }




                // Sales lines show their percentage, but both the label and the amount are blanked
                // when the sales figure is exactly "0".
                string ventas1 = "Ventas1:";
                string ventas2 = "Ventas2:";

                string valor_comision1 = convertir_decimal2(transformar_porcentaje(comision1)) + "%";
                string valor_comision2 = convertir_decimal2(transformar_porcentaje(comision2)) + "%";

                if (venta1 == "0")
                {
                    venta1 = "";
                    ventas1 = "";
                    valor_comision1 = "";
                }
                if (venta2 == "0")
                {
                    venta2 = "";
                    ventas2 = "";
                    valor_comision2 = "";
                }
               

                // Outside school mode the first sales line fills the earnings half
                // (1+2+2+1+1+1+2+1 = 11). The deductions half names the health insurer (2+3+1+2+1
                // = 9).
                if (haberes_colegio != "1")
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(ventas1, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_comision1, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(venta1), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo("Isapre:", 2, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(isapre, 3, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                }
                else
                {
                    // In school mode the first sales line is replaced by the difficult-performance
                    // allowance. Its label is dropped when the amount formats as "0". The insurer
                    // cells on the right are the same.
                    string texto_des_dificil = XML_Nodo("des_dificil", parametro_empresa, "Desempeño Difícil");
                    if (format_numero(des_dificil) == "0") texto_des_dificil = "";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_des_dificil, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(des_dificil), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo("Isapre:", 2, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(isapre, 3, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                }


                // These labels are the defaults for the health-contribution rows and the
                // compensation-fund row. They change only in the FONASA case below.
                string seguro_accidente_text = "Caja de Compensación:";
                string valor_seguro_accidente = "";
                string valor_seguro_accidente_trabajador = "";

                // FONASA is detected by finding "fonasa" in the lowercased insurer name, so
                // "FONASA" and "Fonasa" both match; a null insurer throws here. When it matches,
                // two Previred fields are read for this worker and period. The mandatory
                // contribution shown is replaced by the first field only when both fields are
                // positive.
                if (isapre.ToLower().IndexOf("fonasa") != -1)
                {
                    valor_seguro_accidente = valor_previred("campo70", empresa, ano, periodo, trabajador);
                    valor_seguro_accidente_trabajador = valor_previred("campo90", empresa, ano, periodo, trabajador);

                    if (Lng(valor_seguro_accidente) > 0 && Lng(valor_seguro_accidente_trabajador) > 0)
                    {
                        cotizacion_obligatoria = valor_seguro_accidente;
                    }
                }

                string texto_valor_imponible = "7% Obligatorio:";




                string texto_valor_isapre_pactado = "Cotización Pactado: ";
                string texto_diferencia_isapre = "Diferencia Isapre:";


                // The same three-part test guards every FONASA-specific change below. The name
                // check comes first, so Lng is never applied to the empty strings left when the
                // insurer is not FONASA.
                if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(valor_seguro_accidente) > 0 && Lng(valor_seguro_accidente_trabajador) > 0)
                {
                    long fecha_cruce;

                    // The year and month are combined into one comparable number. For example,
                    // year 2021 and period 5 give 202105, and year 2020 with period 12 gives
                    // 202012. Periods are expected to run from 1 to 12 for this ordering to hold.
                    fecha_cruce = Lng(ano) * 100 + Lng(periodo);

                    // The three date windows do not overlap: from 202012 up to but not including
                    // 202202, before 202012, and February 2022 onward within 2022. A later period
                    // such as 202301 matches none of them and keeps the default "7% Obligatorio:"
                    // and "Caja de Compensación:" labels.
                    if (fecha_cruce >= 202012 && fecha_cruce < 202202)
                    {
                        texto_valor_imponible = "3,9% FONASA";
                        seguro_accidente_text = "CAJA COMPENSACION 3,1%";

                    }
                    if (fecha_cruce < 202012)
                    {
                        texto_valor_imponible = "6,4% FONASA";
                        seguro_accidente_text = "CAJA COMPENSACION 0,6%";

                    }

                    if (Lng(periodo) >= 2 && Lng(ano) == 2022)
                    {
                        texto_valor_imponible = "0,55% FONASA";
                        seguro_accidente_text = "CAJA COMPENSACION 6,45%";
                    }
               

                    // In the FONASA case the agreed-contribution and insurer-difference labels,
                    // and the agreed amounts, are emptied. The pactada and diferencia rows further
                    // down then show no label and no agreed value.
                    texto_valor_isapre_pactado = "";
                    cotizacion_pactada_salud  = "";
                    cotizacion_isapre_pactada = "";
                    texto_diferencia_isapre = "";
                }

                // Second sales line on the left (11 columns). On the right, the mandatory health
                // contribution uses the label chosen above (3+3+2+1 = 9).
                if (haberes_colegio != "1")
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(ventas2, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(valor_comision2, 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(venta2), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo(texto_valor_imponible, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_obligatoria), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // In school mode the second sales line is replaced by the zone complement. Its
                    // label is dropped when the amount formats as "0".
                    string texto_zona = XML_Nodo("zona15", parametro_empresa, "Complemento de Zona");
                    if (format_numero(zona15) == "0") texto_zona = "";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_zona, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(zona15), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo(texto_valor_imponible, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_obligatoria), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }

                // Only in the FONASA case with both Previred values positive, a whole extra row is
                // added. Its left half is blank (11 columns), and its right half shows the
                // compensation-fund label with the worker-side Previred value (9 columns).
                if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(valor_seguro_accidente) > 0 && Lng(valor_seguro_accidente_trabajador) > 0)
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo("", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    tabla_trabajador.AddCell(cell_config_titulo(seguro_accidente_text, 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(valor_seguro_accidente_trabajador), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }




                // The commission label and amount are both blanked when total_comision is exactly
                // "0".
                string comision = "Comisión Venta: ";
                if (total_comision == "0")
                {
                    comision = "";
                    total_comision = "";
                }

                if (haberes_colegio != "1")
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(comision, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(total_comision), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));



                    // The agreed-contribution row's right half is 4 columns of label, 2 columns
                    // for the agreed UF amount, 2 for the peso amount and 1 closing cell.
                    tabla_trabajador.AddCell(cell_config_titulo(texto_valor_isapre_pactado, 4, 1, 0, 0, 0, 0));

                    if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(valor_seguro_accidente) > 0 && Lng(valor_seguro_accidente_trabajador) > 0)
                    { tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));


                       
                    }
                    else
                    {
                        // The UF amount comes from cotizacion_pactada_salud, with commas for dots
                        // and " UF." appended, only under these conditions: exactly 30 days
                        // worked, a non-FONASA insurer that is not empty or "sin", and an agreed
                        // amount different from the mandatory one. Any other case, for example 15
                        // days worked or FONASA without Previred values, reads a third Previred
                        // field and appends " UF".
                        if (dias_trabajados == "30" && isapre.ToLower().IndexOf("fonasa") == -1 && isapre != "" && isapre.ToLower().Trim() != "sin" && cotizacion_isapre_pactada != cotizacion_obligatoria)
                        {
                            tabla_trabajador.AddCell(cell_config(cotizacion_pactada_salud.Replace(".", ",") + " UF.", 2, 1, 0, 0, 0, 0));
                        }
                        else
                        {
                            string valor_campo79 = valor_previred("campo79", empresa, ano, periodo, trabajador);
                            tabla_trabajador.AddCell(cell_config(valor_campo79 + " UF", 2, 1, 0, 0, 0, 0));
                        }
                    }
                    tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_isapre_pactada), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // In school mode the commission line becomes the years-of-service allowance.
                    // Its label is dropped when the amount formats as "0".
                    string texto_anios_servicios = XML_Nodo("bono_anos", parametro_empresa, "Asignación Años de Servicio");
                    if (format_numero(bono_anos) == "0") texto_anios_servicios = "";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_anios_servicios, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(bono_anos), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));



                    tabla_trabajador.AddCell(cell_config_titulo(texto_valor_isapre_pactado, 4, 1, 0, 0, 0, 0));

                    // In school mode the UF cell of the agreed-contribution row is always blank.
                    // Only the peso amount is shown, and it too is left empty in the FONASA case
                    // with Previred values.
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(valor_seguro_accidente) > 0 && Lng(valor_seguro_accidente_trabajador) > 0)
                    {                                                                             
                         tabla_trabajador.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    }
                    else                                                                          
                    {                                                                             
                        tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_isapre_pactada), 2, 1, 0, 0, 0, 0));
                    }                                                                             
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }  
                // semana corrida
                string semana_corrida_string= "";
                // The weekly-rest label appears only when semana_corrida is neither empty nor "0".
                // The amount cell is filled with format_numero of the raw value in either case.
                if(semana_corrida != "0" && semana_corrida != ""){
                    semana_corrida_string="Semana Corrida";
                }
                if (haberes_colegio != "1")
                {
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(semana_corrida_string, 7, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(semana_corrida), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_diferencia_isapre, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(diferencia_isapre), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                }
                else
                {
                    string texto_ley = XML_Nodo("ley19933", parametro_empresa, "Ley 19933");
                    // In school mode Ley 19933 is printed here only when the second character of
                    // opcion is "3". For example, "S3" keeps it and "S1" clears it. Under S1 or E1
                    // the amount was already folded into the combined line, so it is not repeated.
                    // Substring throws if opcion has fewer than two characters.
                    if (opcion.Substring(1, 1) != "3")
                    {
                        texto_ley = "";
                        ley19933 = "";
                    }
                    if (format_numero(ley19933) == "0") texto_ley = "";

                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_ley, 7, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(ley19933), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    tabla_trabajador.AddCell(cell_config_titulo(texto_diferencia_isapre, 4, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(format_numero(diferencia_isapre), 2, 1, 0, 0, 0, 0));
                    tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }

                // Only the first three extra taxable values are emptied when they are "0" before
                // being passed to validar_blanco with their labels. Values four to six reach it
                // unchanged.
                if (valor_otro1 == "0") valor_otro1 = "";
                if (valor_otro2 == "0") valor_otro2 = "";
                if (valor_otro3 == "0") valor_otro3 = "";

                // The six extra taxable items each fill one earnings half (1+3+2+1+1+2+1 = 11).
                // Their deductions halves carry Base AFC, the worker's AFC contribution, total
                // social security, the "Días no Trabajados" heading, vacation, and a blank
                // 9-column filler.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible1,valor_otro1), 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro1), 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Base AFC:", 3, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(base_afc), 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));


                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible2, valor_otro2), 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro2), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Cotización AFC Trabajador:", 5, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(cotizacion_afc), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));



                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible3, valor_otro3), 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro3), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Total Previsión:", 5, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(total_prevision), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible4, valor_otro4), 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro4), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Días no Trabajados ", 4, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible5, valor_otro5), 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro5), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                // The vacation line shows the formatted day count over 4 columns and its text
                // description over 2. The licence and absence lines further down use the same
                // 2+4+2+1 layout.
                tabla_trabajador.AddCell(cell_config_titulo("Vacación:", 2, 1, 1, 0, 0, 0));
                                    
                tabla_trabajador.AddCell(cell_config(format_numero(dias_vacacion), 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(glosa_vacacion, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(validar_blanco(otro_imponible6, valor_otro6), 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otro6), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(" ", 2, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config("", 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // Both the late-arrival label and the amount are blanked when atraso is exactly
                // "0".
                string valor_atraso_f = "Atraso:";
                if (atraso == "0")
                {
                    atraso = "";
                    valor_atraso_f = "";
                }

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(valor_atraso_f, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(atraso), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Licencia:", 2, 1, 1, 0, 0, 0));
                                    
                tabla_trabajador.AddCell(cell_config(format_numero(dias_licencia), 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(glosa_licencia, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                // Both the profit-sharing label and the amount are blanked when utilidades is
                // exactly "0".
                string valor_utilidades = "Utilidades:";
                if (utilidades == "0")
                {
                    utilidades = "";
                    valor_utilidades = "";
                }

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(valor_utilidades, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(utilidades), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Faltas:", 2, 1, 1, 0, 0, 0));
                                    
                tabla_trabajador.AddCell(cell_config(format_numero(dias_falta), 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(glosa_falta, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                // The bonus label is dropped when the formatted bonus equals "0"; the amount cell
                // still receives the formatted value.
                string texto_gratificacion = "Gratificación";
                if (format_numero(gratificacion) == "0") texto_gratificacion = "";

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_gratificacion, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(gratificacion), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("  ", 2, 1, 1, 0, 1, 0));

                tabla_trabajador.AddCell(cell_config("  ", 4, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                // The taxable-total row fills the earnings half. Its deductions half is an empty
                // 2+4+2+1 filler, so the total lines up with its own row.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Total Imponible:", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(total_imponible), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(" ", 2, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // The family-allowance row shows the number of dependants as passed and the
                // allowance amount formatted. The deductions half shows the tax base.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Cargas:", 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(numero_cargas, 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(total_cargas), 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo("Base Tributable:", 3, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(base_tributable), 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                // A zero retroactive-allowance count leaves two spaces as the label; the formatted
                // value is still printed beside it.
                string texto_cargas_retroactivas = "Cargas retroactivas";
                if (cargas_retroactivas == "0") texto_cargas_retroactivas = "  ";

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_cargas_retroactivas, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(cargas_retroactivas), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(" ", 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // The maternal-allowance row follows the same pattern: two spaces as the label
                // when the count is "0", with the formatted count beside it.
                string texto_cargas_maternales = "Cargas Maternales";
                if (nro_cargas_maternales == "0") texto_cargas_maternales = "  ";

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_cargas_maternales, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(nro_cargas_maternales), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(" ", 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // The transport-allowance and tax labels are each replaced by two spaces when
                // their amount is "0". The amounts are still printed.
                string texto_bono_movilizacion = "Asignación Movilización:";
                string texto_bono_impuesto = "Impuestos:";
                if (bono_moviliacion == "0") texto_bono_movilizacion = "  ";
                if (impuesto == "0") texto_bono_impuesto = "  ";

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_bono_movilizacion, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(bono_moviliacion), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_bono_impuesto, 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(impuesto), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // The meal-allowance earnings half is completed by the single spacer just before
                // the advance label (1+4+1+1+1+2+1 = 11).
                string texto_bono_colacion = "Asignación Colación:";
                if (bono_colacion == "0") texto_bono_colacion = "  ";

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_bono_colacion, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(bono_colacion), 2, 1, 0, 0, 0, 0));

                // Only the advance label is cleared for "0". The advance amount is left as numeric
                // text because Convert.ToInt64 reads it again when the net amount is computed.
                string texto_anticipo = "Anticipo:";
                if (anticipo == "0") texto_anticipo = "";
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_anticipo, 3, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(anticipo), 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                // The free-text bonuses use their label exactly as passed, with no blanking for
                // zero. The spacer before the CCAF label closes the earnings half, as in the
                // meal-allowance row.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otro_bono1, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_bono1), 2, 1, 0, 0, 0, 0));

                string texto_ccaf = "Seguro CCAF:";
                if (seguro_ccaf == "0") texto_ccaf = "";
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(texto_ccaf, 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(seguro_ccaf), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otro_bono2, 4, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_bono2), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                
                // The first free-text deduction uses 5+1+2+1 = 9 columns, one more label column
                // than most other deduction lines.
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento1, 5, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento1), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

              
                
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otro_bono3, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_bono3), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento2, 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento2), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                

                // The total-earnings row puts the formatted total in a 3-column cell (1+3+2+1+3+1
                // = 11) so it stands apart from the 2-column amounts above.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo("TOTAL HABERES:", 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config("  ", 2, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo2_2(format_numero(total_haber), 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));

                // The company-loan label includes the instalment text. It becomes empty when the
                // loan amount is exactly "0".
                string texto_prestamo_empresa = "Prestamo Empresa " + cuota_prestamo_empresa;
                if (prestamo_empresa == "0") texto_prestamo_empresa = "";

                tabla_trabajador.AddCell(cell_config_titulo(texto_prestamo_empresa, 4, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(prestamo_empresa), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // From here on, the earnings half is mostly a 1+9+1 frame holding either a blank
                // or one line of the receipt statement. Meanwhile the deductions half keeps
                // listing the remaining deductions.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config2("  ", 9, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                
                // The solidarity-loan label appears only when the amount is neither "0" nor empty;
                // the formatted amount is printed either way.
                if(prestamo_solidario == "0" || prestamo_solidario == "")
                tabla_trabajador.AddCell(cell_config_titulo("", 3, 1, 0, 0, 0, 0));
               else
                    tabla_trabajador.AddCell(cell_config_titulo("Prestamo Solidario dcto. 3% ", 3, 1, 0, 0, 0, 0));
                
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(format_numero(prestamo_solidario), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config2("  ", 9, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                
                
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento3, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento3), 2, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                // The receipt statement is split over three consecutive rows, each a 9-column cell
                // between single spacers, beside the third to fifth free-text deductions.
                tabla_trabajador.AddCell(cell_config2("Certifico que he recibido conforme y no tengo cargos ni",9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento4, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento4), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2("cobro alguno posterior que hacer, por ninguno de los ", 9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento5, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento5), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2("conceptos comprometidos en ella. ", 9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento6, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento6), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2(" ", 9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(otros_descuento7, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));                
                tabla_trabajador.AddCell(cell_config(format_numero(valor_otros_descuento7), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                


                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2(" ", 9, 1, 0, 0, 0, 0));
                // When prestamos is exactly "0", both the CCAF loan label (with its instalment
                // text) and the amount are emptied.
                string prestamo_ccaf = "Prestamo CCAF: " + cuota_prestamo;
                if (prestamos == "0")
                {
                    prestamo_ccaf = "";
                    prestamos = "";
                }
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo(prestamo_ccaf, 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(prestamos), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2("  ", 9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // The savings/leasing label is set only when dividendo_habitacional is neither
                // empty nor "0"; the formatted amount is printed in either case.
                string dividendo_habitacional_text = "";
                if (dividendo_habitacional != "" && dividendo_habitacional != "0")
                {
                    dividendo_habitacional_text = "Ahorro CCAF / Leasing";
                }

                tabla_trabajador.AddCell(cell_config_titulo(dividendo_habitacional_text, 6, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(format_numero(dividendo_habitacional), 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2("  ", 9, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));


                // The second voluntary-savings amount prepared earlier is placed here, at the
                // bottom of the deductions column.
                tabla_trabajador.AddCell(cell_config_titulo(texto_apv_empresa, 6, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(valor_apv_empresa, 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config("", 1, 1, 0, 1, 0, 0));

                string linea1 = "______________";
                string linea2 = "______________";
                string texto_firma = "FIRMA EMPLEADOR";
                string texto_firma2 = "FIRMA TRABAJADOR";
                // When the second character of opcion is "1", the line and label that sit above
                // the total-to-pay row are emptied. linea1 and the worker-signature label are kept
                // in every case.
                if (opcion.Substring(1, 1) == "1")
                {
                    linea2 = "";
                    texto_firma = "";
                }
                // The worker signature line spans 7 columns after a 3-column indent, keeping the
                // 3+7+1 = 11 earnings half.
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config2(linea1, 7, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config_titulo(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo3_1(texto_firma2, 7, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));



                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo3("TOTAL DESCUENTO", 4, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo2_2(format_numero(total_debes), 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo3(" ", 7, 1, 0, 0, 0, 0));

                // The net amount is total earnings minus total deductions, plus the advance and
                // the insurer difference. For example, 800000 − 200000 + 50000 + 10000 = 660000.
                // Convert.ToInt64 throws on empty or decimal text; none of these four values is
                // cleared earlier in the method.
                Int64 alcance_liquido = Convert.ToInt64(total_haber) - Convert.ToInt64(total_debes) + Convert.ToInt64(anticipo) + Convert.ToInt64(diferencia_isapre);

                // When the class-level flag is "S", the APV and AFP account-2 savings are added
                // back to the net amount, both converted with Lng.
                if (flag_alcance_liquido == "S")
                {
                    alcance_liquido = alcance_liquido + Lng(apv) + Lng(cuenta2_afp);
                }

                // For S3 and L3 the insurer difference is taken out again, so in the example above
                // 660000 becomes 650000.
                if (opcion == "S3" || opcion == "L3") alcance_liquido = alcance_liquido - Convert.ToInt64(diferencia_isapre);

                // For E1 and E2 the net amount shown ends up equal to total_a_pagar, whatever the
                // arithmetic before it produced.
                if (opcion == "E1" || opcion == "E2")
                {
                alcance_liquido = alcance_liquido -(  Lng(anticipo));
               alcance_liquido = Lng(total_a_pagar);
            }

                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                // The net amount is formatted from its long value in a 3-column cell, matching the
                // total-deductions and total-to-pay cells.
                tabla_trabajador.AddCell(cell_config_titulo3("ALCANCE LIQUIDO", 4, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo2_2(format_numero(alcance_liquido.ToString()), 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));

                tabla_trabajador.AddCell(cell_config2(linea2, 7, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // Total Liquido
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                // The total to pay is printed from the value passed in, not from the net amount
                // computed above; the two coincide only under E1 and E2.
                tabla_trabajador.AddCell(cell_config_titulo3("TOTAL A PAGAR", 4, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config_titulo2_2(format_numero(total_a_pagar), 3, 1, 0, 0, 1, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                // The converter receives the total-to-pay text, and its result is printed later
                // between "SON: " and " PESOS".
                NumeroaLetra convertidor = new NumeroaLetra();
                string valorletra = convertidor.enletras(total_a_pagar);
                convertidor = null;

                // The employer-signature label row uses the 3+7+1 layout on the left, followed by
                // nine single blank cells on the right.
                tabla_trabajador.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config_titulo3_1(texto_firma , 7, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));


                // The amount-in-words row has four single cells and one 16-column cell, 4+16 = 20.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                tabla_trabajador.AddCell(cell_config_titulo3("SON: " + valorletra + " PESOS", 16, 1, 0, 1, 0, 0));


                // The closing row of seven single cells, a 12-column blank and a final cell adds
                // up to 20.
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config_titulo3(" ", 12, 1, 0, 0, 0, 1));
                tabla_trabajador.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                // The worker table is added in one call only after every row is built, so an error
                // above leaves none of it in the document.
                doc.Add(tabla_trabajador);

            }
            catch (Exception ex)
            {
                oconn.Close();
                // The new exception carries only ex.Message, prefixed with the worker's RUT and
                // check digit, email_trabajador and strmsglogo. The original exception is not
                // attached as an inner exception.
                throw new System.Exception(rut + "-" + dvr + " Email:  " + email_trabajador + "  Error al crear pdf. " + strmsglogo + " " + ex.Message);
            }
        }
    }
}
