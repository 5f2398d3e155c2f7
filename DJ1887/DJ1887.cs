using System;
using ClosedXML.Excel;

public partial class DJ1887
{
    public DJ1887()
    {

    }
    public String Excel(String strrutaexcel, String strxml1, String strxml2)
    {
        // The workbook built from both XML strings is disposed after saving.
        using (XLWorkbook wb = generaExcel(strxml1, strxml2))
        {
            wb.SaveAs(strrutaexcel);
        }
        // Returned only if saving did not throw.
        return "OK";
    }
}
