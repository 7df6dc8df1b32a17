// Zastępnik zewnętrznej kontrolki CheckBoxComboBox (lista rozwijana z polami wyboru) i jej
// opakowań ListSelectionWrapper / ObjectSelectionWrapper. Tylko to, czego używa TabSales:
// DataSource = ListSelectionWrapper, DisplayMember "NameConcatenated", DisplayMemberSingleItem
// "Name", ValueMember "Selected", CheckBoxProperties.ForeColor, zdarzenie SelectedIndexChanged
// (zgłaszane także po zaznaczeniu lub odznaczeniu pozycji).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>
    /// Wygląd pól wyboru na liście.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CheckBoxProperties
    {
        private Color foreColor = SystemColors.ControlText;

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
    }

    /// <summary>
    /// Pozycja listy: obiekt, jego nazwa i stan zaznaczenia.
    /// </summary>
    public class ObjectSelectionWrapper<T>
    {
        private ListSelectionWrapper<T> lista;
        private T item;
        private bool selected;

        internal ObjectSelectionWrapper(T item, ListSelectionWrapper<T> lista)
        {
            this.item = item;
            this.lista = lista;
        }

        public T Item
        {
            get { return item; }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value)
                    return;
                selected = value;
                lista.ZmianaZaznaczenia();
            }
        }

        /// <summary>
        /// Nazwa pozycji: kolumna (DataRow) lub właściwość o nazwie podanej w konstruktorze listy.
        /// </summary>
        public string Name
        {
            get
            {
                string pole = lista.DisplayNameProperty;
                object o = item;
                if (!string.IsNullOrEmpty(pole) && item != null)
                {
                    if (item is DataRow)
                        o = ((DataRow)(object)item)[pole];
                    else
                    {
                        PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(pole, true);
                        if (pd != null)
                            o = pd.GetValue(item);
                    }
                }
                return o == null ? "" : o.ToString();
            }
        }

        /// <summary>
        /// Nazwy wszystkich zaznaczonych pozycji listy, rozdzielone znakiem '&amp;'.
        /// </summary>
        public string NameConcatenated
        {
            get { return lista.SelectedNames; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    // zgłoszenie zmiany zaznaczenia do kontrolki, niezależnie od typu pozycji
    internal interface IZaznaczenia
    {
        event EventHandler SelectionChanged;
    }

    /// <summary>
    /// Lista pozycji z zaznaczeniem, zbudowana z dowolnej kolekcji (np. DataTable.Rows).
    /// </summary>
    public class ListSelectionWrapper<T> : List<ObjectSelectionWrapper<T>>, IZaznaczenia
    {
        private string displayNameProperty;

        public event EventHandler SelectionChanged;

        public ListSelectionWrapper(IEnumerable source, string displayNameProperty)
        {
            this.displayNameProperty = displayNameProperty;
            foreach (object o in source)
                Add(new ObjectSelectionWrapper<T>((T)o, this));
        }

        public string DisplayNameProperty
        {
            get { return displayNameProperty; }
        }

        public string SelectedNames
        {
            get
            {
                string s = "";
                foreach (ObjectSelectionWrapper<T> o in this)
                {
                    if (!o.Selected)
                        continue;
                    if (s != "")
                        s += "&";
                    s += o.Name;
                }
                return s;
            }
        }

        internal void ZmianaZaznaczenia()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// ComboBox, którego lista to pola wyboru; w polu tekstowym nazwy zaznaczonych pozycji.
    /// </summary>
    public class CheckBoxComboBox : ComboBox
    {
        private CheckBoxProperties checkBoxProperties = new CheckBoxProperties();
        private string displayMemberSingleItem = "";
        private Form popup;
        private CheckedListBox lista;
        private bool wypelnianie;

        public CheckBoxComboBox()
        {
            lista = new CheckedListBox();
            lista.CheckOnClick = true;
            lista.BorderStyle = BorderStyle.None;
            lista.ItemCheck += new ItemCheckEventHandler(lista_ItemCheck);

            lista.Dock = DockStyle.Fill;

            // okienko bez ramki pod polem, zamykane po utracie aktywności
            popup = new Form();
            popup.FormBorderStyle = FormBorderStyle.None;
            popup.ShowInTaskbar = false;
            popup.StartPosition = FormStartPosition.Manual;
            popup.Controls.Add(lista);
            popup.Deactivate += delegate { popup.Hide(); };
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public CheckBoxProperties CheckBoxProperties
        {
            get { return checkBoxProperties; }
            set { checkBoxProperties = value == null ? new CheckBoxProperties() : value; }
        }

        /// <summary>
        /// Właściwość pozycji wyświetlana przy polu wyboru.
        /// </summary>
        public string DisplayMemberSingleItem
        {
            get { return displayMemberSingleItem; }
            set { displayMemberSingleItem = value; }
        }

        private IList zrodlo;

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (zrodlo is IZaznaczenia)
                ((IZaznaczenia)zrodlo).SelectionChanged -= new EventHandler(zrodlo_SelectionChanged);
            zrodlo = DataSource as IList;
            if (zrodlo is IZaznaczenia)
                ((IZaznaczenia)zrodlo).SelectionChanged += new EventHandler(zrodlo_SelectionChanged);
            base.OnDataSourceChanged(e);
            UstawTekst();
        }

        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            base.OnDisplayMemberChanged(e);
            UstawTekst();
        }

        private void zrodlo_SelectionChanged(object sender, EventArgs e)
        {
            UstawTekst();
        }

        // tekst pola: DisplayMember (np. NameConcatenated) pierwszej pozycji
        private void UstawTekst()
        {
            if (zrodlo == null)
                return;
            wypelnianie = true;
            try
            {
                RefreshItems();
                Text = zrodlo.Count > 0 ? GetItemText(zrodlo[0]) : "";
            }
            finally
            {
                wypelnianie = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!wypelnianie)
                base.OnSelectedIndexChanged(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // zamiast zwykłej listy pokazywana jest lista z polami wyboru
            BeginInvoke(new MethodInvoker(PokazListe));
        }

        private void PokazListe()
        {
            DroppedDown = false;
            if (zrodlo == null)
                return;
            wypelnianie = true;
            try
            {
                lista.Items.Clear();
                lista.ForeColor = checkBoxProperties.ForeColor;
                foreach (object o in zrodlo)
                {
                    lista.Items.Add(DajTekst(o, displayMemberSingleItem), (bool)DajWartosc(o, "Selected"));
                }
            }
            finally
            {
                wypelnianie = false;
            }
            int wys = Math.Min(Math.Max(zrodlo.Count, 1), MaxDropDownItems) * lista.ItemHeight + 4;
            popup.Location = PointToScreen(new Point(0, Height));
            popup.Size = new Size(Math.Max(Width, DropDownWidth), wys);
            if (!popup.Visible)
                popup.Show(FindForm());
            popup.Activate();
            lista.Focus();
        }

        private void lista_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (wypelnianie || zrodlo == null || e.Index >= zrodlo.Count)
                return;
            object o = zrodlo[e.Index];
            TypeDescriptor.GetProperties(o).Find("Selected", false).SetValue(o, e.NewValue == CheckState.Checked);
            // zmiana zaznaczenia zgłaszana jak zmiana wyboru
            base.OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popup.Dispose();
            base.Dispose(disposing);
        }

        private static object DajWartosc(object o, string pole)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(o).Find(pole, true);
            return pd == null ? null : pd.GetValue(o);
        }

        private static string DajTekst(object o, string pole)
        {
            object v = string.IsNullOrEmpty(pole) ? o : DajWartosc(o, pole);
            return v == null ? "" : v.ToString();
        }
    }
}
