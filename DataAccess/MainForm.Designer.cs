namespace DataAccess
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtanio = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbempresa = new System.Windows.Forms.ComboBox();
			this.btnbuscar = new System.Windows.Forms.Button();
			this.web = new System.Windows.Forms.WebBrowser();
			this.btncargar = new System.Windows.Forms.Button();
			this.btngrabar = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.sociosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnimprimir = new System.Windows.Forms.Button();
			this.btndj1938 = new System.Windows.Forms.Button();
			this.dlg = new System.Windows.Forms.SaveFileDialog();
			this.dj_1940 = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "Empresa";
			// 
			// txtanio
			// 
			this.txtanio.Location = new System.Drawing.Point(435, 27);
			this.txtanio.Name = "txtanio";
			this.txtanio.Size = new System.Drawing.Size(68, 20);
			this.txtanio.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(393, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "Año";
			// 
			// cmbempresa
			// 
			this.cmbempresa.FormattingEnabled = true;
			this.cmbempresa.Location = new System.Drawing.Point(74, 27);
			this.cmbempresa.Name = "cmbempresa";
			this.cmbempresa.Size = new System.Drawing.Size(284, 21);
			this.cmbempresa.TabIndex = 3;
			this.cmbempresa.SelectedIndexChanged += new System.EventHandler(this.CmbempresaSelectedIndexChanged);
			// 
			// btnbuscar
			// 
			this.btnbuscar.Location = new System.Drawing.Point(535, 25);
			this.btnbuscar.Name = "btnbuscar";
			this.btnbuscar.Size = new System.Drawing.Size(81, 22);
			this.btnbuscar.TabIndex = 4;
			this.btnbuscar.Text = "Buscar";
			this.btnbuscar.UseVisualStyleBackColor = true;
			this.btnbuscar.Click += new System.EventHandler(this.BtnbuscarClick);
			// 
			// web
			// 
			this.web.Location = new System.Drawing.Point(12, 67);
			this.web.MinimumSize = new System.Drawing.Size(20, 20);
			this.web.Name = "web";
			this.web.Size = new System.Drawing.Size(849, 377);
			this.web.TabIndex = 5;
			this.web.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebDocumentCompleted);
			// 
			// btncargar
			// 
			this.btncargar.Location = new System.Drawing.Point(39, 461);
			this.btncargar.Name = "btncargar";
			this.btncargar.Size = new System.Drawing.Size(91, 34);
			this.btncargar.TabIndex = 6;
			this.btncargar.Text = "Cargar Datos Balance";
			this.btncargar.UseVisualStyleBackColor = true;
			this.btncargar.Click += new System.EventHandler(this.BtncargarClick);
			// 
			// btngrabar
			// 
			this.btngrabar.Location = new System.Drawing.Point(188, 461);
			this.btngrabar.Name = "btngrabar";
			this.btngrabar.Size = new System.Drawing.Size(89, 33);
			this.btngrabar.TabIndex = 7;
			this.btngrabar.Text = "Grabar";
			this.btngrabar.UseVisualStyleBackColor = true;
			this.btngrabar.Click += new System.EventHandler(this.BtngrabarClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.sociosToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(902, 24);
			this.menuStrip1.TabIndex = 8;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuStrip1ItemClicked);
			// 
			// sociosToolStripMenuItem
			// 
			this.sociosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.listarToolStripMenuItem});
			this.sociosToolStripMenuItem.Name = "sociosToolStripMenuItem";
			this.sociosToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
			this.sociosToolStripMenuItem.Text = "Socios";
			// 
			// listarToolStripMenuItem
			// 
			this.listarToolStripMenuItem.Name = "listarToolStripMenuItem";
			this.listarToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.listarToolStripMenuItem.Text = "Mantenedor de Socios";
			this.listarToolStripMenuItem.Click += new System.EventHandler(this.ListarToolStripMenuItemClick);
			// 
			// btnimprimir
			// 
			this.btnimprimir.Location = new System.Drawing.Point(352, 460);
			this.btnimprimir.Name = "btnimprimir";
			this.btnimprimir.Size = new System.Drawing.Size(92, 34);
			this.btnimprimir.TabIndex = 9;
			this.btnimprimir.Text = "PDF DJ1923";
			this.btnimprimir.UseVisualStyleBackColor = true;
			this.btnimprimir.Click += new System.EventHandler(this.BtnimprimirClick);
			// 
			// btndj1938
			// 
			this.btndj1938.Enabled = false;
			this.btndj1938.Location = new System.Drawing.Point(493, 463);
			this.btndj1938.Name = "btndj1938";
			this.btndj1938.Size = new System.Drawing.Size(108, 29);
			this.btndj1938.TabIndex = 10;
			this.btndj1938.Text = "Registro DJ1938";
			this.btndj1938.UseVisualStyleBackColor = true;
			this.btndj1938.Click += new System.EventHandler(this.Btndj1938Click);
			// 
			// dlg
			// 
			this.dlg.DefaultExt = "pdf";
			this.dlg.Filter = "pdf|*.pdf";
			// 
			// dj_1940
			// 
			this.dj_1940.Enabled = false;
			this.dj_1940.Location = new System.Drawing.Point(624, 467);
			this.dj_1940.Name = "dj_1940";
			this.dj_1940.Size = new System.Drawing.Size(106, 23);
			this.dj_1940.TabIndex = 13;
			this.dj_1940.Text = "DJ 1940";
			this.dj_1940.UseVisualStyleBackColor = true;
			this.dj_1940.Visible = false;
			this.dj_1940.Click += new System.EventHandler(this.Dj_1940Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 505);
			this.Controls.Add(this.dj_1940);
			this.Controls.Add(this.btndj1938);
			this.Controls.Add(this.btnimprimir);
			this.Controls.Add(this.btngrabar);
			this.Controls.Add(this.btncargar);
			this.Controls.Add(this.web);
			this.Controls.Add(this.btnbuscar);
			this.Controls.Add(this.cmbempresa);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtanio);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "fenbebex";
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Button dj_1940;
		private System.Windows.Forms.SaveFileDialog dlg;
		private System.Windows.Forms.Button btndj1938;
		private System.Windows.Forms.Button btnimprimir;
		private System.Windows.Forms.ToolStripMenuItem listarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sociosToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.Button btngrabar;
		private System.Windows.Forms.Button btncargar;
		private System.Windows.Forms.WebBrowser web;
		private System.Windows.Forms.Button btnbuscar;
		private System.Windows.Forms.ComboBox cmbempresa;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtanio;
		private System.Windows.Forms.Label label1;
	}
}
