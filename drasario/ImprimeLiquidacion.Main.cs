/*
 * Console entry point that builds an ImprimeLiquidacion over an Access database reached through
 * the Jet OLE DB provider, runs Imprimir once with fixed arguments, and prints the returned
 * message.
 */
using System;
using System.Data.OleDb;

using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;

using drasario;

namespace drasario
{
    public partial class ImprimeLiquidacion
    {
        [STAThread]
        static void Main(string[] args)
        {
            ImprimeLiquidacion oImprimeLiquidacion = new ImprimeLiquidacion(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @"D:\desarrollo\cliente\remu-base\remuneracion_prod2012.mdb;");
            // The last argument is a .pdf path; any outcome reaches the user only through the
            // returned string.
            string sMensaje = oImprimeLiquidacion.Imprimir("L1", "7", "", "2022", "8", @"D:\desarrollo\cliente\remu-base", @"C:\remuneracion2012\logo", "", "", @"D:\desarrollo\cliente\remu-base\prueba_especial.pdf");
            Console.WriteLine(sMensaje);
            oImprimeLiquidacion = null;
        }
    }
}
