namespace MiniMag
{
    partial class PA20
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana przez Projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbMagazyny = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btWyslij = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbPobieranie = new System.Windows.Forms.GroupBox();
            this.cbTypy = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btPobierz = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbPobieranie.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbMagazyny
            // 
            this.cbMagazyny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyny.FormattingEnabled = true;
            this.cbMagazyny.Location = new System.Drawing.Point(11, 44);
            this.cbMagazyny.Name = "cbMagazyny";
            this.cbMagazyny.Size = new System.Drawing.Size(196, 21);
            this.cbMagazyny.Sorted = true;
            this.cbMagazyny.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Magazyny";
            // 
            // btWyslij
            // 
            this.btWyslij.Location = new System.Drawing.Point(72, 78);
            this.btWyslij.Name = "btWyslij";
            this.btWyslij.Size = new System.Drawing.Size(75, 23);
            this.btWyslij.TabIndex = 2;
            this.btWyslij.Text = "Wyślij";
            this.btWyslij.UseVisualStyleBackColor = true;
            this.btWyslij.Click += new System.EventHandler(this.btWyslij_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbMagazyny);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btWyslij);
            this.groupBox1.Location = new System.Drawing.Point(4, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(217, 153);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Wysyłanie do kolektora ";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 34);
            this.label3.TabIndex = 3;
            this.label3.Text = "Wejdź do opcji 2. Transmisja / 2. Odbieranie na kolektorze";
            // 
            // gbPobieranie
            // 
            this.gbPobieranie.Controls.Add(this.cbTypy);
            this.gbPobieranie.Controls.Add(this.label2);
            this.gbPobieranie.Controls.Add(this.btPobierz);
            this.gbPobieranie.Location = new System.Drawing.Point(4, 171);
            this.gbPobieranie.Name = "gbPobieranie";
            this.gbPobieranie.Size = new System.Drawing.Size(217, 113);
            this.gbPobieranie.TabIndex = 4;
            this.gbPobieranie.TabStop = false;
            this.gbPobieranie.Text = " Pobieranie z kolektora ";
            // 
            // cbTypy
            // 
            this.cbTypy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypy.FormattingEnabled = true;
            this.cbTypy.Items.AddRange(new object[] {
            "Wybierz typ dokumentu",
            "PZ",
            "ZZ",
            "MM",
            "BOM",
            "Spis z natury",
            "FV"});
            this.cbTypy.Location = new System.Drawing.Point(11, 44);
            this.cbTypy.Name = "cbTypy";
            this.cbTypy.Size = new System.Drawing.Size(198, 21);
            this.cbTypy.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Typ dokumentu";
            // 
            // btPobierz
            // 
            this.btPobierz.Location = new System.Drawing.Point(74, 78);
            this.btPobierz.Name = "btPobierz";
            this.btPobierz.Size = new System.Drawing.Size(75, 23);
            this.btPobierz.TabIndex = 2;
            this.btPobierz.Text = "Pobierz";
            this.btPobierz.UseVisualStyleBackColor = true;
            this.btPobierz.Click += new System.EventHandler(this.btPobierz_Click);
            // 
            // PA20
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 286);
            this.Controls.Add(this.gbPobieranie);
            this.Controls.Add(this.groupBox1);
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(240, 325);
            this.Name = "PA20";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Argox PA20";
            this.Load += new System.EventHandler(this.PA20_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbPobieranie.ResumeLayout(false);
            this.gbPobieranie.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbMagazyny;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btWyslij;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbPobieranie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btPobierz;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbTypy;


    }
}
