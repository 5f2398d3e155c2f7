using System;
using System.Windows.Forms;

namespace GENERA_PDF
{
	internal sealed class Program
	{
		/// <summary>
		/// Punto de entrada por el cuál se inicia la aplicación.
		/// </summary>
		[STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form builds the report on display and disposes itself, ending Run.
            Application.Run(new MainForm());
        }
	}
}
