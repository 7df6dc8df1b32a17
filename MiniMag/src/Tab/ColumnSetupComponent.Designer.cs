using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MiniMag.Tab
{
    public class ColumnSetupComponent : Component
    {
        private ContextMenuStrip cmsUkladKolumn;
        private DataGridView dtg;
        private ColumnSetup.GridID gridId;
        private ToolStripMenuItem cmsHide;
        private ContextMenuStrip contextMenu;
        private int columnIndex;
        private List<string> ignoredColumns;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ColumnSetupComponent()
        {
            InitializeComponent();
        }
        public ColumnSetupComponent(DataGridView grid, ColumnSetup.GridID id)
        {
            InitializeComponent();
            SetDataGridView(grid, id);
        }
        public void SetDataGridView(DataGridView grid, ColumnSetup.GridID id)
        {
            dtg = grid;
            gridId = id;
            ignoredColumns = ColumnSetup.GetIgnoredColumns(id);
           
            cmsUkladKolumn = new ContextMenuStrip();
            cmsUkladKolumn.Items.Add("Zapisz układ kolumn", null, zapisz_Click);
            cmsUkladKolumn.Items.Add("Przywróć domyślny układ kolumn", null, wyczysc_Click);

            cmsHide = new ToolStripMenuItem("Pokaż/Ukryj kolumny");
            cmsUkladKolumn.Items.Add(cmsHide);

            SetEvents();
        }

        private void SetEvents()
        {
            dtg.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            dtg.VisibleChanged += OnVisibleChanged;

            if (dtg.ContextMenuStrip != null)
            {
                //Zapameta i usunięcie domyślnego menu kontekstowego - bowiem nie kasuje się wszystkich zdarzeń na nim związanych
                contextMenu = dtg.ContextMenuStrip;
                dtg.ContextMenuStrip = null;
                dtg.MouseDown += OnMouseDown;
            }
            else contextMenu = null;
        }
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            przywrocUkladKolumn();
        }
        private void CreateSubmenu()
        {
            cmsHide.DropDownItems.Clear();
            ToolStripMenuItem column;
            foreach (DataGridViewColumn col in dtg.Columns)
            {
                if (ignoredColumns != null && ignoredColumns.Contains(col.Name))
                {
                    continue;
                }
                column = new ToolStripMenuItem(col.HeaderText);
                column.Checked = col.Visible;
                column.Click += me_Click;
                cmsHide.DropDownItems.Add(column);
            }
        }
        public ColumnSetupComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Editor generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.cmsUkladKolumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsUkladKolumn.Name = "cmsUkladKolumn";
        }
        #endregion Code Editor generated code


        #region Event handlers
        private void zapisz_Click(object sender, EventArgs e)
        {
            zapiszUkladKolumn();
        }


        private void ukryjKolumne_Click(object sender, EventArgs e)
        {
            if (dtg == null) return;
            if (dtg.Columns[columnIndex] == null) return;
            dtg.Columns[columnIndex].Visible = false;
        }


        private void pokazWszystkieKolumny_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn col in dtg.Columns)
            {
                if (!ignoredColumns.Contains(col.Name)) col.Visible = true;
            }
        }
        private void zapiszUkladKolumn() {
            ColumnSetup.GridConfig gridConfig = ColumnSetup.importSettingsFromGrid(gridId, dtg);
            ColumnSetup.exportSettingsToDB(gridConfig);
        }

        private void przywroc_Click(object sender, EventArgs e)
        {
            przywrocUkladKolumn();
        }
        private void wyczysc_Click(object sender, EventArgs e)
        {
            ColumnSetup.eraseSettings(gridId);
            MessageBox.Show("Zmiany będą widoczne przy ponownym otwarciu okna.");
        }

        private void przywrocUkladKolumn()
        {
            ColumnSetup.GridConfig gridConfig = ColumnSetup.importSettingsFromDB(gridId);
            ColumnSetup.exportSettingsToGrid(dtg, gridConfig);
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                columnIndex = e.ColumnIndex;
                CreateSubmenu();
                cmsUkladKolumn.Show(Cursor.Position);
            }
        }

        //Kontekstowe menu nie wyłączyło się ponawiająć takie samo menu, dlatego usunąłem je i tworzę je nowe. 
        //Zdarzenie wyrzucam poza obiekt i tylko w przypadku istnienia menu przywracam je
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Y > (dtg.ColumnHeadersHeight + 5)) && (contextMenu != null) && (e.Button == MouseButtons.Right)) contextMenu.Show(Cursor.Position);
        }

        private void me_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem column = (ToolStripMenuItem)sender;
            foreach (DataGridViewColumn col in dtg.Columns)
            {
                if (col.HeaderText == column.Text)
                {
                    if (ignoredColumns != null && ignoredColumns.Contains(col.Name))
                    {
                        continue;
                    }
                    column.Checked = col.Visible=!column.Checked;
                    break;
                }
            } 
        }
        #endregion Event handlers
        #endregion Component Designer generated code
    }
}
