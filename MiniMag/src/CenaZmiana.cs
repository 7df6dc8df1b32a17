/*
 * Dialog for a price change on the selected items, by percentage, by an amount, or to a new set
 * price. On load the percentage radio is checked, and each radio's handler enables its own input
 * panel. On confirm, button1_Click copies the three radio states into the public flags and parses
 * only the matching box into procent or kwota; these public fields hold the result once the dialog
 * closes. The history button opens a price history for pid_tow and may copy a chosen price into
 * the set-price box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace MiniMag
{
	/// <summary>
	/// Summary description for CenaZmiana.
	/// </summary>
	public class CenaZmiana : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private MyTextBox myTextBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.RadioButton radioProcent;
		private System.Windows.Forms.RadioButton radioKwota;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private MyTextBox myTextBox2;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts at -1 until the constructor sets it, and is only ever compared with 1.
		/// </summary>
		private int ile_zmienianych=-1;
		private System.Windows.Forms.Button buttonHist;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label5;
		private MyTextBox myTextBox3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radioWartosc;
		/// <summary>
		/// Used only as the item passed to the price history dialog.
		/// </summary>
		private int pid_tow=-1;
		/// <summary>
		/// Both stay 0 unless a parse in button1_Click succeeds.
		/// </summary>
		public decimal procent;
		public decimal kwota;
		/// <summary>
		/// All three are false until confirm; the radios share one container, so after confirm at
		/// most one of them is true.
		/// </summary>
		public bool procentowo;
		public bool kwotowo;
		public bool wartosciowo;

		/// <summary>
		/// ile is the number of selected items and pid_t is the item whose price history can be
		/// opened; cen is shown only when ile is 1.
		/// </summary>
		public CenaZmiana(int ile,decimal cen,int pid_t)
		{
			procent=0;
			kwota=0;
			
			ile_zmienianych=ile;
			pid_tow=pid_t;
			// Must run before myTextBox3 is touched, since the controls do not exist until then.
			InitializeComponent();
			// With exactly one item selected, the box starts at its current price; the decimal
			// point becomes a comma, as the text box expects.
			if(ile_zmienianych==1)myTextBox3.Text=cen.ToString().Replace('.',',');
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.radioProcent = new System.Windows.Forms.RadioButton();
			this.radioKwota = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.myTextBox1 = new MiniMag.MyTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.myTextBox2 = new MiniMag.MyTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonHist = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.myTextBox3 = new MiniMag.MyTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.radioWartosc = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(227, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zmień ceny zaznaczonych towarów o procent ";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(273, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "%";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(224, 220);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "Zatwierdź";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(308, 220);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "Anuluj";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// radioProcent
			// 
			this.radioProcent.AutoSize = true;
			this.radioProcent.Location = new System.Drawing.Point(12, 16);
			this.radioProcent.Name = "radioProcent";
			this.radioProcent.Size = new System.Drawing.Size(119, 17);
			this.radioProcent.TabIndex = 0;
			this.radioProcent.Text = "Zmiana procentowa";
			this.radioProcent.UseVisualStyleBackColor = true;
			this.radioProcent.CheckedChanged += new System.EventHandler(this.radioProcent_CheckedChanged);
			// 
			// radioKwota
			// 
			this.radioKwota.AutoSize = true;
			this.radioKwota.Location = new System.Drawing.Point(12, 79);
			this.radioKwota.Name = "radioKwota";
			this.radioKwota.Size = new System.Drawing.Size(109, 17);
			this.radioKwota.TabIndex = 2;
			this.radioKwota.Text = "Zmiana o wartość";
			this.radioKwota.UseVisualStyleBackColor = true;
			this.radioKwota.CheckedChanged += new System.EventHandler(this.radioKwota_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.myTextBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(34, 37);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(324, 36);
			this.panel1.TabIndex = 1;
			// 
			// myTextBox1
			// 
			this.myTextBox1.Location = new System.Drawing.Point(235, 8);
			this.myTextBox1.myAfterComma = 2;
			this.myTextBox1.myCommaAllowed = true;
			this.myTextBox1.myEnterNotAllowed = false;
			this.myTextBox1.myIfCtrlV = false;
			this.myTextBox1.myIpFormat = false;
			this.myTextBox1.myLeftZeroAllowed = false;
			this.myTextBox1.myNegativeAllowed = true;
			this.myTextBox1.myNotEmptyAllowed = false;
			this.myTextBox1.myNotZeroAllowed = false;
			this.myTextBox1.myOnlyDigit = true;
			this.myTextBox1.myUpper = false;
			this.myTextBox1.Name = "myTextBox1";
			this.myTextBox1.Size = new System.Drawing.Size(30, 20);
			this.myTextBox1.sizeable = false;
			this.myTextBox1.TabIndex = 1;
			this.myTextBox1.Text = "0";
			this.myTextBox1.TextChanged += new System.EventHandler(this.myTextBox1_TextChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.myTextBox2);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Enabled = false;
			this.panel2.Location = new System.Drawing.Point(34, 104);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(324, 34);
			this.panel2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(238, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "zł";
			// 
			// myTextBox2
			// 
			this.myTextBox2.Location = new System.Drawing.Point(188, 7);
			this.myTextBox2.myAfterComma = 2;
			this.myTextBox2.myCommaAllowed = true;
			this.myTextBox2.myEnterNotAllowed = false;
			this.myTextBox2.myIfCtrlV = false;
			this.myTextBox2.myIpFormat = false;
			this.myTextBox2.myLeftZeroAllowed = false;
			this.myTextBox2.myNegativeAllowed = true;
			this.myTextBox2.myNotEmptyAllowed = false;
			this.myTextBox2.myNotZeroAllowed = false;
			this.myTextBox2.myOnlyDigit = true;
			this.myTextBox2.myUpper = false;
			this.myTextBox2.Name = "myTextBox2";
			this.myTextBox2.Size = new System.Drawing.Size(44, 20);
			this.myTextBox2.sizeable = false;
			this.myTextBox2.TabIndex = 4;
			this.myTextBox2.Text = "0";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(179, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Zmień cenę zaznaczonego towaru o";
			// 
			// buttonHist
			// 
			this.buttonHist.Location = new System.Drawing.Point(271, 7);
			this.buttonHist.Name = "buttonHist";
			this.buttonHist.Size = new System.Drawing.Size(75, 20);
			this.buttonHist.TabIndex = 1;
			this.buttonHist.Text = "Historia cen";
			this.buttonHist.UseVisualStyleBackColor = true;
			this.buttonHist.Click += new System.EventHandler(this.buttonHist_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.myTextBox3);
			this.panel3.Controls.Add(this.buttonHist);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Enabled = false;
			this.panel3.Location = new System.Drawing.Point(34, 169);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(349, 34);
			this.panel3.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(249, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "zł";
			// 
			// myTextBox3
			// 
			this.myTextBox3.Location = new System.Drawing.Point(195, 7);
			this.myTextBox3.myAfterComma = 2;
			this.myTextBox3.myCommaAllowed = true;
			this.myTextBox3.myEnterNotAllowed = false;
			this.myTextBox3.myIfCtrlV = false;
			this.myTextBox3.myIpFormat = false;
			this.myTextBox3.myLeftZeroAllowed = false;
			this.myTextBox3.myNegativeAllowed = false;
			this.myTextBox3.myNotEmptyAllowed = false;
			this.myTextBox3.myNotZeroAllowed = false;
			this.myTextBox3.myOnlyDigit = true;
			this.myTextBox3.myUpper = false;
			this.myTextBox3.Name = "myTextBox3";
			this.myTextBox3.Size = new System.Drawing.Size(48, 20);
			this.myTextBox3.sizeable = false;
			this.myTextBox3.TabIndex = 0;
			this.myTextBox3.Text = "0";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(4, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(185, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Zmień cenę zaznaczonego towaru na";
			// 
			// radioWartosc
			// 
			this.radioWartosc.AutoSize = true;
			this.radioWartosc.Location = new System.Drawing.Point(12, 144);
			this.radioWartosc.Name = "radioWartosc";
			this.radioWartosc.Size = new System.Drawing.Size(115, 17);
			this.radioWartosc.TabIndex = 4;
			this.radioWartosc.Text = "Zmiana na wartość";
			this.radioWartosc.UseVisualStyleBackColor = true;
			this.radioWartosc.CheckedChanged += new System.EventHandler(this.radioWartosc_CheckedChanged);
			// 
			// CenaZmiana
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(396, 255);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.radioWartosc);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.radioKwota);
			this.Controls.Add(this.radioProcent);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = MiniMag.Properties.Resources.valnolia;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CenaZmiana";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zmiana ceny towarów";
			this.Load += new System.EventHandler(this.CenaZmiana_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void CenaZmiana_Load(object sender, System.EventArgs e)
		{
			// Checking this radio runs its handler, which enables only the percentage panel, since
			// panels 2 and 3 start disabled.
			radioProcent.Checked=true;
		}

		/// <summary>
		/// Records which mode was chosen and parses only the matching box. A parse failure in the
		/// percentage or amount box is swallowed and leaves the field at 0 from the constructor, so
		/// an unreadable entry means no change; in set-to-value mode the dialog stays open instead.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The flags are set before parsing, so a failed percentage parse still leaves
			// procentowo true with procent at 0, which means no change.
			procentowo=radioProcent.Checked;
			kwotowo=radioKwota.Checked;
			wartosciowo=radioWartosc.Checked;
			if(radioProcent.Checked)
			{
				try
				{
					procent=decimal.Parse(myTextBox1.Text);
				}
				catch{}
			}
			if(radioKwota.Checked)
			{
				try
				{
					kwota=decimal.Parse(myTextBox2.Text);
				}
				catch{}
			}
			if(radioWartosc.Checked)
			{
				try
				{
					// A set price shares kwota with a change by amount; the caller tells them
					// apart by wartosciowo and kwotowo.
					kwota=decimal.Parse(myTextBox3.Text);
				}
				catch{this.DialogResult=DialogResult.None;}
			}
			
			
			
			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Closing a modal form this way leaves DialogResult as Cancel, so the caller sees no
			// confirm.
			this.Close();
		}

		private void myTextBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Each radio enables only its own panel, so just one input can be edited at a time.
		/// </summary>
		private void radioKwota_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires on the radio being cleared; this guard makes only the
			// newly checked one change the panels.
			if(radioKwota.Checked)
			{
				panel1.Enabled=false;
				panel2.Enabled=true;
				panel3.Enabled=false;
			}
		}

		private void radioProcent_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioProcent.Checked)
			{
				panel1.Enabled=true;
				panel2.Enabled=false;
				panel3.Enabled=false;
			}
		}

		private void radioWartosc_CheckedChanged(object sender, System.EventArgs e)
		{
			
			if(radioWartosc.Checked)
			{
				panel1.Enabled=false;
				panel2.Enabled=false;
				panel3.Enabled=true;
			}
		}

		private void buttonHist_Click(object sender, System.EventArgs e)
		{
			// The true argument and the ok check decide whether a price picked from history is
			// copied in; cancelling leaves the box unchanged.
			HistoriaCen hc=new HistoriaCen(pid_tow,true);
			hc.ShowDialog();
			// Stays false if the history dialog is closed without picking a price.
			if(hc.ok)
			{
				// Uses the same comma format as the constructor's starting price.
				myTextBox3.Text=hc.DajCene().ToString().Replace('.',',');
			}
		}

		
	}//cln
} //ns
