/*
 * Links an ID text box, an "all" check box, a pick button and a description text box into one
 * range filter over a single table, where either one item is chosen or all are. The button first
 * checks whether the table has rows for the current base and, only then, opens a Units dialog.
 * Leaving the ID box, or returning from the pick, refreshes the description through LinkToDB.
 * Checking the box disables the ID box and button, and IfOkRange refuses a state with neither an
 * ID nor "all".
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlServerCe;
using MiniMag;
using API_ServerTerm;




namespace MiniMag
{
	/// <summary>
	/// Obsługa zakresu z-x lub wszystkie.
	/// </summary>
	public class UtilRange
	{
		private GridSuport FTD;
		private MyTextBox IDTB=new MyTextBox();
		private CheckBox CB=new CheckBox();
		private string Table="";
		private Button RangeButton=new Button();
		private MyTextBox TB;
		private string FullTab;
		public UtilRange(GridSuport FTD,string Table,MyTextBox IDTB,CheckBox CB,Button RangeButton,MyTextBox TB)
		{
			//grp ma nazwę grp_grupy
			FullTab=Table;
			// Only the part before the first underscore becomes the table name, so grp_grupy gives
			// grp; FullTab keeps the whole name.
			string[] tab=Table.Trim().Split(new char[]{'_'});
			Table=tab[0];

			this.IDTB=IDTB;
			this.CB=CB;
			this.Table=Table;
			this.RangeButton=RangeButton;
			this.TB=TB;
			this.FTD=FTD;
			
			
			IDTB.Leave+=new EventHandler(TB_Leave);
			CB.CheckedChanged+=new EventHandler(CB_CheckedChanged);
			RangeButton.Click+=new EventHandler(Button_Click);

		}
		private void Button_Click(object sender, EventArgs e)
		{
			IDTB.Text="";
			// The item is chosen from the table's list; "-1" marks a table with no items in this base.
			if(Faktura.Sql("select pid from "+Table+" where pid_bazy=@p0",FTD.PIDBazy)==null) IDTB.Text="-1";
			else new Units(Table,null,IDTB,FTD.PIDBazy).ShowDialog();
			if(IDTB.Text=="-1")
			{
				IDTB.Text="";
				// Setting Checked raises CheckedChanged, which disables the ID box and button.
				CB.Checked=true;

				MessageBox.Show("Brak zdefiniowanych pozycji w bazie: " + Table.ToUpper(),MiniMag.Properties.Resources.Title,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
				TB_Leave(null,null);
		}
		private void TB_Leave(object sender, EventArgs e)
		{
			if(IDTB.Text.Trim()=="")
			{
				TB.Text="";
			}
			else
			{
				FTD.SqlDB.LinkToDB(IDTB,Table,TB);
			}
		}

		private void CB_CheckedChanged(object sender, EventArgs e)
		{
			if(CB.Checked)
			{
				IDTB.Enabled=false;RangeButton.Enabled=false;
			}
			else
			{
				IDTB.Enabled=true;RangeButton.Enabled=true;
			}
		}

		/// <summary>
		/// sprawdza czy coś jest wybrane
		/// </summary>
		/// <returns></returns>
		public bool IfOkRange()
		{
			if(IDTB.Text.Trim()=="" && !CB.Checked)
			{
				MessageBox.Show("Zaznacz wszystkie, albo wybierz pozycję z bazy: " + Table.ToUpper(),MiniMag.Properties.Resources.Title,MessageBoxButtons.OK,MessageBoxIcon.Error);
				IDTB.Focus();
				return false;
			}
			return true;
		}

	}//c
}//ns
