/*
 * Builds two XML tables in memory and passes them to the class's Excel method, together with an
 * output .xlsx path, then prints the string it returns. The first table has four fila rows with
 * the same per-worker fields, including twelve m flags and twelve sueldo_mes values. The second
 * table has a single fila of fields such as folio, nombre_razon_social and comuna. Two instance
 * helpers turn an XML node into text and text into a long, falling back to "" or 0 instead of
 * throwing. Main loads prueba.xml before it calls Excel, so a failed load ends the run before any
 * export is attempted.
 */
using ClosedXML.Excel;

using System;
using System.Text;
using System.Xml;

public partial class DJ1887
{
    /// <summary>
    /// Returns the text of nodo, or "" when nodo is null. With tipo "n", an empty result becomes
    /// "0", so a self-closing tag such as &lt;m1 /&gt; reads as "0" rather than "". InnerText joins
    /// all descendant text, so passing a whole fila node would return every field run together.
    /// </summary>
    public string nodo_texto(XmlNode nodo, string tipo)
    {
        // Starts empty, so a null node yields "" for any tipo other than "n".
        string texto = "";
        if (nodo != null)
            texto = nodo.InnerText;
        // Only the exact string "n" triggers the substitution, and "N" leaves an empty result as
        // "". Whitespace-only text such as " " is not empty, so it is returned unchanged even for
        // "n".
        if (tipo == "n" && texto == "")
            texto = "0";
        return texto;
    }
    /// <summary>
    /// Parses dato as a whole number and returns 0 instead of throwing for "null", empty,
    /// fractional, non-numeric or out-of-range text. dato must not be null, because Replace is
    /// called on it first.
    /// </summary>
    public long Lng(string dato)
    {
        // Commas become dots before parsing, but Convert.ToInt64 accepts no decimal point. So
        // "1,5" becomes "1.5", fails and yields 0, and a grouped "1,000" ends at 0 the same way.
        dato = dato.Replace(",", ".");
        long num;
        // The literal "null" is matched case-sensitively. "NULL" goes on to the parse, fails, and
        // still ends at 0 through the catch.
        if (dato == "null")
            num = 0L;
        else
        {
            try
            {
                // Convert.ToInt64 parses with the current culture and allows leading and trailing
                // whitespace and a sign. So " 35000" gives 35000, "500000 " gives 500000 and "-5"
                // gives -5.
                num = Convert.ToInt64(dato);
            }
            catch (Exception)
            {
                // Every failure, whether format or overflow (e.g. "9223372036854775808", one past
                // long.MaxValue), becomes 0. Callers therefore cannot tell bad input from a real
                // zero; Lng("") also returns 0 this way.
                num = 0L;
            }
        }
        return num;
    }

    /// <summary>
    /// STAThread sets the main thread's COM apartment state to single-threaded before Main runs.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // First input table: one tabla root with four fila children, each holding the same child
        // elements in the same order. Append adds no line breaks, so the indentation spaces end up
        // as whitespace between elements.
        StringBuilder fs_f1887_extranjeros = new StringBuilder();
        fs_f1887_extranjeros.Append("<tabla>");
        fs_f1887_extranjeros.Append("  <fila>");
        // correlativo, numero and trabajador differ per row (187/1/106, 212/2/264, 182/3/265,
        // 195/4/267). user_id, empresa, ano, the prestamo fields and rut_emp repeat unchanged in
        // all four rows.
        fs_f1887_extranjeros.Append("    <correlativo>187</correlativo>");
        fs_f1887_extranjeros.Append("    <prestamo_pivote>5555</prestamo_pivote>");
        fs_f1887_extranjeros.Append("    <prestamo2_pivote>88866</prestamo2_pivote>");
        fs_f1887_extranjeros.Append("    <suma_prestamo>5555</suma_prestamo>");
        fs_f1887_extranjeros.Append("    <suma_prestamo2>88866</suma_prestamo2>");
        fs_f1887_extranjeros.Append("    <user_id>ixemhmtjffcrs2m4ecwbeidu</user_id>");
        fs_f1887_extranjeros.Append("    <empresa>ejemplo con un nombre largo de empresa</empresa>");
        fs_f1887_extranjeros.Append("    <ano>2020</ano>");
        fs_f1887_extranjeros.Append("    <numero>1</numero>");
        fs_f1887_extranjeros.Append("    <trabajador>106</trabajador>");
        // In the first three rows, renta_imponible equals sueldo minus prevision; here 2512564 -
        // 463318 = 2049246, and in the second row 412500 - 83249 = 329251.
        fs_f1887_extranjeros.Append("    <sueldo>2512564</sueldo>");
        fs_f1887_extranjeros.Append("    <prevision>463318</prevision>");
        fs_f1887_extranjeros.Append("    <renta_imponible>2049246</renta_imponible>");
        fs_f1887_extranjeros.Append("    <renta_exenta>0</renta_exenta>");
        fs_f1887_extranjeros.Append("    <exentax>0</exentax>");
        fs_f1887_extranjeros.Append("    <impuesto>0</impuesto>");
        fs_f1887_extranjeros.Append("    <mayor_retencion>0</mayor_retencion>");
        fs_f1887_extranjeros.Append("    <rebaja_zona>0</rebaja_zona>");
        // Each field ending in 2 sits beside one with the same name minus the suffix. In this row
        // only renta_imponible2 (412191) is non-zero among them.
        fs_f1887_extranjeros.Append("    <renta_imponible2>412191</renta_imponible2>");
        fs_f1887_extranjeros.Append("    <renta_exenta2>0</renta_exenta2>");
        fs_f1887_extranjeros.Append("    <exentax2>0</exentax2>");
        fs_f1887_extranjeros.Append("    <impuesto2>0</impuesto2>");
        fs_f1887_extranjeros.Append("    <mayor_retencion2>0</mayor_retencion2>");
        fs_f1887_extranjeros.Append("    <rebaja_zona2>0</rebaja_zona2>");
        // Each of the twelve m elements holds either "C" or nothing; a self-closing element has
        // InnerText "", which nodo_texto with tipo "n" would turn into "0". This row sets m2, m4,
        // m5, m6 and m12.
        fs_f1887_extranjeros.Append("    <m1 />");
        fs_f1887_extranjeros.Append("    <m2>C</m2>");
        fs_f1887_extranjeros.Append("    <m3 />");
        fs_f1887_extranjeros.Append("    <m4>C</m4>");
        fs_f1887_extranjeros.Append("    <m5>C</m5>");
        fs_f1887_extranjeros.Append("    <m6>C</m6>");
        fs_f1887_extranjeros.Append("    <m7 />");
        fs_f1887_extranjeros.Append("    <m8 />");
        fs_f1887_extranjeros.Append("    <m9 />");
        fs_f1887_extranjeros.Append("    <m10 />");
        fs_f1887_extranjeros.Append("    <m11 />");
        fs_f1887_extranjeros.Append("    <m12>C</m12>");
        // rut, nombres and the two apellido fields are one text value each per row. The rut 1-9
        // appears in both the first and fourth rows, so it does not identify a row uniquely.
        fs_f1887_extranjeros.Append("    <rut>1-9</rut>");
        fs_f1887_extranjeros.Append("    <nombres>Calculo</nombres>");
        fs_f1887_extranjeros.Append("    <apellido_paterno>de Sueldo</apellido_paterno>");
        fs_f1887_extranjeros.Append("    <apellido_materno>Liquido</apellido_materno>");
        fs_f1887_extranjeros.Append("    <rut_emp>1-2</rut_emp>");
        fs_f1887_extranjeros.Append("    <direccion>Calle Ficticia 100 Santiago, Chile Providen</direccion>");
        fs_f1887_extranjeros.Append("    <comuna>Providencia</comuna>");
        fs_f1887_extranjeros.Append("    <sueldo2>505384</sueldo2>");
        // Some sueldo_mes tags have a space before the closing angle bracket, which XML allows in
        // start and end tags. The text " 35000" keeps its leading space, and Lng would still parse
        // it as 35000.
        fs_f1887_extranjeros.Append("    <sueldo_mes1 > 35000</sueldo_mes1 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes2>450000</sueldo_mes2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes3 >500000 </sueldo_mes3 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes4>60000</sueldo_mes4>");
        fs_f1887_extranjeros.Append("    <sueldo_mes5>700000</sueldo_mes5>");
        fs_f1887_extranjeros.Append("    <sueldo_mes6>500000</sueldo_mes6>");
        fs_f1887_extranjeros.Append("    <sueldo_mes7 >600000</sueldo_mes7 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes8>700000</sueldo_mes8>");
        fs_f1887_extranjeros.Append("    <sueldo_mes9 >800000</sueldo_mes9 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes10 >900000</sueldo_mes10 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes11 >800000</sueldo_mes11 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes12>900000</sueldo_mes12>");
        fs_f1887_extranjeros.Append("  </fila>");
        fs_f1887_extranjeros.Append("  <fila>");
        // Second row: renta_exenta 60000 is the only non-zero exenta value in the whole table, and
        // m8 is its only set flag.
        fs_f1887_extranjeros.Append("    <correlativo>212</correlativo>");
        fs_f1887_extranjeros.Append("    <prestamo_pivote>5555</prestamo_pivote>");
        fs_f1887_extranjeros.Append("    <prestamo2_pivote>88866</prestamo2_pivote>");
        fs_f1887_extranjeros.Append("    <suma_prestamo>5555</suma_prestamo>");
        fs_f1887_extranjeros.Append("    <suma_prestamo2>88866</suma_prestamo2>");
        fs_f1887_extranjeros.Append("    <user_id>ixemhmtjffcrs2m4ecwbeidu</user_id>");
        fs_f1887_extranjeros.Append("    <empresa>ejemplo con un nombre largo de empresa</empresa>");
        fs_f1887_extranjeros.Append("    <ano>2020</ano>");
        fs_f1887_extranjeros.Append("    <numero>2</numero>");
        fs_f1887_extranjeros.Append("    <trabajador>264</trabajador>");
        fs_f1887_extranjeros.Append("    <sueldo>412500</sueldo>");
        fs_f1887_extranjeros.Append("    <prevision>83249</prevision>");
        fs_f1887_extranjeros.Append("    <renta_imponible>329251</renta_imponible>");
        fs_f1887_extranjeros.Append("    <renta_exenta>60000</renta_exenta>");
        fs_f1887_extranjeros.Append("    <exentax>0</exentax>");
        fs_f1887_extranjeros.Append("    <impuesto>0</impuesto>");
        fs_f1887_extranjeros.Append("    <mayor_retencion>0</mayor_retencion>");
        fs_f1887_extranjeros.Append("    <rebaja_zona>0</rebaja_zona>");
        fs_f1887_extranjeros.Append("    <renta_imponible2>0</renta_imponible2>");
        fs_f1887_extranjeros.Append("    <renta_exenta2>0</renta_exenta2>");
        fs_f1887_extranjeros.Append("    <exentax2>0</exentax2>");
        fs_f1887_extranjeros.Append("    <impuesto2>0</impuesto2>");
        fs_f1887_extranjeros.Append("    <mayor_retencion2>0</mayor_retencion2>");
        fs_f1887_extranjeros.Append("    <rebaja_zona2>0</rebaja_zona2>");
        fs_f1887_extranjeros.Append("    <m1 />");
        fs_f1887_extranjeros.Append("    <m2 />");
        fs_f1887_extranjeros.Append("    <m3 />");
        fs_f1887_extranjeros.Append("    <m4 />");
        fs_f1887_extranjeros.Append("    <m5 />");
        fs_f1887_extranjeros.Append("    <m6 />");
        fs_f1887_extranjeros.Append("    <m7 />");
        fs_f1887_extranjeros.Append("    <m8>C</m8>");
        fs_f1887_extranjeros.Append("    <m9 />");
        fs_f1887_extranjeros.Append("    <m10 />");
        fs_f1887_extranjeros.Append("    <m11 />");
        fs_f1887_extranjeros.Append("    <m12 />");
        fs_f1887_extranjeros.Append("    <rut>2-7</rut>");
        fs_f1887_extranjeros.Append("    <nombres>Prueba</nombres>");
        fs_f1887_extranjeros.Append("    <apellido_paterno>Isapre</apellido_paterno>");
        fs_f1887_extranjeros.Append("    <apellido_materno>Valor y UF</apellido_materno>");
        fs_f1887_extranjeros.Append("    <rut_emp>1-2</rut_emp>");
        fs_f1887_extranjeros.Append("    <direccion>Calle Ficticia 100 Santiago, Chile Providen</direccion>");
        fs_f1887_extranjeros.Append("    <comuna>Providencia</comuna>");
        fs_f1887_extranjeros.Append("    <sueldo2>0</sueldo2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes1 > 35000</sueldo_mes1 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes2>450000</sueldo_mes2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes3 >500000 </sueldo_mes3 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes4>60000</sueldo_mes4>");
        fs_f1887_extranjeros.Append("    <sueldo_mes5>700000</sueldo_mes5>");
        fs_f1887_extranjeros.Append("    <sueldo_mes6>500000</sueldo_mes6>");
        fs_f1887_extranjeros.Append("    <sueldo_mes7 >600000</sueldo_mes7 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes8>700000</sueldo_mes8>");
        fs_f1887_extranjeros.Append("    <sueldo_mes9 >800000</sueldo_mes9 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes10 >900000</sueldo_mes10 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes11 >800000</sueldo_mes11 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes12>900000</sueldo_mes12>");
        fs_f1887_extranjeros.Append("  </fila>");
        fs_f1887_extranjeros.Append("  <fila>");
        // Third row: every amount and every m flag is zero or empty, while its twelve sueldo_mes
        // values are still filled in.
        fs_f1887_extranjeros.Append("    <correlativo>182</correlativo>");
        fs_f1887_extranjeros.Append("    <prestamo_pivote>5555</prestamo_pivote>");
        fs_f1887_extranjeros.Append("    <prestamo2_pivote>88866</prestamo2_pivote>");
        fs_f1887_extranjeros.Append("    <suma_prestamo>5555</suma_prestamo>");
        fs_f1887_extranjeros.Append("    <suma_prestamo2>88866</suma_prestamo2>");
        fs_f1887_extranjeros.Append("    <user_id>ixemhmtjffcrs2m4ecwbeidu</user_id>");
        fs_f1887_extranjeros.Append("    <empresa>ejemplo con un nombre largo de empresa</empresa>");
        fs_f1887_extranjeros.Append("    <ano>2020</ano>");
        fs_f1887_extranjeros.Append("    <numero>3</numero>");
        fs_f1887_extranjeros.Append("    <trabajador>265</trabajador>");
        fs_f1887_extranjeros.Append("    <sueldo>0</sueldo>");
        fs_f1887_extranjeros.Append("    <prevision>0</prevision>");
        fs_f1887_extranjeros.Append("    <renta_imponible>0</renta_imponible>");
        fs_f1887_extranjeros.Append("    <renta_exenta>0</renta_exenta>");
        fs_f1887_extranjeros.Append("    <exentax>0</exentax>");
        fs_f1887_extranjeros.Append("    <impuesto>0</impuesto>");
        fs_f1887_extranjeros.Append("    <mayor_retencion>0</mayor_retencion>");
        fs_f1887_extranjeros.Append("    <rebaja_zona>0</rebaja_zona>");
        fs_f1887_extranjeros.Append("    <renta_imponible2>0</renta_imponible2>");
        fs_f1887_extranjeros.Append("    <renta_exenta2>0</renta_exenta2>");
        fs_f1887_extranjeros.Append("    <exentax2>0</exentax2>");
        fs_f1887_extranjeros.Append("    <impuesto2>0</impuesto2>");
        fs_f1887_extranjeros.Append("    <mayor_retencion2>0</mayor_retencion2>");
        fs_f1887_extranjeros.Append("    <rebaja_zona2>0</rebaja_zona2>");
        fs_f1887_extranjeros.Append("    <m1 />");
        fs_f1887_extranjeros.Append("    <m2 />");
        fs_f1887_extranjeros.Append("    <m3 />");
        fs_f1887_extranjeros.Append("    <m4 />");
        fs_f1887_extranjeros.Append("    <m5 />");
        fs_f1887_extranjeros.Append("    <m6 />");
        fs_f1887_extranjeros.Append("    <m7 />");
        fs_f1887_extranjeros.Append("    <m8 />");
        fs_f1887_extranjeros.Append("    <m9 />");
        fs_f1887_extranjeros.Append("    <m10 />");
        fs_f1887_extranjeros.Append("    <m11 />");
        fs_f1887_extranjeros.Append("    <m12 />");
        fs_f1887_extranjeros.Append("    <rut>3-5</rut>");
        fs_f1887_extranjeros.Append("    <nombres>Trabajador</nombres>");
        fs_f1887_extranjeros.Append("    <apellido_paterno>Marta</apellido_paterno>");
        fs_f1887_extranjeros.Append("    <apellido_materno>Reyes</apellido_materno>");
        fs_f1887_extranjeros.Append("    <rut_emp>1-2</rut_emp>");
        fs_f1887_extranjeros.Append("    <direccion>Calle Ficticia 100 Santiago, Chile Providen</direccion>");
        fs_f1887_extranjeros.Append("    <comuna>Providencia</comuna>");
        fs_f1887_extranjeros.Append("    <sueldo2>0</sueldo2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes1 > 55000</sueldo_mes1 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes2>650000</sueldo_mes2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes3 >700000 </sueldo_mes3 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes4>50000</sueldo_mes4>");
        fs_f1887_extranjeros.Append("    <sueldo_mes5>600000</sueldo_mes5>");
        fs_f1887_extranjeros.Append("    <sueldo_mes6>800000</sueldo_mes6>");
        fs_f1887_extranjeros.Append("    <sueldo_mes7 >900000</sueldo_mes7 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes8>700000</sueldo_mes8>");
        fs_f1887_extranjeros.Append("    <sueldo_mes9 >800000</sueldo_mes9 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes10 >700000</sueldo_mes10 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes11 >800000</sueldo_mes11 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes12>800000</sueldo_mes12>");
        fs_f1887_extranjeros.Append("  </fila>");
        fs_f1887_extranjeros.Append("  <fila>");
        // Fourth row: the only one with non-zero impuesto (626852) and impuesto2 (104996). Its m
        // flags repeat the first row's set plus m8.
        fs_f1887_extranjeros.Append("    <correlativo>195</correlativo>");
        fs_f1887_extranjeros.Append("    <prestamo_pivote>5555</prestamo_pivote>");
        fs_f1887_extranjeros.Append("    <prestamo2_pivote>88866</prestamo2_pivote>");
        fs_f1887_extranjeros.Append("    <suma_prestamo>5555</suma_prestamo>");
        fs_f1887_extranjeros.Append("    <suma_prestamo2>88866</suma_prestamo2>");
        fs_f1887_extranjeros.Append("    <user_id>ixemhmtjffcrs2m4ecwbeidu</user_id>");
        fs_f1887_extranjeros.Append("    <empresa>ejemplo con un nombre largo de empresa</empresa>");
        fs_f1887_extranjeros.Append("    <ano>2020</ano>");
        fs_f1887_extranjeros.Append("    <numero>4</numero>");
        fs_f1887_extranjeros.Append("    <trabajador>267</trabajador>");
        fs_f1887_extranjeros.Append("    <sueldo>10503804</sueldo>");
        fs_f1887_extranjeros.Append("    <prevision>3134493</prevision>");
        fs_f1887_extranjeros.Append("    <renta_imponible>14398196</renta_imponible>");
        fs_f1887_extranjeros.Append("    <renta_exenta>0</renta_exenta>");
        fs_f1887_extranjeros.Append("    <exentax>0</exentax>");
        fs_f1887_extranjeros.Append("    <impuesto>626852</impuesto>");
        fs_f1887_extranjeros.Append("    <mayor_retencion>0</mayor_retencion>");
        fs_f1887_extranjeros.Append("    <rebaja_zona>0</rebaja_zona>");
        fs_f1887_extranjeros.Append("    <renta_imponible2>2415395</renta_imponible2>");
        fs_f1887_extranjeros.Append("    <renta_exenta2>0</renta_exenta2>");
        fs_f1887_extranjeros.Append("    <exentax2>0</exentax2>");
        fs_f1887_extranjeros.Append("    <impuesto2>104996</impuesto2>");
        fs_f1887_extranjeros.Append("    <mayor_retencion2>0</mayor_retencion2>");
        fs_f1887_extranjeros.Append("    <rebaja_zona2>0</rebaja_zona2>");
        fs_f1887_extranjeros.Append("    <m1 />");
        fs_f1887_extranjeros.Append("    <m2>C</m2>");
        fs_f1887_extranjeros.Append("    <m3 />");
        fs_f1887_extranjeros.Append("    <m4>C</m4>");
        fs_f1887_extranjeros.Append("    <m5>C</m5>");
        fs_f1887_extranjeros.Append("    <m6>C</m6>");
        fs_f1887_extranjeros.Append("    <m7 />");
        fs_f1887_extranjeros.Append("    <m8>C</m8>");
        fs_f1887_extranjeros.Append("    <m9 />");
        fs_f1887_extranjeros.Append("    <m10 />");
        fs_f1887_extranjeros.Append("    <m11 />");
        fs_f1887_extranjeros.Append("    <m12>C</m12>");
        fs_f1887_extranjeros.Append("    <rut>1-9</rut>");
        fs_f1887_extranjeros.Append("    <nombres>Soto</nombres>");
        fs_f1887_extranjeros.Append("    <apellido_paterno>Soto</apellido_paterno>");
        fs_f1887_extranjeros.Append("    <apellido_materno>Pedro</apellido_materno>");
        fs_f1887_extranjeros.Append("    <rut_emp>1-2</rut_emp>");
        fs_f1887_extranjeros.Append("    <direccion>Calle Ficticia 100 Santiago, Chile Providen</direccion>");
        fs_f1887_extranjeros.Append("    <comuna>Providencia</comuna>");
        fs_f1887_extranjeros.Append("    <sueldo2>1720767</sueldo2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes1 > 35000</sueldo_mes1 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes2>450000</sueldo_mes2>");
        fs_f1887_extranjeros.Append("    <sueldo_mes3 >500000 </sueldo_mes3 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes4>60000</sueldo_mes4>");
        fs_f1887_extranjeros.Append("    <sueldo_mes5>700000</sueldo_mes5>");
        fs_f1887_extranjeros.Append("    <sueldo_mes6>500000</sueldo_mes6>");
        fs_f1887_extranjeros.Append("    <sueldo_mes7 >600000</sueldo_mes7 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes8>700000</sueldo_mes8>");
        fs_f1887_extranjeros.Append("    <sueldo_mes9 >800000</sueldo_mes9 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes10 >900000</sueldo_mes10 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes11 >800000</sueldo_mes11 >");
        fs_f1887_extranjeros.Append("    <sueldo_mes12>900000</sueldo_mes12>");
        fs_f1887_extranjeros.Append("  </fila>");
        // Closes the single root, so the builder's contents form one well-formed XML document with
        // tabla at the top.
        fs_f1887_extranjeros.Append("  </tabla>");

        // Second input table: a single fila with folio, rol_unico_tributario, contact fields and
        // two elements named C32 and C36, written without indentation.
        StringBuilder fs_f1887_extranjeros_otros = new StringBuilder();
        fs_f1887_extranjeros_otros.Append("<tabla>");
        fs_f1887_extranjeros_otros.Append("<fila>");
        fs_f1887_extranjeros_otros.Append("<folio>33444</folio>");
        fs_f1887_extranjeros_otros.Append("<rol_unico_tributario>12344</rol_unico_tributario>");
        fs_f1887_extranjeros_otros.Append("<nombre_razon_social>Empresa Ejemplo</nombre_razon_social>");
        // The leading space in " Casa 123" stays part of the node's InnerText, because nothing
        // here trims it.
        fs_f1887_extranjeros_otros.Append("<domicilio_postal> Casa 123</domicilio_postal>");
        fs_f1887_extranjeros_otros.Append("<comuna>Santiago</comuna>");
        fs_f1887_extranjeros_otros.Append("<correo_electronico>contacto@empresa.example</correo_electronico>");
        fs_f1887_extranjeros_otros.Append("<fax>4443</fax>");
        fs_f1887_extranjeros_otros.Append("<telefono>2233</telefono>");
        fs_f1887_extranjeros_otros.Append("<rut_rep_legal>1-9</rut_rep_legal>");
        fs_f1887_extranjeros_otros.Append("<C32>1889</C32>");
        fs_f1887_extranjeros_otros.Append("<C36>4559</C36>");
        fs_f1887_extranjeros_otros.Append("</fila>");
        fs_f1887_extranjeros_otros.Append("</tabla>");
        // In a regular C# literal, each "\\\\" becomes two backslash characters, so the runtime
        // string is c:\\PRUEBAS\\excel.xlsx.
        string path = "c:\\\\PRUEBAS\\\\excel.xlsx";
        // Excel, nodo_texto and Lng are instance members and Main is static, so Main needs an
        // instance to call them.
        DJ1887 dj1887 = new DJ1887();
        XmlDocument xmlDocument = new XmlDocument();
        // Load resolves prueba.xml against the current working directory. It throws if the file is
        // missing or not well-formed, which ends Main before Excel is called.
        xmlDocument.Load("prueba.xml");

        // ToString turns each builder into one string. Excel receives, in order, the output path,
        // the four-row table and the one-row table, and its returned string is written to the
        // console.
        string resultado = dj1887.Excel(path, fs_f1887_extranjeros.ToString(), fs_f1887_extranjeros_otros.ToString());
        Console.WriteLine(resultado);
        // FIN is printed only after Excel has returned without throwing.
        Console.WriteLine("FIN");
    }
}
