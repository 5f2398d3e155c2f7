using System;
using System.Windows.Forms;

namespace DataAccess
{
	internal sealed class Program
	{
		/// <summary>
		/// Starts fenbebex on its main window.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
