/*
 * Builds a landscape A4 PDF tax balance from the rows in datos. The rows are read through Xml by
 * the fields cuenta, nombre and the eight amount columns. procesar adds one table row per account
 * and sums each column, then derives the result of the year that balances the two pairs of
 * columns. The totals row adds the sums and the result. fila_montos gives the SUMAS, result and
 * TOTALES rows the same layout. monto turns each text amount into a whole number. The
 * ImprimeLiquidacion helpers build every cell.
 */
using System;
using System.Globalization;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace drasario
{
    /// <summary>
    /// Tax balance ("balance tributario") PDF of one company and period, from the rows the
    /// accounting system writes: one fila per account with cuenta, nombre and the eight columns.
    /// </summary>
    public class ImprimeBalanceTributario
    {
        /// <summary>
        /// The order fixes both the PDF columns and the indexes the result uses: 4 activo, 5
        /// pasivo, 6 perdida, 7 ganancia.
        /// </summary>
        public static readonly string[] columnas = { "debitos", "creditos", "deudor", "acreedor", "activo", "pasivo", "perdida", "ganancia" };

        public ImprimeBalanceTributario()
        {
        }

        /// <summary>
        /// Writes the PDF at carpeta\archivo: header, one row per account, the column sums, the
        /// result of the year that balances activo/pasivo and perdida/ganancia, the totals and,
        /// when firma is "S", the signatures of the accountant and the legal representative.
        /// Any failure throws.
        /// </summary>
        public void procesar(string firma, string archivo, string carpeta, string empresa, string nombre_empresa, string usuario_nombre,
            string fecha, string fecha_desde, string fecha_hasta, string rut_contador, string nombre_contador, string registro_contador,
            string rut_rep_legal, string nombre_rep_legal, string datos)
        {
            Xml filas = new Xml(datos);
            Document document = new Document(PageSize.A4.Rotate(), 20f, 20f, 25f, 25f);
            // FileMode.Create replaces any existing file of that name.
            PdfWriter.GetInstance(document, new FileStream(Path.Combine(carpeta, archivo), FileMode.Create, FileAccess.Write));
            document.AddTitle("Balance Tributario");
            document.Open();

            // Ten columns: cuenta, nombre and the eight amounts.
            PdfPTable tabla = new PdfPTable(10);
            tabla.WidthPercentage = 100f;
            tabla.SetWidths(new float[] { 7f, 21f, 9f, 9f, 9f, 9f, 9f, 9f, 9f, 9f });
            // These are the table rows that iTextSharp repeats at the top of each new page: the
            // title block and the column headings.
            tabla.HeaderRows = 6;
            tabla.AddCell(ImprimeLiquidacion.cell_config_titulo2(nombre_empresa + " (" + empresa + ")", 10, 1, 0, 0, 0, 0));
            tabla.AddCell(ImprimeLiquidacion.cell_titulo(12, "BALANCE TRIBUTARIO", 10, 1, 0, 0, 0, 0));
            tabla.AddCell(ImprimeLiquidacion.cell_titulo(9, "Desde " + fecha_desde + " hasta " + fecha_hasta, 10, 1, 0, 0, 0, 0));
            tabla.AddCell(ImprimeLiquidacion.cell_config("Fecha: " + fecha + "   Usuario: " + usuario_nombre, 10, 1, 0, 0, 0, 0));
            tabla.AddCell(ImprimeLiquidacion.cell_config(" ", 10, 1, 0, 0, 0, 0));
            tabla.AddCell(ImprimeLiquidacion.cell_config_titulo("CUENTA", 1, 1, 1, 1, 1, 1));
            tabla.AddCell(ImprimeLiquidacion.cell_config_titulo("NOMBRE", 1, 1, 1, 1, 1, 1));
            foreach (string columna in columnas)
                tabla.AddCell(ImprimeLiquidacion.cell_config_titulo(columna.ToUpper(), 1, 1, 1, 1, 1, 1));

            long[] sumas = new long[columnas.Length];
            for (int i = 0; i < filas.count(); i++)
            {
                tabla.AddCell(ImprimeLiquidacion.cell_config(filas.get("cuenta", i), 1, 1, 1, 1, 0, 0));
                tabla.AddCell(ImprimeLiquidacion.cell_config(filas.get("nombre", i), 1, 1, 1, 1, 0, 0));
                for (int c = 0; c < columnas.Length; c++)
                {
                    // Decimals are rounded, and text that does not parse counts as 0 in both the
                    // cell and the sum.
                    long valor = monto(filas.get(columnas[c], i));
                    sumas[c] += valor;
                    tabla.AddCell(ImprimeLiquidacion.cell_config3(ImprimeLiquidacion.format_numero(valor.ToString()), 1, 1, 1, 1, 0, 0));
                }
            }
            fila_montos(tabla, "SUMAS", sumas);

            // The result goes on the side that balances: a profit adds to pasivo and perdida, a loss
            // to activo and ganancia.
            long[] resultado = new long[columnas.Length];
            // For example, activo 1000, pasivo 800, perdida 300 and ganancia 500 give a profit of
            // 200. This makes pasivo 1000 and perdida 500, so both pairs of totals match when
            // activo minus pasivo equals ganancia minus perdida.
            long utilidad = (sumas[7] - sumas[6]);
            // A zero result takes this branch and is titled as a profit with zero entries.
            if (utilidad >= 0)
            {
                resultado[5] = utilidad;
                resultado[6] = utilidad;
            }
            else
            {
                // For example, perdida 700 and ganancia 400 give -300, so activo and ganancia each
                // receive 300.
                resultado[4] = -utilidad;
                resultado[7] = -utilidad;
            }
            fila_montos(tabla, utilidad >= 0 ? "UTILIDAD DEL EJERCICIO" : "PERDIDA DEL EJERCICIO", resultado);

            long[] totales = new long[columnas.Length];
            for (int c = 0; c < columnas.Length; c++)
                totales[c] = sumas[c] + resultado[c];
            fila_montos(tabla, "TOTALES", totales);
            document.Add(tabla);

            // Any value other than "S", including null, leaves out the signatures.
            if (firma == "S")
            {
                // Two columns filled row by row: the accountant on the left and the legal
                // representative on the right.
                PdfPTable firmas = new PdfPTable(2);
                firmas.WidthPercentage = 70f;
                firmas.SpacingBefore = 60f;
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "______________________________", 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "______________________________", 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, nombre_contador, 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, nombre_rep_legal, 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "RUT: " + rut_contador + "   Registro: " + registro_contador, 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "RUT: " + rut_rep_legal, 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "CONTADOR", 1, 1, 0, 0, 0, 0));
                firmas.AddCell(ImprimeLiquidacion.cell_titulo(8, "REPRESENTANTE LEGAL", 1, 1, 0, 0, 0, 0));
                document.Add(firmas);
            }
            document.Close();
        }

        /// <summary>
        /// The title is built with 2 where the account rows use 1 for their first two cells, so it
        /// covers cuenta and nombre and the eight amounts stay under their headings.
        /// </summary>
        static void fila_montos(PdfPTable tabla, string titulo, long[] montos)
        {
            tabla.AddCell(ImprimeLiquidacion.cell_config_titulo(titulo, 2, 1, 1, 1, 1, 1));
            foreach (long valor in montos)
                tabla.AddCell(ImprimeLiquidacion.cell_config3(ImprimeLiquidacion.format_numero(valor.ToString()), 1, 1, 1, 1, 1, 1));
        }

        /// <summary>An amount as the accounting system writes it ("1234567" or "1234567.00"); empty is 0.</summary>
        static long monto(string texto)
        {
            decimal valor;
            // With NumberStyles.Number and the invariant culture, "." is the decimal point and ","
            // groups thousands, so "1,234,567.00" gives 1234567.
            if (!decimal.TryParse(texto.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out valor))
                return 0;
            // Math.Round rounds a midpoint to even, so 2.5 gives 2 and 3.5 gives 4.
            return (long)Math.Round(valor);
        }
    }
}
