/*
 * Shows the decorations of one DecorationSet in a list box and edits that set directly through
 * Add, Remove and Edit toolbar buttons and double-clicks on the list. SetValue takes the set, and
 * UpdateUI rebuilds the list from it after each change. Add and Edit both open a
 * DecorationEditorForm on a copy and commit a clone only when the dialog returns OK. Changes go
 * straight into the shared DecorationSet object, and no ValueChanged notification is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.Studio.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Studio.Controls
{
	public class DecorationSetEditor : UserControl, IPropertyBarControl
	{
		#region Fields

		private IContainer components;
		private ImageList imageList1;
		private ListBox lboDecorators;
		private LabelStd lblDecorations;
		private ButtonItem btnEdit;
		private ButtonItem btnRemove;
		private ButtonItem btnAdd;
		private DecorationSet _decorationSet;
		private TableLayoutPanel layoutPnl;
		private Bar barTop;
		#endregion

		#region Constructor

		public DecorationSetEditor()
		{
			// ReadOnly maps to Enabled, so this starts the control enabled.
			ReadOnly = false;
			InitializeComponent();
			// In the designer the localized tooltip and label texts are skipped, and the designer
			// defaults stay.
			if (Utils.IsInDesigner())
			{
				return;
			}

			btnAdd.Tooltip = Singleton<LRS>.Instance["Controls", "DecorationSetEditor.btnAdd.Tooltip", "Add"];
			btnRemove.Tooltip = Singleton<LRS>.Instance["Controls", "DecorationSetEditor.btnRemove.Tooltip", "Add"];
			btnEdit.Tooltip = Singleton<LRS>.Instance["Controls", "DecorationSetEditor.btnEdit.Tooltip", "Add"];
			lblDecorations.Text = Singleton<LRS>.Instance["Controls", "DecorationSetEditor.lblDecorations", "Decorations"];
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// The list holds the Decoration objects themselves, so the selected item can be cast back
		/// and looked up in the set. A null set leaves the list empty.
		/// </summary>
		private void UpdateUI()
		{
			lboDecorators.Items.Clear();
			if (_decorationSet == null)
			{
				return;
			}
			foreach (var d in _decorationSet.Decorations)
			{
				lboDecorators.Items.Add(d);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			var proposedName = Singleton<LRS>.Instance["Studio", "DefaultDecoratorName", "DefaultDecoratorName"];
			// The false flag opens the form for a new decoration. StartEdit passes true for an
			// existing one.
			var decEditor = new DecorationEditorForm(new Decoration(FindNewDecorationeName(proposedName), _decorationSet),
					_decorationSet.GetUvpContext(), _decorationSet, false);
			if (decEditor.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The form's result is cloned and linked back to this set before it is added.
			var dec = (Decoration)decEditor.Decoration.Clone();
			dec.DecorationSet = _decorationSet;
			_decorationSet.Decorations.Add(dec);
			UpdateUI();
		}

		/// <summary>
		/// Appends _1, _2 and so on until the name is unused. For example, if "D" and "D_1" exist,
		/// the result is "D_2".
		/// </summary>
		private string FindNewDecorationeName(string existingName)
		{
			var name = existingName;
			var counter = 0;
			var dict = new Dictionary<string, Decoration>();
			foreach (var dec in _decorationSet.Decorations)
			{
				// The indexer rather than Add lets duplicate existing names overwrite each other
				// without throwing.
				dict[dec.Name] = dec;
			}
			while (dict.ContainsKey(name))
			{
				counter++;
				name = existingName + "_" + counter.ToString();
			}
			return name;
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			StartEdit();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lboDecorators.SelectedItem == null)
			{
				return;
			}

			var dec = lboDecorators.SelectedItem as Decoration;
			var msgText = Singleton<LRS>.Instance["Studio", "RemoveDecoratorConfirm", "Do you want to remove decorator '{0}'?"].FormatMe(dec.Name);
			if (FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING,
					FlexMessageBox.Buttons.YES_NO, msgText) == DialogResult.Yes)
			{
				_decorationSet.Decorations.Remove(dec);
				UpdateUI();
			}
		}

		public object PrepareValueForSetToObj(object valueinObj)
		{
			return null;
		}

		/// <summary>
		/// Handlers are neither stored nor called.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add { }
			remove { }
		}

		public void SetValue(object[] vals, object[] senders)
		{
			// Only the first value is used. A null or empty array, or a non-DecorationSet value,
			// leaves the list empty.
			_decorationSet = vals.EmptyIfNull().FirstOrDefault() as DecorationSet;
			UpdateUI();
		}

		#endregion

		private void StartEdit()
		{
			Decoration dec;
			if ((dec = lboDecorators.SelectedItem as Decoration) == null)
			{
				return;
			}

			// The index is taken before removal so the edited copy goes back in the same position.
			var index = _decorationSet.Decorations.IndexOf(dec);
			// The form works on a clone, so Cancel leaves the original unchanged.
			var decEditor = new DecorationEditorForm(dec.Clone() as Decoration, _decorationSet.GetUvpContext(), _decorationSet, true);
			if (decEditor.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			_decorationSet.Decorations.Remove(dec);
			var newDec = (Decoration)decEditor.Decoration.Clone();
			_decorationSet.Decorations.Insert(index, newDec);
			UpdateUI();
		}

		private void lboDecorators_DoubleClick(object sender, EventArgs e)
		{
			StartEdit();
		}

		public bool ReadOnly
		{
			get => !Enabled;
			set => Enabled = !value;
		}

		#region Only Windows.Forms Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Three rows hold the label, the toolbar and the list. The image keys at 0, 1 and 2 match
		/// the ImageIndex values of Add, Remove and Edit. SetValue replaces the sample list items.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecorationSetEditor));
			imageList1 = new System.Windows.Forms.ImageList(components);
			lboDecorators = new System.Windows.Forms.ListBox();
			lblDecorations = new LabelStd();
			btnEdit = new ButtonItem();
			btnRemove = new ButtonItem();
			btnAdd = new ButtonItem();
			layoutPnl = new System.Windows.Forms.TableLayoutPanel();
			barTop = new DevComponents.DotNetBar.Bar();
			this.layoutPnl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barTop)).BeginInit();
			this.SuspendLayout();
			// imageList1
			imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "16_Add.ico");
			imageList1.Images.SetKeyName(1, "16_Delete1.ico");
			imageList1.Images.SetKeyName(2, "16_EditDoc.ico");
			// lboDecorators
			lboDecorators.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			lboDecorators.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lboDecorators.HorizontalScrollbar = true;
			lboDecorators.Items.AddRange(new object[] { "asdas", "asdqa", "dqwdqwd" });
			lboDecorators.Location = new System.Drawing.Point(3, 60);
			lboDecorators.Name = "lboDecorators";
			lboDecorators.Size = new System.Drawing.Size(395, 91);
			lboDecorators.TabIndex = 1;
			lboDecorators.DoubleClick += new System.EventHandler(lboDecorators_DoubleClick);
			// lblDecorations
			this.lblDecorations.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDecorations.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblDecorations.Location = new System.Drawing.Point(3, 3);
			this.lblDecorations.Name = "lblDecorations";
			this.lblDecorations.PaddingLeft = 7;
			this.lblDecorations.Size = new System.Drawing.Size(395, 18);
			this.lblDecorations.TabIndex = 2;
			this.lblDecorations.Text = "Decorations";
			// btnEdit
			btnEdit.ImageIndex = 2;
			btnEdit.Name = "btnEdit";
			btnEdit.Text = "Edit";
			btnEdit.Click += new System.EventHandler(btnEdit_Click);
			// btnRemove
			btnRemove.ImageIndex = 1;
			btnRemove.Name = "btnRemove";
			btnRemove.Text = "Remove";
			btnRemove.Click += new System.EventHandler(btnRemove_Click);
			// btnAdd
			btnAdd.ImageIndex = 0;
			btnAdd.Name = "btnAdd";
			btnAdd.Text = "Add";
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			// layoutPnl
			this.layoutPnl.ColumnCount = 1;
			this.layoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layoutPnl.Controls.Add(this.barTop, 0, 1);
			this.layoutPnl.Controls.Add(this.lblDecorations, 0, 0);
			this.layoutPnl.Controls.Add(this.lboDecorators, 0, 2);
			this.layoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutPnl.Location = new System.Drawing.Point(0, 0);
			this.layoutPnl.Name = "layoutPnl";
			this.layoutPnl.RowCount = 3;
			this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 203F));
			this.layoutPnl.Size = new System.Drawing.Size(401, 152);
			this.layoutPnl.TabIndex = 3;
			// barTop
			this.barTop.AccessibleDescription = "bar1 (barTop)";
			this.barTop.AccessibleName = "DotNetBar Bar";
			this.barTop.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.barTop.AntiAlias = true;
			this.barTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barTop.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.barTop.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.barTop.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.barTop.Images = imageList1;
			this.barTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnAdd,
            btnRemove,
            btnEdit});
			this.barTop.ItemSpacing = 2;
			this.barTop.Location = new System.Drawing.Point(3, 27);
			this.barTop.Name = "barTop";
			this.barTop.PaddingLeft = 5;
			this.barTop.SaveLayoutChanges = false;
			this.barTop.Size = new System.Drawing.Size(395, 25);
			this.barTop.Stretch = true;
			this.barTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.barTop.TabIndex = 0;
			this.barTop.TabStop = false;
			this.barTop.Text = "bar1";
			// DecorationSetEditor
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutPnl);
			this.Name = "DecorationSetEditor";
			this.Size = new System.Drawing.Size(401, 152);
			this.layoutPnl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barTop)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
