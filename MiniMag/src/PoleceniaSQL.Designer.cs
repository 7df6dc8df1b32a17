namespace MiniMag
{
    partial class PoleceniaSQL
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
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.dgDane = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btImportFromTxt = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btWykonajPolecImp = new System.Windows.Forms.Button();
            this.tbPolecenieImport = new System.Windows.Forms.RichTextBox();
            this.dgImport = new System.Windows.Forms.DataGridView();
            this.lbZmieniajStan = new System.Windows.Forms.Label();
            this.cbZmienStany = new System.Windows.Forms.CheckBox();
            this.btWykonajImport = new System.Windows.Forms.Button();
            this.btPathToImportDB = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPathImportDB = new System.Windows.Forms.TextBox();
            this.tvBazy = new System.Windows.Forms.TreeView();
            this.label3 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgImport)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Polecenie (select):";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(7, 38);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(441, 79);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // dgDane
            // 
            this.dgDane.AllowUserToAddRows = false;
            this.dgDane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDane.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDane.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDane.Location = new System.Drawing.Point(7, 152);
            this.dgDane.Name = "dgDane";
            this.dgDane.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDane.Size = new System.Drawing.Size(441, 317);
            this.dgDane.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Wynik:";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(373, 123);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Wykonaj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(374, 475);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "Eksport";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btImportFromTxt);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.dgDane);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(198, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 504);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Eksport ";
            // 
            // btImportFromTxt
            // 
            this.btImportFromTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImportFromTxt.Location = new System.Drawing.Point(6, 475);
            this.btImportFromTxt.Name = "btImportFromTxt";
            this.btImportFromTxt.Size = new System.Drawing.Size(75, 23);
            this.btImportFromTxt.TabIndex = 6;
            this.btImportFromTxt.Text = "Import";
            this.btImportFromTxt.UseVisualStyleBackColor = true;
            this.btImportFromTxt.Visible = false;
            this.btImportFromTxt.Click += new System.EventHandler(this.btImportFromTxt_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btWykonajPolecImp);
            this.groupBox2.Controls.Add(this.tbPolecenieImport);
            this.groupBox2.Controls.Add(this.dgImport);
            this.groupBox2.Controls.Add(this.lbZmieniajStan);
            this.groupBox2.Controls.Add(this.cbZmienStany);
            this.groupBox2.Controls.Add(this.btWykonajImport);
            this.groupBox2.Controls.Add(this.btPathToImportDB);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbPathImportDB);
            this.groupBox2.Location = new System.Drawing.Point(651, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(452, 504);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Import ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Polecenie (delete, update):";
            // 
            // btWykonajPolecImp
            // 
            this.btWykonajPolecImp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btWykonajPolecImp.Location = new System.Drawing.Point(372, 123);
            this.btWykonajPolecImp.Name = "btWykonajPolecImp";
            this.btWykonajPolecImp.Size = new System.Drawing.Size(75, 23);
            this.btWykonajPolecImp.TabIndex = 8;
            this.btWykonajPolecImp.Text = "Wykonaj";
            this.btWykonajPolecImp.UseVisualStyleBackColor = true;
            this.btWykonajPolecImp.Click += new System.EventHandler(this.btWykonajPolecImp_Click);
            // 
            // tbPolecenieImport
            // 
            this.tbPolecenieImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPolecenieImport.Location = new System.Drawing.Point(7, 82);
            this.tbPolecenieImport.Name = "tbPolecenieImport";
            this.tbPolecenieImport.Size = new System.Drawing.Size(441, 35);
            this.tbPolecenieImport.TabIndex = 7;
            this.tbPolecenieImport.Text = "";
            // 
            // dgImport
            // 
            this.dgImport.AllowUserToAddRows = false;
            this.dgImport.AllowUserToDeleteRows = false;
            this.dgImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgImport.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgImport.Location = new System.Drawing.Point(6, 152);
            this.dgImport.Name = "dgImport";
            this.dgImport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgImport.Size = new System.Drawing.Size(441, 317);
            this.dgImport.TabIndex = 9;
            // 
            // lbZmieniajStan
            // 
            this.lbZmieniajStan.AutoSize = true;
            this.lbZmieniajStan.Enabled = false;
            this.lbZmieniajStan.Location = new System.Drawing.Point(161, 46);
            this.lbZmieniajStan.Name = "lbZmieniajStan";
            this.lbZmieniajStan.Size = new System.Drawing.Size(286, 13);
            this.lbZmieniajStan.TabIndex = 5;
            this.lbZmieniajStan.Text = "(dotyczy tylko dok.magazynowych i faktur nie do paragonu)";
            // 
            // cbZmienStany
            // 
            this.cbZmienStany.AutoSize = true;
            this.cbZmienStany.Enabled = false;
            this.cbZmienStany.Location = new System.Drawing.Point(7, 45);
            this.cbZmienStany.Name = "cbZmienStany";
            this.cbZmienStany.Size = new System.Drawing.Size(158, 17);
            this.cbZmienStany.TabIndex = 4;
            this.cbZmienStany.Text = "Zmieniaj stany magazynowe";
            this.cbZmienStany.UseVisualStyleBackColor = true;
            // 
            // btWykonajImport
            // 
            this.btWykonajImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWykonajImport.Location = new System.Drawing.Point(373, 475);
            this.btWykonajImport.Name = "btWykonajImport";
            this.btWykonajImport.Size = new System.Drawing.Size(75, 23);
            this.btWykonajImport.TabIndex = 10;
            this.btWykonajImport.Text = "Import";
            this.btWykonajImport.UseVisualStyleBackColor = true;
            this.btWykonajImport.Click += new System.EventHandler(this.btWykonajImport_Click);
            // 
            // btPathToImportDB
            // 
            this.btPathToImportDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPathToImportDB.Location = new System.Drawing.Point(406, 18);
            this.btPathToImportDB.Name = "btPathToImportDB";
            this.btPathToImportDB.Size = new System.Drawing.Size(31, 22);
            this.btPathToImportDB.TabIndex = 2;
            this.btPathToImportDB.Text = "..";
            this.btPathToImportDB.UseVisualStyleBackColor = true;
            this.btPathToImportDB.Click += new System.EventHandler(this.btPathToImportDB_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Baza danych:";
            // 
            // tbPathImportDB
            // 
            this.tbPathImportDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPathImportDB.Location = new System.Drawing.Point(82, 19);
            this.tbPathImportDB.Name = "tbPathImportDB";
            this.tbPathImportDB.Size = new System.Drawing.Size(318, 20);
            this.tbPathImportDB.TabIndex = 0;
            // 
            // tvBazy
            // 
            this.tvBazy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tvBazy.Location = new System.Drawing.Point(12, 50);
            this.tvBazy.Name = "tvBazy";
            this.tvBazy.Size = new System.Drawing.Size(180, 466);
            this.tvBazy.TabIndex = 0;
            this.tvBazy.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvBazy_AfterSelect);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Tabele bazy:";
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(22, 475);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(128, 23);
            this.button3.TabIndex = 11;
            this.button3.Text = "###Napraw###";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // PoleceniaSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 528);
            this.Controls.Add(this.tvBazy);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MinimumSize = new System.Drawing.Size(1129, 567);
            this.Name = "PoleceniaSQL";
            this.ShowInTaskbar = false;
            this.Text = "PoleceniaSQL";
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgImport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.DataGridView dgDane;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btWykonajImport;
        private System.Windows.Forms.Button btPathToImportDB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPathImportDB;
        private System.Windows.Forms.TreeView tvBazy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbZmieniajStan;
        private System.Windows.Forms.CheckBox cbZmienStany;
        private System.Windows.Forms.DataGridView dgImport;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btWykonajPolecImp;
        private System.Windows.Forms.RichTextBox tbPolecenieImport;
        private System.Windows.Forms.Button btImportFromTxt;
        private System.Windows.Forms.Button button3;
    }
}
