using ClosedXML.Excel;

using System;
using System.Xml;

public partial class DJ1887
{
    static readonly string[] declarante = { "folio", "rol_unico_tributario", "nombre_razon_social", "domicilio_postal", "comuna",
        "correo_electronico", "fax", "telefono", "rut_rep_legal", "C32", "C36" };
    static readonly string[] datos_trabajador = { "numero", "rut", "nombres", "apellido_paterno", "apellido_materno" };
    static readonly string[] montos_anuales = { "sueldo", "prevision", "renta_imponible", "renta_exenta", "exentax", "impuesto",
        "mayor_retencion", "rebaja_zona" };

    /// <summary>
    /// One sheet: the declarant block (strxml2, one fila), a header row, one row per worker
    /// (strxml1, one fila each) with the yearly amounts, their "2" twins, the month markers m1 to
    /// m12 and sueldo_mes1 to sueldo_mes12, and a totals row that adds up every amount column.
    /// </summary>
    public XLWorkbook generaExcel(string strxml1, string strxml2)
    {
        XmlDocument trabajadores = new XmlDocument();
        trabajadores.LoadXml(strxml1);
        XmlDocument otros = new XmlDocument();
        otros.LoadXml(strxml2);

        XLWorkbook wb = new XLWorkbook();
        IXLWorksheet hoja = wb.Worksheets.Add("DJ1887");
        hoja.Cell(1, 1).Value = "DECLARACION JURADA 1887";
        hoja.Cell(1, 1).Style.Font.Bold = true;

        int fila = 2;
        XmlNode declarante_fila = otros.SelectSingleNode("tabla/fila");
        foreach (string campo in declarante)
        {
            hoja.Cell(fila, 1).Value = campo;
            hoja.Cell(fila, 2).SetValue(nodo_texto(declarante_fila == null ? null : declarante_fila[campo], "t"));
            fila++;
        }

        // Columns: the worker's data, then every amount; the markers m1..m12 sit before the monthly
        // amounts and are not added up.
        int columnas_montos = montos_anuales.Length * 2 + 12 + 12;
        string[] encabezado = new string[datos_trabajador.Length + columnas_montos];
        bool[] es_monto = new bool[encabezado.Length];
        int c = 0;
        foreach (string campo in datos_trabajador) encabezado[c++] = campo;
        foreach (string campo in montos_anuales) { es_monto[c] = true; encabezado[c++] = campo; }
        foreach (string campo in montos_anuales) { es_monto[c] = true; encabezado[c++] = campo + "2"; }
        for (int mes = 1; mes <= 12; mes++) encabezado[c++] = "m" + mes;
        for (int mes = 1; mes <= 12; mes++) { es_monto[c] = true; encabezado[c++] = "sueldo_mes" + mes; }

        fila++;
        for (c = 0; c < encabezado.Length; c++)
        {
            hoja.Cell(fila, c + 1).Value = encabezado[c];
            hoja.Cell(fila, c + 1).Style.Font.Bold = true;
        }

        long[] totales = new long[encabezado.Length];
        foreach (XmlNode trabajador in trabajadores.SelectNodes("tabla/fila"))
        {
            fila++;
            for (c = 0; c < encabezado.Length; c++)
            {
                if (es_monto[c])
                {
                    long monto = Lng(nodo_texto(trabajador[encabezado[c]], "n"));
                    totales[c] += monto;
                    hoja.Cell(fila, c + 1).Value = monto;
                }
                else
                    hoja.Cell(fila, c + 1).SetValue(nodo_texto(trabajador[encabezado[c]], "t").Trim());
            }
        }

        fila++;
        hoja.Cell(fila, 1).Value = "TOTAL";
        hoja.Row(fila).Style.Font.Bold = true;
        for (c = 0; c < encabezado.Length; c++)
            if (es_monto[c])
                hoja.Cell(fila, c + 1).Value = totales[c];
        return wb;
    }
}
