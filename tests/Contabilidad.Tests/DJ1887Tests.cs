/*
 * Tests for the DJ1887 export: DJ1887.Excel turns two XML strings into a workbook, one with a
 * single declarant row and one with two worker rows, and ClosedXML reads the file back. Cells are
 * found by locating the header row and the column names in it, so the tests do not depend on fixed
 * column positions. Both tests call Hoja, which writes the file again each time.
 */
using System.Linq;
using System.IO;
using ClosedXML.Excel;
using Xunit;

public class DJ1887Tests
{
    const string Declarante = "<tabla><fila><folio>33444</folio><rol_unico_tributario>76543210-3</rol_unico_tributario>"
        + "<nombre_razon_social>Comercial Los Andes</nombre_razon_social><C32>1889</C32></fila></tabla>";

    /// <summary>
    /// The worker rows mix forms the export must read: a tag with a space before its closing
    /// bracket, empty and self-closing elements, and a value with a trailing space. The totals test
    /// expects sueldo_mes1 to add up as 100 + 300 = 400.
    /// </summary>
    const string Trabajadores = "<tabla>"
        + "<fila><numero>1</numero><rut>12345678-5</rut><nombres>Ana</nombres><sueldo>1000</sueldo><impuesto>50</impuesto>"
        + "<sueldo2>200</sueldo2><m1>C</m1><sueldo_mes1 > 100</sueldo_mes1 ></fila>"
        + "<fila><numero>2</numero><rut>11111111-1</rut><nombres>Luis</nombres><sueldo>2500</sueldo><impuesto></impuesto>"
        + "<sueldo2 /><m1 /><sueldo_mes1>300 </sueldo_mes1></fila>"
        + "</tabla>";

    static IXLWorksheet Hoja(out int encabezado)
    {
        string ruta = Path.Combine(Comun.CarpetaTemporal(), "dj1887.xlsx");
        Assert.Equal("OK", new DJ1887().Excel(ruta, Trabajadores, Declarante));
        IXLWorksheet hoja = new XLWorkbook(ruta).Worksheet(1);
        // The header row is the first used cell in column 1 whose text is "numero". The two
        // workers sit on the next two rows and the TOTAL row comes third, so every test indexes
        // from encabezado + 1 to + 3.
        encabezado = hoja.Column(1).CellsUsed(c => c.GetString() == "numero").First().Address.RowNumber;
        return hoja;
    }

    static int Columna(IXLWorksheet hoja, int encabezado, string campo)
    {
        // First() throws if the header has no such column, so a missing column fails the test
        // rather than returning a wrong cell.
        return hoja.Row(encabezado).CellsUsed(c => c.GetString() == campo).First().Address.ColumnNumber;
    }

    [Fact]
    public void Excel_escribe_declarante_trabajadores_y_totales()
    {
        int encabezado;
        IXLWorksheet hoja = Hoja(out encabezado);

        Assert.Equal("33444", hoja.Cell(2, 2).GetString());
        Assert.Equal("76543210-3", hoja.Cell(3, 2).GetString());
        Assert.Equal("Comercial Los Andes", hoja.Cell(4, 2).GetString());
        Assert.Equal("12345678-5", hoja.Cell(encabezado + 1, Columna(hoja, encabezado, "rut")).GetString());
        Assert.Equal("Luis", hoja.Cell(encabezado + 2, Columna(hoja, encabezado, "nombres")).GetString());
        int sueldo = Columna(hoja, encabezado, "sueldo");
        Assert.Equal(1000, hoja.Cell(encabezado + 1, sueldo).GetValue<long>());
        Assert.Equal("TOTAL", hoja.Cell(encabezado + 3, 1).GetString());
        // The total is 1000 + 2500 = 3500.
        Assert.Equal(3500, hoja.Cell(encabezado + 3, sueldo).GetValue<long>());
        Assert.Equal(400, hoja.Cell(encabezado + 3, Columna(hoja, encabezado, "sueldo_mes1")).GetValue<long>());
        // m1 holds text rather than amounts, so its TOTAL cell is expected to stay empty.
        Assert.True(hoja.Cell(encabezado + 3, Columna(hoja, encabezado, "m1")).IsEmpty());
    }

    [Fact]
    public void Un_monto_vacio_o_autocerrado_vale_cero()
    {
        int encabezado;
        IXLWorksheet hoja = Hoja(out encabezado);

        Assert.Equal(0, hoja.Cell(encabezado + 2, Columna(hoja, encabezado, "impuesto")).GetValue<long>());
        Assert.Equal(0, hoja.Cell(encabezado + 2, Columna(hoja, encabezado, "sueldo2")).GetValue<long>());
        // prevision appears in neither XML row, yet the sheet has a column for it and the value is
        // 0.
        Assert.Equal(0, hoja.Cell(encabezado + 1, Columna(hoja, encabezado, "prevision")).GetValue<long>());
        // Totals skip the empty amounts: impuesto 50 + 0 = 50 and sueldo2 200 + 0 = 200.
        Assert.Equal(50, hoja.Cell(encabezado + 3, Columna(hoja, encabezado, "impuesto")).GetValue<long>());
        Assert.Equal(200, hoja.Cell(encabezado + 3, Columna(hoja, encabezado, "sueldo2")).GetValue<long>());
    }
}
