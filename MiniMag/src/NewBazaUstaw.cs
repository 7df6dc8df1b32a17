/*
 * A dialog for shifting the PLU numbers shown in the NewBaza editor's grid, by a chosen count, up
 * or down, across all rows or only the selected ones. The constructor copies the editor's saved
 * settings into the controls. zapis writes the settings back and reads the lowest and highest
 * undeleted PLU of the open database. It checks the shift against 0 and the editor's m_maxPLU,
 * then fills each row's "nowePlu" cell. The buttons here always call zapis with true; the false
 * mode is reachable only through the public method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiniMag
{
    public class NewBazaUstaw : Form
    {
        private Label label1;
        private RadioButton goraradio;
        private RadioButton dolRadio;
        private GroupBox groupBox2;
        /// <summary>
        /// The count box accepts digits only and no negative sign, so the direction radios alone
        /// decide whether the count is added or subtracted.
        /// </summary>
        private MyTextBox myTextBox1;
        private Label label2;
        private RadioButton wszystkieRadio;
        private RadioButton zaznaczRadio;
        private GroupBox groupBox1;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// The editor whose settings, PIDBazy, m_maxPLU and grid zapis reads and writes; it is set
        /// once in the constructor.
        /// </summary>
        private NewBaza nb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each radio pair sits in its own group box, so WinForms treats the direction pair and the
        /// scope pair as separate exclusive choices.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            goraradio = new RadioButton();
            dolRadio = new RadioButton();
            groupBox2 = new GroupBox();
            myTextBox1 = new MyTextBox();
            label2 = new Label();
            wszystkieRadio = new RadioButton();
            zaznaczRadio = new RadioButton();
            groupBox1 = new GroupBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(78, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(134, 13);
            label1.TabIndex = 0;
            label1.Text = "Przesuwanie PLU towarów";

            goraradio.AutoSize = true;
            goraradio.Location = new System.Drawing.Point(12, 18);
            goraradio.Name = "goraradio";
            goraradio.Size = new System.Drawing.Size(60, 17);
            goraradio.TabIndex = 3;
            goraradio.TabStop = true;
            goraradio.Text = "W górę";
            goraradio.UseVisualStyleBackColor = true;

            dolRadio.AutoSize = true;
            dolRadio.Location = new System.Drawing.Point(12, 44);
            dolRadio.Name = "dolRadio";
            dolRadio.Size = new System.Drawing.Size(55, 17);
            dolRadio.TabIndex = 4;
            dolRadio.TabStop = true;
            dolRadio.Text = "W dół";
            dolRadio.UseVisualStyleBackColor = true;

            groupBox2.Controls.Add(this.myTextBox1);
            groupBox2.Controls.Add(this.label2);
            groupBox2.Controls.Add(this.dolRadio);
            groupBox2.Controls.Add(this.goraradio);
            groupBox2.Location = new System.Drawing.Point(28, 110);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(237, 73);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Kierunek";

            myTextBox1.Location = new System.Drawing.Point(166, 30);
            myTextBox1.myAfterComma = 0;
            myTextBox1.myCommaAllowed = false;
            myTextBox1.myEnterNotAllowed = false;
            myTextBox1.myIfCtrlV = false;
            myTextBox1.myIpFormat = false;
            myTextBox1.myLeftZeroAllowed = false;
            myTextBox1.myNegativeAllowed = false;
            myTextBox1.myNotEmptyAllowed = false;
            myTextBox1.myNotZeroAllowed = false;
            myTextBox1.myOnlyDigit = true;
            myTextBox1.myUpper = false;
            myTextBox1.Name = "myTextBox1";
            myTextBox1.Size = new System.Drawing.Size(53, 20);
            myTextBox1.sizeable = false;
            myTextBox1.TabIndex = 6;

            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(96, 33);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(67, 13);
            label2.TabIndex = 5;
            label2.Text = "Ilość pozycji:";

            wszystkieRadio.AutoSize = true;
            wszystkieRadio.Location = new System.Drawing.Point(25, 15);
            wszystkieRadio.Name = "wszystkieRadio";
            wszystkieRadio.Size = new System.Drawing.Size(73, 17);
            wszystkieRadio.TabIndex = 1;
            wszystkieRadio.TabStop = true;
            wszystkieRadio.Text = "Wszystkie";
            wszystkieRadio.UseVisualStyleBackColor = true;

            zaznaczRadio.AutoSize = true;
            zaznaczRadio.Location = new System.Drawing.Point(127, 15);
            zaznaczRadio.Name = "zaznaczRadio";
            zaznaczRadio.Size = new System.Drawing.Size(84, 17);
            zaznaczRadio.TabIndex = 2;
            zaznaczRadio.TabStop = true;
            zaznaczRadio.Text = "Zaznaczone";
            zaznaczRadio.UseVisualStyleBackColor = true;

            groupBox1.Controls.Add(this.zaznaczRadio);
            groupBox1.Controls.Add(this.wszystkieRadio);
            groupBox1.Location = new System.Drawing.Point(28, 54);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 41);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "PLU";

            button1.Location = new System.Drawing.Point(28, 213);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "Anuluj";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(this.button1_Click);

            button2.Location = new System.Drawing.Point(109, 213);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 3;
            button2.Text = "Zastosuj";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(this.button2_Click);

            button3.Location = new System.Drawing.Point(190, 213);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(75, 23);
            button3.TabIndex = 4;
            button3.Text = "Zamknij";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(this.button3_Click);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 248);
            Controls.Add(this.button3);
            Controls.Add(this.button2);
            Controls.Add(this.button1);
            Controls.Add(this.groupBox2);
            Controls.Add(this.groupBox1);
            Controls.Add(this.label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.valnolia;
            MaximizeBox = false;
            Name = "NewBazaUstaw";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Przesuwanie PLU";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Nothing is added to this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs the two scalar queries in zapis.
        /// </summary>
        DB DB = new DB();

        /// <summary>
        /// The dialog starts from the editor's last saved direction, scope and count.
        /// </summary>
        public NewBazaUstaw(NewBaza nbaz)
        {
            nb = nbaz;
            InitializeComponent();
            // Each pair is set from one boolean and its negation, so exactly one radio in each
            // group starts checked.
            wszystkieRadio.Checked = nbaz.ust_wszystkie;
            zaznaczRadio.Checked = !nbaz.ust_wszystkie;
            dolRadio.Checked = nbaz.ust_dol;
            goraradio.Checked = !nbaz.ust_dol;
            myTextBox1.Text = Convert.ToString(nbaz.ust_ile);
        }

        /// <summary>
        /// Closing here saves no settings and leaves the grid untouched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The close button asks first; Yes applies the shift the same way as the apply button, and
        /// either answer closes the dialog.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Close follows zapis even when zapis returns early on an empty count or a refused
            // range, so the message box is then the only sign that nothing moved.
            if (MessageBox.Show("Czy zastosować przesunięcie PLU?",Properties.Resources.Title,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
            {
                Close();
            }
            else
            {
                zapis(true);
                Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Unlike the close button, this leaves the dialog open, so the filled grid can be
            // inspected and the shift adjusted.
            zapis(true);
        }

        public void zapis(bool tt)
        {
            // Nothing is read or written when no product database is open, since PIDBazy is -1
            // then.
            if (nb.PIDBazy == -1) return;
            // With tt true (both buttons) an empty count is refused; with tt false an empty count
            // is taken as 0 and the grid is still refilled.
            if (tt)
            {
                if (myTextBox1.Text == "")
                {
                    MessageBox.Show("Uzupełnij pole ilość pozycji.", Properties.Resources.Title);
                    return;
                }
            }
            else
            {
                if (myTextBox1.Text == "")
                {
                    myTextBox1.Text = "0";
                }
            }
            

            // The choices are saved to the editor before the range check, so the dialog reopens
            // with them even when the shift is refused.
            nb.ust_wszystkie = wszystkieRadio.Checked;
            nb.ust_dol = dolRadio.Checked;
            nb.ust_ile = Convert.ToInt32(myTextBox1.Text);

            #region min plu

            // The left joins do not drop any product rows, so the result is the lowest PLU among
            // the database's undeleted products.
            string sql = "select MIN(plu)";
            sql += " from produkty";
            sql += " left join jm on produkty.pid_jm = jm.pid";
            sql += " left join vat on produkty.pid_vat = vat.pid";
            sql += " left join grupy on produkty.pid_grupy = grupy.pid";
            sql += " where produkty.skasowany='false' and produkty.pid_bazy=" + nb.PIDBazy;

            object proba = DB.GetValueSQL(sql);
            // MIN returns a NULL value when the database has no undeleted products, and then
            // there is nothing to shift.
            if (proba == null || proba == DBNull.Value) return;
            // The cast assumes the plu column comes back as an int.
            int minplu = (int)proba;

            #endregion

            #region max plu
            sql = "select MAX(plu)";
            sql += " from produkty";
            sql += " left join jm on produkty.pid_jm = jm.pid";
            sql += " left join vat on produkty.pid_vat = vat.pid";
            sql += " left join grupy on produkty.pid_grupy = grupy.pid";
            sql += " where produkty.skasowany='false' and produkty.pid_bazy=" + nb.PIDBazy;

            proba = DB.GetValueSQL(sql);
            // No null check is needed here: a non-null MIN means at least one matching row exists,
            // so MAX is also non-null.
            int maxplu = (int)proba;
            #endregion

            // Only the whole-database extremes are checked, even when just the selected rows move.
            // Example: max 950, count 60, m_maxPLU 999 gives 1010, so the shift is refused.
            if (nb.ust_dol)
            {
                if (maxplu+nb.ust_ile > nb.m_maxPLU)
                {
                    MessageBox.Show("Nie można wykonać przesunięcia PLU z powodu przekroczenia zakresu.", Properties.Resources.Title);
                    // With tt true the grid is left as it was; with tt false each row's new number
                    // is reset to its current one.
                    if (tt) return;

                    for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                    {
                        // Setting each new number to the current one means applying the grid would
                        // move nothing.
                        nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString());
                    }                    
                }
                else
                {
                    if (nb.ust_wszystkie)
                    {
                        // With "all" chosen, every row moves, whatever its "prod" cell holds.
                        for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                        {
                            nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString()) + nb.ust_ile;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                        {
                            // Unselected rows get an empty new number, so only rows whose "prod"
                            // cell is "1" will move.
                            if (nb.dataGridView1["prod", i].Value.ToString() == "1")
                                nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString()) + nb.ust_ile;
                            else
                                nb.dataGridView1["nowePlu", i].Value = "";
                            
                        }
                    }
                }
            }
            else if (minplu - nb.ust_ile > 0)
            {
                // Upward shifts are allowed only while the lowest PLU stays above 0. Example: with
                // minimum 5, a count of 5 gives 0 and is refused, while a count of 4 gives 1 and
                // proceeds.
                if (nb.ust_wszystkie)
                {
                    for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                    {
                        nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString()) - nb.ust_ile;
                    }
                }
                else
                {
                    // Same selection rule as the downward case, but the count is subtracted.
                    for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                    {
                        if (nb.dataGridView1["prod", i].Value.ToString() == "1")
                            nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString()) - nb.ust_ile;
                        else
                            nb.dataGridView1["nowePlu", i].Value = "";
                    }
                }
            }
            else
            {
                // A refused upward shift is handled like a refused downward one, with the same tt
                // behaviour.
                MessageBox.Show("Nie można wykonać przesunięcia PLU z powodu przekroczenia zakresu.", Properties.Resources.Title);
                if (tt) return;
                for (int i = 0; i < nb.dataGridView1.RowCount; i++)
                {
                    nb.dataGridView1["nowePlu", i].Value = Convert.ToInt32(nb.dataGridView1["plu", i].Value.ToString());
                }
            }
        }
    }
}
