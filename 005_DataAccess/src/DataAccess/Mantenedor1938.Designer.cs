namespace DataAccess {
    partial class Mantenedor1938 {
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.grd = new System.Windows.Forms.DataGridView();
            this.lblanio = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblempresa = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.dlg = new System.Windows.Forms.SaveFileDialog();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.dlg2 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // grd
            // 
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new System.Drawing.Point(19, 51);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(1007, 356);
            this.grd.TabIndex = 18;
            this.grd.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GrdCellContentClick);
            // 
            // lblanio
            // 
            this.lblanio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblanio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblanio.Location = new System.Drawing.Point(415, 10);
            this.lblanio.Name = "lblanio";
            this.lblanio.Size = new System.Drawing.Size(76, 21);
            this.lblanio.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(355, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 25);
            this.label6.TabIndex = 21;
            this.label6.Text = "Año:";
            this.label6.Click += new System.EventHandler(this.Label6Click);
            // 
            // lblempresa
            // 
            this.lblempresa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblempresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblempresa.Location = new System.Drawing.Point(101, 9);
            this.lblempresa.Name = "lblempresa";
            this.lblempresa.Size = new System.Drawing.Size(223, 24);
            this.lblempresa.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(34, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 22);
            this.label4.TabIndex = 19;
            this.label4.Text = "Empresa";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(34, 413);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(101, 30);
            this.button1.TabIndex = 23;
            this.button1.Text = "Agregar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(183, 413);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(107, 29);
            this.button2.TabIndex = 24;
            this.button2.Text = "Modificar";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Button2Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(334, 413);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(122, 28);
            this.btnEliminar.TabIndex = 25;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.BtnEliminarClick);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(517, 413);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(137, 30);
            this.button3.TabIndex = 26;
            this.button3.Text = "Excel DJ1938";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Button3Click);
            // 
            // dlg
            // 
            this.dlg.DefaultExt = "xls";
            this.dlg.Filter = "xls|*.xls";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(691, 413);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(148, 31);
            this.button4.TabIndex = 27;
            this.button4.Text = "Agregar Saldo";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.Button4Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(875, 417);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(133, 43);
            this.button5.TabIndex = 28;
            this.button5.Text = "Excel Rentas Empresariales";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.Button5Click);
            // 
            // dlg2
            // 
            this.dlg2.DefaultExt = "xls";
            this.dlg2.Filter = "xls|*.xls";
            // 
            // Mantenedor1938
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 487);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblanio);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblempresa);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.grd);
            this.Name = "Mantenedor1938";
            this.Text = "Mantenedor1938";
            this.Load += new System.EventHandler(this.Mantenedor1938Load);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.SaveFileDialog dlg2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.SaveFileDialog dlg;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblempresa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblanio;
        private System.Windows.Forms.DataGridView grd;
    }
}
