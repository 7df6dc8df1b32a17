namespace MiniMag
{
    partial class Licencja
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Licencja));
            this.label1 = new System.Windows.Forms.Label();
            this.lbLicencja = new System.Windows.Forms.Label();
            this.lbData = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.lnSklep = new System.Windows.Forms.LinkLabel();
            this.btOnline = new System.Windows.Forms.Button();
            this.btZamknij = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAK = new System.Windows.Forms.TextBox();
            this.btAktywuj = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbNIP = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Licencja:";
            // 
            // lbLicencja
            // 
            this.lbLicencja.AutoSize = true;
            this.lbLicencja.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbLicencja.Location = new System.Drawing.Point(81, 16);
            this.lbLicencja.Name = "lbLicencja";
            this.lbLicencja.Size = new System.Drawing.Size(83, 16);
            this.lbLicencja.TabIndex = 1;
            this.lbLicencja.Text = "Uszkodzona";
            // 
            // lbData
            // 
            this.lbData.AutoSize = true;
            this.lbData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbData.Location = new System.Drawing.Point(82, 41);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(82, 16);
            this.lbData.TabIndex = 3;
            this.lbData.Text = "yyyy-mm-dd";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ważna do:";
            // 
            // tbInfo
            // 
            this.tbInfo.Location = new System.Drawing.Point(12, 118);
            this.tbInfo.Multiline = true;
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.ReadOnly = true;
            this.tbInfo.Size = new System.Drawing.Size(282, 82);
            this.tbInfo.TabIndex = 4;
            this.tbInfo.Text = "Uwaga! Ta aktualizacja zmienia model licencjonowania programu MiniMag. Przed aktualizacją zapoznaj się ze szczegółami tej aktualizacji na naszej stronie klikając w link: ";
            // 
            // lnSklep
            // 
            this.lnSklep.AutoSize = true;
            this.lnSklep.Location = new System.Drawing.Point(12, 97);
            this.lnSklep.Name = "lnSklep";
            this.lnSklep.Size = new System.Drawing.Size(91, 13);
            this.lnSklep.TabIndex = 5;
            this.lnSklep.TabStop = true;
            this.lnSklep.Text = "Sklep z licencjami";
            this.lnSklep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnSklep_LinkClicked);
            // 
            // btOnline
            // 
            this.btOnline.Location = new System.Drawing.Point(172, 92);
            this.btOnline.Name = "btOnline";
            this.btOnline.Size = new System.Drawing.Size(123, 23);
            this.btOnline.TabIndex = 6;
            this.btOnline.Text = "Pobierz licencję online";
            this.btOnline.UseVisualStyleBackColor = true;
            this.btOnline.Click += new System.EventHandler(this.btOnline_Click);
            // 
            // btZamknij
            // 
            this.btZamknij.Location = new System.Drawing.Point(12, 286);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(123, 23);
            this.btZamknij.TabIndex = 0;
            this.btZamknij.Text = "Anuluj";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(7, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(253, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = " klucz aktywacyjny lub pobierz licencję online.";
            // 
            // tbAK
            // 
            this.tbAK.Location = new System.Drawing.Point(12, 260);
            this.tbAK.Name = "tbAK";
            this.tbAK.Size = new System.Drawing.Size(283, 20);
            this.tbAK.TabIndex = 8;
            // 
            // btAktywuj
            // 
            this.btAktywuj.Location = new System.Drawing.Point(172, 286);
            this.btAktywuj.Name = "btAktywuj";
            this.btAktywuj.Size = new System.Drawing.Size(123, 23);
            this.btAktywuj.TabIndex = 9;
            this.btAktywuj.Text = "Aktywuj";
            this.btAktywuj.UseVisualStyleBackColor = true;
            this.btAktywuj.Click += new System.EventHandler(this.btAktywuj_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(9, 203);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(265, 15);
            this.label4.TabIndex = 10;
            this.label4.Text = "Po zakupie licencji w sklepie z licencjami wpisz";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(9, 242);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 15);
            this.label5.TabIndex = 11;
            this.label5.Text = "Klucz aktywacyjny";
            // 
            // tbNIP
            // 
            this.tbNIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbNIP.Location = new System.Drawing.Point(84, 64);
            this.tbNIP.Name = "tbNIP";
            this.tbNIP.Size = new System.Drawing.Size(83, 22);
            this.tbNIP.TabIndex = 13;
            this.tbNIP.Text = "1234567890";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(12, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "Na NIP:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(34, 159);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 13);
            this.linkLabel1.TabIndex = 14;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "https://www.valnolia.com.pl/#top-d";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Licencja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 323);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.tbNIP);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbAK);
            this.Controls.Add(this.btAktywuj);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.btOnline);
            this.Controls.Add(this.lnSklep);
            this.Controls.Add(this.tbInfo);
            this.Controls.Add(this.lbData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbLicencja);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Licencja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licencja";
            this.Load += new System.EventHandler(this.Licencja_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Licencja_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbLicencja;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbInfo;
        private System.Windows.Forms.LinkLabel lnSklep;
        private System.Windows.Forms.Button btOnline;
        private System.Windows.Forms.Button btZamknij;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAK;
        private System.Windows.Forms.Button btAktywuj;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbNIP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
