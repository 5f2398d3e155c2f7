/*
 * Builds one employee's monthly pay slip into an iTextSharp Document that is already open. It adds
 * a company header with an optional logo, then a title strip, then one 20-column table: the left
 * 11 columns list earnings and the right 9 list deductions and contribution details, ending with
 * totals, the net amount, the amount to pay in words and signature lines. Almost every figure
 * arrives as a string that is only labelled, blanked when it is "0" and passed through
 * format_numero. The method itself works out the AFP base shown, a FONASA/caja split read through
 * valor_previred, and the net amount. Layout branches on haberes_colegio == "1", which swaps
 * overtime, sales and commission rows for school allowances, and on the two-character opcion code;
 * any exception closes oconn and is rethrown with the worker's RUT.
 */
using System;
using System.Data.SqlClient;
using iTextSharp.text;
using NumerosaLetras;
using iTextSharp.text.pdf;



namespace drasario
{
       public partial class ImprimeLiquidacion
    {
       /// <summary>
       /// Every amount and count is a string, and most zero checks compare the text with "0"
       /// exactly, so "0,0" or "" still prints a row. The method only adds content to doc and
       /// neither opens nor closes it. logo is read only when ir_logo is true. The class fields
       /// nombre_empresa, rut_empresa, direccion_empresa, telefono_empresa and flag_alcance_liquido
       /// are read directly, and nombre_empresa must not be null because its Length is taken first.
       /// </summary>
       public void Pdf_covid(int conteo, string fecha_contrato, string nombres, string apellido_mat, string apellido_pat,string empresa, string periodo, string ano, string trabajador, string dias_trabajados, string dias_periodo,string sueldo_base, string sueldo, string numero_horas, string porcentaje_horas, string numero_horas2, string porcentaje_horas2, string numero_horas3, string porcentaje_horas3, string total_horas_extraordinarias, string gratificacion_porcentaje_sueldo, string gratificacion, string calculo_gratificacion, string venta1, string comision1, string venta2, string comision2, string total_comision, string otro_imponible1, string atraso, string horas_atraso, string promedio_sueldo, string valor_otro1, string otro_imponible2, string valor_otro2, string otro_imponible3, string valor_otro3, string otro_imponible4, string valor_otro4, string otro_imponible5, string valor_otro5, string otro_imponible6, string valor_otro6, string total_imponible, string numero_cargas, string bono_colacion, string bono_moviliacion, string otro_bono1, string valor_bono1, string otro_bono2, string valor_bono2, string otro_bono3, string valor_bono3, string total_haber, string afp, string porcentaje_afp, string cotizacion_afp, string porc_trabajo_pesado_emp, string porc_trabajo_pesado_trab, string monto_trabajo_pesado_emp, string monto_trabajo_pesado_trab, string cotizacion_afc, string isapre, string cotizacion_isapre_pactada, string salud_uf_pesos, string cotizacion_obligatoria, string diferencia_isapre, string total_prevision, string impuesto, string anticipo, string prestamo_empresa, string dividendo_habitacional, string prestamos, string seguro_ccaf, string otros_descuento1, string valor_otros_descuento1, string otros_descuento2, string valor_otros_descuento2, string otros_descuento3, string valor_otros_descuento3, string otros_descuento4, string valor_otros_descuento4, string otros_descuento5, string valor_otros_descuento5, string total_debes, string total_a_pagar, string base_imponible, string base_tributable_zona_extrema, string base_tributable, string base_afc, string uf, string utm, string cotizacion_afc_empleador, string porcentaje_afc, string porcentaje_afc_empleador, string cargo, string centro_costo, string ley19933, string ley19410, string ley19464, string bono_rec_prof, string des_dificil, string zona15, string bono_anos, string horas_prof, string valor_horas_prof, string haberes_colegio, string dias_vacacion, string glosa_vacacion, string dias_licencia, string glosa_licencia, string dias_falta, string glosa_falta, string cuota_prestamo, string cuota_prestamo_empresa, string glosa_liquidacion, string apv, string seguro_accidente, string seguro_accidente_trabajador, string renta_imponible_anterior, string nombre, string dvr, string rut, string utilidades, string cuenta2_afp, string seguro_invalidez, string total_cargas, string empresa_apv, string horas_solo_sueldo, string factor_horas, string semana_corrida, string ruta_liquidacion, string ruta_logo, string opcion, Document doc, PdfWriter writer, iTextSharp.text.Image logo,bool ir_logo,string dias_hab_trab,string cargas_retroactivas,string nro_cargas_maternales,string ahorro_voluntario2,string cotizacion_pactada_salud, string base_afp2)
        {
            // All rendering sits in one try, so any failure ends in the catch below, for example
            // Convert.ToInt64 on non-numeric text or opcion.Substring on a code shorter than two
            // characters. Header and title tables already added to doc stay there, because the
            // main table is added only at the very end.
            try
            {
                String imponible_afp = "";
                // Three lookups keyed by company and worker feed the "Base AFP" figure of the
                // standard layout. The first takes year and period too, and its value is used as
                // is whenever Lng reads it as non-zero.
                string sacar_base_afp = obtener_base_afp(empresa, ano, periodo, trabajador);
                string imponible3 = imponible_previred(empresa, ano, periodo, trabajador);
                // This lookup takes only company and worker, with no year or period, unlike the
                // two above it.
                string rentaimponible4 = obtener_base_afp_trabajador(empresa, trabajador);

                if (Lng(sacar_base_afp) == 0)
                {
                    // When the first lookup gives zero, the worker-level base and the
                    // imponible_previred value are compared. A gap under 21 keeps the worker-level
                    // base, otherwise the period value wins. Example: 850000 vs 850015 gives diff
                    // -15, and |-15| < 21, so 850000 is shown. 850000 vs 850050 gives -50, so
                    // 850050 is shown.
                    Int64 diff = Lng(rentaimponible4) - Lng(imponible3);
                    if (Math.Abs(diff) < 21) imponible_afp = rentaimponible4; else imponible_afp = imponible3;
                }
                else imponible_afp = sacar_base_afp;
                // Label for the Ley 19410 row of the school layout. The S/L/E 1–2 branch below
                // empties it when it merges 19410 into a combined row, so the later 19410 row
                // prints blank.
                string labelley19410 = "Ley 19410";

                // *********INICIO CREAR PDF**************
                if (nombre_empresa.Length < 50)
                {
                    // Names shorter than 50 characters get a one-column block with the name at
                    // font size 12, nested beside the logo. Longer names use size 10, and their
                    // block becomes a separate table under the logo (the else branch).
                    float[] widths_empresa2 = new float[] { 600f };
                    PdfPTable iTextTable_empresa2 = new PdfPTable(widths_empresa2);
                    iTextTable_empresa2.DefaultCell.Border = Rectangle.NO_BORDER;
                    iTextTable_empresa2.WidthPercentage = 100;
                    iTextTable_empresa2.DefaultCell.FixedHeight = 100f;

                    // Four rows fill the single column: the name, "RUT : " plus the company RUT,
                    // the address and the phone.
                    iTextTable_empresa2.AddCell(cell_titulo_especial(12, nombre_empresa, 3, 1, 0, 0, 0, 0));
                    iTextTable_empresa2.AddCell(cell_titulo_especial(10, "RUT : " + rut_empresa, 3, 1, 0, 0, 0, 0));
                    iTextTable_empresa2.AddCell(cell_config_ultra(10, direccion_empresa , 1, 1, 0, 0, 0, 0));
                    iTextTable_empresa2.AddCell(cell_config_ultra(10, telefono_empresa, 1, 1, 0, 0, 0, 0));
                    if (ir_logo)
                    {
                        // With a logo, a three-column table with relative widths 250:50:600 puts
                        // the image, an empty spacer cell and the whole company block on one row.
                        // WidthPercentage 100 stretches it across the page.
                        float[] widths_logo = new float[] { 250f, 50f, 600f };
                        PdfPTable iTextTable_table_logo = new PdfPTable(widths_logo);
                        iTextTable_table_logo.DefaultCell.Border = Rectangle.NO_BORDER;
                        iTextTable_table_logo.WidthPercentage = 100;
                        iTextTable_table_logo.AddCell(logo);
                        iTextTable_table_logo.AddCell(cell_titulo(12, "", 1, 1, 0, 0, 0, 0));
                        iTextTable_table_logo.AddCell(iTextTable_empresa2);

                        doc.Add(iTextTable_table_logo);
                    }
                    else
                    {
                        // Without a logo, the company block is wrapped in a one-column full-width
                        // table, so the page starts the same way in both cases.
                        float[] widths_logo = new float[] { 600f };
                        PdfPTable iTextTable_table_logo = new PdfPTable(widths_logo);
                        iTextTable_table_logo.DefaultCell.Border = Rectangle.NO_BORDER;
                        iTextTable_table_logo.WidthPercentage = 100;
                        iTextTable_table_logo.AddCell(iTextTable_empresa2);
                        doc.Add(iTextTable_table_logo);
                    }
                }
                else
                {
                    float[] widths_empresa = new float[] { 600f };
                    PdfPTable iTextTable_empresa = new PdfPTable(widths_empresa);
                    iTextTable_empresa.DefaultCell.Border = Rectangle.NO_BORDER;
                    iTextTable_empresa.WidthPercentage = 100;
                    iTextTable_empresa.DefaultCell.FixedHeight = 100f;
                    // Long-name variant: the same four rows at font size 10, plus a blank fifth
                    // row for spacing.
                    iTextTable_empresa.AddCell(cell_titulo_especial(10, nombre_empresa, 3, 1, 0, 0, 0, 0));
                    iTextTable_empresa.AddCell(cell_titulo_especial(10, "RUT : " + rut_empresa, 3, 1, 0, 0, 0, 0));
                    iTextTable_empresa.AddCell(cell_config_ultra(10, direccion_empresa, 1, 1, 0, 0, 0, 0));
                    iTextTable_empresa.AddCell(cell_config_ultra(10, telefono_empresa, 1, 1, 0, 0, 0, 0));
                    iTextTable_empresa.AddCell(cell_config_ultra(10, " ", 1, 1, 0, 0, 0, 0));
                    if (ir_logo)
                    {
                        // The 300:600 table holds the logo and a blank cell, and two more blank
                        // cells complete a second row. The company block is then added to doc as
                        // its own table underneath the image, not beside it.
                        float[] widths_logo = new float[] { 300f, 600f };
                        PdfPTable iTextTable_table_logo = new PdfPTable(widths_logo);
                        iTextTable_table_logo.DefaultCell.Border = Rectangle.NO_BORDER;
                        iTextTable_table_logo.WidthPercentage = 100;
                        iTextTable_table_logo.AddCell(logo);
                        iTextTable_table_logo.AddCell(" ");
                        iTextTable_table_logo.AddCell(" ");
                        iTextTable_table_logo.AddCell(" ");
                        doc.Add(iTextTable_table_logo);
                        doc.Add(iTextTable_empresa);
                    }
                    else
                    {
                        float[] widths_logo = new float[] { 600f };
                        PdfPTable iTextTable_table_logo = new PdfPTable(widths_logo);
                        iTextTable_table_logo.DefaultCell.Border = Rectangle.NO_BORDER;
                        iTextTable_table_logo.WidthPercentage = 100;
                        iTextTable_table_logo.AddCell(iTextTable_empresa);
                        doc.Add(iTextTable_table_logo);
                    }
                   
                }


                // Title strip with three columns at 200:200:100. The title cell plus five blank
                // size-1 cells fill exactly two rows, which leaves a gap before the body table.
                float[] widths_iTextTable_tabla_em = new float[] { 200f, 200f, 100f };
                PdfPTable iTextTable_tabla_em = new PdfPTable(widths_iTextTable_tabla_em);
                iTextTable_tabla_em.DefaultCell.Border = Rectangle.NO_BORDER;
                iTextTable_tabla_em.WidthPercentage = 100;
                iTextTable_tabla_em.DefaultCell.FixedHeight = 100f;
                iTextTable_tabla_em.AddCell(cell_titulo(12, "Liquidación de Sueldo Mensual", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla_em.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla_em.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla_em.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla_em.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla_em.AddCell(cell_titulo(1, " ", 1, 1, 0, 0, 0, 0));

                doc.Add(iTextTable_tabla_em);

                // Twenty relative widths (all 5 except two 4s) make the body grid. In every row
                // that follows, the second arguments of the cell helpers act as column spans and
                // add up to 20; for example the RUT row is 1+2+2+9+3+3 = 20. The earnings half of
                // each row spans 11 columns and the deductions half 9, and a change that breaks
                // these sums shifts every later cell.
                float[] widths_iTextTable_tabla = new float[] {5f,5f,5f,4f,4f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f,5f						};
                PdfPTable iTextTable_tabla = new PdfPTable(widths_iTextTable_tabla);
                iTextTable_tabla.DefaultCell.Border = Rectangle.NO_BORDER;
                iTextTable_tabla.WidthPercentage = 100;
                iTextTable_tabla.DefaultCell.FixedHeight = 100f;
                // Identity rows: the RUT joined to its check digit with "-", the name, the
                // contract date, then year, month name from periodo_mes, cost centre, base salary
                // and UF value, then cargo and glosa_liquidacion over 9 columns each.
                iTextTable_tabla.AddCell(cell2_mas3("RUT:", 1, 1));
                iTextTable_tabla.AddCell(cell2_mas4(rut+"-"+dvr, 2, 1));
                iTextTable_tabla.AddCell(cell2_mas3("Nombre: ", 2, 1));
                iTextTable_tabla.AddCell(cell_arriba(nombre, 9, 1));
                iTextTable_tabla.AddCell(cell_derecha_no("Fecha Contrato :",3,1));
                iTextTable_tabla.AddCell(cell_izquierda_no2(fecha_contrato, 3, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_derecha("Año:", 1, 1));
                iTextTable_tabla.AddCell(cell_solo_bordes(ano, 1, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_izquierda_derecha("Mes:", 1, 1));
                iTextTable_tabla.AddCell(cell_solo_bordes(periodo_mes(periodo), 3, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_derecha("CC:", 1, 1));
                iTextTable_tabla.AddCell(cell_izquierda_no(centro_costo, 4, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_izquierda_derecha("Sueldo Base:", 3, 1));
                iTextTable_tabla.AddCell(cell_izquierda_no(format_numero(sueldo_base), 2, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_izquierda_derecha("UF:", 2, 1));
                iTextTable_tabla.AddCell(cell_izquierda_no(uf, 2, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_derecha_SINTOP("Cargo:", 2, 1));
                iTextTable_tabla.AddCell(cell_config(format_numero(cargo), 9, 1, 0, 1, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" " + glosa_liquidacion, 9, 1, 0, 1, 0, 1));
                iTextTable_tabla.AddCell(cell_titulo_no_derecha_SINTOP("    ", 2, 1));
                // Section headings: a 2-column blank, HABERES over 9 columns, a 2-column gap and
                // DESCUENTOS over 7 columns.
                iTextTable_tabla.AddCell(cell_config_titulo("HABERES", 9, 1, 0, 1, 0, 1));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 2, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config_titulo("DESCUENTOS", 7, 1, 0, 1, 0, 1));
                // The working-days row adds "Días Hábiles" only when dias_hab_trab is neither "0"
                // nor empty. In both variants the left half is 1+5+5 = 11 columns. Any "." in the
                // convertir_decimal2 result becomes "," so the days print with a comma decimal.
                if( dias_hab_trab!="0" && dias_hab_trab!="" && dias_hab_trab.Length>0)
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("Días Trabajados:  " + convertir_decimal2(dias_trabajados).Replace(".", ","), 5, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("Días Hábiles:  " + convertir_decimal2(dias_hab_trab).Replace(".", ","), 5, 1, 0, 1, 0, 0));
                }
                else
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("Días Trabajados:  " + convertir_decimal2(dias_trabajados).Replace(".", ","), 5, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("  ", 5, 1, 0, 1, 0, 0));
                }
                
               
                // Right half of the same row: the AFP name and its rate, spread as 1+2+1+1+1+2+1 =
                // 9 columns.
                iTextTable_tabla.AddCell(cell_config_titulo("AFP:", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(afp, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                // porcentaje_afp is printed as received with "%" appended; it does not go through
                // format_numero.
                iTextTable_tabla.AddCell(cell_config3(porcentaje_afp + "%",2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // Standard layout (not a school slip and horas_prof is "0"): a Sueldo row, with
                // Base AFP showing imponible_afp from the top of the method. Otherwise the row
                // reads "R.B.M.N:" for school slips or "SUELDO:" for hour-based pay, adds the hour
                // count with " Horas", and Base AFP shows base_imponible instead. On that path
                // imponible_afp is not used.
                if (haberes_colegio != "1" && horas_prof == "0")
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config_titulo("Sueldo:", 3, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(format_numero(sueldo), 2, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                    iTextTable_tabla.AddCell(cell_config_titulo("Base AFP:", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(imponible_afp), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                }
                else
                {
                    String sueldo_hp2 = "";
                    if (haberes_colegio == "1")
                        sueldo_hp2 = "R.B.M.N:";
                    else
                        sueldo_hp2 = "SUELDO:";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config_titulo(sueldo_hp2, 3, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(format_numero(horas_prof)+" Horas", 3, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(format_numero(sueldo), 2, 1, 0, 0, 0, 1));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                    iTextTable_tabla.AddCell(cell_config_titulo("Base AFP:", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(base_imponible), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Three overtime tiers, named in the variables as 25%, 50% and holiday. Each line
                // is "Horas : " plus the hour count. The rate goes through transformar_porcentaje
                // and then convertir_decimal2 before "%" is added. Both strings are blanked below
                // when that tier's hour count is exactly "0".
                string hora_extraordinaria_al25 = "";
                string porcentaje_hora_extraordinaria_al25 = "";
                hora_extraordinaria_al25 = "Horas : " + convertir_decimal2(numero_horas);
                porcentaje_hora_extraordinaria_al25 = convertir_decimal2(transformar_porcentaje(porcentaje_horas)) + "%";

                string hora_extraordinaria_al50 = "";
                string porcentaje_hora_extraordinaria_al50 = "";
                hora_extraordinaria_al50 = "Horas : " + convertir_decimal2(numero_horas2);
                porcentaje_hora_extraordinaria_al50 = convertir_decimal2(transformar_porcentaje(porcentaje_horas2)) + "%";

                string hora_extraordinaria_festivo = "";
                string porcentaje_hora_extraordinaria_festivo = "";
                hora_extraordinaria_festivo = "Horas : " + convertir_decimal2(numero_horas3);
                porcentaje_hora_extraordinaria_festivo = convertir_decimal2(transformar_porcentaje(porcentaje_horas3)) + "%";

                // The "Total Horas Extras:" label is dropped when the total is "0" or when all
                // three tier hour counts are "0". cont_exts counts the zero tiers, so 3 means none
                // were worked. max_total_extras2 holds the formatted total that prints beside the
                // label in the non-school layout.
                string max_total_extras = "Total Horas Extras:";
                String max_total_extras2 = format_numero(total_horas_extraordinarias);
                if (total_horas_extraordinarias == "0")
                    max_total_extras = "";
                Int32 cont_exts = 0;
                if (numero_horas == "0")
                {
                    hora_extraordinaria_al25 = "";
                    porcentaje_hora_extraordinaria_al25 = "";
                    cont_exts++;
                }
                if (numero_horas2 == "0")
                {
                    hora_extraordinaria_al50 = "";
                    porcentaje_hora_extraordinaria_al50 = "";
                    cont_exts++;
                }
                if (numero_horas3 == "0")
                {
                    hora_extraordinaria_festivo = "";
                    porcentaje_hora_extraordinaria_festivo = "";
                    cont_exts++;
                }
                if (numero_horas == "0" && numero_horas2 == "0" && numero_horas3 == "0")
                    max_total_extras = "";
                if (cont_exts == 3)
                    max_total_extras = "";

                // Working copy of the Ley 19933 amount. In the non-school layout it is emptied
                // before its cell is added, so that amount column shows nothing on the overtime
                // row.
                string ley1993 = ley19933;
                // Non-school layout: the first overtime tier takes 1+3+2+1 columns and the emptied
                // ley1993 cell fills the remaining 1+2+1, making 11. The deductions half then
                // shows the AFP contribution.
                if (haberes_colegio != "1")
                {
                    if (ley19933 == "0" || haberes_colegio != "1")
                    {
                        ley1993 = "";

                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));

                        iTextTable_tabla.AddCell(cell_config_titulo(hora_extraordinaria_al25, 3, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(porcentaje_hora_extraordinaria_al25, 2, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    }
                    else
                    {
                        ley1993= "";
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config_titulo("", 4, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                        max_total_extras = "";
                        max_total_extras2 = "";
                    }
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(ley1993), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    
                    // Deductions half of this row: "Cotización AFP:" and the AFP contribution
                    // amount, 3+1+1+1+2+1 = 9 columns. The same nine cells end every branch of
                    // this block.
                    iTextTable_tabla.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    
                    // School layout with opcion S1, S2, L1, L2, E1 or E2 merges Ley 19933 and Ley
                    // 19410 into one "Bonificación Ley 19410/19933" row. Example: 12000 + 8000
                    // prints 20000 under that label. Any other opcion, such as S3 or L3, leaves
                    // the left half of this row blank.
                    if (opcion == "S1" || opcion == "S2" || opcion == "L1" || opcion == "L2" || opcion == "E1" || opcion == "E2")
                    {
                        // Convert.ToInt64 throws FormatException on empty or non-numeric text,
                        // which ends in the catch. Both amounts must therefore be plain integer
                        // strings for these options.
                        Int64 suma199=  System.Convert.ToInt64(ley19933) + System.Convert.ToInt64(ley19410);
                        // Emptying ley19410 and its label keeps the amount from printing twice.
                        // The value is now "" rather than "0", so the Ley 19410 test below takes
                        // its else branch and prints an empty label and amount.
                        ley19410 = "";
                        string suma19=suma199.ToString();
                        labelley19410 = "";
                        string lbl_ley1911 = "Bonificación Ley 19410/19933 : ";
                        // The label disappears when the formatted sum reads "0"; the formatted
                        // figure cell is still added.
                        if ( format_numero(suma19) == "0" )
                            lbl_ley1911="";
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config_titulo(lbl_ley1911, 5, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(format_numero(suma19), 2, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                        iTextTable_tabla.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                    }
                    else
                    {
                        // Other school opcion codes get a blank 11-column left half, followed by
                        // the usual AFP contribution on the right.
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config_titulo(" ", 5, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                        iTextTable_tabla.AddCell(cell_config_titulo("Cotización AFP:", 3, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_afp), 2, 1, 0, 0, 0, 0));
                        iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    }
                }

                // Second overtime tier, for non-school slips or for school slips whose Ley 19410
                // amount is exactly "0". Otherwise the school slip shows labelley19410 with the
                // 19410 amount, and the overtime total label and value are cleared. On the
                // overtime path ley19410 is emptied, so the amount cell added next stays blank.
                if (ley19410 == "0" || haberes_colegio != "1")
                {
                    ley19410 = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(hora_extraordinaria_al50, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(porcentaje_hora_extraordinaria_al50, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    ley19410 = "";
                }
                else
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(labelley19410, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    max_total_extras = "";
                    max_total_extras2 = "";
                }
                // These two cells and the one after the cuenta2_afp test close the earnings half:
                // 7 + 1 + 2 + 1 = 11 columns.
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(ley19410), 2, 1, 0, 0, 0, 0));
                // Savings in the second AFP account appear in the deductions half only when
                // cuenta2_afp is neither empty nor "0". Despite their indentation, the five cells
                // that follow run in every case, which keeps this row at 20 columns.
                String lbl4 = "", val4 = "";
                if (cuenta2_afp != "" && cuenta2_afp != "0")
                {
                    lbl4 = "Ahorro Voluntario(Cuenta2 AFP):";
                    val4 = format_numero(cuenta2_afp);
                }else
                    {
                        lbl4 = "";
                        val4 = "";
                    }
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl4, 5, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(val4, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
               
                // *********inicio ley 19464
                if (ley19464 == "0" || haberes_colegio != "1")
                {
                    // Holiday overtime tier, used for non-school slips or when the school slip's
                    // Ley 19464 amount is exactly "0". Emptying ley19464 leaves the amount cell
                    // added further down blank.
                    ley19464 = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(hora_extraordinaria_festivo, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(porcentaje_hora_extraordinaria_festivo, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                }
                else
                {
                    // School slip with a Ley 19464 amount: the label is kept unless the formatted
                    // amount reads "0". The overtime total label and value are cleared, so no
                    // total prints from this point.
                    string labelley19464 = "Ley 19464";
                    if (format_numero(ley19464) == "0")
                        labelley19464 = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(labelley19464, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    max_total_extras = "";
                    max_total_extras2 = "";
                }
                // The two voluntary savings inputs share the same label text. apv prints in this
                // row's deductions half, and ahorro_voluntario2 prints much lower, just above the
                // signature lines. Each is blanked when it is "0" or empty. apv also feeds the net
                // amount when flag_alcance_liquido is "S".
                String lbl3 = "", val3 = "";
                String lbl5 = "", val5 = "";
                if (apv != "0" && apv!="")
                {
                    lbl3 = "Ahorro Previsional Voluntario (APV):";
                    val3 = format_numero(apv);
                }
                else
                {
                    lbl3 = "";
                    val3 = "";
                }
                if (ahorro_voluntario2 != "0" && ahorro_voluntario2 != "")
                {
                    lbl5 = "Ahorro Previsional Voluntario (APV):";
                    val5 = format_numero(ahorro_voluntario2);
                }
                else
                {
                    lbl5 = "";
                    val5 = "";
                }
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(ley19464), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl3, 6, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(val3, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                
                //*********fin ley 19464
                if (haberes_colegio != "1")
                {
                    // Non-school: the overtime total label and the formatted total. In both
                    // layouts the deductions half shows the worker's heavy-work contribution only
                    // when monto_trabajo_pesado_trab is neither empty nor "0".
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(max_total_extras, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    max_total_extras = "";
                    String lbl = "", val = "";
                    if (monto_trabajo_pesado_trab != ""  && monto_trabajo_pesado_trab != "0")
                    {
                        lbl = "Trabajo Pesado:";
                        val = format_numero(monto_trabajo_pesado_trab);
                    }
                    else
                    {
                        lbl = "";
                        val = "";
                    }
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(max_total_extras2, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(val, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {   
                    // School slip: the professional recognition allowance takes the place of the
                    // overtime total. Its label is dropped when the trimmed formatted amount is
                    // "0".
                    string bonoreconocimiento = "Asignación Reconocimiento Profesional";
                    if (format_numero(bono_rec_prof).Trim() == "0")
                        bonoreconocimiento = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(bonoreconocimiento, 5, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    max_total_extras = "";
                    String lbl = "", val = "";
                    if (monto_trabajo_pesado_trab != "" && monto_trabajo_pesado_trab != "0")
                    {
                        lbl = "Trabajo Pesado:";
                        val = format_numero(monto_trabajo_pesado_trab);
                    }
                    else
                    {
                        lbl = "";
                        val = "";
                    }
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(bono_rec_prof), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(val, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Each of the two sales lines shows a label, the commission rate as a percentage
                // and the sale amount. A sale of exactly "0" blanks all three strings before they
                // are placed. The rates are built with transformar_porcentaje and
                // convertir_decimal2, as for overtime.
                string ventas1 = "Ventas1:";
                String ventas2 = "Ventas2:";
                String comision11 = convertir_decimal2(transformar_porcentaje(comision1)) + "%";
                String comision22 = convertir_decimal2(transformar_porcentaje(comision2)) + "%";

                if (venta1 == "0")
                {
                    venta1 = "";
                    ventas1 = "";
                    comision11 = "";
                }
                if (venta2 == "0")
                {
                    venta2 = "";
                    ventas2 = "";
                    comision22 = "";
                }

               
                // Non-school: the first sales line on the left. School: the "Desempeño Difícil"
                // allowance, with its label hidden when the formatted amount is "0". In both
                // layouts the right half carries the Isapre name across 2+3+1+2+1 columns.
                if (haberes_colegio != "1")
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(ventas1, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(comision11, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(venta1), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("Isapre:", 2, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(isapre, 3, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                }
                else
                {
                    string bonus_difi = "Desempeño Difícil";
                    if (format_numero(des_dificil) == "0")
                        bonus_difi = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(bonus_difi, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(des_dificil), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("Isapre:", 2, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(isapre, 3, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                }
                // For FONASA members (isapre contains "fonasa" in any letter case), two values are
                // read through valor_previred under the keys "campo70" and "campo90". Only when
                // both are above zero does campo70 replace cotizacion_obligatoria as the health
                // amount shown, and campo90 gets its own caja row further down.
                String lbl6 = "Caja de Compensación:",cajacompe_700="", cajacompe_9000="";
                if (isapre.ToLower().IndexOf("fonasa") != -1)
                {
                    cajacompe_700 = valor_previred("campo70", empresa, ano, periodo, trabajador);
                    cajacompe_9000 = valor_previred("campo90", empresa, ano, periodo, trabajador);
                    if (Lng(cajacompe_700) > 0 && Lng(cajacompe_9000) > 0 )
                    {
                        // Reassigning the parameter changes only what this method prints: the 7%
                        // row below shows the campo70 amount.
                        cotizacion_obligatoria = cajacompe_700;
                    }
                }
                // Default labels for the health rows. The FONASA branch below replaces them
                // according to the period and empties the agreed-plan fields.
                String lbl7 = "7% Obligatorio:",lbl8="Cotización Pactado: ", lbl9="Diferencia Isapre:";
                // Same condition as the extra caja row further down. Clearing lbl8, lbl9,
                // cotizacion_pactada_salud and cotizacion_isapre_pactada leaves the agreed-plan
                // row blank and the Diferencia Isapre label empty on this path.
                if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(cajacompe_700) > 0 && Lng(cajacompe_9000) > 0)
                {
                    Int64 anoperiodo1 = 0;
                    lbl8 = "";
                    cotizacion_pactada_salud = "";
                    cotizacion_isapre_pactada = "";
                    lbl9 = "";
                    // Year and month are combined into one sortable number: ano "2021" and periodo
                    // "5" give 2021*100 + 5 = 202105. The comparisons that follow assume periodo
                    // is a month from 1 to 12.
                    anoperiodo1 = Lng(ano)*100+Lng(periodo);
                    // From 202012 to 202201 the labels read 3,9% / 3,1%. Before 202012 they read
                    // 6,4% / 0,6%. From 202202 to 202212 the third test gives 0,55% / 6,45%.
                    // Example: 202105 takes the first pair. For any year after 2022, none of the
                    // three tests match and the default "7% Obligatorio:" and "Caja de
                    // Compensación:" labels remain.
                    if (anoperiodo1 >= 202012 && anoperiodo1 <202202)
                    {
                        lbl7 = "3,9% FONASA";
                        lbl6 ="CAJA COMPENSACION 3,1%";
                    }
                    if (anoperiodo1 < 202012)
                    {
                        lbl7 = "6,4% FONASA";
                        lbl6 = "CAJA COMPENSACION 0,6%";
                    }
                    if (Lng(periodo) >= 2 && Lng(ano) == 2022)
                    {
                        lbl7 = "0,55% FONASA";
                        lbl6 = "CAJA COMPENSACION 6,45%";
                    }
                }
                
                // Non-school: the second sales line. School: "Complemento de Zona" from zona15.
                // The deductions half shows lbl7 with cotizacion_obligatoria, which may by now
                // hold the campo70 value.
                if (haberes_colegio != "1")
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(ventas2, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(comision22, 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(venta2), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl7, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config( " ", 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_obligatoria), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    string descempe = "Complemento de Zona";
                    if (format_numero(zona15) == "0")
                        descempe = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(descempe, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(zona15), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl7, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_obligatoria), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Extra row only on the FONASA-with-caja path: a blank earnings half, then the
                // caja label with the campo90 amount across 3+3+2+1 columns.
                if (isapre.ToLower().IndexOf("fonasa") != -1 && Lng(cajacompe_700) > 0 && Lng(cajacompe_9000)>0)
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo("", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl6, 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(cajacompe_9000), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Commission total row for non-school slips. A total of exactly "0" blanks both
                // the label and the value.
                String lbl10 = "Comisión Venta: ";
                if (total_comision == "0")
                {
                    lbl10 = "";
                    total_comision = "";
                }
                if (haberes_colegio != "1")
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl10, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(total_comision), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl8, 4, 1, 0, 0, 0, 0));
                    // The UF column of the agreed-plan row shows cotizacion_pactada_salud, with
                    // "." turned into "," and " UF" appended, only when all of these hold: a
                    // 30-day month, a non-empty Isapre other than FONASA or "sin", and an agreed
                    // amount different from the 7% amount. In every other case the UF figure comes
                    // from valor_previred key "campo79" and is left blank when that value is
                    // exactly "0".
                    if (dias_trabajados == "30" && isapre.ToLower().IndexOf("fonasa") == -1 && isapre!="" && isapre.ToLower().Trim()!="sin" && cotizacion_isapre_pactada!=cotizacion_obligatoria)
                    {
                        // An agreed value of "" or "0" leaves the two columns blank, so no bare "
                        // UF" is printed.
                        if (cotizacion_pactada_salud == "" || cotizacion_pactada_salud=="0")
                            iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                        else
                            iTextTable_tabla.AddCell(cell_config(cotizacion_pactada_salud.Replace(".",",") + " UF", 2, 1, 0, 0, 0, 0));
                    }
                    else
                    {
                        string val_previred = valor_previred("campo79", empresa, ano, periodo, trabajador);
                        if (val_previred == "0")
                            iTextTable_tabla.AddCell(cell_config("", 2, 1, 0, 0, 0, 0));
                        else
                            iTextTable_tabla.AddCell(cell_config(val_previred + " UF", 2, 1, 0, 0, 0, 0));
                    }
                    // The peso amount of the agreed plan follows in its own two columns, whichever
                    // UF source was used.
                    iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_isapre_pactada), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // School: years-of-service allowance, with its label hidden when the formatted
                    // amount is "0". On this side the agreed-plan row has a blank in place of the
                    // UF column.
                    string antig = "Asignación Años de Servicio";
                    if (format_numero(bono_anos) == "0")
                        antig = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(antig, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(bono_anos), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl8, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_isapre_pactada), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Semana corrida (non-school) gets its label only when the amount is neither "0"
                // nor empty. The amount cell is added regardless.
                string lbl11 = "";
                if (semana_corrida != "0" && semana_corrida != "")
                {
                    
                    lbl11 = "Semana Corrida";
                    
                }
                if (haberes_colegio != "1")
                {
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl11, 7, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(semana_corrida), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl9, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(diferencia_isapre), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                else
                {
                    // School: Ley 19933 appears here only for opcion codes whose second character
                    // is "3". For other codes both the label and the amount are emptied, and the
                    // S/L/E 1–2 options already showed the amount merged above. Diferencia Isapre
                    // fills the deductions half in both layouts.
                    string lbl_ley = "Ley 19933";
                    if (opcion.Substring(1,1) != "3")
                    {
                        lbl_ley = "";
                        ley19933 = "";
                    }
                    if (format_numero(ley19933) == "0")
                        lbl_ley = "";
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl_ley, 7, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(ley19933), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                    iTextTable_tabla.AddCell(cell_config_titulo(lbl9, 4, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(format_numero(diferencia_isapre), 2, 1, 0, 0, 0, 0));
                    iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                }
                // Only the first three extra taxable amounts are blanked when exactly "0";
                // valor_otro4 to valor_otro6 go to format_numero unchanged.
                if (valor_otro1 == "0")
                    valor_otro1 = "";

                if (valor_otro2 == "0")
                    valor_otro2 = "";

                if (valor_otro3 == "0")
                    valor_otro3 = "";

                
                
                // Six rows of extra taxable items run on the left, each with a label from
                // validar_blanco(name, value) and the formatted value. Opposite them on the right:
                // Base AFC, the worker's AFC contribution, Total Previsión, a "Días no Trabajados"
                // heading, the vacation days with their note, and a blank.
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible1, valor_otro1), 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro1), 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Base AFC:", 3, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(base_afc), 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible2, valor_otro2), 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro2), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Cotización AFC Trabajador:", 5, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(cotizacion_afc), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible3, valor_otro3), 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro3), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Total Previsión:", 5, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(total_prevision), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible4, valor_otro4), 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro4), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                // Heading for the days-not-worked block. The vacation, Licencia and Faltas rows
                // below each put the day count over 4 columns and the matching glosa over 2.
                iTextTable_tabla.AddCell(cell_config_titulo("Días no Trabajados ", 4, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible5, valor_otro5), 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro5), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Vacación:", 2, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(dias_vacacion), 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(glosa_vacacion, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(validar_blanco(otro_imponible6, valor_otro6), 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otro6), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 2, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config("", 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // Atraso is listed on the earnings side. Exactly "0" blanks both the label and the
                // amount. The right half shows the Licencia days and glosa.
                string lbl12 = "Atraso:";
                if (atraso == "0")
                {
                    atraso = "";
                    lbl12 = "";
                }
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl12, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(atraso), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Licencia:", 2, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(dias_licencia), 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(glosa_licencia, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                
                // Utilidades row; exactly "0" blanks it. The right half shows the Faltas days and
                // glosa.
                string lbl13 = "Utilidades:";
                if (utilidades == "0")
                {
                    utilidades = "";
                    lbl13 = "";
                }
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl13, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(utilidades), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Faltas:", 2, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(dias_falta), 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(glosa_falta, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // The Gratificación label is hidden when the formatted amount reads "0", but the
                // amount cell still prints. The right half is a spacer.
                string lbl14 = "Gratificación";
                if (format_numero(gratificacion) == "0")
                    lbl14 = "";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl14, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(gratificacion), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("  ", 2, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config("  ", 4, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                // Total Imponible, then Cargas with the count over 2 columns and total_cargas as
                // the amount, beside Base Tributable on the right.
                iTextTable_tabla.AddCell(cell_config_titulo("Total Imponible:", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(total_imponible), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 2, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Cargas:", 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(numero_cargas, 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(total_cargas), 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo("Base Tributable:", 3, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(base_tributable), 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                // Retroactive and maternal allowance rows: a value of exactly "0" replaces the
                // label with two spaces, while format_numero of the value still prints. Their
                // right halves are spacers.
                string lbl15 = "Cargas retroactivas";
                if (cargas_retroactivas == "0")
                    lbl15 = "  ";

                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl15, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(cargas_retroactivas), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                string lbl16 = "Cargas Maternales";
                if (nro_cargas_maternales == "0")
                    lbl16 = "  ";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl16, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(nro_cargas_maternales), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // Asignación Movilización on the left sits beside Impuestos on the right. Each
                // label becomes two spaces when its own amount is "0".
                string lbl17 = "Asignación Movilización:";
                string lbl18 = "Impuestos:";
                if (bono_moviliacion == "0")
                    lbl17 = "  ";
                if (impuesto == "0")
                    lbl18 = "  ";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl17, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(bono_moviliacion), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));

                
                iTextTable_tabla.AddCell(cell_config_titulo(lbl18, 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(impuesto), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                string lbl19 = "Asignación Colación:";
                if (bono_colacion == "0")
                    lbl19 = "  ";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl19, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(bono_colacion), 2, 1, 0, 0, 0, 0));
                // The advance is shown as a deduction here, and its label is blanked when it is
                // "0". The net amount below adds anticipo back in.
                string lbl20 = "Anticipo:";
                if (anticipo == "0")
                    lbl20 = "";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl20, 3, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(anticipo), 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                // Three free-text bonus rows (otro_bono1–3 with their values) face Seguro CCAF and
                // the first two free-text discounts. These labels are printed as given, with no
                // zero check.
                iTextTable_tabla.AddCell(cell_config_titulo(otro_bono1, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_bono1), 2, 1, 0, 0, 0, 0));
                string lbl21 = "Seguro CCAF:";
                if (seguro_ccaf == "0")
                    lbl21 = "";
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl21, 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(seguro_ccaf), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otro_bono2, 4, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_bono2), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otros_descuento1, 5, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otros_descuento1), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otro_bono3, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_bono3), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otros_descuento2, 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otros_descuento2), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                // TOTAL HABERES over 3 columns faces the company loan. The loan label includes
                // cuota_prestamo_empresa and is blanked when prestamo_empresa is "0".
                iTextTable_tabla.AddCell(cell_config_titulo("TOTAL HABERES:", 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config("  ", 2, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo2_2(format_numero(total_haber), 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                string lbl22 = "Prestamo Empresa " + cuota_prestamo_empresa;
                if (prestamo_empresa == "0")
                    lbl22 = "";
                iTextTable_tabla.AddCell(cell_config_titulo(lbl22, 4, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(prestamo_empresa), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config2("  ", 9, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otros_descuento3, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otros_descuento3), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                // The receipt statement is split over three 9-column cells on the earnings side,
                // one per row, while discounts 3 to 5 fill the deductions side.
                iTextTable_tabla.AddCell(cell_config2("Certifico que he recibido conforme y no tengo cargos ni", 9, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otros_descuento4, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otros_descuento4), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2("cobro alguno posterior que hacer, por ninguno de los ", 9, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(otros_descuento5, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(valor_otros_descuento5), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2("conceptos comprometidos en ella. ", 9, 1, 0, 0, 0, 0));
                // CCAF loan, with its instalment text in the label. "0" blanks both the label and
                // the amount.
                string lbl23 = "Prestamo CCAF: " + cuota_prestamo;
                if (prestamos == "0")
                {
                    lbl23 = "";
                    prestamos = "";
                }
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(lbl23, 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(prestamos), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2("  ", 9, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // The "Ahorro CCAF / Leasing" label appears only when dividendo_habitacional is
                // neither empty nor "0"; the amount cell is added regardless.
                string lbl24 = "";
                if (dividendo_habitacional != "" && dividendo_habitacional != "0")
                {
                    lbl24 = "Ahorro CCAF / Leasing";
                }
                iTextTable_tabla.AddCell(cell_config_titulo(lbl24, 6, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(format_numero(dividendo_habitacional), 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2("  ", 9, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                // Second APV row, using lbl5 and val5 built from ahorro_voluntario2 earlier. It is
                // empty when that input is "0" or empty.
                iTextTable_tabla.AddCell(cell_config_titulo(lbl5, 6, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(val5, 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config("", 1, 1, 0, 1, 0, 0));
                // Signature lines. The worker line and caption always print. opcion codes whose
                // second character is "1" drop the employer line and caption.
                String linea1 = "______________";
                String linea2 = "______________";
                String firma_em = "FIRMA EMPLEADOR";
                String firma_trab = "FIRMA TRABAJADOR";
                if (opcion.Substring(1, 1) == "1")
                {
                    linea2 = "";
                    firma_em = "";
                }
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2(linea1, 7, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 2, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo3_1(firma_trab, 7, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                // TOTAL DESCUENTO sits beside the worker signature block. Each summary figure uses
                // cell_config_titulo2_2 over 3 columns.
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo3("TOTAL DESCUENTO", 4, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo2_2(format_numero(total_debes), 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config_titulo3(" ", 7, 1, 0, 0, 0, 0));
                // Net amount = total_haber − total_debes + anticipo + diferencia_isapre, all read
                // with Convert.ToInt64, so each must be plain integer text. Example: 900000 −
                // 200000 + 100000 + 5000 = 805000.
                Int64 alcance_liquido = 0;
                alcance_liquido = System.Convert.ToInt64(total_haber) - System.Convert.ToInt64(total_debes) + System.Convert.ToInt64(anticipo) + System.Convert.ToInt64(diferencia_isapre);
                // When the class flag is "S", apv and cuenta2_afp are added on top: 805000 + 30000
                // + 0 = 835000.
                if (flag_alcance_liquido == "S")
                    alcance_liquido=alcance_liquido+Lng(apv) + Lng(cuenta2_afp);
                // S3 and L3 take diferencia_isapre back out, so 805000 becomes 800000 in the
                // example.
                if (opcion == "S3" || opcion == "L3")
                    alcance_liquido -= System.Convert.ToInt64(diferencia_isapre);
                if (opcion == "E1" || opcion == "E2")
                    alcance_liquido = alcance_liquido - Lng(anticipo);
                // For E1 and E2 the computed figure is replaced by total_a_pagar, so ALCANCE
                // LIQUIDO and TOTAL A PAGAR print the same number.
                if (opcion == "E1" || opcion == "E2")
                    alcance_liquido = Lng(total_a_pagar);
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo3("ALCANCE LIQUIDO", 4, 1, 0, 0, 1, 0));
                // The Int64 result is turned back into a string before format_numero. TOTAL A
                // PAGAR below prints total_a_pagar as received, so the two figures can differ
                // except for E1 and E2.
                iTextTable_tabla.AddCell(cell_config_titulo2_2(format_numero(alcance_liquido.ToString()), 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));

                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config2(linea2, 7, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 0));

                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo3("TOTAL A PAGAR", 4, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config_titulo2_2(format_numero(total_a_pagar), 3, 1, 0, 0, 1, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 1, 0));
                // total_a_pagar, not the computed net, is turned into words by
                // NumeroaLetra.enletras and printed later as "SON: … PESOS".
                NumeroaLetra convierte_numero_letra = new NumeroaLetra();
                string num_letrasueldo = convierte_numero_letra.enletras(total_a_pagar);
                convierte_numero_letra = null;
                // The employer signature caption (empty for "1" options) is followed by nine
                // single-column cells that close the row at 20 columns.
                iTextTable_tabla.AddCell(cell_config(" ", 3, 1, 1, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config_titulo3_1(firma_em, 7, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 0));
                // The amount in words spans 16 columns after four blank single cells. The final
                // row is a 7 + 12 + 1 blank strip.
                iTextTable_tabla.AddCell(cell_config_titulo3("SON: " + num_letrasueldo + " PESOS", 16, 1, 0, 1, 0, 0));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 1, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config_titulo3(" ", 12, 1, 0, 0, 0, 1));
                iTextTable_tabla.AddCell(cell_config(" ", 1, 1, 0, 1, 0, 1));
                // The body table reaches doc only here, in one Add. The header and title tables
                // were added earlier.
                doc.Add(iTextTable_tabla);
            }
            catch (Exception e)
            {
                // Closes the class connection oconn, then rethrows with the RUT, check digit, the
                // class's worker email and strmsglogo in front of the original message. The
                // original exception is carried only as text and is not attached as the inner
                // exception.
                oconn.Close();
                throw new Exception(rut + "-" + dvr + " Email:  " + email_trabajador + "  Error al crear pdf. " + strmsglogo + " " + e.Message);
            }
        } //*************FIN  
    }
}
