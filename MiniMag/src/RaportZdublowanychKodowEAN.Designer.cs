namespace MiniMag
{
    partial class RaportZdublowanychKodowEAN
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaportZdublowanychKodowEAN));
            this.dgLista = new System.Windows.Forms.DataGridView();
            this.plu1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plu2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ean = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_bazy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btPoprawKodDodatkowy = new System.Windows.Forms.Button();
            this.btPoprawKodPodstawowy = new System.Windows.Forms.Button();
            this.btZapiszTXT = new System.Windows.Forms.Button();
            this.btUsun = new System.Windows.Forms.Button();
            this.btUsunZera = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).BeginInit();
            this.SuspendLayout();
            // 
            // dgLista
            // 
            this.dgLista.AllowUserToAddRows = false;
            this.dgLista.AllowUserToDeleteRows = false;
            this.dgLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgLista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLista.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.plu1,
            this.nazwa1,
            this.plu2,
            this.nazwa2,
            this.ean,
            this.nazwa,
            this.pid_bazy,
            this.pid1,
            this.pid2});
            this.dgLista.Location = new System.Drawing.Point(12, 12);
            this.dgLista.MultiSelect = false;
            this.dgLista.Name = "dgLista";
            this.dgLista.ReadOnly = true;
            this.dgLista.RowHeadersVisible = false;
            this.dgLista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgLista.Size = new System.Drawing.Size(707, 279);
            this.dgLista.TabIndex = 0;
            // 
            // plu1
            // 
            this.plu1.DataPropertyName = "plu1";
            this.plu1.HeaderText = "PLU";
            this.plu1.Name = "plu1";
            this.plu1.ReadOnly = true;
            this.plu1.Width = 50;
            // 
            // nazwa1
            // 
            this.nazwa1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa1.DataPropertyName = "nazwa1";
            this.nazwa1.HeaderText = "Nazwa (podstawowy kod)";
            this.nazwa1.Name = "nazwa1";
            this.nazwa1.ReadOnly = true;
            // 
            // plu2
            // 
            this.plu2.DataPropertyName = "plu2";
            this.plu2.HeaderText = "PLU";
            this.plu2.Name = "plu2";
            this.plu2.ReadOnly = true;
            this.plu2.Width = 50;
            // 
            // nazwa2
            // 
            this.nazwa2.DataPropertyName = "nazwa2";
            this.nazwa2.HeaderText = "Nazwa (dodatkowy kod)";
            this.nazwa2.Name = "nazwa2";
            this.nazwa2.ReadOnly = true;
            this.nazwa2.Width = 200;
            // 
            // ean
            // 
            this.ean.DataPropertyName = "ean";
            this.ean.HeaderText = "EAN";
            this.ean.Name = "ean";
            this.ean.ReadOnly = true;
            this.ean.Width = 110;
            // 
            // nazwa
            // 
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Baza";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            // 
            // pid_bazy
            // 
            this.pid_bazy.DataPropertyName = "pid_bazy";
            this.pid_bazy.HeaderText = "pid_bazy";
            this.pid_bazy.Name = "pid_bazy";
            this.pid_bazy.ReadOnly = true;
            this.pid_bazy.Visible = false;
            // 
            // pid1
            // 
            this.pid1.DataPropertyName = "pid1";
            this.pid1.HeaderText = "pid1";
            this.pid1.Name = "pid1";
            this.pid1.ReadOnly = true;
            this.pid1.Visible = false;
            // 
            // pid2
            // 
            this.pid2.DataPropertyName = "pid2";
            this.pid2.HeaderText = "pid2";
            this.pid2.Name = "pid2";
            this.pid2.ReadOnly = true;
            this.pid2.Visible = false;
            // 
            // btPoprawKodDodatkowy
            // 
            this.btPoprawKodDodatkowy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPoprawKodDodatkowy.Location = new System.Drawing.Point(509, 303);
            this.btPoprawKodDodatkowy.Name = "btPoprawKodDodatkowy";
            this.btPoprawKodDodatkowy.Size = new System.Drawing.Size(210, 23);
            this.btPoprawKodDodatkowy.TabIndex = 1;
            this.btPoprawKodDodatkowy.Text = "Popraw kod dodatkowy";
            this.btPoprawKodDodatkowy.UseVisualStyleBackColor = true;
            this.btPoprawKodDodatkowy.Click += new System.EventHandler(this.btPoprawKodDodatkowy_Click);
            // 
            // btPoprawKodPodstawowy
            // 
            this.btPoprawKodPodstawowy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPoprawKodPodstawowy.Location = new System.Drawing.Point(11, 303);
            this.btPoprawKodPodstawowy.Name = "btPoprawKodPodstawowy";
            this.btPoprawKodPodstawowy.Size = new System.Drawing.Size(210, 23);
            this.btPoprawKodPodstawowy.TabIndex = 2;
            this.btPoprawKodPodstawowy.Text = "Popraw kod podstawowy";
            this.btPoprawKodPodstawowy.UseVisualStyleBackColor = true;
            this.btPoprawKodPodstawowy.Click += new System.EventHandler(this.btPoprawKodPodstawowy_Click);
            // 
            // btZapiszTXT
            // 
            this.btZapiszTXT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZapiszTXT.Location = new System.Drawing.Point(11, 332);
            this.btZapiszTXT.Name = "btZapiszTXT";
            this.btZapiszTXT.Size = new System.Drawing.Size(210, 23);
            this.btZapiszTXT.TabIndex = 3;
            this.btZapiszTXT.Text = "Zapisz do pliku TXT";
            this.btZapiszTXT.UseVisualStyleBackColor = true;
            this.btZapiszTXT.Click += new System.EventHandler(this.btZapiszTXT_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btUsun.Location = new System.Drawing.Point(509, 332);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(210, 23);
            this.btUsun.TabIndex = 4;
            this.btUsun.Text = "Usuń dodatkowe kody";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btUsunZera
            // 
            this.btUsunZera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btUsunZera.Location = new System.Drawing.Point(266, 332);
            this.btUsunZera.Name = "btUsunZera";
            this.btUsunZera.Size = new System.Drawing.Size(200, 23);
            this.btUsunZera.TabIndex = 6;
            this.btUsunZera.Text = "Usuń zbędne lewe zera  w kodach";
            this.btUsunZera.UseVisualStyleBackColor = true;
            this.btUsunZera.Click += new System.EventHandler(this.btUsunZera_Click);
            // 
            // RaportZdublowanychKodowEAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 367);
            this.Controls.Add(this.btUsunZera);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btZapiszTXT);
            this.Controls.Add(this.btPoprawKodPodstawowy);
            this.Controls.Add(this.btPoprawKodDodatkowy);
            this.Controls.Add(this.dgLista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(747, 406);
            this.Name = "RaportZdublowanychKodowEAN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raport zdublowanych kodów EAN";
            this.Load += new System.EventHandler(this.RaportZdublowanychKodowEAN_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgLista;
        private System.Windows.Forms.Button btPoprawKodDodatkowy;
        private System.Windows.Forms.Button btPoprawKodPodstawowy;
        private System.Windows.Forms.Button btZapiszTXT;
        private System.Windows.Forms.Button btUsun;
        private System.Windows.Forms.Button btUsunZera;
        private System.Windows.Forms.DataGridViewTextBoxColumn plu1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa1;
        private System.Windows.Forms.DataGridViewTextBoxColumn plu2;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ean;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_bazy;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid2;
    }
}
