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
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnExcelDJ1938 = new System.Windows.Forms.Button();
            this.dlg = new System.Windows.Forms.SaveFileDialog();
            this.btnAgregarSaldo = new System.Windows.Forms.Button();
            this.btnExcelRentas = new System.Windows.Forms.Button();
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
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(34, 413);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(101, 30);
            this.btnAgregar.TabIndex = 23;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.BtnAgregarClick);
            // 
            // btnModificar
            // 
            this.btnModificar.Location = new System.Drawing.Point(183, 413);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(107, 29);
            this.btnModificar.TabIndex = 24;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.BtnModificarClick);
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
            // btnExcelDJ1938
            // 
            this.btnExcelDJ1938.Location = new System.Drawing.Point(517, 413);
            this.btnExcelDJ1938.Name = "btnExcelDJ1938";
            this.btnExcelDJ1938.Size = new System.Drawing.Size(137, 30);
            this.btnExcelDJ1938.TabIndex = 26;
            this.btnExcelDJ1938.Text = "Excel DJ1938";
            this.btnExcelDJ1938.UseVisualStyleBackColor = true;
            this.btnExcelDJ1938.Click += new System.EventHandler(this.BtnExcelDJ1938Click);
            // 
            // dlg
            // 
            this.dlg.DefaultExt = "xls";
            this.dlg.Filter = "xls|*.xls";
            // 
            // btnAgregarSaldo
            // 
            this.btnAgregarSaldo.Location = new System.Drawing.Point(691, 413);
            this.btnAgregarSaldo.Name = "btnAgregarSaldo";
            this.btnAgregarSaldo.Size = new System.Drawing.Size(148, 31);
            this.btnAgregarSaldo.TabIndex = 27;
            this.btnAgregarSaldo.Text = "Agregar Saldo";
            this.btnAgregarSaldo.UseVisualStyleBackColor = true;
            this.btnAgregarSaldo.Click += new System.EventHandler(this.BtnAgregarSaldoClick);
            // 
            // btnExcelRentas
            // 
            this.btnExcelRentas.Location = new System.Drawing.Point(875, 417);
            this.btnExcelRentas.Name = "btnExcelRentas";
            this.btnExcelRentas.Size = new System.Drawing.Size(133, 43);
            this.btnExcelRentas.TabIndex = 28;
            this.btnExcelRentas.Text = "Excel Rentas Empresariales";
            this.btnExcelRentas.UseVisualStyleBackColor = true;
            this.btnExcelRentas.Click += new System.EventHandler(this.BtnExcelRentasClick);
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
            this.Controls.Add(this.btnExcelRentas);
            this.Controls.Add(this.btnAgregarSaldo);
            this.Controls.Add(this.btnExcelDJ1938);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnModificar);
            this.Controls.Add(this.btnAgregar);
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
        private System.Windows.Forms.Button btnExcelRentas;
        private System.Windows.Forms.Button btnAgregarSaldo;
        private System.Windows.Forms.SaveFileDialog dlg;
        private System.Windows.Forms.Button btnExcelDJ1938;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblempresa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblanio;
        private System.Windows.Forms.DataGridView grd;
    }
}
