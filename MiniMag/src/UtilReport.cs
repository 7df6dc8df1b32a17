/*
 * Builds SQL WHERE and GROUP BY text from a filter form's controls, and moves values between
 * controls, data rows and a saved string. CreateSQLCmdForm walks the controls with StepByForm and
 * decodes each name through SplitControl into a prefix, table and field. Each condition it appends
 * ends in " and " and each group column ends in a comma, and the last separator is trimmed after
 * the walk. Numbers pass through LiczbaSql and text through TekstSql before joining the SQL.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Globalization;
using MiniMag;
using API_ServerTerm;

namespace MiniMag
{
	/// <summary>
	/// Zbiór narzędzi pomocnych przy filtrach itp..
	/// </summary>
	public class UtilReport
	{
		private GridSuport FTD;
		public UtilReport(GridSuport FTD)
		{
			this.FTD=FTD;
		}//

		/// <summary>
		/// stworzenie z kontrolek WHERE, GROUP
		/// </summary>
		public void CreateSQLCmdForm(object Form,out string Where,out string Group)
		{
			string NameControl;
			string TypControl;
			string Value;
			bool FirstMan=false;
			bool WhereBlok=false;
			bool Produkty=false;
			string Table;
			string Field;
			string head;
			FTD.FF.LastControls=0;
		
			Where="";
			Group="";
			// Each pass yields one control's name, type and value, and the walk ends when
			// StepByForm returns false.
			while(FTD.FF.StepByForm(Form,out NameControl,out TypControl,out Value,ref FirstMan))
			{
				head=SplitControl(NameControl,out Table,out Field);
				if(head=="") continue;

				// The sprzedaz-to-kasy join is added once, at the first register or shop control,
				// even when that control's value is empty.
				if(!WhereBlok && (Field.IndexOf("pid_sklepu")!=-1 || Field.IndexOf("pid_kasy")!=-1))
				{
					if(Where=="") Where=" where ";
					Where+="sprzedaz.pid_kasy=kasy.pid and ";
					WhereBlok=true;
				}
				// A form with a group, base or VAT control also needs the join to products, set or
				// not: its queries read from sprzedaz,kasy,produkty. The VAT control adds only the
				// join and no condition of its own.
				if(!Produkty && (Field.IndexOf("pid_grupy")!=-1 || Field.IndexOf("pid_bazy")!=-1 || Field.IndexOf("is_vat") != -1))
				{
					if(Where=="") Where=" where ";
					Where+="sprzedaz.pid_kasy=kasy.pid and sprzedaz.pid_towaru=produkty.pid and ";
					Produkty=true;
					if(Field.IndexOf("is_vat") != -1) continue;
				}

				if(Value.Trim()=="") continue;

				
				if(TypControl=="CheckBox")//uwzględnij dodatkowo kontrolki checkbox i grupowanie
				{
					string Head=SplitControl(NameControl,out Table,out Field);
					if(Head=="") continue;
					// Only a GGx check box with value 1 adds a group column, e.g.
					// GGxproduktyxid_grupy adds produkty.id_grupy.
					if(Head=="GGx")
						if(Value=="1")
							Group+=Table+"."+Field+",";
					

				}

				if(TypControl=="MyTextBox")
				{
					string Head=SplitControl(NameControl,out Table,out Field);
					if(Head=="") continue;
					if(Where=="") Where=" where ";
					if(Head=="RRx")
					{
						if(Field.IndexOf("pid_kasy")!=-1)
						{
							if(Value.Contains(","))
							{
								string[] v=Value.Split(new char[]{','});
								// Several comma-separated values become one bracketed OR group,
								// e.g. 3,5 on sprzedaz.pid_kasy gives (sprzedaz.pid_kasy = 3 or
								// sprzedaz.pid_kasy = 5) and .
								if(v.Length>1)
								{
									Where+="(";
									for(int i=0;i<v.Length;i++)
										Where=Where+Table+"."+Field+" = "+LiczbaSql(v[i])+" or ";
									if(Where.Length>0)Where=Where.Remove(Where.Length-4,4);
									Where+=") and ";
								}
								else
									Where=Where+Table+"."+Field+" = "+LiczbaSql(v[0])+" and ";
							}
							else
								Where=Where+Table+"."+Field+" = "+LiczbaSql(Value)+" and ";
						}
						// Shop numbers always filter kasy.pid_sklepu, whatever table the control
						// names.
						if(Field.IndexOf("pid_sklepu")!=-1)
						{
							if(Value!="")
							{
							if(Value.Contains(","))
							{
								string[] v=Value.Split(new char[]{','});
								if(v.Length>1)
								{
									Where+="(";
									for(int i=0;i<v.Length;i++)
										Where=Where+"kasy.pid_sklepu="+LiczbaSql(v[i])+" or ";
									if(Where.Length>0)Where=Where.Remove(Where.Length-4,4);
									Where+=") and ";
								}
								else
									Where+="kasy.pid_sklepu="+LiczbaSql(v[0])+" and ";	
								}
							else
                                    Where += "kasy.pid_sklepu=" + LiczbaSql(Value) + " and ";
							}
						}
						if (Field.IndexOf("pid_bazy") != -1)
							Where = Where + "kasy.pid_bazy=" + LiczbaSql(Value) + " and ";
						
						
						if(Field.IndexOf("pid_grupy")!=-1)
							Where=Where+"produkty.pid_grupy="+LiczbaSql(Value)+" and ";
					}
					if(Head=="R1x")
						Where=Where+Table+"."+Field+" >= "+LiczbaSql(Value)+" and ";
					if(Head=="R2x")
						Where=Where+Table+"."+Field+" <= "+LiczbaSql(Value)+" and ";
				}
				if(TypControl=="DateTimePicker")
				{
					string Head=SplitControl(NameControl,out Table,out Field);
					if(Head=="") continue;
					if(Where=="") Where=" where ";
					if(Head=="RRx")
						Where=Where+Table+"."+Field+" = '"+TekstSql(Value)+"' and ";
					if(Head=="R1x")
						Where=Where+Table+"."+Field+" >= '"+TekstSql(Value)+"' and ";
					if(Head=="R2x")
						Where=Where+Table+"."+Field+" <= '"+Convert.ToDateTime(Value).ToString("yyyy-MM-dd ")+"23:59:59' and ";
				}
				
			}
			//usunięcie ostatnich 5 znaków z Where
		if(Where.Length>0)Where=Where.Remove(Where.Length-5,5);
		// Drops the comma after the last group column.
		if(Group.Length>0)Group=Group.Remove(Group.Length-1,1);
		 

		//poprawka
		if (Group.Contains("produkty.id_grupy"))
		{
			// With two or three group columns, produkty.id_grupy is moved to the end and the
			// others keep their order, e.g. produkty.id_grupy,kasy.pid_sklepu becomes
			// kasy.pid_sklepu,produkty.id_grupy.
			var psp = Group.Split(new char[] { ',' });
			if (psp.Length == 2 && psp[0] == "produkty.id_grupy")
			{
				Group = psp[1] + "," + psp[0];
			}
			if (psp.Length == 3)
			{
				if (psp[0] == "produkty.id_grupy")
				{
					Group = psp[1] + "," + psp[2] + "," + psp[0];
				}
				if (psp[1] == "produkty.id_grupy")
				{
					Group = psp[0] + "," + psp[2] + "," + psp[1];
				}
			}
		}//poprawka


		
		}//f



		/// <summary>
		/// Returns name;type;value| for each control with a known prefix, CCx included.
		/// </summary>
		public string GetControls(object Form)
		{
			string NameControl;
			string TypControl;
			string Value;
			string Controls="";
			bool FirstMan=false;
			FTD.FF.LastControls=0;
			
			while(FTD.FF.StepByForm(Form,out NameControl,out TypControl,out Value,ref FirstMan))
			{
				string ss=NameControl.Substring(0,3);
				if(ss!="RAx" && ss!="R1x" && ss!="R2x" && ss!="RRx" && ss!="GGx" && ss!="CCx")continue;
				Controls+=NameControl+";"+TypControl+";"+Value+"|";
			}
			return Controls;
		}
		/// <summary>
		/// przenosze zawartośc kontrolki do DR z konwersją typów
		/// </summary>
		/// <param name="Table">tablela</param>
		/// <param name="FieldName">nazwa pola</param>
		/// <param name="Value">wartosc jako string</param>
		public void SetDR(string Table,string FieldName,string Value,DataRow DR)
		{
			EcrStruct.Def Def=new EcrStruct.Def();
			// A field without a definition, or with a type code other than S, B, I, D or F, leaves
			// the row unchanged.
			if(!FTD.ES.GetDef(Table,FieldName,ref Def))return;
			if(Def.Type=='S') DR[FieldName]=Value;
			if(Def.Type=='B') DR[FieldName]=(Value=="1"?true:false);
			if(Def.Type=='I') DR[FieldName]=Convert.ToInt32(Value);

			if(Def.Type=='D' || Def.Type == 'F')
			{
				Value=Value.Replace(',','.');
				decimal d=Convert.ToDecimal(Value,CultureInfo.InvariantCulture);
				// Type D reads the text as hundredths, so 1234 is stored as 12.34, with commas
				// read as decimal points first.
				if (Def.Type=='D')d/=100;
				DR[FieldName]=d;
			}



		}//



		public bool Conver(object From,object To)
		{
			bool Ok=(From==null?false:true);

			// Types are matched by exact full name, so subclasses of these controls take no
			// branch.
			if(To.GetType().ToString()=="MiniMag.MyTextBox")
			{
				if(!Ok || From.ToString()=="" )
				{
					(To as MyTextBox).Text="";
					return false;
				}
				else
				{
					// Numeric boxes with a set decimal count show the value rounded, e.g. 3.14159
					// with myAfterComma 2 shows 3.14.
					if((To as MyTextBox).myOnlyDigit && (To as MyTextBox).myAfterComma!=-1)
					{
						decimal d=Convert.ToDecimal(From);
						d=decimal.Round(d,(To as MyTextBox).myAfterComma);
						(To as MyTextBox).Text=d.ToString();
					}
					else
					{
						(To as MyTextBox).Text=From.ToString();
					}
					return true;
				}

			}
			if(To.GetType().ToString()=="System.Windows.Forms.CheckBox")
					(To as CheckBox).Checked=(Ok?(From.ToString().ToLower()=="true"?true:false):false);

			if(To.GetType().ToString()=="System.Windows.Forms.DateTimePicker")
					(To as DateTimePicker).Text=(Ok?From.ToString():"");

			// For the other control types the result only reports whether From was non-null.
			return Ok;
		}




		/// <summary>
		/// Pobranie Tabeli z nazwy kontrolki
		/// </summary>
		/// <param name="NameControl">Nazwa kontrolki</param>
		/// <param name="Table">tabela</param>
		/// <param name="Field">pole</param>
		/// <returns></returns>
		private static string LiczbaSql(string v)
		{
			// Only an optional sign, digits and a point are accepted in invariant culture, so
			// -12.5 passes while 1,5 throws FormatException; the trimmed text is returned.
			string t=v.Trim();
			decimal d;
			if(!decimal.TryParse(t,NumberStyles.AllowLeadingSign|NumberStyles.AllowDecimalPoint,CultureInfo.InvariantCulture,out d))
				throw new FormatException("Nieprawidłowa wartość liczbowa: "+v);
			return t;
		}

		private static string TekstSql(string v)
		{
			// Doubles single quotes so the value stays inside its quoted SQL literal.
			return v.Replace("'","''");
		}

		private string SplitControl(string NameControl,out string Table,out string Field)
		{
			Table="";Field="";
			// Names follow prefix x table x field, e.g. RRxkasyxpid_sklepu gives RR, kasy and
			// pid_sklepu; an unknown prefix, or an x inside the table or field, yields an empty
			// prefix.
			if(NameControl.Trim().Length<5)
				return "";
			string Head=NameControl.Trim().Substring(0,3);
			if(Head!="RRx" && Head!="R1x" && Head!="R2x" && Head!="RAx" && Head!="GGx")
				return "";
			string[] TFT=NameControl.Trim().Split(new char[]{'x'});
			if(TFT.Length!=3) return "";
			Table=TFT[1];
			Field=TFT[2];

			
			return Head;
		}




	}//c
}//ns
