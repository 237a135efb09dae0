using DevComponents.AdvTree;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core;
using QUADATO.Harness.Primitives.Treeviews;
using System.Threading;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.Settings
{
	/// <summary>
	/// zobrazovací prvek pro nastavení aplikace
	/// </summary>
	public partial class SettingsControl : System.Windows.Forms.UserControl
	{
		public SettingsControl()
		{
			InitializeComponent();
		}
		private propEditSettings _pe;
		private string _selectedPth;

		/// <summary>
		/// nahraje do prohlížeče skupin nastavení (ten je vlevo) a do prohlížeče nastavení (ten je vpravo) objekty, pomocí nichž je vytovřen
		/// </summary>
		/// <param name="o">výčet tříd, které se mají zpracovat jako nastavení</param>
		public void LoadAll(params object[] o)
		{
			// The old editor and its tree nodes are dropped before a new editor is created. The
			// tree is filled again in _pe_LoadFinished.
			if (_pe != null)
			{
				treeView1.ClearNodes();
				_pe.LoadFinished -= _pe_LoadFinished;
				_pe.Dispose(); _pe = null;
			}
			_pe = new propEditSettings();
			_pe.LoadFinished += _pe_LoadFinished;
			_pe.SelectedObjects = o;
		}

		private void _pe_LoadFinished(object sender, System.EventArgs e)
		{
			Thread.Sleep(200);
			treeView1.Nodes.Clear();
			treeView1.ClearNodes();
			TreeNodeAdv nd = null;
			for (int i = 0; i < _pe.Groups.Count; i++)
			{
				// Reselects the category that was open before the reload, matched against the
				// remembered path. If none matches, the first node is selected.
				if (_selectedPth == _pe.Groups[i].Name)
				{
					nd = treeView1.Add(_pe.Groups[i], _pe.Groups[i].Name);
				}
				else
				{
					treeView1.Add(_pe.Groups[i], _pe.Groups[i].Name);
				}
			}
			if (nd == null)
				treeView1.SelectedNode = treeView1.Nodes[0];
			else
				treeView1.SelectedNode = nd;

			// Shows the selected page explicitly after filling the tree.
			treeView1_AfterNodeSelect(null, null);
		}

		private void treeView1_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
		{
			if (treeView1.SelectedNode == null)
				return;
			this.splitContainer1.Panel2.Controls.Clear();
			Panel p = treeView1.SelectedData;
			if (p != null)
			{
				this.splitContainer1.Panel2.Controls.Clear();
				// Remembered so the same category can be reselected after the next LoadAll.
				_selectedPth = treeView1.SelectedNode.FullPath;
				// The panel is moved into the right pane, not copied. It still belongs to
				// propEditSettings, which disposes it in its Clear.
				this.splitContainer1.Panel2.Controls.Add(p);
				p.Dock = DockStyle.Fill;
			}
		}

		/// <summary>
		/// odstraní z prohlížeče skupin vše
		/// </summary>
		public void Clear()
		{
			// Detaches the shown panel before the editor disposes all panels.
			this.splitContainer1.Panel2.Controls.Clear();
			treeView1.Nodes.Clear();
			_pe.Clear();
		}
	}

	/// <summary>
	/// prohlížeč skupin nastavení (ten je vlevo)
	/// </summary>
	public class CategorySettingsView : ItemTreeView<Panel>
	{
		public CategorySettingsView()
		{
			ShowImages = false;
		}

		/// <summary>
		/// přidá zobrazovaný prvek do prohlížeče
		/// </summary>
		/// <param name="p">zobrazaovaný prvek</param>
		/// <param name="cat">jméno, které zobrazuje jako název</param>
		/// <returns>odkaz na uzel, který vytoříl v prohlížeči</returns>
		public DatTreeNode<Panel> Add(Panel p, string cat)
		{
			return AddData(p, cat);
		}
	}
}
