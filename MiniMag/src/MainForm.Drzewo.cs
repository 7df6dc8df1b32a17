/*
 * Builds and maintains the main form's navigation tree of shops, article databases, cash registers
 * and reports, and keeps the tab control in step with it. Every node and tab carries a boxed
 * nodeID whose nazwa and pid pair is the key; root nodes use negative pids: -1 shops, -2
 * databases, -3 reports, -4 registers. Icons and context-menu items are chosen from register state
 * read through GridSuport queries and HandleEcr. RefreshTreeView throws the whole tree away and
 * rebuilds it through InicjalizacjaTreeView, then reselects the tab that was active, so handlers
 * that change data call it afterwards to update icons. Tabs are found by comparing the tag pair,
 * never by tab text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MiniMag.Properties;

namespace MiniMag
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
	  /// <summary>
	  /// Adds the three dictionary children (units, VAT, product groups) under a database node.
	  /// They share the parent's pid and differ only by tag nazwa. Reusing the one nid variable is
	  /// safe because nodeID is a struct, so each assignment to Tag boxes a separate copy.
	  /// </summary>
	  private void SlownikiBazy(TreeNode tn)
		{
			TreeNode tn1 = new TreeNode();
			tn1.Text = "jednostki miary";
		  nodeID nid;
		  nid.nazwa = "jm";
			nodeID nd = (nodeID)tn.Tag;
		  nid.pid = nd.pid;
			tn1.Tag = nid;
			tn1.ImageIndex = 14;
			tn.Nodes.Add(tn1);
			
			tn1 = new TreeNode();
			tn1.Text = "VAT";
			nid.nazwa = "vat";
			nid.pid = nd.pid;
			tn1.Tag = nid;
			tn1.ImageIndex = 14;
			tn.Nodes.Add(tn1);
			
			tn1 = new TreeNode();
			tn1.Text = "grupy towarowe";
			nid.nazwa = "gr";
			nid.pid = nd.pid;
			tn1.ImageIndex = 14;
			tn1.Tag = nid;
			tn.Nodes.Add(tn1);
			
		}
		
		/// <summary>
		/// Adds one node per row of the bazy table, tagged ("baza", pid) and given the database
		/// context menu, then fills in its dictionaries. A reports subtree is added only when
		/// HaveReference finds the database referenced. With no rows the root simply stays empty.
		/// </summary>
		private void SelectBazy(TreeNode tn)
		{
			GridSuport grid = new GridSuport();
			string sql = "Select * from bazy";
			DataTable tab = grid.DB.GetDTFromDB(sql);
			string st;
			foreach(DataRow dr in tab.Rows)
			{
				st = (string)dr["nazwa"];
				TreeNode tn1 = new TreeNode();
				tn1.Text = (string)dr["nazwa"];
			
				nodeID nd;
				nd.nazwa = "baza";
				nd.pid = (int)dr["pid"];
				tn1.Tag = nd;
				tn1.ImageIndex = 9;
				tn1.StateImageIndex = 9;
				tn1.SelectedImageIndex = 9;
				tn1.ContextMenuStrip = contextMenuBaza;
				
				tn.Nodes.Add(tn1);

				SlownikiBazy(tn1);
				if(HaveReference(nd.pid, nd.nazwa))
				{
					SetRoportyTree(tn1, nd.nazwa, nd.pid);
				}
				
			}
			
		}
		
		/// <summary>
		/// Adds the root nodes allowed by m_widok, then a second pass fills each root by its
		/// negative pid. In ALL_SUBJECT the roots end up at indexes 0 shops, 1 databases, 2
		/// registers, 3 reports, and several menu handlers rely on this order. The reports root is
		/// added by SetRoportyTree, not here directly. It also enables the sales and filter menus.
		/// </summary>
		private void InicjalizacjaTreeView()
		{

			TreeNode tn = new TreeNode();
			// Non-short-circuit | on two bools gives the same result as ||; every condition
			// compares m_widok with ALL_SUBJECT or a single view.
			if(m_widok == (int)TypeView.ALL_SUBJECT | m_widok == (int)TypeView.AUTO_DETECT_SUBJ)
			{
			  tn.Text = "Sklepy";
			  nodeID nd;
			  nd.nazwa = "sklepy";
			  nd.pid = -1;
			  tn.Tag = nd;
			  tn.ImageIndex = 1;
			  treeView1.Nodes.Add(tn);
			}
			if(m_widok == (int)TypeView.ALL_SUBJECT | m_widok == (int)TypeView.DB_SUBJ)
			{
				tn = new TreeNode();
				nodeID nd;
				nd.nazwa = "bazy";
				nd.pid = -2;
				tn.Tag = nd;
			  tn.Text = "Bazy towarowe";
			  tn.ImageIndex = 8;
			  treeView1.Nodes.Add(tn);
			}
			if(m_widok == (int)TypeView.ALL_SUBJECT | m_widok == (int)TypeView.KASA_SUBJ)
			{
				tn = new TreeNode();
				nodeID nd;
				nd.nazwa = "kasy";
				nd.pid = -4;
				tn.Tag = nd;
			  tn.Text = "Kasy";
			  tn.ImageIndex = 13;
			  treeView1.Nodes.Add(tn);
			}
			if(m_widok == (int)TypeView.ALL_SUBJECT | m_widok == (int)TypeView.REPORT_SUBJ)
			{
				bool isCom = false;


				SetRoportyTree(null, "all", -3);
				foreach(ToolStripItem dr in this.sprzedażToolStripMenuItem.DropDownItems)
				{
					dr.Enabled = true;
				}
				this.definujFiltrToolStripMenuItem.Enabled = true;
				this.filtryToolStripMenuItem.Enabled = true;
				
			}

			nodeID nd1;

			// Only the top-level nodes are visited, so the child "Sprzedaż" report node with pid
			// -4 never reaches SelectKasyAll.
			foreach(TreeNode tn1 in treeView1.Nodes)
			{
				nd1 = (nodeID)tn1.Tag;
				if(nd1.pid == -1)
				{
					SelectSklepy(tn1);
					tn1.ImageIndex = 1;
					tn1.StateImageIndex = 1;
					tn1.SelectedImageIndex = 1;
				}
				if(nd1.pid == -2)
				{
					SelectBazy(tn1);
					tn1.ImageIndex = 8;
					tn1.StateImageIndex = 8;
					tn1.SelectedImageIndex = 8;
				}
				if(nd1.pid == -3)
				{
					tn1.ImageIndex = 10;
					tn1.StateImageIndex = 10;
					tn1.SelectedImageIndex = 10;  
				}
				if(nd1.pid == -4)
				{
					SelectKasyAll(tn1);
					tn1.ImageIndex = 13;
					tn1.StateImageIndex = 13;
					tn1.SelectedImageIndex = 13;  
				}
			}
			
			// m_clicknode is raised so the next selection is handled as if made by a left click.
			m_clicknode = true;

		}
		
		/// <summary>
		/// Combines two flags into a code from 1 to 4: active adds 2, "update pending" adds 1.
		/// Pending means either HandleEcr logs it or the kasy row has inicjalizacja=1. Example: an
		/// active register with no log and inicjalizacja 0 gives 3; an inactive one with a log
		/// gives 2. SetIconKasa and contextMenuStrip1_Opening both switch on this code.
		/// </summary>
		private int IsKasaAktywnaOrAktualizacja(int pid)
		{
			bool isAktualizacja = false;
			HandleEcr hecr = new HandleEcr();
			isAktualizacja = hecr.IsLogEcr(pid);
			if(!isAktualizacja)
			{
				
				string sql = "select * from  kasy where pid="+ pid +" and inicjalizacja=1";
				GridSuport grid = new GridSuport();
				DataRow dr = grid.SqlDB.LinkToDBToDR(sql);
				
				if(dr != null)
				{
					isAktualizacja = true;
				}
					
			}



			if(IsKasaAktywna(pid))
				if(isAktualizacja)
					return 4;
				else
					return 3;
			else
				if(isAktualizacja)
					return 2;
				else
					return 1;
		}

		/// <summary>
		/// Returns false when no kasy row exists. When the row's aktywna flag is false, it falls
		/// back to whether PolaczeniaKas reports a connection defined for the register.
		/// </summary>
		private bool IsKasaAktywna(int pid)
		{
			GridSuport grid = new GridSuport();
			PolaczeniaKas polkas = new PolaczeniaKas();
			string sql = "select * from kasy where pid="+pid;
			DataRow dr = grid.SqlDB.LinkToDBToDR(sql);
			if(dr != null)
			{
				if((bool)dr["aktywna"])
					return true;
					else
					{
						return polkas.zdefiniowanePolaczenie(pid);
					}
			}
			
			return false;
		}

		/// <summary>
		/// Shop-level version of the "update pending" check. It is true when HandleEcr logs the pid
		/// or when any register with pid_sklepu equal to the shop has inicjalizacja=1.
		/// </summary>
		private bool IsAktualizacjaKasySklepu(int pid)
		{
			HandleEcr hecr = new HandleEcr();
			bool isAktualizacja = hecr.IsLogEcr(pid);
			if(isAktualizacja)
				return true;
			string sql = "select * from  kasy where pid_sklepu="+ pid +" and inicjalizacja=1";
			GridSuport grid = new GridSuport();
			DataRow dr = grid.SqlDB.LinkToDBToDR(sql);
			
			if(dr != null)
			{
				return true;
			}
			
			return false;
			
			
		}
		
		/// <summary>
		/// Icon 3 marks a shop with pending register updates, icon 2 one without. All three image
		/// indexes are set so the icon does not change when the node is selected.
		/// </summary>
		private void SetIconSklep(TreeNode tn)
		{
			nodeID nd = (nodeID)tn.Tag;
			if(IsAktualizacjaKasySklepu(nd.pid))
			{
				tn.ImageIndex = 3;
				tn.StateImageIndex = 3;
				tn.SelectedImageIndex = 3;
			}
			else
			{
				tn.ImageIndex = 2;
				tn.StateImageIndex = 2;
				tn.SelectedImageIndex = 2;
			}
		}

		/// <summary>
		/// Maps the 1 to 4 state code to icons 4 to 7, i.e. icon = code + 3. Example: code 3
		/// (active, nothing pending) gives icon 6. Any other value leaves the icon untouched.
		/// </summary>
		private void SetIconKasa(TreeNode tn)
		{
			nodeID nd = (nodeID)tn.Tag;
			
			switch(IsKasaAktywnaOrAktualizacja(nd.pid))
			{
				case 1:
					tn.ImageIndex = 4;
					tn.StateImageIndex = 4;
					tn.SelectedImageIndex = 4;
					break;
				case 2:
					tn.ImageIndex = 5;
					tn.StateImageIndex = 5;
					tn.SelectedImageIndex = 5;
					break;
				case 3:
					tn.ImageIndex = 6;
					tn.StateImageIndex = 6;
					tn.SelectedImageIndex = 6;
					break;
				case 4:
					tn.ImageIndex = 7;
					tn.StateImageIndex = 7;
					tn.SelectedImageIndex = 7;
					break;
			}
				
		}
		
		/// <summary>
		/// Creates a "Raporty" node tagged ("raporty:" + nazwa, pid). With a null parent it becomes
		/// a root, otherwise a child. Example: database pid 5 gives the tag ("raporty:baza", 5).
		/// Each report child takes its tag straight from RaportText, so its pid is the report
		/// number, not the owner's pid.
		/// </summary>
		private void SetRoportyTree(TreeNode tn, string nazwa, int pid)
		{
			TreeNode tn2 = new TreeNode();
			tn2.Text = "Raporty";
			nodeID nd1 = new nodeID();
			nd1.nazwa = "raporty:"+nazwa;
			nd1.pid = pid;
			
			tn2.ImageIndex = 10;
			tn2.StateImageIndex = 10;
			tn2.SelectedImageIndex = 10;
			tn2.Tag = nd1;
			if(tn == null)
				treeView1.Nodes.Add(tn2);
			else
				tn.Nodes.Add(tn2);
				
			ArrayList arr = RaportText();
			TreeNode tn1;
			for(int i=0;i<arr.Count;i++)
			{
			
			  tn1 = new TreeNode();
			  nd1 = (nodeID)(arr[i]);
				tn1.Tag = nd1;
				tn1.Text = nd1.nazwa;	
				
				tn1.ImageIndex = 11;
				tn1.StateImageIndex = 11;
				tn1.SelectedImageIndex = 11;
				
				tn1.ContextMenuStrip = contextMenuRaport;	
				tn2.Nodes.Add(tn1);
			}
			// Database report subtrees get no "Sprzedaż" node. nd1 still holds the copy of the
			// last list entry and is overwritten to pid -4, and its nazwa distinguishes it from
			// the registers root.
			if(nazwa != "baza")
			{
				tn1 = new TreeNode();
			
				nd1.pid = -4;
				nd1.nazwa = "Sprzedaż";
				
				tn1.Tag = nd1;
				tn1.Text = nd1.nazwa;	
				
				tn1.ImageIndex = 11;
				tn1.StateImageIndex = 11;
				tn1.SelectedImageIndex = 11;
				
				tn1.ContextMenuStrip = contextMenuRaport;	
				tn2.Nodes.Add(tn1);
			}

		}

		
		
		/// <summary>
		/// Records whether the last click was a left click; only left clicks set m_clicknode.
		/// </summary>
		private void treeView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if(e.Button == MouseButtons.Left)
			{
				m_clicknode = true;
			}
			else
				m_clicknode = false;
		}

		/// <summary>
		/// Puts an 18x18 bold "X" button in a tab page, anchored to the top-right corner so it
		/// stays there when the page is resized, and wires it to zamknij_Click.
		/// </summary>
		private void ZaknijButton(TabPage tp)
		{
			Button b = new Button();
			b.Size = new Size(18, 18);
		  b.FlatStyle = FlatStyle.System;
			b.Text = "X";
			Point p = new Point(180,0);
		  b.Location = p;
		  b.Anchor =  (AnchorStyles.Top | AnchorStyles.Right);
			
			b.UseVisualStyleBackColor = true;
			b.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(238)));

			b.Click += new EventHandler(zamknij_Click);
			tp.Controls.Add(b);
		  
		}

		private void zamknij_Click(System.Object sender, System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Enables all twelve register menu items, then disables some by the selected register's
		/// state code. Codes 1 and 2 (inactive) disable items 4, 5, 6, 8 and 11. Code 3 (active,
		/// nothing pending) disables 4 and 5. Code 4 leaves all enabled. If the state lookup
		/// throws, the catch leaves every item enabled.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			
			contextMenuKasa.Items[0].Enabled = true;
			contextMenuKasa.Items[1].Enabled = true;
			contextMenuKasa.Items[2].Enabled = true;
			contextMenuKasa.Items[3].Enabled = true;
			contextMenuKasa.Items[4].Enabled = true;
			contextMenuKasa.Items[5].Enabled = true;
			contextMenuKasa.Items[6].Enabled = true;
			contextMenuKasa.Items[7].Enabled = true;
			contextMenuKasa.Items[8].Enabled = true;
			contextMenuKasa.Items[9].Enabled = true;
			contextMenuKasa.Items[10].Enabled = true;
			contextMenuKasa.Items[11].Enabled = true;
			
			TreeNode tn = treeView1.SelectedNode;
			nodeID nd = (nodeID)tn.Tag;
			try
			{
			  switch(IsKasaAktywnaOrAktualizacja(nd.pid))
			  {
				  case 1:
					  contextMenuKasa.Items[4].Enabled = false;
					  contextMenuKasa.Items[5].Enabled = false;
					  contextMenuKasa.Items[6].Enabled = false;
					  contextMenuKasa.Items[8].Enabled = false;
					  contextMenuKasa.Items[11].Enabled = false;
					  break;
				  case 2:
					  contextMenuKasa.Items[4].Enabled = false;
					  contextMenuKasa.Items[5].Enabled = false;
					  contextMenuKasa.Items[6].Enabled = false;
					  contextMenuKasa.Items[8].Enabled = false;
					  contextMenuKasa.Items[11].Enabled = false;
					  break;
				  case 3:
					  contextMenuKasa.Items[4].Enabled = false;
					  contextMenuKasa.Items[5].Enabled = false;
					  break;
				  case 4:
					  break;
					
			  }
			}
			catch
			{
			}
		}

		private void contextMenu1_Popup(System.Object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Sends the article database to the selected register through HandleEcr, with all three
		/// flags set.
		/// </summary>
		private void odczyujBazęPLUToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
		  HandleEcr hecr = new HandleEcr();
		  hecr.SendArticle(nd.pid, true, true, true);
		  
		}

		private void contextMenuSklep_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{

			contextMenuSklep.Items[0].Enabled = true;
			contextMenuSklep.Items[1].Enabled = true;
			

		}

		private void contextMenuBaza_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			contextMenuBaza.Items[0].Enabled = true;

		}

		private void contextMenuRaport_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			contextMenuRaport.Items[0].Enabled = true;
		
		}


		/// <summary>
		/// Requires the P_KOMUNIKACJA licence permission. It switches to the full view so the
		/// registers root is at index 2, opens its tab and starts the detection by calling
		/// button1_Click. If the tab is not a TabAutoDetct, the exception is ignored.
		/// </summary>
		private void autodetekcjaToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{

			if(MForm.m_licencja.hasPremision("P_KOMUNIKACJA") == false) 
			{
				MessageBox.Show(MForm.lic_expire, Resources.Title, 
					          MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			
			
			m_widok = (int)TypeView.ALL_SUBJECT;
			RefreshTreeView();
			treeView1.SelectedNode = treeView1.Nodes[2];
			CreateTabIfNotExist();
			try
			{
				TabAutoDetct ta = (TabAutoDetct)FindAndRetTab((nodeID)treeView1.SelectedNode.Tag);
				ta.button1_Click(null,null);
			}
			catch{}
		}


		/// <summary>
		/// Selects the node under the cursor before the context menu opens, so right-click menus
		/// act on the clicked node. Over empty space GetNodeAt returns null, which clears the
		/// selection.
		/// </summary>
		private void treeView1_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				m_clicknode = true;
			}
			else
			{
				this.m_clicknode = false;
			}
			this.treeView1.SelectedNode = this.treeView1.GetNodeAt(e.X, e.Y);
			
		}
		
		private void treeView1_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}

		/// <summary>
		/// Remembers the selected tab's tag, removes every node by repeatedly taking index 0,
		/// rebuilds, and reselects the matching tab. FindTab falls back to index 0, so a vanished
		/// tab leaves the first tab selected. Any exception is swallowed, which can leave the tree
		/// partly rebuilt.
		/// </summary>
		public void RefreshTreeView()
		{
			try{
			nodeID nd = new nodeID();
			if(tabControl1.TabPages.Count != 0)
		    nd = (nodeID)tabControl1.SelectedTab.Tag;
			int ile = treeView1.Nodes.Count;

			for(int i=0;i<ile;i++)
				treeView1.Nodes.RemoveAt(0);

			InicjalizacjaTreeView();
			if(tabControl1.TabPages.Count != 0)
		    tabControl1.SelectTab(FindTab(nd));
			}
			catch{}
		}
		
		/// <summary>
		/// Returns the index of the first tab whose tag has the same pid and nazwa. It returns 0
		/// when none matches, which looks the same as a match on the first tab.
		/// </summary>
		public int FindTab(nodeID nd)
		{
			int i=0;
			nodeID nd1;
			foreach(TabPage tp in tabControl1.TabPages)
			{
				nd1 = (nodeID)tp.Tag;
				if(nd.pid == nd1.pid && nd.nazwa == nd1.nazwa)
				{
					return i;
				}
				i++;
			}
			return 0;
		}

		/// <summary>
		/// Same lookup as FindTab but returns the page itself, or null when no tab matches.
		/// </summary>
		public TabPage FindAndRetTab(nodeID nd)
		{
			nodeID nd1;
			foreach(TabPage tp in tabControl1.TabPages)
			{
				nd1 = (nodeID)tp.Tag;
				if(nd.pid == nd1.pid && nd.nazwa == nd1.nazwa)
				{
					return tp;
				}
			}
			return null;
		}

		/// <summary>
		/// Removes only the first tab matching the pair. Pages without a tag are skipped before the
		/// cast.
		/// </summary>
		public void RemoveTab(string nazwa, int pid)
		{
			nodeID nd;
			nd.nazwa = nazwa;
			nd.pid = pid;
			nodeID nd1;
			foreach(TabPage tp in tabControl1.TabPages)
			{
				if(tp.Tag == null)
					continue;
				nd1 = (nodeID)tp.Tag;
				if(nd.pid == nd1.pid && nd.nazwa == nd1.nazwa)
				{
					tabControl1.TabPages.Remove(tp);
					return;
				}
			}
		}
		
		/// <summary>
		/// Renames the first matching tab. If no tab matches, nothing changes.
		/// </summary>
		public void RefreshTab(string nazwa, int pid, string textTab)
		{
			nodeID nd;
			nd.nazwa = nazwa;
			nd.pid = pid;
			nodeID nd1;
			foreach(TabPage tp in tabControl1.TabPages)
			{
				nd1 = (nodeID)tp.Tag;
				if(nd.pid == nd1.pid && nd.nazwa == nd1.nazwa)
				{
					tp.Text = textTab;
					return;
				}
			}
		}
		
		/// <summary>
		/// Tries each tab type in turn. A wrong cast throws and is swallowed, so only the matching
		/// type is refreshed. When no tab is found, the null cast succeeds and the method call
		/// throws, so nothing happens.
		/// </summary>
		public void RefrefshTabContent(string nazwa, int pid)
		{
			nodeID nd;
			nd.nazwa = nazwa;
			nd.pid = pid;
			try
			{
				TabUnits tu = (TabUnits)FindAndRetTab(nd);
				tu.RefresGrid();
			}
			catch{};
			try
			{
				TabAutoDetct ad = (TabAutoDetct)(FindAndRetTab(nd));
				ad.RefreshGrid();
			}
			catch{};
			try
			{
				TabKasa ta = (TabKasa)(FindAndRetTab(nd));
				ta.RefreshGrid();
			}
			catch{};
		}
		
		/// <summary>
		/// Refreshes every open tab tagged "kasa". An exception ends the loop, so later tabs are
		/// not refreshed.
		/// </summary>
		public void RefreshAllOpenTabsKasa()
		{
			try
			{
				nodeID nd1;
				TabKasa ta;
				foreach(TabPage tp in tabControl1.TabPages)
				{

					nd1 = (nodeID)tp.Tag;
			    if(nd1.nazwa=="kasa")
			    {
			    	ta = (TabKasa)(tp);
				    ta.RefreshGrid();
			    }

				}
			}
			catch(Exception eee){}
		}

		/// <summary>
		/// Reinitialises every open tab tagged "baza"; as above, an exception ends the whole loop.
		/// </summary>
		public void RefreshAllOpenTabsBaza()
		{
			try
			{
				nodeID nd1;
				TabArticle ta;
				foreach(TabPage tp in tabControl1.TabPages)
				{

					nd1 = (nodeID)tp.Tag;
			    if(nd1.nazwa=="baza")
			    {
			    	ta = (TabArticle)(tp);
				    ta.Init(true);
			    }

				}
			}
			catch(Exception eee){}
		}
		
		/// <summary>
		/// Builds the report entries shown under every "Raporty" node; each pid is a report number
		/// and the numbers are not in list order. "Marża zł" (pid 9) appears only when the licence
		/// allows margin. With it, the entry sits at index 9: indexes 0 to 7 hold pids 1 to 8 and
		/// index 8 holds pid 13. Without it, index 9 is "Zysk dzienny zł".
		/// </summary>
		private ArrayList RaportText()
		{
			ArrayList ar = new ArrayList();
			nodeID nd;
			nd = new nodeID();
			nd.pid = 1;
			nd.nazwa = "Utarg dzienny";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 2;
			nd.nazwa = "Utarg miesięczny";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 3;
			nd.nazwa = "Bestsellery";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 4;
			nd.nazwa = "Towary niechodliwe";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 5;
			nd.nazwa = "Średni koszyk dzienny";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 6;
			nd.nazwa = "Średni koszyk miesięczny";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 7;
			nd.nazwa = "Dzienna ilość kupujących";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 8;
			nd.nazwa = "Miesięczna ilość kupujących";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 13;
			nd.nazwa = "Sprzedaż (sumaryczna)";
			ar.Add(nd);
			if(m_licencja.isMarza())
			{
			nd = new nodeID();
			nd.pid = 9;
			nd.nazwa = "Marża zł";
			ar.Add(nd);
			}
			nd = new nodeID();
			nd.pid = 14;
			nd.nazwa = "Zysk dzienny zł";
			ar.Add(nd);
			nd = new nodeID();
			nd.pid = 10;
			nd.nazwa = "Raport alkoholowy";
			ar.Add(nd);

			nd = new nodeID();
			nd.pid = 11;
			nd.nazwa = "Rejestr VAT";
			ar.Add(nd);


			return ar;
		}

		private void deltaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Delta del = new Delta(76);
			del.Show();
		}

		/// <summary>
		/// Asks for confirmation, then deletes the rows in aktualizacje and wiazania that point to
		/// the register by pid_kasy, before deleting the kasy row itself. The tree is rebuilt and
		/// the register's tab closed afterwards.
		/// </summary>
		private void aktualizujWszystkoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
			GridSuport grid = new GridSuport();
			if(MessageBox.Show("UWAGA: usunięcie kasy może uniemożliwić wykonywanie raportów sprzedaży na tej kasie! Czy jesteś pewien?", Resources.Title, 
      	          MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.No)
			  return;					
			grid.DB.SQLCmd("delete from aktualizacje where pid_kasy="+nd.pid);
			grid.DB.SQLCmd("delete from wiazania where pid_kasy="+nd.pid);
			grid.DB.SQLCmd("delete from kasy where pid="+nd.pid);
			RefreshTreeView();
			RemoveTab(nd.nazwa, nd.pid);

		}

		private void aktualizujBazePLUToolStripMenuItem_Click(object sender, EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
			nodeID nd = (nodeID)tn.Tag;
			CreateTabIfNotExist();

		}

		/// <summary>
		/// Sends the dictionaries and articles to the register, then rebuilds the tree so its icon
		/// shows the new state, and reloads labels on an open register tab. The Message dialog is
		/// shown whenever nrTelParametry returns anything other than "-1".
		/// </summary>
		private void saąToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
			TabPage tp;
			HandleEcr hecr = new HandleEcr();
			hecr.aktSlow(nd.pid);
			hecr.SendArticle(nd.pid, true, true, true);
			RefreshTreeView();
			TabKasa taa;
			try
			{
				if((tp=FindAndRetTab(nd)) != null)
				{
					taa = (TabKasa)tp;
					taa.Load_Labels();
				}
			}
			catch{}
			PolaczeniaKas pol = new PolaczeniaKas();
			
			if(pol.nrTelParametry() != "-1")
			{
		  	Message msg = new Message();
		  	try
		  	{
		  	  msg.ShowDialog();
		  	}
		  	catch{}
		  }

		}


		/// <summary>
		/// Reads sales from the register, then follows the same refresh, label reload and Message
		/// dialog steps as the send handler above.
		/// </summary>
		private void odczytSprzedażyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{

		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
			TabPage tp;
			HandleEcr hecr = new HandleEcr();
			hecr.ReadSales(nd.pid, true);
			RefreshTreeView();
			TabKasa taa;
			try
			{
				if((tp=FindAndRetTab(nd)) != null)
				{
					taa = (TabKasa)tp;
					taa.Load_Labels();
				}
			}
			catch{}
			PolaczeniaKas pol = new PolaczeniaKas();
			
			if(pol.nrTelParametry() != "-1")
			{
		  	Message msg = new Message();
		  	try
		  	{
		  	  msg.ShowDialog();
		  	}
		  	catch{}
		  }
		}
		

		private void udczytajBazęTowarowąToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
			HandleEcr hecr = new HandleEcr();
			hecr.ReadArticle(nd.pid);
			
		}

		private void pokażToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
		  CreateTabIfNotExist();
		  
		}

		/// <summary>
		/// Opens the report tab if needed, then prints it: TabRC through its tr member, TabSales
		/// directly. Other tab types are ignored.
		/// </summary>
		private void drukujToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
		  CreateTabIfNotExist();
		  TabPage tp = FindAndRetTab(nd);
		  if(tp is TabRC)
		  {
		  	TabRC tr = (TabRC)tp;
		  	tr.tr.Print();
		  }
	  	if(tp is TabSales)
		  {
		  	TabSales tt = (TabSales)tp;
		  	tt.Print();
		  }		  
		  
		  
		}

		private void eksportXlsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		  TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;
		  CreateTabIfNotExist();
		  TabPage tp = FindAndRetTab(nd);		  
		  if(tp is TabRC)
		  {
		  	TabRC tr = (TabRC)tp;
		  	tr.tr.Export();
		  }
		  if(tp is TabSales)
		  {
		  	TabSales tt = (TabSales)tp;
		  	tt.Export();
		  }		  
			
		}

		private void edytujToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
		  CreateTabIfNotExist();
		}

		/// <summary>
		/// Selects the databases root, at index 1 in the full view or 0 in the database view, opens
		/// its tab and calls its button4_Click when it is a TabUnits.
		/// </summary>
		private void nowaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[1];
			}
			if(m_widok == (int)TypeView.DB_SUBJ)
			{
				treeView1.SelectedNode = treeView1.Nodes[0];
			}
		  CreateTabIfNotExist();
			
			try
			{
				TabUnits ta = (TabUnits)FindAndRetTab((nodeID)treeView1.SelectedNode.Tag);
				ta.button4_Click(null,null);
			}
			catch{}

		}


		/// <summary>
		/// Refuses to delete a shop that still has registers. Otherwise it deletes the sklepy row,
		/// rebuilds the tree and closes the tab tagged ("sklep", pid).
		/// </summary>
		private void usuńToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = treeView1.SelectedNode;
		  nodeID nd = (nodeID)tn.Tag;

			GridSuport grid = new GridSuport();

			string sql = "select * from kasy where pid_sklepu="+nd.pid;
			
			DataTable tab = grid.DB.GetDTFromDB(sql);
			if(tab.Rows.Count != 0)
			{
				MessageBox.Show("Nie można usunąć Sklepu w którym sa Kasy", "Usuwanie Sklepu",
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			grid.DB.SQLCmd("delete from sklepy where pid="+nd.pid);
			RefreshTreeView();
			RemoveTab("sklep", nd.pid);
		}

		public void SetStatusBar(string msg)
		{
			labelMessage.Text = msg;
		}
		
		/// <summary>
		/// Prepares the bar for ile steps of one; each SetProgrss call advances it by a single
		/// step. Errors from the values are swallowed.
		/// </summary>
		public void SetProgressBarSettings(int ile)
		{
			try
			{
		  toolProgressBar1.Value = 1;
		  toolProgressBar1.Minimum = 0;
		  toolProgressBar1.Maximum = ile;
		  toolProgressBar1.Step = 1;
			}
			catch{}
		}
				
		public void SetProgrss()
		{
			if(toolProgressBar1 != null)
			{
				try
				{
				 toolProgressBar1.PerformStep();
				}
				catch{};
			}
		}
		
		
		/// <summary>
		/// Requires the P_KOMUNIKACJA permission. After the Txt dialog, if it reports an import, it
		/// refreshes the databases tab keyed ("bazy", -2) and selects m_tp.
		/// </summary>
		private void toolStripMenuItem8_Click(object sender, System.EventArgs e)
		{

			if(MForm.m_licencja.hasPremision("P_KOMUNIKACJA") == false) 
			{
				MessageBox.Show(MForm.lic_expire, Resources.Title, 
					          MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			Txt txt = new Txt(0, false);
			txt.ShowDialog();
			if(txt.m_imp)
			{
				RefrefshTabContent("bazy",-2);
				tabControl1.SelectedTab = m_tp;
			}
		  
		}

		private void czyszczenieSprzedażyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DBTools dbt = new DBTools();
			dbt.ShowDialog();
			
		}

		private void naprawianieBazyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Tools tools = new Tools();
			tools.UtilDB(true);
		}

		private void opcjeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Opcje opcje = new Opcje();
			opcje.ShowDialog();
		}

		/// <summary>
		/// In the full view the reports root is Nodes[3]; otherwise the view switches to reports
		/// only, where it is Nodes[0]. Child index 9 is the margin report only when the licence
		/// adds it in RaportText.
		/// </summary>
		private void marżaToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if(m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[9];
			}
			else
			{ 
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[9];
			}

		  CreateTabIfNotExist();
		 treeView1.Select();
		}



		/// <summary>
		/// Switches to the auto-detect view unless shops are already shown, so Nodes[0] is the
		/// shops root. Then it opens that tab and calls button4_Click if it is a TabUnits.
		/// </summary>
		private void nowyToolStripMenuItem_Click(object sender, EventArgs e)
		{

			if(m_widok != (int)TypeView.ALL_SUBJECT && m_widok != (int)TypeView.AUTO_DETECT_SUBJ)
			{
				m_widok = (int)TypeView.AUTO_DETECT_SUBJ;
				RefreshTreeView();
			}
			treeView1.SelectedNode = treeView1.Nodes[0];
		  CreateTabIfNotExist();

			try
			{
				TabUnits ta = (TabUnits)FindAndRetTab((nodeID)treeView1.SelectedNode.Tag);
				ta.button4_Click(null,null);
			}
			catch{}

		}

		private void opcjeAutodetekcjiToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Preferencje pr = new Preferencje();
			if (pr.ShowDialog() == DialogResult.OK)
			{
				// Faktury i hasło zapisane w Preferencjach
				setFaktura();
				SetHaslo();
			}
		}

		/// <summary>
		/// Rebuilds m_comList from parametry rows named like 'com%' and m_prList from rows named
		/// like 'speed%', in the order the query returns them. On an exception the lists keep
		/// whatever was read before it.
		/// </summary>
		public void SetCOMandPr()
		{
			GridSuport grid = new GridSuport();
		  m_comList = new List<string>();
		  m_prList = new List<int>();  
			string sql = "select * from parametry where nazwa like 'com%'";
			try
			{
			  DataTable tab = grid.DB.GetDTFromDB(sql);
			  foreach(DataRow dr in tab.Rows)
			  {
				  m_comList.Add((string)dr["wartosc"]);
			  }
			  sql = "select * from parametry where nazwa like 'speed%'";
			  tab = grid.DB.GetDTFromDB(sql);
			  foreach(DataRow dr in tab.Rows)
			  {
				  m_prList.Add(Convert.ToInt32(dr["wartosc"]));
			  }
			}
		  catch{}
		}

		/// <summary>
		/// Closing one tab needs at least one page; the two "close all" items need at least two.
		/// </summary>
		private void contextTabControl_Opening(object sender, CancelEventArgs e)
		{
			switch(tabControl1.TabPages.Count)
			{
				case 0:
					zamknijZakładkęToolStripMenuItem.Enabled = false;
					zamknijWszystkieToolStripMenuItem.Enabled = false;
					zamknijWszystkieToolStripMenuItem1.Enabled = false;
					break;
				case 1: 
					zamknijZakładkęToolStripMenuItem.Enabled = true;
					zamknijWszystkieToolStripMenuItem.Enabled = false;
					zamknijWszystkieToolStripMenuItem1.Enabled = false;
					break;
				default:
					zamknijZakładkęToolStripMenuItem.Enabled = true;
					zamknijWszystkieToolStripMenuItem.Enabled = true;
					zamknijWszystkieToolStripMenuItem1.Enabled = true;
					break;
			}
			
		}

		private void zamknijZakładkęToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				tabControl1.TabPages.Remove(tabControl1.SelectedTab);
			}
			catch{}
		}

		private void zamknijWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
		{

		 foreach(TabPage tp in tabControl1.TabPages)
		 {
		  tabControl1.TabPages.Remove(tp);
		 }

		}

		/// <summary>
		/// Closes every tab, then adds back the one that was selected, so only it remains.
		/// </summary>
		private void zamknijWszystkieToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			TabPage tp = tabControl1.SelectedTab;
		 foreach(TabPage tp1 in tabControl1.TabPages)
		 {
		  tabControl1.TabPages.Remove(tp1);
		 }
		 tabControl1.TabPages.Add(tp);
		}

		private void zwińToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RefreshTreeView();
		}
	}

}
