/*
 * Adds header-position radios (Top/Bottom) and an AutoFit check box to the table property editor.
 * SetValue loads these controls from one or more TableConfigurations and shows Indeterminate where
 * the selected tables disagree. GetNewTableCfg copies the control states onto the configuration
 * built by the base class, but only while _frmTbl is null. PrepareCommand turns the result into
 * one undoable CmdPropertyStorage that records old and new configurations and gathers commands for
 * related objects. The updating flag silences OnValueChanged while controls are set from code.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.AppCore.ActuatorControls._2D;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.GraphicsControls;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
  {
  public class TableEditorNB : TableEditor, IPropertyBarControlCMD
    {
		private Label  lblHeaderPosition;
		/// <summary>
		/// True while controls are changed from code; the CheckedChanged handlers check it so that
		/// loading values is not reported as a user edit.
		/// </summary>
		private bool updating = false;
		private RadioButtonStd rbTop;
		private RadioButtonStd rbBtm;
		private Label  lblAutoFit;
		private CheckBoxStd chkAutoFit;

		#region Initialization...
		public TableEditorNB()
      {
				InitializeComponent();

				if(!this.DesignMode)
				{
					// Top is the default position; setting it under the flag keeps construction
					// from raising a value change.
					updating = true;
					rbTop.Checked = true;
					updating = false;
				}
			}
		#endregion

		#region Streamlining (TableProc, logic common with TableEditorDev)
		protected override IInsertTableForm CreateEditingForm()
			{
			// Accessory list tables get a form seeded with their name and part-of column values;
			// all other tables use the base form.
			OccNAccessoryListTable occNAccessoryListTable = _editedTable as OccNAccessoryListTable;
			if (occNAccessoryListTable != null)
				{
				return new InsertAccessoryTableForm(EditedTablesConfigurations, occNAccessoryListTable.NameColumnValues, occNAccessoryListTable.PartOfColumnValues);
				}

			return base.CreateEditingForm();
			}
    #endregion


		public override void SetValue(object[] vals, object[] senders)
			{
			base.SetValue(vals, senders);
			if (vals != null && vals.Count() > 0)
				{
				// Guards the control updates below; it is set only once the first value is known
				// to be a TableConfiguration.
				var current = vals.First() as TableConfiguration;
				if (current == null)
					return;
				updating = true;

				if (vals.Length == 1)
					{
					rbTop.CheckState = current.TSettings.HeaderOnBtm ? CheckState.Unchecked : CheckState.Checked;
					rbBtm.CheckState = current.TSettings.HeaderOnBtm ? CheckState.Checked : CheckState.Unchecked;

					chkAutoFit.CheckState = current.TSettings.AutoFit ? CheckState.Checked : CheckState.Unchecked;
					}
				else
					{
					// Counts bottom headers and autofit across the selection. For example, 3
					// values with 1 bottom header gives 1, which is neither 0 nor 3, so both
					// radios go Indeterminate; with 0 or 3, the first configuration's setting is
					// shown.
					int cCheckedBtm = 0, cAutoFit = 0;
					foreach (var item in vals)
						{
						var cfg = item as TableConfiguration;
						if (cfg != null)
							{
							if (cfg.TSettings.HeaderOnBtm) cCheckedBtm++;
							if (cfg.TSettings.AutoFit) cAutoFit++;
							}
						}

					if (cCheckedBtm == vals.Count() || cCheckedBtm == 0)
						{
						rbTop.CheckState = current.TSettings.HeaderOnBtm ? CheckState.Unchecked : CheckState.Checked;
						rbBtm.CheckState = current.TSettings.HeaderOnBtm ? CheckState.Checked : CheckState.Unchecked;
						}
					else
						{
						rbBtm.CheckState = CheckState.Indeterminate;
						rbTop.CheckState = CheckState.Indeterminate;
						// Both radios are also unchecked so neither position reads as chosen.
						rbBtm.Checked = rbTop.Checked = false;
						}

					if (cAutoFit == vals.Count() || cAutoFit == 0)
						{
						chkAutoFit.CheckState = current.TSettings.AutoFit ? CheckState.Checked : CheckState.Unchecked;
						}
					else
						{
						chkAutoFit.CheckState = CheckState.Indeterminate;
						}
					}
				updating = false;
				}
			}

		protected override TableConfiguration GetNewTableCfg(TableConfiguration tcfg)
			{
			var newTableCfg = base.GetNewTableCfg(tcfg);
			// With _frmTbl set, the configuration returned by the base call is used as it stands.
			if (newTableCfg != null && _frmTbl == null)
				{
				// An Indeterminate radio pair or check box leaves HeaderOnBtm or AutoFit as the
				// base call returned it, so a mixed selection keeps each table's own value.
				if (rbTop.CheckState != CheckState.Indeterminate && rbTop.Checked)
					{
					newTableCfg.TSettings.HeaderOnBtm = false;
					}

				if (rbBtm.CheckState != CheckState.Indeterminate && rbBtm.Checked)
					{
					newTableCfg.TSettings.HeaderOnBtm = true;
					}
				if (chkAutoFit.CheckState == CheckState.Checked)
					{
					newTableCfg.TSettings.AutoFit = true;
					}
				else if (chkAutoFit.CheckState == CheckState.Unchecked)
					{
					newTableCfg.TSettings.AutoFit = false;
					}
				}
			return newTableCfg;
			}

		public override object PrepareValueForSetToObj(object valueinObj)
			{
			return null;
			}


		#region IPropertyBarControlBase...
    protected override void OnCreateControl()
      {
      base.OnCreateControl();
			// Each lookup passes a section, a key and the same English text the designer sets.
			this.lblHeaderPosition.Text = Singleton<LRS>.Instance["Controls", "lblHeaderPosition", "Header:"];
			this.rbTop.Text = Singleton<LRS>.Instance["Controls", "lblHeaderPosition.Top", "Top"];
			this.rbBtm.Text = Singleton<LRS>.Instance["Controls", "lblHeaderPosition.Bottom", "Bottom"];
			this.lblAutoFit.Text = Singleton<LRS>.Instance["Controls", "lblAutoFit", "Autofit"];
    }

		public  IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
			{
			CmdPropertyStorage cmd = null;
			Flex2DDrawing doc = null;

			// The drawing is taken from the first BaseOccurrence whose parent organizer is a
			// Flex2DDrawing; without one, no command is built and null is returned.
			foreach (var item in changedobj)
				{
				if (item is BaseOccurrence)
					doc = (item as BaseOccurrence).ParentOrganizer as Flex2DDrawing;
				if (doc != null) break;
				}

			if (doc != null)
				{
				cmd = new CmdPropertyStorage(doc.CurrentView, true);
				var toSetoccvalues = new Dictionary<string, ChangedItem>();
				var additionalCmds = new List<DynamicCommandItem>();
				foreach (var occitem in changedobj)
					{
					var tableitem = occitem as IDrawingTableOccurrence;
					if (tableitem == null)
						continue;

					var oldTableCfg = tableitem.TableConfigurationUI;

					// The old configuration is recorded under full path plus "TCFG" before the
					// table changes, and its NewValue is filled in below. Dictionary.Add throws if
					// two items share a full path.
					toSetoccvalues.Add(tableitem.FullPath + "TCFG", new ChangedItem(tableitem, "TableConfigurationUI", oldTableCfg, new TableConfiguration(), false));
					// Called before the configuration is replaced, so it sees the table in its old
					// state.
					doc.ForceInternalSnapshotBuilding(tableitem, tableitem.ID, Core.RelationAction.Properties, null);


					var newTableCfg = GetNewTableCfg(oldTableCfg);
					// The table receives a Clone() of the new configuration, while the recorded
					// NewValue is newTableCfg itself.
					tableitem.TableConfigurationUI = newTableCfg.Clone();

					var client = tableitem as IDrawingTableReadFromEditingForm;
					if (client != null) client.ReadDataFromEditingForm(_frmTbl);
					if (_frmTbl != null)
						{
						tableitem.ReorderColumns(this._frmTbl.ColumnReorder);
						// Tableitem Regen needs tableconfig. UI so we call it explicitely here
						tableitem.TableColumns = tableitem.TableColumns;
						tableitem.FitTable();
						}
					else
						tableitem.TableColumns = tableitem.TableColumns;
					// Commands for objects related to this table are collected across the loop and
					// run as one multi-command attached to cmd.
					additionalCmds.AddRange(doc.InvokeRelatedObjectsOcc(tableitem, tableitem.ID, Core.RelationAction.Properties, null, true));
					if (toSetoccvalues.ContainsKey(tableitem.FullPath + "TCFG"))
						toSetoccvalues[tableitem.FullPath + "TCFG"].NewValue = newTableCfg;
					}
				var cmdMulti = new CmdOccMultiCmdHandler(doc, false, false, false);
				cmdMulti.CreateCommandsFromRelActionItem(additionalCmds);
				cmd.SetMultiCommand(cmdMulti);


				string undoDescriptionString = "";

				// The undo entry is named after this control's Name and has an empty description.
				cmd.UndoName = this.Name;
				cmd.UndoDescription = undoDescriptionString;
				cmd.AddChangedItems(toSetoccvalues.Values);
				}
			return cmd;
			}
			#endregion
			/// <summary>
			/// Also serves the Bottom radio, which belongs to the same group; reports once exactly
			/// one of the two is checked.
			/// </summary>
			private void rbTop_CheckedChanged(object sender, EventArgs e)
			{
				// Switching position raises an event on each radio; only the one seen while their
				// states differ reaches OnValueChanged.
				if(!updating && rbTop.Checked != rbBtm.Checked)
				{
					updating = true;
					UpdateCheckBoxes();
					updating = false;
				}
			}

			private void rbBtm_CheckedChanged(object sender, EventArgs e)
			{
				rbTop_CheckedChanged(sender, e);
			}

			private void UpdateCheckBoxes()
			{
				OnValueChanged();
			}

			
			#region Component Designer generated code
			/// <summary> 
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
			this.lblHeaderPosition = new System.Windows.Forms.Label();
			this.rbTop = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
			this.rbBtm = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
			this.lblAutoFit = new System.Windows.Forms.Label();
			this.chkAutoFit = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
			this.SuspendLayout();
			// 
			// lblHeaderPosition
			// 
			this.lblHeaderPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblHeaderPosition.Location = new System.Drawing.Point(4, 103);
			this.lblHeaderPosition.Name = "lblHeaderPosition";
			this.lblHeaderPosition.Size = new System.Drawing.Size(80, 18);
			this.lblHeaderPosition.TabIndex = 14;
			this.lblHeaderPosition.Text = "Header :";
			this.lblHeaderPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rbTop
			// 
			this.rbTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.rbTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbTop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbTop.IsControlInvalid = false;
			this.rbTop.Location = new System.Drawing.Point(90, 105);
			this.rbTop.Name = "rbTop";
			this.rbTop.Size = new System.Drawing.Size(74, 19);
			this.rbTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbTop.TabIndex = 16;
			this.rbTop.Text = "Top";
			this.rbTop.CheckedChanged += new System.EventHandler(this.rbTop_CheckedChanged);
			// 
			// rbBtm
			// 
			this.rbBtm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.rbBtm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbBtm.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rbBtm.IsControlInvalid = false;
			this.rbBtm.Location = new System.Drawing.Point(90, 123);
			this.rbBtm.Name = "rbBtm";
			this.rbBtm.Size = new System.Drawing.Size(74, 19);
			this.rbBtm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rbBtm.TabIndex = 17;
			this.rbBtm.Text = "Bottom";
			this.rbBtm.CheckedChanged += new System.EventHandler(this.rbBtm_CheckedChanged);
			// 
			// lblAutoFit
			// 
			this.lblAutoFit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAutoFit.Location = new System.Drawing.Point(0, 143);
			this.lblAutoFit.Name = "lblAutoFit";
			this.lblAutoFit.Size = new System.Drawing.Size(84, 18);
			this.lblAutoFit.TabIndex = 18;
			this.lblAutoFit.Text = "Auto fit :";
			this.lblAutoFit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkAutoFit
			// 
			this.chkAutoFit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.chkAutoFit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkAutoFit.FocusCuesEnabled = false;
			this.chkAutoFit.IsControlInvalid = false;
			this.chkAutoFit.Location = new System.Drawing.Point(92, 144);
			this.chkAutoFit.Name = "chkAutoFit";
			this.chkAutoFit.Size = new System.Drawing.Size(72, 19);
			this.chkAutoFit.TabIndex = 19;
			this.chkAutoFit.CheckedChanged += new System.EventHandler(this.chkAutoFit_CheckedChanged);
			// 
			// TableEditorNB
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.chkAutoFit);
			this.Controls.Add(this.lblAutoFit);
			this.Controls.Add(this.rbBtm);
			this.Controls.Add(this.rbTop);
			this.Controls.Add(this.lblHeaderPosition);
			this.Name = "TableEditorNB";
			this.Size = new System.Drawing.Size(167, 200);
			this.Controls.SetChildIndex(this.lblHeaderPosition, 0);
			this.Controls.SetChildIndex(this.rbTop, 0);
			this.Controls.SetChildIndex(this.rbBtm, 0);
			this.Controls.SetChildIndex(this.lblAutoFit, 0);
			this.Controls.SetChildIndex(this.chkAutoFit, 0);
			this.ResumeLayout(false);
			}
			#endregion

		private void chkAutoFit_CheckedChanged(object sender, EventArgs e)
			{
			// Skips changes made by SetValue, so loading a selection raises no edit.
			if (!updating)
				{
				updating = true;
				UpdateCheckBoxes();
				updating = false;
				}
			}
    }
  }
