/*
 * Copies field values into FTD.ES for a named table, either from a DataRow or from the controls of
 * a WinForms form, checking each value against the definition ES returns for that field. The first
 * value that fails its check stops the copy with a Polish error message box and a false result.
 * Checks are chosen by Def.Type and tuned by Def.Min, Def.Max and Def.Lenght. For the table
 * "grupy", the integer upper bound comes from a database query through FTD.SqlDB instead of
 * Def.Max. ExitQuestion separately turns a save prompt on form closing into a bool plus e.Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MiniMag
{
    /// <summary>
    /// Holds no state besides FTD, so every method reads and writes through the GridSuport given to
    /// the constructor.
    /// </summary>
    public class ValidDat
    {
        private GridSuport FTD;
        public ValidDat(GridSuport FTD)
        {
            this.FTD = FTD;
        }


        /// <summary>
        /// Passing a null DataTable makes the other overload walk definitions by index rather than
        /// by column caption.
        /// </summary>
        public bool SetValueGrid(DataRow DataRow, string Table)
        {
            return SetValueGrid(DataRow, Table, null);
        }

        /// <summary>
        /// Returns false for an all-blank row or at the first field that fails its check. Fields
        /// handled before the failing one have already been passed to SetValue by then. Row cells
        /// are always read by position indx, whichever way the definition is found.
        /// </summary>
        public bool SetValueGrid(DataRow DataRow, string Table, DataTable DataTable)
        {
            //sprawdzenie czy wiersz nie jest pusty
            bool notempty = false;
            // A single non-blank cell is enough to process the row; DBNull cells convert to an
            // empty string and so count as blank.
            for (int i = 0; i < DataRow.ItemArray.Length; i++)
            {
                if (DataRow[i].ToString().Trim() != "") notempty = true;
            }
            if (!notempty) return false;
            int indx = 0;
            EcrStruct.Def Def = new EcrStruct.Def();
            while (true)
            {
                // In this mode the row's i-th cell is paired with the i-th definition, and a
                // definition with an empty name ends the walk.
                if (DataTable == null)
                {
                    Def = FTD.ES.GetDef(Table, indx);
                    if (Def.Name == "")
                    {
                        break;
                    }
                }
                else
                {
                    if (indx == DataTable.Columns.Count)
                    {
                        break;
                    }
                    // Here the walk ends after the last column, and the definition is looked up by
                    // the column's Caption while the value still comes from cell indx.
                    FTD.ES.GetDef(Table, DataTable.Columns[indx].Caption, ref Def);
                }
                
                string value = DataRow[indx].ToString().Trim();
                // Types 'B' and 'T' are stored without any check.
                if (Def.Type == 'B') FTD.ES.SetValue(Table, Def.Name, value);
                if (Def.Type == 'T') FTD.ES.SetValue(Table, Def.Name, value);
                if (Def.Type == 'S' || Def.Type == 'N')
                {
                    // Length is checked on the trimmed text. For example, with Min 3 and Max 10,
                    // "ab" (2 chars) fails, while "abc" is stored.
                    if (value.Length < Def.Min || value.Length > Def.Max)
                    {
                        MessageBox.Show("Ilość znaków w tekście: " + Def.FullName.ToUpper()
                            + " musi zawierać się w przedziale od: " + Convert.ToString(Def.Min) + " do: " + Convert.ToString(Def.Max),
                            Properties.Resources.Title,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    FTD.ES.SetValue(Table, Def.Name, value);
                }
                if (Def.Type == 'I')
                {
                    // An empty cell leaves this sentinel in place, which normally falls below
                    // Def.Min so the empty-field message below is shown instead of the range
                    // message.
                    int liczba = -10000000;
                    if (value.Length > 0) liczba = Convert.ToInt32(value);
                    int max = Def.Max;
                    // For "grupy", the row's pid_bazy cell keys the query. If that cell does not
                    // parse as an int, or the query yields null, Def.Max stays the upper bound.
                    if (Table == "grupy")
                    {
                        int pidBazy;
                        if (int.TryParse(Convert.ToString(DataRow["pid_bazy"]), out pidBazy))
                        {
                            object o = FTD.SqlDB.LinkToDB("select min(max_grupy) from kasy where pid_bazy=" + pidBazy);
                            if (o != null) max = (int)o;
                        }
                    }
                    // The range check runs only when Def.Lenght is above zero. For example, with
                    // Min 1 and max 50 from the query, "60" fails and "" fails as empty.
                    if (Def.Lenght > 0) if (liczba < Def.Min || liczba > max)
                    {
                        // Empty input reaching here means the sentinel failed the range, so the
                        // message says the field is required rather than showing the range.
                        if (value.Length == 0)
                        {
                            MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " nie może być puste!",
                            Properties.Resources.Title,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        MessageBox.Show("Zakres pola: " + Def.FullName.ToUpper()
                            + " musi zawierać się w przedziale od: " + Def.Min + " do: " + max,
                            Properties.Resources.Title,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    FTD.ES.SetValue(Table, Def.Name, value);
                }

                if (Def.Type == 'D')
                {
                    // Def.Lenght 1 marks a required amount: empty text is rejected, while any
                    // non-empty text is accepted.
                    if (Def.Lenght == 1 && value.Length == 0)
                    {
                        MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " nie może być puste!",
                            Properties.Resources.Title,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    decimal kwota;
                    // Def.Lenght 2 strips the text to digits, comma and minus before parsing, then
                    // rejects empty, unparsable or zero amounts. For example, "12,50 zł" becomes
                    // "12,50" and passes, while "0,00" parses to 0 and fails.
                    if (Def.Lenght == 2 && (value.Length == 0 || !decimal.TryParse(Regex.Replace(value, "[^0-9,-]", ""), out kwota) || kwota == 0))
                    {
                        MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " musi być większe od 0!",
                            Properties.Resources.Title,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The stored value is stripped here, as the non-zero check above strips its
                    // copy. Only digits, comma and minus survive, with comma as the decimal
                    // separator. For example, "1 234,50 zł" becomes "1234,50".
                    value = Regex.Replace(value, "[^0-9,-]", "");
                    FTD.ES.SetValue(Table, Def.Name, value);
                }
                // The index advances in both modes, moving to the next definition or column and
                // the next cell together.
                indx++;
            }

            // Reached only when every definition or column passed its check.
            return true;
        }

        /// <summary>
        /// Runs with Validate false and drops the result, so values are stored without any message
        /// box.
        /// </summary>
        public void SetValueForm(object Form, string Table)
        {
            SetValueForm(Form, Table, false);
        }

        /// <summary>
        /// PIDBazy defaults to 0, so for "grupy" the query looks up the row with pid_bazy=0.
        /// </summary>
        public bool SetValueForm(object Form, string Table, bool Validate)
        {
            return SetValueForm(Form, Table, Validate, 0);
        }

        /// <summary>
        /// With Validate true it returns false at the first failing field and, in most failure
        /// cases, moves focus to that text box. Each control is linked to a field by its Name, and
        /// controls whose name has no definition are skipped.
        /// </summary>
        public bool SetValueForm(object Form, string Table, bool Validate, int PIDBazy)
        {
            MyTextBox myTextBox;
            CheckBox checkBox;
            DateTimePicker dateTimePicker;
            EcrStruct.Def Def = new EcrStruct.Def();
            // Clearing happens before any SetValue call of the walk below.
            FTD.ES.ClearEcrStruct(Table);
            // Only two layouts are read: GroupBoxes placed directly on the form, and GroupBoxes
            // placed directly on a TabPage of a top-level TabControl. Controls outside those
            // containers are never visited.
            foreach (object Control in (Form as ContainerControl).Controls)
            {
                // Matching compares the full runtime type name, so a class derived from GroupBox,
                // CheckBox or DateTimePicker does not match.
                if (Control.GetType().ToString() == "System.Windows.Forms.GroupBox")
                {
                    foreach (object item in (Control as GroupBox).Controls)
                    {
                        object Control2 = item;

                        if (Control2.GetType().ToString() == "MiniMag.MyTextBox")
                        {
                            myTextBox = (MyTextBox)Control2;
                            if (!FTD.ES.GetDef(Table, myTextBox.Name, ref Def))
                            {
                                continue;
                            }
                            string value = myTextBox.Text.Trim();
                            if (Def.Type == 'S' || Def.Type == 'N')
                            {
                                if (Validate) if (value.Length < Def.Min || value.Length > Def.Max)
                                    {
                                        MessageBox.Show("Ilość znaków w tekście: " + Def.FullName.ToUpper()
                                            + " musi zawierać się w przedziale od: " + Convert.ToString(Def.Min) + " do: " + Convert.ToString(Def.Max),
                                            Properties.Resources.Title,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        myTextBox.Focus();
                                        return false;
                                    }
                                FTD.ES.SetValue(Table, myTextBox.Name, value);
                            }
                            if (Def.Type == 'I')
                            {
                                int min;
                                min = Def.Min;
                                // For these three fields the empty-input value becomes -100. An
                                // empty box then fails the check below whenever Def.Min is above
                                // -100, while other empty integer fields get Def.Min and pass.
                                if (Def.Name == "id_vat" || Def.Name == "mp" || Def.Name == "nr_wagi") min = -100;
                                int liczba = min;
                                // int.TryParse sets liczba to 0 on failure, so it is reset to
                                // int.MinValue to make non-numeric text always fail the range
                                // check.
                                if (value.Length > 0 && !int.TryParse(value, out liczba)) liczba = int.MinValue;
                                int max = Def.Max;
                                // The query uses the PIDBazy argument and runs even when Validate
                                // is false, although max is only used by the check.
                                if (Table == "grupy")
                                {
                                    object o = FTD.SqlDB.LinkToDB("select min(max_grupy) from kasy where pid_bazy=" + PIDBazy);
                                    if (o != null) max = (int)o;
                                }
                                if (Validate) if (Def.Lenght > 0) if (liczba < Def.Min || liczba > max)
                                    {
                                        MessageBox.Show("Zakres pola: " + Def.FullName.ToUpper()
                                            + " musi zawierać się w przedziale od: " + Convert.ToString(Def.Min) + " do: " + Convert.ToString(max),
                                            Properties.Resources.Title,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        myTextBox.Focus();
                                        return false;
                                    }
                                FTD.ES.SetValue(Table, myTextBox.Name, value);
                            }
                            if (Def.Type == 'D')
                            {
                                if (Validate) if (Def.Lenght == 1 && value.Length == 0)
                                    {
                                        MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " nie może być puste!",
                                            Properties.Resources.Title,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        myTextBox.Focus();
                                        return false;
                                    }
                                decimal kwota;
                                // Same non-zero rule as in SetValueGrid: "0" or text with no
                                // digits fails.
                                if (Validate) if (Def.Lenght == 2 && (value.Length == 0 || !decimal.TryParse(Regex.Replace(value, "[^0-9,-]", ""), out kwota) || kwota == 0))
                                    {
                                        MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " musi być większe od 0!",
                                            Properties.Resources.Title,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                // Stripping applies whether or not Validate is set, so "1 234,50"
                                // is always stored as "1234,50".
                                value = Regex.Replace(value, "[^0-9,-]", "");
                                FTD.ES.SetValue(Table, myTextBox.Name, value);
                            }
                        }
                        if (Control2.GetType().ToString() == "System.Windows.Forms.CheckBox")
                        {
                            checkBox = (CheckBox)Control2;
                            if (!FTD.ES.GetDef(Table, checkBox.Name, ref Def))
                            {
                                continue;
                            }
                            // A checkbox is stored as "1" when checked and "0" otherwise.
                            FTD.ES.SetValue(Table, checkBox.Name, checkBox.Checked ? "1" : "0");
                        }
                        if (Control2.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                        {
                            dateTimePicker = (DateTimePicker)Control2;
                            if (!FTD.ES.GetDef(Table, dateTimePicker.Name, ref Def))
                            {
                                continue;
                            }
                            // The picker's displayed Text is stored, so its shape follows the
                            // picker's Format setting.
                            FTD.ES.SetValue(Table, dateTimePicker.Name, dateTimePicker.Text);
                        }
                    }
                }
                // Tab pages get the same handling as direct group boxes, except for the length
                // check on a control named "nazwa".
                if (Control.GetType().ToString() == "System.Windows.Forms.TabControl")
                {
                    foreach (object Control0 in (Control as TabControl).TabPages)
                    {
                        foreach (object item in (Control0 as TabPage).Controls)


                        {
                            if (item.GetType().ToString() == "System.Windows.Forms.GroupBox")
                            {
                                foreach (object item0 in (item as GroupBox).Controls)
                                {
                                    object Control2 = item0;

                                    if (Control2.GetType().ToString() == "MiniMag.MyTextBox")
                                    {
                                        myTextBox = (MyTextBox)Control2;
                                        if (!FTD.ES.GetDef(Table, myTextBox.Name, ref Def))
                                        {
                                            continue;
                                        }
                                        string value = myTextBox.Text.Trim();
                                        if (Def.Type == 'S' || Def.Type == 'N')
                                        {
                                            if (Validate) if (value.Length < Def.Min || value.Length > Def.Max)
                                                {
                                                    // A length failure on a control named "nazwa" shows
                                                    // no message and does not stop the walk, and its
                                                    // value is still stored below.
                                                    bool nazwa = false;
                                                    try
                                                    {
                                                        // If the control is not a TextBox, the as-cast
                                                        // yields null and .Name throws. The empty catch then
                                                        // leaves nazwa false, so the normal message is
                                                        // shown.
                                                        nazwa = (Control2 as TextBox).Name == "nazwa";
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    if (!nazwa)
                                                    {
                                                        MessageBox.Show("Ilość znaków w tekście: " + Def.FullName.ToUpper()
                                                        + " musi zawierać się w przedziale od: " + Convert.ToString(Def.Min) + " do: " + Convert.ToString(Def.Max),
                                                            Properties.Resources.Title,
                                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        myTextBox.Focus();
                                                        return false;
                                                    }
                                                }
                                            FTD.ES.SetValue(Table, myTextBox.Name, value);
                                        }
                                        if (Def.Type == 'I')
                                        {
                                            int min;
                                            min = Def.Min;
                                            if (Def.Name == "id_vat" || Def.Name == "mp" || Def.Name == "nr_wagi") min = -100;
                                            int liczba = min;
                                            if (value.Length > 0 && !int.TryParse(value, out liczba)) liczba = int.MinValue;
                                            int max = Def.Max;
                                            if (Table == "grupy")
                                            {
                                                // Same bound lookup as in the group-box branch,
                                                // keyed by PIDBazy.
                                                object o = FTD.SqlDB.LinkToDB("select min(max_grupy) from kasy where pid_bazy=" + PIDBazy);
                                                if (o != null) max = (int)o;
                                            }
                                            if (Validate) if (Def.Lenght > 0) if (liczba < Def.Min || liczba > max)
                                                {
                                                    MessageBox.Show("Zakres pola: " + Def.FullName.ToUpper()
                                                        + " musi zawierać się w przedziale od: " + Convert.ToString(Def.Min) + " do: " + Convert.ToString(max),
                                                        Properties.Resources.Title,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    myTextBox.Focus();
                                                    return false;
                                                }
                                            FTD.ES.SetValue(Table, myTextBox.Name, value);
                                        }
                                        if (Def.Type == 'D')
                                        {
                                            if (Validate) if (Def.Lenght == 1 && value.Length == 0)
                                                {
                                                    MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " nie może być puste!",
                                                        Properties.Resources.Title,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    myTextBox.Focus();
                                                    return false;
                                                }
                                            decimal kwota;
                                            if (Validate) if (Def.Lenght == 2 && (value.Length == 0 || !decimal.TryParse(Regex.Replace(value, "[^0-9,-]", ""), out kwota) || kwota == 0))
                                                {
                                                    MessageBox.Show("Pole: " + Def.FullName.ToUpper() + " musi być większe od 0!",
                                                        Properties.Resources.Title,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    return false;
                                                }
                                            value = Regex.Replace(value, "[^0-9,-]", "");
                                            FTD.ES.SetValue(Table, myTextBox.Name, value);
                                        }
                                    }
                                    if (Control2.GetType().ToString() == "System.Windows.Forms.CheckBox")
                                    {
                                        checkBox = (CheckBox)Control2;
                                        if (!FTD.ES.GetDef(Table, checkBox.Name, ref Def))
                                        {
                                            continue;
                                        }
                                        FTD.ES.SetValue(Table, checkBox.Name, checkBox.Checked ? "1" : "0");
                                    }
                                    if (Control2.GetType().ToString() == "System.Windows.Forms.DateTimePicker")
                                    {
                                        dateTimePicker = (DateTimePicker)Control2;
                                        if (!FTD.ES.GetDef(Table, dateTimePicker.Name, ref Def))
                                        {
                                            continue;
                                        }
                                        FTD.ES.SetValue(Table, dateTimePicker.Name, dateTimePicker.Text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the user answers Yes. No returns false. Cancel also returns
        /// false, but first sets e.Cancel so the form stays open. Callers must read e.Cancel to
        /// tell Cancel apart from No.
        /// </summary>
        public bool ExitQuestion(System.Windows.Forms.FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show("Czy zapisać dane?",
                Properties.Resources.Title,
              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.No) return false;
            else if (dr == DialogResult.Yes) return true;
            else if (dr == DialogResult.Cancel) e.Cancel = true;
            // Also covers any dialog result other than the three buttons, which leaves e.Cancel
            // untouched.
            return false;
        }

    }
}
