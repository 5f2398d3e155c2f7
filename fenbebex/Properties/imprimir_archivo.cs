/*
 * Empty form that sets only its font scaling, caption and name, with no controls or event
 * handlers.
 */
namespace fenbebex.Properties
{
	using System.Windows.Forms;

	public class imprimir_archivo : Form
	{
		private System.ComponentModel.IContainer components = null;

		public imprimir_archivo()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "imprimir_archivo";
			this.Name = "imprimir_archivo";
		}
	}
}
