namespace fenbebex.Properties
{
	using System.Windows.Forms;

	/// <summary>
	/// An empty form that only sets its scaling mode and caption.
	/// </summary>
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
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Text = "imprimir_archivo";
			base.Name = "imprimir_archivo";
		}
	}
}
