/*
 * Writes payroll slips from an OLE DB database into one PDF with iTextSharp, one page per matching
 * Liquidacion row. The constructor opens the connection that every query shares. A caller may set
 * the filter fields strtrabajador_rut and str_covid, then calls Imprimir, which clears older
 * Liquidacion_ PDFs from the output folder, reads the company row, runs a filtered outer query
 * and, for each of its rows, a one-row detail query joined with trabajador, afp and isapre. Each
 * detail row's columns are read as text and handed to Pdf or Pdf_covid according to its covid
 * column, after the logo path and isapre name are looked up through the helpers below. Imprimir
 * closes the connection when it ends, so an instance serves a single call. The static cell helpers
 * build borderless or ruled table cells with fixed Helvetica fonts, printing a lone 0 as blank.
 */
using System;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Data.OleDb;
using System.Globalization;


namespace drasario
{
    public partial class ImprimeLiquidacion
    {
        /// <summary>
        /// Opened by the constructor and used by every query in the class; Imprimir closes it at
        /// its end and in its catch block.
        /// </summary>
        public OleDbConnection oconn = null;
        public OleDbTransaction otrans = null;
        public String flag_alcance_liquido = "";
        /// <summary>
        /// Name of the generated PDF, which Imprimir returns; it is set only when Imprimir builds
        /// the name itself, so with an explicit ruta_archivo it keeps its earlier value.
        /// </summary>
        public String archivo_salida = "";
        /// <summary>
        /// Folder holding the company logos; Imprimir copies its ruta_logo argument here before
        /// buscar_logo_email reads it.
        /// </summary>
        public String ruta_logos = "";
        /// <summary>
        /// Cleared by buscar_logo_email and buscar_email and set from each detail row in Imprimir,
        /// so after a call it holds the address of the last row read.
        /// </summary>
        public String email_trabajador = "";
        /// <summary>
        /// Full logo path built by buscar_logo_email as ruta_logos, a backslash and the company rut
        /// with a .bmp suffix; empty when no company row matched.
        /// </summary>
        public String ruta_logos_email = "";
        public String logo_extension = "gif";
        /// <summary>
        /// Message naming a missing logo file; buscar_logo_email writes it but never clears it, so
        /// it can outlive the case that set it.
        /// </summary>
        public String strmsglogo = "";
        /// <summary>
        /// Full path of the output file: the caller's ruta_archivo, or the output folder plus
        /// archivo_salida.
        /// </summary>
        public String ruta_pdf = "";
        public String ruta_pdf2 = "";
        /// <summary>
        /// The company fields below are filled from the empresa row in Imprimir; when no row
        /// matches they keep whatever they held before.
        /// </summary>
        public String nombre_empresa = "";
        /// <summary>
        /// After the company query this is the rut passed through format_numero, then a hyphen and
        /// dv_empresa.
        /// </summary>
        public String rut_empresa = "";
        public String dv_empresa = "";
        public String direccion_empresa = "";
        public String comuna_empresa = "";
        /// <summary>
        /// Becomes the printed contact line in Imprimir: the word Teléfono before the number,
        /// followed by Cel and the fax column when that column is not empty.
        /// </summary>
        public String telefono_empresa = "";
        public String fax_empresa = "";
        /// <summary>
        /// Covid filter for both queries: S keeps rows with l.covid=1, N keeps rows whose l.covid
        /// is an empty string, and any other value adds no condition.
        /// </summary>
        public String str_covid = "";
        /// <summary>
        /// Copy of the connection string passed to the constructor.
        /// </summary>
        public String global_conexion = "";
        /// <summary>
        /// Optional rut filter set by the caller; when not empty, Imprimir also drops the period
        /// filter so the search covers every period of the chosen year.
        /// </summary>
        public String strtrabajador_rut = "";

        

        /// <summary>
        /// Opens the connection at once, so a bad connection string or an unreachable database
        /// throws here rather than in Imprimir.
        /// </summary>
        public ImprimeLiquidacion( string strconexion )
        {
            global_conexion = strconexion;
            oconn = new OleDbConnection(strconexion);
            oconn.Open();
        }

        /// <summary>
        /// Turns text into a whole number, returning 0 for the literal null and for any text
        /// Convert.ToInt64 rejects. Commas become dots first, so 12,5 turns into 12.5, which still
        /// fails to parse and gives 0, while 12345 gives 12345. A null argument is not caught,
        /// since Replace runs before the try.
        /// </summary>
        public Int64 Lng( string dato )
        {

         dato = dato.Replace(",", ".");   
         Int64 no = 0;

         if ( dato == "null" )
          no = 0;
         else
         {
          try 
          {
           no = System.Convert.ToInt64(dato);
          }
          catch (Exception e)
          {
           no = 0;
          }
         }
         return no;
        }

        public void Borrar_Archivos(String path, String timestamp)
        {

         // Keeps the first eight characters of the timestamp, the yyyyMMdd part of the value
         // Imprimir passes, so files are compared by day only.
         timestamp = timestamp.Substring(0, 8);

         DirectoryInfo dir = new DirectoryInfo(path);
         Console.WriteLine("No search pattern returns:");
         // Deletes each file whose name contains both pdf and Liquidacion_ and whose first eight
         // characters, once Liquidacion_ is removed, are numeric and smaller than the timestamp's.
         // A file from the same day gives a difference of 0 and stays.
         foreach (FileInfo fi in dir.GetFiles())
         {

          String str_nombre = fi.Name;
          if ( str_nombre.IndexOf("pdf") >= 0 && str_nombre.IndexOf("Liquidacion_") >= 0 )
          {
           String strfecha = str_nombre.Replace("Liquidacion_", "");
           // A name shorter than eight characters once Liquidacion_ is removed makes Substring
           // throw, which ends the whole cleanup.
           strfecha        = strfecha.Substring(0,8);
           if (IsNumeric(strfecha))
           {
            Int64 fecha_hoy = Lng(timestamp);
            Int64 fecha_archivo = Lng(strfecha);
            // Both values are yyyyMMdd numbers, so a plain subtraction orders them: any file day
            // that sorts earlier gives a positive difference.
            Int64 diferencia = (fecha_hoy-fecha_archivo);
            if ( diferencia > 0 )
            {
             File.Delete(path + "//" + str_nombre);
            }
           }
          }
         }
        }

        /// <summary>
        /// Builds the PDF of payslips and returns archivo_salida. opcion decides whether the logo
        /// is used, ruta_liquidacion is the output folder, and ruta_archivo overrides the generated
        /// path when not empty. The empresa, year, period, worker, cost centre and name arguments
        /// narrow the outer query, and each empty one adds no condition. A failure in a detail
        /// query closes the connection and the file and rethrows; the company lookup and the outer
        /// query sit outside that try.
        /// </summary>
        public string Imprimir(string opcion, string empresa_trabajador, string trabajador, string ano_trabajador, string periodo_trabajador, 
         string ruta_liquidacion, string ruta_logo, string nombre_bus, string centro_costo_bus, string ruta_archivo)
      {

          string no_trabajador = trabajador;
          int no = 0;
          PdfWriter writer = null;
          Image gif = null;
          Document document = new Document();
          ruta_pdf = "";
          ruta_pdf2 = "";

          string st_periodof = ano_trabajador + "-" + periodo_trabajador;
          string st_fechaactual = "";

          string st_fechaactual2 = "";

          st_fechaactual = System.DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
          // st_fechaactual2 is the 14-digit stamp used both for the cleanup and for the file name.
          st_fechaactual2 = System.DateTime.Now.ToString("yyyyMMddHHmmss");

          st_fechaactual = st_fechaactual.Replace(":", "").Replace("-", "").Replace("/", "").Replace(" ", "");
          st_fechaactual = st_fechaactual.Substring(0, 14);

          // Cleanup runs before the new file exists and compares by day only, so payslip files
          // from earlier days go, while those from today, including this run's, are kept.
          Borrar_Archivos(ruta_liquidacion, st_fechaactual2);

          if ( ruta_archivo.Length == 0 )
          {
            // The generated name carries the seconds-resolution stamp and rut_empresa as it stands
            // now; the company query that refreshes rut_empresa runs further down, so the name
            // takes the value left by the caller or by an earlier call.
            archivo_salida = "Liquidacion_" + st_fechaactual2 + "_" + rut_empresa + ".pdf";
            ruta_pdf = ruta_liquidacion + "\\" + archivo_salida;
          }
          else
          {
           ruta_pdf = ruta_archivo;
          }

          // An existing file at the target path is removed first; a file held open elsewhere makes
          // this throw before any PDF work starts.
          if (File.Exists(ruta_pdf))
           File.Delete(ruta_pdf);
            
          // The stream is opened without sharing and stays open until document.Close ends the
          // writer, or until the catch block closes it.
          FileStream file = new FileStream(ruta_pdf, FileMode.Create, FileAccess.Write, FileShare.None);
          // The writer must be bound to the document before Open so that the pages added later are
          // written to this stream.
          writer = PdfWriter.GetInstance(document, file);

          document.AddTitle("Liquidacion");
          document.AddSubject("This is an Example 4 of Chapter 1 of Book 'iText in Action'");
          document.AddKeywords("Metadata, iTextSharp 5.4.4, Chapter 1, Tutorial");
          document.AddCreator("iTextSharp 5.4.4");
          document.AddAuthor("Juan Ejemplo");
          document.AddHeader("Nothing", "No Header");


          // From here on the document takes content; the metadata above is set before this point.
          document.Open();

          string ssql_empresa = " select * from empresa  where empresa = ?";
         
          OleDbCommand ocmd_empresa = new OleDbCommand(ssql_empresa, oconn);
          ocmd_empresa.Parameters.AddWithValue("@empresa", empresa_trabajador);
          // If several empresa rows match, the last one read sets the company fields; if none
          // match, the fields keep their earlier values.
          OleDbDataReader odr_empresa = ocmd_empresa.ExecuteReader();

          //Recocer datos empresa

          while (odr_empresa.Read())
          {
         
           rut_empresa = odr_empresa["rut"].ToString();
           dv_empresa = odr_empresa["dvr"].ToString();
           nombre_empresa = odr_empresa["razon_social"].ToString();
           direccion_empresa = odr_empresa["direccion"].ToString();
           comuna_empresa = odr_empresa["comuna"].ToString();
           telefono_empresa = odr_empresa["telefono1"].ToString();
           fax_empresa = odr_empresa["fax"].ToString();
           rut_empresa = format_numero(rut_empresa) + "-" + dv_empresa;

          }

          odr_empresa.Close();
          ocmd_empresa = null;
          odr_empresa = null;

          telefono_empresa = " Teléfono " + telefono_empresa;


          if ( fax_empresa != "" )
           telefono_empresa = telefono_empresa + " Cel " + fax_empresa;

          // The address line ends with the comuna, joined by a space.
          direccion_empresa = direccion_empresa + " " + comuna_empresa;

          Console.WriteLine("Conectado a la base de datos.");

          // A rut search replaces the period with the marker text l.periodo plus a trailing space.
          // The checks below compare against that exact string, space included, and it turns the
          // period clause into l.periodo=l.periodo, so every period of the year matches.
          if (strtrabajador_rut.Length != 0)
           periodo_trabajador = "l.periodo ";

          StringBuilder sql_liquidaciones = new StringBuilder();

          // The 1=1 condition lets every optional filter start with and, whichever of them are
          // present.
          sql_liquidaciones.Append(  " select * from Liquidacion l where 1=1  " );

          // OLE DB binds ? placeholders by position, not by parameter name, so each clause here
          // needs a parameter added below under the same condition and in the same order; a
          // mismatch shifts every later value onto the wrong column.
          if (empresa_trabajador.Length != 0)
           sql_liquidaciones.Append(" and l.empresa= ? ");
          if (ano_trabajador.Length != 0)
           sql_liquidaciones.Append(" and l.ano= ? ");
          // With the marker no placeholder is added, which matches the extra test on
          // periodo_trabajador when the parameters are added.
          if (periodo_trabajador.Length != 0)
           sql_liquidaciones.Append(periodo_trabajador == "l.periodo " ? " and l.periodo=l.periodo " : " and l.periodo= ? ");
          if (trabajador.Length != 0)
           sql_liquidaciones.Append(" and l.trabajador= ? ");
          if (centro_costo_bus.Length != 0)
           sql_liquidaciones.Append(" and l.centro_costo = ? ");
          if (strtrabajador_rut.Length != 0)
           sql_liquidaciones.Append(" and l.rut = ? ");
          // The name filter is a prefix match: a nombre_bus of Ana is bound as Ana%, so every name
          // starting with Ana matches.
          if (nombre_bus.Length != 0)
           sql_liquidaciones.Append(" and l.nombre like ?  ");
          if ( str_covid == "S" )
           sql_liquidaciones.Append(" and l.covid=1 ");
          if ( str_covid == "N" )
           sql_liquidaciones.Append(" and l.covid='' ");
          
          // Rows come out in name order, which is the page order of the PDF.
          sql_liquidaciones.Append(" order by l.nombre  " );

          string ssql = sql_liquidaciones.ToString();

          // The company command variable is reused for the outer query.
          ocmd_empresa = new OleDbCommand(ssql, oconn);
          if (empresa_trabajador.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@empresa", empresa_trabajador);
          if (ano_trabajador.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@ano", ano_trabajador);
          if (periodo_trabajador.Length != 0 && periodo_trabajador != "l.periodo ")
           ocmd_empresa.Parameters.AddWithValue("@periodo", periodo_trabajador);
          if (trabajador.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@trabajador", trabajador);
          if (centro_costo_bus.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@centro_costo", centro_costo_bus);
          if (strtrabajador_rut.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@rut", strtrabajador_rut);
          if (nombre_bus.Length != 0)
           ocmd_empresa.Parameters.AddWithValue("@nombre", nombre_bus + "%");
          // This outer reader stays open while each row's detail query runs on the same
          // connection.
          odr_empresa = ocmd_empresa.ExecuteReader();

          while (odr_empresa.Read())
          {
        
            // Each outer row replaces the worker code, so the detail query below looks up this
            // row's worker only.
            trabajador = odr_empresa["trabajador"].ToString();
            // The year, company and period of the outer row narrow the inner query the same way,
            // also when the caller left them empty or gave the any-period marker.
            ano_trabajador = odr_empresa["ano"].ToString();
            empresa_trabajador = odr_empresa["empresa"].ToString();
            periodo_trabajador = odr_empresa["periodo"].ToString();

            StringBuilder str_query = new StringBuilder();

            // top 1 limits each detail query to a single row, so each outer row yields at most one
            // page; a worker with no matching trabajador or afp row yields none.
            str_query.Append(" select top 1 l.isapre as codigo_isapre, t.email as email_trabajador,");
            str_query.Append(" t.fecha_contrato as fecha_contrato_f,");
            str_query.Append(" afp.nombre as afp_nombre,");
            str_query.Append(" isapre.nombre as isapre_nombre,");

            str_query.Append(" t.covid as scovid,");
            
            // The pension base is derived as contribution divided by rate, for example 11440 /
            // 0.1144 = 100000; a zero rate divides by Null, which gives Null instead of an error.
            // The health figure is the agreed contribution divided by uf.
            str_query.Append(" (l.cotizacion_afp/IIf(l.porcentaje_afp=0, Null, l.porcentaje_afp))  as base_afp2,");
            str_query.Append(" (l.cotizacion_isapre_pactada/l.uf)  as cotizacion_pactada_salud,");
            // The cost centre name is taken from the trabajador row with the same cost centre,
            // worker and company.
            str_query.Append(" ( select top 1 centro_costo_nombre from trabajador t where  l.centro_costo = t.centro_costo and l.trabajador = t.trabajador  and l.empresa = t.empresa) as centro_costo_nombre,");
            // l.* brings every Liquidacion column that the reading code below asks for by name; a
            // missing column makes the reader's indexer throw, which the catch turns into an
            // error.
            str_query.Append(" uf as uf_formato, l.*");
            str_query.Append(" from liquidacion l , trabajador t, afp , isapre " );
            str_query.Append(" where  l.trabajador = t.trabajador  and l.empresa = t.empresa and afp.afp=l.afp ");
            // The inner query filters by the year, company and period of the outer row.
            str_query.Append(" and   l.ano = ? and l.empresa= ? and l.periodo= " + (periodo_trabajador == "l.periodo " ? "l.periodo" : "?") + " ");

            // The optional filters repeat those of the outer query, and the parameters near the
            // end of the try follow them in the same order.
            if (trabajador.Length != 0)
             str_query.Append(" and l.trabajador= ? ");
            if (centro_costo_bus.Length != 0)
             str_query.Append(" and l.centro_costo = ? ");
            if (strtrabajador_rut.Length != 0)
             str_query.Append(" and l.rut = ? ");
            if (nombre_bus.Length != 0)
             str_query.Append(" and l.nombre like ?  ");
            if ( str_covid == "S" )
             str_query.Append(" and l.covid=1 ");
            if ( str_covid == "N" )
             str_query.Append(" and l.covid='' ");
            
            str_query.Append(" order by l.nombre  " );

         
            try
            {
                ssql = str_query.ToString();

                OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
                // Year, company and, unless the period is the marker, period are added first,
                // because their placeholders come first in the text.
                ocmd.Parameters.AddWithValue("@ano", ano_trabajador);
                ocmd.Parameters.AddWithValue("@empresa", empresa_trabajador);
                if (periodo_trabajador != "l.periodo ")
                 ocmd.Parameters.AddWithValue("@periodo", periodo_trabajador);
                if (trabajador.Length != 0)
                 ocmd.Parameters.AddWithValue("@trabajador", trabajador);
                if (centro_costo_bus.Length != 0)
                 ocmd.Parameters.AddWithValue("@centro_costo", centro_costo_bus);
                if (strtrabajador_rut.Length != 0)
                 ocmd.Parameters.AddWithValue("@rut", strtrabajador_rut);
                if (nombre_bus.Length != 0)
                 ocmd.Parameters.AddWithValue("@nombre", nombre_bus + "%");
                OleDbDataReader odr = ocmd.ExecuteReader();

                // Every column is kept as its ToString text, so a database null becomes an empty
                // string and numbers appear in the current culture's format.
                string no_prestamo_solidario = "";
                string no_fecha_contrato = "";
                string no_isapre_nombre = "";
                string no_nombre_afp = "";
                string no_cuenta_afp = "";
                string no_empresa = "";
                string no_periodo = "";
                string no_ano2 = "";
                string no_dias_trabajados = "";
                string no_dias_periodo = "";
                string no_sueldo_base = "";
                string no_sueldo = "";
                string no_numero_horas = "";
                string no_porcentaje_horas = "";
                string no_numero_horas2 = "";
                string no_porcentaje_horas2 = "";
                string no_numero_horas3 = "";
                string no_porcentaje_horas3 = "";
                string no_total_horas_extraordinarias = "";
                string no_gratificacion_porcentaje_sueldo = "";
                string no_gratificacion = "";
                string no_calculo_gratificacion = "";
                string no_venta1 = "";
                string no_comision1 = "";
                string no_venta2 = "";
                string no_comision2 = "";
                string no_total_comision = "";
                string no_otro_imponible1 = "";
                string no_atraso = "";
                string no_horas_atraso = "";
                string no_promedio_sueldo = "";
                string no_valor_otro1 = "";
                string no_otro_imponible2 = "";
                string no_valor_otro2 = "";
                string no_otro_imponible3 = "";
                string no_valor_otro3 = "";
                string no_otro_imponible4 = "";
                string no_valor_otro4 = "";
                string no_otro_imponible5 = "";
                string no_valor_otro5 = "";
                string no_otro_imponible6 = "";
                string no_valor_otro6 = "";
                string no_total_imponible = "";
                string no_numero_cargas = "";
                string no_bono_colacion = "";
                string no_bono_moviliacion = "";
                string no_otro_bono1 = "";
                string no_valor_bono1 = "";
                string no_otro_bono2 = "";
                string no_valor_bono2 = "";
                string no_otro_bono3 = "";
                string no_valor_bono3 = "";
                string no_total_haber = "";
                string no_afp_nombre = "";
                string no_porcentaje_afp = "";
                string no_cotizacion_afp = "";
                string no_porc_trabajo_pesado_emp = "";
                string no_porc_trabajo_pesado_trab = "";
                string no_monto_trabajo_pesado_emp = "";
                string no_monto_trabajo_pesado_trab = "";
                string no_cotizacion_afc = "";
                string no_codigo_isapre = "";
                string no_cotizacion_isapre_pactada = "";
                string no_salud_uf_pesos = "";
                string no_cotizacion_obligatoria = "";
                string no_diferencia_isapre = "";
                string no_total_prevision = "";
                string no_impuesto = "";
                string no_anticipo = "";
                string no_prestamo_empresa = "";
                string no_dividendo_habitacional = "";
                string no_prestamos = "";
                string no_seguro_ccaf = "";
                string no_otros_descuento1 = "";
                string no_valor_otros_descuento1 = "";
                string no_otros_descuento2 = "";
                string no_valor_otros_descuento2 = "";
                string no_otros_descuento3 = "";
                string no_valor_otros_descuento3 = "";
                string no_otros_descuento4 = "";
                string no_valor_otros_descuento4 = "";
                string no_otros_descuento5 = "";
                string no_valor_otros_descuento5 = "";
                string no_otros_descuento6 = "";
                string no_valor_otros_descuento6 = "";
                string no_otros_descuento7 = "";
                string no_valor_otros_descuento7 = "";
                string no_total_debes = "";
                string no_total_a_pagar = "";
                string no_base_imponible = "";
                string no_base_tributable_zona_extrema = "";
                string no_base_tributable = "";
                string no_base_afc = "";
                string no_uf = "";
                string no_utm = "";
                string no_cotizacion_afc_empleador = "";
                string no_porcentaje_afc = "";
                string no_porcentaje_afc_empleador = "";
                string no_cargo = "";
                string no_centro_costo_nombre = "";
                string no_ley_19933 = "";
                string no_ley_19410 = "";
                string no_ley_19464 = "";
                string no_bono_rec_prof = "";
                string no_des_dificil = "";
                string no_zona15 = "";
                string no_bono_anos = "";
                string no_horas_prof = "";
                string no_valor_horas_prof = "";
                string no_haberes_colegio = "";
                string no_dias_vacacion = "";
                string no_glosa_vacacion = "";
                string no_dias_licencia = "";
                string no_glosa_licencia = "";
                string no_dias_falta = "";
                string no_glosa_falta = "";
                string no_cuota_prestamo = "";
                string no_cuota_prestamo_empresa = "";
                string no_glosa_liquidacion = "";
                string no_apv = "";
                string no_seguro_accidente = "";
                string no_seguro_accidente_trabajador = "";
                string no_renta_imponible_anterior = "";
                string no_nombre = "";
                string no_dvr = "";
                string no_rut = "";
                string no_utilidades = "";      
                string no_cuenta2_afp = "";
                string no_seguro_invalidez = "";
                string no_total_cargas = "";
                string no_empresa_apv = "";
                string no_horas_solo_sueldo = "";
                string no_factor_horas = "";
                string no_semana_corrida = "";
                string no_dias_hab_trab = "";
                string no_cargas_retroactivas = "";
                string no_nro_cargas_maternales = "";
                string no_ahorro2 = "";
                string no_cotizacion_pactada_salud = "";
                string no_base_afp2 = "";              
                string no_covid = "";
                string no_horas_cargo_domingo  = "";
                string no_monto_cargo_domingo = "";

                // The logo path is looked up for this row's company; buscar_logo_email also clears
                // email_trabajador, which the row sets again below.
                ruta_logos = ruta_logo;
                buscar_logo_email(empresa_trabajador);

                //Generar reporte
                bool bflag = true; 
                // The logo is loaded only when the file exists and opcion neither starts with S
                // nor equals E2; an empty opcion makes Substring throw. gif is not reset, so when
                // bflag is false it can still hold an image loaded for an earlier row.
                if ( File.Exists(ruta_logos_email) && opcion.Substring(0, 1) != "S" && opcion != "E2" )
                {
                  gif = Image.GetInstance(ruta_logos_email);
                }
                else
                {
                 bflag = false;
                }

                 while (odr.Read())
                {

                    // The page counter is shared across all outer rows, so it numbers pages
                    // through the whole document and stays 0 only when nothing was printed.
                    no++;

                    no_prestamo_solidario = odr["prestamo_solidario"].ToString();

                    // The period of the current row, which the outer row already set; each outer row
                    // sets its own before its inner query is built.
                    periodo_trabajador = odr["periodo"].ToString();
              
                    no_horas_cargo_domingo = odr["horas_cargo_domingo"].ToString();
                    no_monto_cargo_domingo = odr["monto_cargo_domingo"].ToString();

                    no_empresa = odr["empresa"].ToString();
                    no_periodo = odr["periodo"].ToString();
                    no_ano2 = odr["ano"].ToString();
                    trabajador = odr["trabajador"].ToString();
                    no_dias_trabajados = odr["dias_trabajados"].ToString();
                    no_dias_periodo = odr["dias_periodo"].ToString();
                    no_sueldo_base = odr["sueldo_base"].ToString();
                    no_sueldo = odr["sueldo"].ToString();
                    no_numero_horas = odr["numero_horas"].ToString();
                    no_porcentaje_horas = odr["porcentaje_horas"].ToString();
                    no_numero_horas2 = odr["numero_horas2"].ToString();
                    no_porcentaje_horas2 = odr["porcentaje_horas2"].ToString();
                    no_numero_horas3 = odr["numero_horas3"].ToString();
                    no_porcentaje_horas3 = odr["porcentaje_horas3"].ToString();
                    no_total_horas_extraordinarias = odr["total_horas_extraordinarias"].ToString();
                    no_gratificacion_porcentaje_sueldo = odr["gratificacion_porcentaje_sueldo"].ToString();
                    no_gratificacion = odr["gratificacion"].ToString();
                    no_calculo_gratificacion = odr["calculo_gratificacion"].ToString();
                    no_venta1 = odr["venta1"].ToString();
                    no_comision1 = odr["comision1"].ToString();
                    no_venta2 = odr["venta2"].ToString();
                    no_comision2 = odr["comision2"].ToString();
                    no_total_comision = odr["total_comision"].ToString();
                    no_otro_imponible1 = odr["otro_imponible1"].ToString();
                    no_atraso = odr["atraso"].ToString();
                    no_horas_atraso = odr["horas_atraso"].ToString();
                    no_promedio_sueldo = odr["promedio_sueldo"].ToString();
                    no_valor_otro1 = odr["valor_otro1"].ToString();
                    no_otro_imponible2 = odr["otro_imponible2"].ToString();
                    no_valor_otro2 = odr["valor_otro2"].ToString();
                    no_otro_imponible3 = odr["otro_imponible3"].ToString();
                    no_valor_otro3 = odr["valor_otro3"].ToString();
                    no_otro_imponible4 = odr["otro_imponible4"].ToString();
                    no_valor_otro4 = odr["valor_otro4"].ToString();
                    no_otro_imponible5 = odr["otro_imponible5"].ToString();
                    no_valor_otro5 = odr["valor_otro5"].ToString();
                    no_otro_imponible6 = odr["otro_imponible6"].ToString();
                    no_valor_otro6 = odr["valor_otro6"].ToString();
                    no_total_imponible = odr["total_imponible"].ToString();
                    no_numero_cargas = odr["numero_cargas"].ToString();
                    no_bono_colacion = odr["bono_colacion"].ToString();
                    no_bono_moviliacion = odr["bono_moviliacion"].ToString();
                    no_otro_bono1 = odr["otro_bono1"].ToString();
                    no_valor_bono1 = odr["valor_bono1"].ToString();
                    no_otro_bono2 = odr["otro_bono2"].ToString();
                    no_valor_bono2 = odr["valor_bono2"].ToString();
                    no_otro_bono3 = odr["otro_bono3"].ToString();
                    no_valor_bono3 = odr["valor_bono3"].ToString();
                    no_total_haber = odr["total_haber"].ToString();
                    no_afp_nombre = odr["afp_nombre"].ToString();
                    no_porcentaje_afp = odr["porcentaje_afp"].ToString();
                    no_cotizacion_afp = odr["cotizacion_afp"].ToString();
                    no_porc_trabajo_pesado_emp = odr["porc_trabajo_pesado_emp"].ToString();
                    no_porc_trabajo_pesado_trab = odr["porc_trabajo_pesado_trab"].ToString();
                    no_monto_trabajo_pesado_emp = odr["monto_trabajo_pesado_emp"].ToString();
                    no_monto_trabajo_pesado_trab = odr["monto_trabajo_pesado_trab"].ToString();
                    no_cotizacion_afc = odr["cotizacion_afc"].ToString();

                    no_codigo_isapre = odr["codigo_isapre"].ToString();
                    // The isapre code is replaced by its name; when the isapre table has no such
                    // code, the code text stays.
                    no_codigo_isapre = isapre_nombre(no_codigo_isapre);

                    no_cotizacion_isapre_pactada = odr["cotizacion_isapre_pactada"].ToString();

                    no_salud_uf_pesos = odr["salud_uf_pesos"].ToString();
                    no_cotizacion_obligatoria = odr["cotizacion_obligatoria"].ToString();
                    no_diferencia_isapre = odr["diferencia_isapre"].ToString();

                    no_total_prevision = odr["total_prevision"].ToString();
                    no_impuesto = odr["impuesto"].ToString();
                    no_anticipo = odr["anticipo"].ToString();
                    no_prestamo_empresa = odr["prestamo_empresa"].ToString();
                    no_dividendo_habitacional = odr["dividendo_habitacional"].ToString();
                    no_prestamos = odr["prestamos"].ToString();
                    no_seguro_ccaf = odr["seguro_ccaf"].ToString();
                    no_otros_descuento1 = odr["otros_descuento1"].ToString();
                    no_valor_otros_descuento1 = odr["valor_otros_descuento1"].ToString();
                    no_otros_descuento2 = odr["otros_descuento2"].ToString();
                    no_valor_otros_descuento2 = odr["valor_otros_descuento2"].ToString();
                    no_otros_descuento3 = odr["otros_descuento3"].ToString();
                    no_valor_otros_descuento3 = odr["valor_otros_descuento3"].ToString();
                    no_otros_descuento4 = odr["otros_descuento4"].ToString();
                    no_valor_otros_descuento4 = odr["valor_otros_descuento4"].ToString();
                    no_otros_descuento5 = odr["otros_descuento5"].ToString();
                    no_valor_otros_descuento5 = odr["valor_otros_descuento5"].ToString();

                    no_otros_descuento5 = odr["otros_descuento5"].ToString();
                    no_valor_otros_descuento5 = odr["valor_otros_descuento5"].ToString();

                    no_otros_descuento6 = odr["otros_descuento6"].ToString();
                    no_valor_otros_descuento6 = odr["valor_otros_descuento6"].ToString();
                    no_otros_descuento7 = odr["otros_descuento7"].ToString();
                    no_valor_otros_descuento7 = odr["valor_otros_descuento7"].ToString();

                    no_total_debes = odr["total_debes"].ToString();
                    no_total_a_pagar = odr["total_a_pagar"].ToString();
                    no_base_imponible = odr["base_imponible"].ToString();
                    no_base_tributable_zona_extrema = odr["base_tributable_zona_extrema"].ToString(); 
                    no_base_tributable = odr["base_tributable"].ToString();
                    no_base_afc = odr["base_afc"].ToString();
                    no_uf = odr["uf_formato"].ToString();
                    no_utm = odr["utm"].ToString();
                    no_cotizacion_afc_empleador = odr["cotizacion_afc_empleador"].ToString();
                    no_porcentaje_afc = odr["porcentaje_afc"].ToString();
                    no_porcentaje_afc_empleador = odr["porcentaje_afc_empleador"].ToString();
                    no_cargo = odr["cargo"].ToString();
                    // The cost centre text is its name, a space and its code, so a missing name
                    // leaves a leading space.
                    no_centro_costo_nombre = odr["centro_costo_nombre"].ToString() + " " + odr["centro_costo"].ToString();
                    no_ley_19933 = odr["ley19933"].ToString();
                    no_ley_19410 = odr["ley19410"].ToString();
                    no_ley_19464 = odr["ley19464"].ToString();
                    no_bono_rec_prof = odr["bono_rec_prof"].ToString();
                    no_des_dificil = odr["des_dificil"].ToString();
                    no_zona15 = odr["zona15"].ToString();
                    no_bono_anos = odr["bono_anos"].ToString();               
                    no_horas_prof = odr["horas_prof"].ToString();             
                    no_valor_horas_prof = odr["valor_horas_prof"].ToString();   
                    no_haberes_colegio = odr["haberes_colegio"].ToString();       
                    no_dias_vacacion = odr["dias_vacacion"].ToString();           
                    no_glosa_vacacion = odr["glosa_vacacion"].ToString();          
                    no_dias_licencia = odr["dias_licencia"].ToString();             
                    no_glosa_licencia = odr["glosa_licencia"].ToString();          
                    no_dias_falta = odr["dias_falta"].ToString();                 
                    no_glosa_falta = odr["glosa_falta"].ToString();               
                    no_cuota_prestamo = odr["cuota_prestamo"].ToString();         
                    no_cuota_prestamo_empresa = odr["cuota_prestamo_empresa"].ToString();
                    no_glosa_liquidacion = odr["glosa_liquidacion"].ToString();
                    no_apv = odr["apv"].ToString();                                  
                    no_ahorro2 = odr["ahorro_voluntario2"].ToString();

                    no_seguro_accidente = odr["seguro_accidente"].ToString();       
                    no_seguro_accidente_trabajador = odr["seguro_accidente_trabajador"].ToString();
                    no_renta_imponible_anterior = odr["renta_imponible_anterior"].ToString();       
                    no_nombre = odr["nombre"].ToString();                         

                    no_dvr = odr["dvr"].ToString();
                    no_rut = odr["rut"].ToString();
                    no_utilidades = odr["utilidades"].ToString();
                    no_cuenta2_afp = odr["cuenta2_afp"].ToString();
                    no_seguro_invalidez = odr["seguro_invalidez"].ToString();             
                    no_total_cargas = odr["total_cargas"].ToString();

                    no_empresa_apv = odr["empresa_apv"].ToString();
                    no_horas_solo_sueldo = odr["horas_solo_sueldo"].ToString();
                    no_factor_horas = odr["factor_horas"].ToString();
                    no_semana_corrida = odr["semana_corrida"].ToString();
                    no_dias_hab_trab = odr["dias_hab_trab"].ToString();
                    no_cargas_retroactivas = odr["cargas_retroactivas"].ToString();
                    no_nro_cargas_maternales = odr["nro_cargas_maternales"].ToString();
                    no_cotizacion_pactada_salud = odr["cotizacion_pactada_salud"].ToString();

                    no_covid = odr["covid"].ToString();
                    
                    // The AFP rate is read as a fraction and scaled to a percentage, so 0.1
                    // becomes 10. Both parses use the current culture, and an empty rate from a
                    // null column throws and ends the run through the catch.
                    no_porcentaje_afp = (float.Parse(no_porcentaje_afp) * 100f).ToString();
                    no_porcentaje_afp = no_porcentaje_afp.Replace(".", ",");

                    // Only the sign is tested here. A positive rate keeps the derived base, while
                    // a zero rate, for which the query returned Null and so an empty string, gives
                    // 0 instead.
                    if (decimal.Parse(no_porcentaje_afp) > 0)
                    {
                       no_base_afp2 = odr["base_afp2"].ToString();
                    }
                    else
                    {
                      no_base_afp2 = "0";
                    }

                    no_fecha_contrato = odr["fecha_contrato_f"].ToString();
                    email_trabajador = odr["email_trabajador"].ToString();

                   // Every page after the first starts on a new PDF page.
                   if ( no > 1 )
                    document.NewPage();


                   // The covid column picks the layout: empty text uses Pdf and any other value
                   // uses Pdf_covid. The Pdf_covid call leaves out the sixth and seventh
                   // other-discount pairs, the Sunday hours and amount, and the prestamo_solidario
                   // value.
                   if ( no_covid == "" )
                    Pdf(no,no_fecha_contrato,no_nombre_afp,no_cuenta_afp,no_isapre_nombre,no_empresa, no_periodo, no_ano2, trabajador, 
                     no_dias_trabajados, no_dias_periodo, no_sueldo_base, no_sueldo, no_numero_horas, no_porcentaje_horas, no_numero_horas2,
                     no_porcentaje_horas2, no_numero_horas3, no_porcentaje_horas3, no_total_horas_extraordinarias, no_gratificacion_porcentaje_sueldo, no_gratificacion,
                     no_calculo_gratificacion, no_venta1, no_comision1, no_venta2, no_comision2, no_total_comision, no_otro_imponible1, no_atraso, no_horas_atraso, 
                     no_promedio_sueldo, no_valor_otro1, no_otro_imponible2, no_valor_otro2, no_otro_imponible3, no_valor_otro3, no_otro_imponible4, no_valor_otro4, no_otro_imponible5, 
                     no_valor_otro5, no_otro_imponible6, no_valor_otro6, no_total_imponible, no_numero_cargas, no_bono_colacion, no_bono_moviliacion, no_otro_bono1, no_valor_bono1, no_otro_bono2,
                     no_valor_bono2, no_otro_bono3, no_valor_bono3, no_total_haber, no_afp_nombre, no_porcentaje_afp, no_cotizacion_afp, no_porc_trabajo_pesado_emp, no_porc_trabajo_pesado_trab,
                     no_monto_trabajo_pesado_emp, no_monto_trabajo_pesado_trab, no_cotizacion_afc, no_codigo_isapre, no_cotizacion_isapre_pactada, no_salud_uf_pesos, no_cotizacion_obligatoria, 
                     no_diferencia_isapre, no_total_prevision, no_impuesto, no_anticipo, no_prestamo_empresa, no_dividendo_habitacional, no_prestamos, no_seguro_ccaf, no_otros_descuento1,
                     no_valor_otros_descuento1, no_otros_descuento2, no_valor_otros_descuento2, no_otros_descuento3, no_valor_otros_descuento3, no_otros_descuento4, 
                     no_valor_otros_descuento4, no_otros_descuento5, no_valor_otros_descuento5, no_otros_descuento6, 
                     no_valor_otros_descuento6, no_otros_descuento7, no_valor_otros_descuento7, no_total_debes, no_total_a_pagar, no_base_imponible, 
                     no_base_tributable_zona_extrema, no_base_tributable, no_base_afc, no_uf, no_utm, no_cotizacion_afc_empleador, no_porcentaje_afc, no_porcentaje_afc_empleador, no_cargo, 
                     no_centro_costo_nombre, no_ley_19933, no_ley_19410, no_ley_19464, no_bono_rec_prof, no_des_dificil, no_zona15, no_bono_anos, 
                     no_horas_prof, no_valor_horas_prof, no_haberes_colegio, no_dias_vacacion, no_glosa_vacacion, no_dias_licencia,
                     no_glosa_licencia, no_dias_falta, no_glosa_falta, no_cuota_prestamo, no_cuota_prestamo_empresa, no_glosa_liquidacion, no_apv,
                     no_seguro_accidente, no_seguro_accidente_trabajador, no_renta_imponible_anterior, no_nombre, no_dvr, no_rut, no_utilidades,
                     no_cuenta2_afp, no_seguro_invalidez, no_total_cargas , no_empresa_apv, no_horas_solo_sueldo, no_factor_horas, no_semana_corrida,
                     ruta_liquidacion, ruta_logo, opcion, document, writer, gif, bflag,
                     no_dias_hab_trab, no_cargas_retroactivas, no_nro_cargas_maternales, no_ahorro2, no_cotizacion_pactada_salud, no_base_afp2, no_horas_cargo_domingo, no_monto_cargo_domingo , no_prestamo_solidario );
                   else
                    Pdf_covid(no,no_fecha_contrato,no_nombre_afp,no_cuenta_afp,no_isapre_nombre,no_empresa, no_periodo, no_ano2, trabajador, 
                     no_dias_trabajados, no_dias_periodo, no_sueldo_base, no_sueldo, no_numero_horas, no_porcentaje_horas, no_numero_horas2,
                     no_porcentaje_horas2, no_numero_horas3, no_porcentaje_horas3, no_total_horas_extraordinarias, no_gratificacion_porcentaje_sueldo, no_gratificacion,
                     no_calculo_gratificacion, no_venta1, no_comision1, no_venta2, no_comision2, no_total_comision, no_otro_imponible1, no_atraso, no_horas_atraso, 
                     no_promedio_sueldo, no_valor_otro1, no_otro_imponible2, no_valor_otro2, no_otro_imponible3, no_valor_otro3, no_otro_imponible4, no_valor_otro4, no_otro_imponible5, 
                     no_valor_otro5, no_otro_imponible6, no_valor_otro6, no_total_imponible, no_numero_cargas, no_bono_colacion, no_bono_moviliacion, no_otro_bono1, no_valor_bono1, no_otro_bono2,
                     no_valor_bono2, no_otro_bono3, no_valor_bono3, no_total_haber, no_afp_nombre, no_porcentaje_afp, no_cotizacion_afp, no_porc_trabajo_pesado_emp, no_porc_trabajo_pesado_trab,
                     no_monto_trabajo_pesado_emp, no_monto_trabajo_pesado_trab, no_cotizacion_afc, no_codigo_isapre, no_cotizacion_isapre_pactada, no_salud_uf_pesos, no_cotizacion_obligatoria, 
                     no_diferencia_isapre, no_total_prevision, no_impuesto, no_anticipo, no_prestamo_empresa, no_dividendo_habitacional, no_prestamos, no_seguro_ccaf, no_otros_descuento1,
                     no_valor_otros_descuento1, no_otros_descuento2, no_valor_otros_descuento2, no_otros_descuento3, no_valor_otros_descuento3, no_otros_descuento4, 
                     no_valor_otros_descuento4, no_otros_descuento5, no_valor_otros_descuento5, no_total_debes, no_total_a_pagar, no_base_imponible, 
                     no_base_tributable_zona_extrema, no_base_tributable, no_base_afc, no_uf, no_utm, no_cotizacion_afc_empleador, no_porcentaje_afc, no_porcentaje_afc_empleador, no_cargo, 
                     no_centro_costo_nombre, no_ley_19933, no_ley_19410, no_ley_19464, no_bono_rec_prof, no_des_dificil, no_zona15, no_bono_anos, 
                     no_horas_prof, no_valor_horas_prof, no_haberes_colegio, no_dias_vacacion, no_glosa_vacacion, no_dias_licencia,
                     no_glosa_licencia, no_dias_falta, no_glosa_falta, no_cuota_prestamo, no_cuota_prestamo_empresa, no_glosa_liquidacion, no_apv,
                     no_seguro_accidente, no_seguro_accidente_trabajador, no_renta_imponible_anterior, no_nombre, no_dvr, no_rut, no_utilidades,
                     no_cuenta2_afp, no_seguro_invalidez, no_total_cargas , no_empresa_apv, no_horas_solo_sueldo, no_factor_horas, no_semana_corrida,
                     ruta_liquidacion, ruta_logo, opcion, document, writer, gif, bflag,
                     no_dias_hab_trab, no_cargas_retroactivas, no_nro_cargas_maternales, no_ahorro2, no_cotizacion_pactada_salud, no_base_afp2 );
   
                }
                Console.WriteLine(no);

                Console.WriteLine("La conexion ha terminado.");

                // The detail reader is closed before the next outer row opens its own.
                odr.Close();
                // Since no counts across outer rows, this notice appears only while no page has
                // been produced yet.
                if (no == 0)
                 Console.WriteLine(" No existen Datos para  el año, periodo o RUT ingresado ");

            }
            catch (Exception e)
            {
                // On any failure the connection and the file are closed and the message is rethrown
                // without the original stack. The document is left unfinished, so the PDF on disk
                // is incomplete.
                oconn.Close();
                file.Close();
                Console.WriteLine("ERROR:" + e.Message);
                throw new System.Exception("ERROR:" + e.Message);

            }

         }

         // The outer reader is closed only after every detail query has run.
         odr_empresa.Close();
         // A document without payslips gets the same notice as the console, since a PDF with no
         // pages cannot be closed.
         if (no == 0)
          document.Add(new Paragraph(" No existen Datos para  el año, periodo o RUT ingresado "));
         // Closing the document finishes the PDF and closes the file stream it was writing to.
         document.Close();
         oconn.Close();
         
         Console.WriteLine("OK:");

         // With an explicit ruta_archivo, the returned value is whatever archivo_salida already
         // held, which is empty unless the caller set it.
         return archivo_salida;

    }

    /// <summary>
    /// Blanks a label when its amount is empty or exactly 0: (Bono, 0) gives an empty string and
    /// (Bono, 1500) gives Bono. Other zero spellings such as 0,00 keep the label, and a null valor2
    /// throws.
    /// </summary>
    public static string validar_blanco(string valor1, string valor2) 
    {                                  
        if (valor2.Length == 0 || valor2 == "0")
         valor1 = "";
        return valor1;               
    }

    /// <summary>
    /// Looks up the isapre name for a code, trimming the code for the query. The first matching
    /// row's name is returned; with no match, the code comes back untrimmed, as given.
    /// </summary>
    public string isapre_nombre( string codigo )
    {
     string ssql = " select * from isapre where isapre = ?";

     OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
     ocmd.Parameters.AddWithValue("@isapre", codigo.Trim());
     OleDbDataReader odr = ocmd.ExecuteReader();

     while (odr.Read())
     {
      codigo = odr["nombre"].ToString();
      break;
     }
     odr.Close();

     return codigo;

    }

    /// <summary>
    /// Same pattern for AFP codes: top 1 returns at most one row, whose name replaces the code;
    /// with no row, the code itself is returned.
    /// </summary>
    public string afp_nombre(string codigo)
    {
     string ssql = " select top 1 * from afp where afp= ?";

     OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
     ocmd.Parameters.AddWithValue("@afp", codigo);
     OleDbDataReader odr = ocmd.ExecuteReader();

     while (odr.Read())
     {
      codigo = odr["nombre"].ToString();
     }

     return codigo;

   }

 /// <summary>
 /// Reads one column of the previred row for a company, year, period and worker. campo goes into
 /// the SQL text as the selected column, because ? placeholders stand only for values. The result
 /// is that column as text, or an empty string when there is no row or the value is null.
 /// </summary>
 public string valor_previred( string campo, string empresa, string ano, string periodo, string trabajador)
 {

  string svalor = "";

  string ssql = " select top 1 " + campo + " from previred where empresa = ?  and ano= ?"
                + " and periodo= ? and trabajador= ?";
  OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
  ocmd.Parameters.AddWithValue("@empresa", empresa);
  ocmd.Parameters.AddWithValue("@ano", ano);
  ocmd.Parameters.AddWithValue("@periodo", periodo);
  ocmd.Parameters.AddWithValue("@trabajador", trabajador);
  OleDbDataReader odr = ocmd.ExecuteReader();

  while (odr.Read())
  {
   svalor = odr[0].ToString();
  }
  odr.Close();

  return svalor;

 }
 /// <summary>
 /// Turns a fraction into a percentage text: commas become dots so the invariant parse accepts
 /// either separator, and the value is then multiplied by 100, so 0,25 gives 25. The result is
 /// formatted in the current culture, so 0,125 prints as 12.5 or 12,5 depending on it; text that is
 /// not a number throws.
 /// </summary>
 public static string transformar_porcentaje( string numero )
 {

  numero = numero.Replace(",", ".");
  float porcentaje = float.Parse(numero, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
  porcentaje = porcentaje * 100;
  numero = porcentaje.ToString();
  return numero;

 }

 public void buscar_logo_email(string empresa)
 {

    // Both fields are cleared first, so for a company with no row the logo path stays empty and
    // the existence check below records the missing logo.
    ruta_logos_email = "";
    email_trabajador = "";

    string ssql = " select * from empresa where empresa = ?";

    OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
    ocmd.Parameters.AddWithValue("@empresa", empresa);
    OleDbDataReader odr = ocmd.ExecuteReader();

    while (odr.Read())
    {

      // The logo file is named after the company rut without its check digit, so rut 123 gives
      // 123.bmp inside ruta_logos; ruta_logos must therefore be set before this call.
      string rut   = odr["rut"].ToString();
      string dvr   = odr["dvr"].ToString();

      string name_logo_email = rut + ".bmp";

      if (name_logo_email.Length > 0)
        ruta_logos_email = ruta_logos + "\\" + name_logo_email;
      else
        ruta_logos_email = "";


    }
    odr.Close();

    // File.Exists returns false for an empty path, so the message is also set when no company row
    // was found.
    if (!File.Exists(ruta_logos_email))
    {
     strmsglogo = " Logo " + ruta_logos_email + " no existe";
    }

 }

 /// <summary>
 /// Sets email_trabajador from the trabajador rows for this worker code. The query does not filter
 /// by company, so when several rows match the last one read wins, and with none the field stays
 /// empty.
 /// </summary>
 public void buscar_email(string trabajador)
 {

    email_trabajador = "";
    string ssql = " select * from trabajador where trabajador = ?";

    OleDbCommand ocmd = new OleDbCommand(ssql, oconn);
    ocmd.Parameters.AddWithValue("@trabajador", trabajador);
    OleDbDataReader odr = ocmd.ExecuteReader();


    while (odr.Read())
    {
      email_trabajador = odr["email"].ToString();
    }


 }

 /// <summary>
 /// Borderless 6-point black cell; only the exact text 0 is blanked, so 0,00 still prints.
 /// </summary>
 public static PdfPCell cellespacio(string texto)
 {
  if (texto == "0" )
   texto = "";

  var cell = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", 6, BaseColor.Black))));
  cell.BorderWidth                = 0f;
  return cell;

 }

 /// <summary>
 /// Borderless 8-point blue cell, with the same rule that turns 0 into a blank.
 /// </summary>
 public static PdfPCell cellblue(string texto)
 {
  if (texto == "0")
   texto = "";
  var cell                = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica",8 , BaseColor.Blue))));
  cell.BorderWidth        = 0f;
  return cell;

 }

 /// <summary>
 /// Spanning cell in 9-point regular text with thin 0.25 rules above and below and none at the
 /// sides, so a row of these reads as horizontal bands; col and row set the spans.
 /// </summary>
 public static PdfPCell cell_no_izquierda_derecha(string texto, int col, int row)
 {

  if (texto == "0")
   texto = "";
  var cell                = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", 9, BaseColor.Black))));
  cell.Rowspan            = row;
  cell.Colspan            = col;

  cell.BorderWidth        = 0f;
  cell.BorderWidthTop     = 0.25f;
  cell.BorderWidthLeft    = 0f;
  cell.BorderWidthRight   = 0f;
  cell.BorderWidthBottom  = 0.25f;

  cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
  cell.VerticalAlignment  = PdfPCell.ALIGN_JUSTIFIED;

  return cell;

 }

 /// <summary>
 /// Same ruled cell with bold text; style 1 in GetFont is bold.
 /// </summary>
 public static PdfPCell cell_titulo_no_izquierda_derecha(string texto, int col, int row)
 {

  if (texto == "0")
   texto = "";

  var cell                = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", 9, 1 ,BaseColor.Black))));
  cell.Rowspan            = row;
  cell.Colspan            = col;

  cell.BorderWidth        = 0f;
  cell.BorderWidthTop     = 0.25f;
  cell.BorderWidthLeft    = 0f;
  cell.BorderWidthRight   = 0f;
  cell.BorderWidthBottom  = 0.25f;

  cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
  cell.VerticalAlignment  = PdfPCell.ALIGN_JUSTIFIED;
  return cell;

 }

 /// <summary>
 /// Bold ruled cell that also draws a right rule, closing a block on its right edge.
 /// </summary>
 public static PdfPCell cell_titulo_no_izquierda(string texto, int col, int row)
 {

  if (texto == "0")
   texto = ""; 

  var cell                = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", 9, 1,BaseColor.Black))));
  cell.Rowspan            = row;
  cell.Colspan            = col;

  cell.BorderWidth        = 0f;
  cell.BorderWidthTop     = 0.25f;
  cell.BorderWidthLeft    = 0f;
  cell.BorderWidthRight   = 0.25f;
  cell.BorderWidthBottom  = 0.25f;

  cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
  cell.VerticalAlignment  = PdfPCell.ALIGN_JUSTIFIED;
  return cell;

 }

 /// <summary>
 /// Bold ruled cell with a left rule instead, opening a block on its left edge.
 /// </summary>
 public static PdfPCell cell_titulo_no_derecha(string texto, int col, int row)
 {

  if (texto == "0")
   texto = "";

  var cell                = new PdfPCell(new Phrase(new Chunk(texto, FontFactory.GetFont("Helvetica", 9, 1,BaseColor.Black))));
  cell.Rowspan            = row;
  cell.Colspan            = col;

  cell.BorderWidth        = 0f;
  cell.BorderWidthTop     = 0.25f;
  cell.BorderWidthLeft    = 0.25f;
  cell.BorderWidthRight   = 0f;
  cell.BorderWidthBottom  = 0.25f;
  cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
  cell.VerticalAlignment  = PdfPCell.ALIGN_JUSTIFIED;
  return cell;

 }


 }
}
