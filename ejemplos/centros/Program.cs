using System;
using System.Windows.Forms;
using brivovel;

// Example: the cost-centre search dialog on the example company "andes" (run it from the run
// folder, as ./start.sh centros does); prints the centre chosen with SELECCIONAR.
class Program
{
    [STAThread]
    static void Main()
    {
        Frmcentros centros = new Frmcentros();
        centros.set_conexion("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\contabpro2010\\");
        centros.set_empresa("andes");
        centros.ShowDialog();
        if (centros.get_ok())
            Console.WriteLine(centros.get_codigo() + " " + centros.get_nombre());
    }
}
