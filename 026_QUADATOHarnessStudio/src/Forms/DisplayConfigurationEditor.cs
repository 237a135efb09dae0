/*
 * A dialog that edits a DisplayConfigurationSet. A toolbar combo lists the set's configurations,
 * and toolbar buttons create, rename, clone, delete, set as default, import and export them.
 * Assigning DisplayConfigurationSet runs UpdateUI, which first swaps in an embedded editor control
 * matching the set's runtime type (nailboard or cable drawing) and then refills the combo.
 * Choosing a combo entry hands that configuration to the embedded control and refreshes which
 * buttons are enabled. Captions and prompts come from GetLrs, which picks resource keys by the
 * set's type. The window layout is loaded through UIFormSet at construction and saved when the
 * form closes.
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
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.Studio.Controls;
using DevComponents.DotNetBar;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.Studio.Forms
{
	public class DisplayConfigurationEditor : Form
	{
		#region Private instance variables

		/// <summary>
		/// When true, UpdateBtns disables the create, rename, clone, set-default, delete and import
		/// buttons and OK. It is set only through the bool constructor.
		/// </summary>
		bool _readOnly;
		/// <summary>
		/// The set being edited. Its runtime type decides the embedded control, the window title,
		/// the resource strings and the export error message.
		/// </summary>
		DisplayConfigurationSet _displayConfigurationSet;

		/// <summary>
		/// Keys passed to GetLrs, which maps each one to a nailboard or cable drawing string.
		/// ErrorSave has no case in GetLrs, so it yields an empty string.
		/// </summary>
		private enum DisplayConfigurationAction
		{
			DefaultDisplayConfigName = 0,
			NewDisplayConfig = 1,
			NewDisplayConfigTitle = 2,
			NewDisplayConfigLabel = 3,
			RenameDisplayConfig = 4,
			CloneDisplayConfig = 5,
			RemoveDisplayConfig = 6,
			ExportDisplayConfigTitle = 7,
			DisplayConfigFileFilter = 8,
			ErrorSave = 9,
			ImportDisplayConfig = 10,
		}

		private IContainer components;
		protected LangRes langRes1;
		protected FlexHelpProvider helpProvider1;
		protected DisplayConfiguratiopnCtrl displayStyleCtrl;
		protected Panel panelBottom;
		protected ImageList imlToolbar;
		private ButtonX btnOk;
		private ButtonX btnCancel;
		private Bar topBar;
		private ComboBoxItem cmbStyle;
		private ButtonItem btnNew;
		private ButtonItem btnRename;
		private ButtonItem btnClone;
		private ButtonItem btnDelete;
		private ButtonItem btnSetDefault;
		private ButtonItem btnExport;
		private ButtonItem btnImport;
		private QUADATO.Harness.Primitives.StdControls.LabelStd lbDefaulStyleLabel;
		private QUADATO.Harness.Primitives.StdControls.LabelStd lbDefaultStyle;

		#endregion

		#region Connstructors

		/// <summary>
		/// Builds the form with editing enabled, because _readOnly keeps its default of false.
		/// </summary>
		public DisplayConfigurationEditor()
		{
			InitializeComponent();

			if( !DesignMode )
				InitForm();
		}

		public DisplayConfigurationEditor(bool readOnly)
		{
			_readOnly = readOnly;
			InitializeComponent();

			if( !DesignMode )
				InitForm();
		}

        #endregion

        #region Private helpers

		/// <summary>
		/// Name given to the embedded control in PlaceDisplayConfigurationEditor. "styleCtrl" is
		/// the fallback when the set is of neither known type.
		/// </summary>
		private string DisplayConfigurationControlName
		{
				get
				{
					switch (EditedDisplayConfiguration)
					{
						case DisplayConfigurationTypes.CableDrawing:
							return "cableDrawingStyleCtrl";
						case DisplayConfigurationTypes.Nailboard:
							return "nailboardStyleCtrl";
						default:
							return "styleCtrl";
					}
				}
		}

		#endregion

		#region Event handling routines

		/// <summary>
		/// The setter rebuilds the whole UI and selects the default entry, so the embedded control
		/// and combo follow the new set at once.
		/// </summary>
		public DisplayConfigurationSet DisplayConfigurationSet
		{
			get { return _displayConfigurationSet; }
			set
			{
				_displayConfigurationSet = value;
				UpdateUI(true);
			}
		}

		/// <summary>
		/// Maps the set's runtime type to an enum value. Nailboard is tested first, and anything
		/// else, including a null set, gives None.
		/// </summary>
		public DisplayConfigurationTypes EditedDisplayConfiguration
		{
			get
			{
				if (_displayConfigurationSet is NailboardDisplayConfigurationSet)
				{
					return DisplayConfigurationTypes.Nailboard;
				}

				if (_displayConfigurationSet is CableDrawingDisplayConfigurationSet)
				{
					return DisplayConfigurationTypes.CableDrawing;
				}
				return DisplayConfigurationTypes.None;
			}
		}

		/// <summary>
		/// False only when the current control already matches the set's type. A null control, or a
		/// set of neither type, always reports that a change is needed.
		/// </summary>
		private bool DisplayConfigurationControlChangeRequired
		{
			get
			{
				if (_displayConfigurationSet is NailboardDisplayConfigurationSet
					&& displayStyleCtrl is NailboardDisplayStyleCtrl)
				{
					return false;
				}
				if (_displayConfigurationSet is CableDrawingDisplayConfigurationSet
					&& displayStyleCtrl is CableDrawingDisplayStyleCtrl)
				{
					return false;
				}
				return true;
			}
		}
        #endregion

        #region Automatically generated event handlers

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// closes the form the same way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Load rebuilds the UI again and selects the default, so the set is expected to be
        /// assigned before the form is shown.
        /// </summary>
        private void DisplayConfigurationEditor_Load(object sender, EventArgs e)
        {
            UpdateUI(true);
        }

        /// <summary>
        /// Proposes a unique name from the localized base name. The empty existingName means no
        /// entry is exempt from the clash check. After Create, UpdateUI refills the combo, and
        /// selecting the new configuration raises SelectedIndexChanged, which loads it into the
        /// embedded control.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
		{
			string NewDisplayConfigBaseName = GetLrs(DisplayConfigurationAction.NewDisplayConfig);
			string title = GetLrs(DisplayConfigurationAction.NewDisplayConfigTitle);
			string label = GetLrs(DisplayConfigurationAction.NewDisplayConfigLabel);

			RenameEntity frm = new RenameEntity(
				FindNewDisplayConfigurationName(NewDisplayConfigBaseName, string.Empty), title, label);


			if( frm.ShowDialog(this) == DialogResult.OK )
			{
				string newConfigName = frm.GetName();
				DisplayConfiguration newConfig = _displayConfigurationSet.Create(newConfigName);
				UpdateUI();
				cmbStyle.SelectedItem = newConfig;
			}
		}

		/// <summary>
		/// Passing the current name as existingName exempts this entry from the clash check. For
		/// example, confirming "A" unchanged keeps "A" rather than producing "A_1". Another entry
		/// already named "A" still forces "A_1".
		/// </summary>
		private void btnRename_Click(object sender, EventArgs e)
		{
			if( cmbStyle.SelectedItem != null)
			{
				string title =
					GetLrs(DisplayConfigurationAction.RenameDisplayConfig);

				DisplayConfiguration conf = cmbStyle.SelectedItem
					as DisplayConfiguration;

				RenameEntity frm = new RenameEntity(conf.Name, title);
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					conf.Name =
						FindNewDisplayConfigurationName(frm.GetName(), conf.Name);

					UpdateUI();
					cmbStyle.SelectedItem = conf;
				}
			}
		}

		/// <summary>
		/// The clone gets a fresh ID so the default lookup by ID in UpdateUI never matches two
		/// entries. Its proposed name is de-duplicated: cloning "Std" gives "Std_1". The clone is
		/// added only if the dialog is confirmed; on cancel it is simply dropped.
		/// </summary>
		private void btnClone_Click(object sender, EventArgs e)
		{
			if( cmbStyle.SelectedItem != null )
			{
				string title = GetLrs(DisplayConfigurationAction.CloneDisplayConfig);

				DisplayConfiguration conf = cmbStyle.SelectedItem
					as DisplayConfiguration;

				conf = conf.Clone() as DisplayConfiguration;

				conf.CreateNewID();
				conf.Name = FindNewDisplayConfigurationName(conf.Name, string.Empty);

				RenameEntity frm = new RenameEntity(conf.Name, title);

				if( frm.ShowDialog(this) == DialogResult.OK )
				{
					conf.Name = frm.GetName();

					_displayConfigurationSet.AddDisplayConfiguration(conf);
					UpdateUI();

					cmbStyle.SelectedItem = conf;
				}
			}
		}

		/// <summary>
		/// The item count check keeps the set from being emptied from this dialog. UpdateUI(true)
		/// reselects the default, or the first entry when the removed one was the default.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if( cmbStyle.SelectedItem != null && cmbStyle.Items.Count > 1)
			{
				DisplayConfiguration conf = cmbStyle.SelectedItem
					as DisplayConfiguration;

				string mes = GetLrs(DisplayConfigurationAction.RemoveDisplayConfig);
				// The localized message carries a {0} placeholder for the configuration's name.
				mes = string.Format(mes, conf.Name);


				if( FlexMessageBox.ShowText(FlexMessageBox.Type.QUESTION,
					FlexMessageBox.Buttons.YES_NO, mes) == DialogResult.Yes )
				{
					_displayConfigurationSet.RemoveStyle(conf);
					UpdateUI(true);

					UpdateBtns();
				}
			}
		}

		/// <summary>
		/// UpdateUI without selectDefault clears the combo selection, so the same configuration is
		/// reselected afterwards. The label then shows its name as the default.
		/// </summary>
		private void btnSetDefault_Click(object sender, System.EventArgs e)
		{
			if( cmbStyle.SelectedItem != null)
			{
				DisplayConfiguration conf =
					cmbStyle.SelectedItem as DisplayConfiguration;

				_displayConfigurationSet.DefaultDisplayConfigurationId
					= conf.ID;

				UpdateUI();
				cmbStyle.SelectedItem = conf;
			}
		}

		/// <summary>
		/// The file name starts as the configuration's name, in the configured default display
		/// configuration folder. SaveToFile reports failure by returning false, which leads to an
		/// error message specific to the set's type.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			if( cmbStyle.SelectedItem != null )
			{
				DisplayConfiguration conf = cmbStyle.SelectedItem
					as DisplayConfiguration;

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.CheckFileExists = false;
				dlg.CheckPathExists = true;
				dlg.Title =
					GetLrs(DisplayConfigurationAction.ExportDisplayConfigTitle);

				dlg.Filter =
					GetLrs(DisplayConfigurationAction.DisplayConfigFileFilter);

				dlg.InitialDirectory = StudioSettings.Instance.DefaultDisplayConfigurationRootPath;
				dlg.FileName = conf.Name;

				if( dlg.ShowDialog() == DialogResult.OK )
				{
					if( !DisplayConfiguration.SaveToFile(dlg.FileName, conf) )
					{
						if (EditedDisplayConfiguration == DisplayConfigurationTypes.Nailboard)
						{
							FlexMessageBox.Error("Project", "ErrorSaveNBDisplayConfiguration");
							return;
						}

						if (EditedDisplayConfiguration == DisplayConfigurationTypes.CableDrawing)
						{
							FlexMessageBox.Error("Project", "ErrorSaveCDDisplayConfiguration");
						}
					}
				}
			}
		}

		/// <summary>
		/// ImportFromFile is given the set's type and returns null on failure, which shows a
		/// warning naming the file. A successful import gets a new ID and a de-duplicated name, so
		/// importing a copy of an existing configuration adds a distinct entry instead of clashing
		/// with it.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Multiselect = false;

			dlg.Title = GetLrs(DisplayConfigurationAction.ImportDisplayConfig);
			dlg.Filter = GetLrs(DisplayConfigurationAction.DisplayConfigFileFilter);
			dlg.InitialDirectory = StudioSettings.Instance.DefaultDisplayConfigurationRootPath;

			if (FlexIO.Browse(dlg, this) == DialogResult.OK)
			{
				DisplayConfiguration conf = DisplayConfiguration.ImportFromFile(
					dlg.FileName, EditedDisplayConfiguration);

				if (conf != null)	//	Successful import	
				{
					conf.CreateNewID();
					conf.Name = FindNewDisplayConfigurationName(conf.Name, string.Empty);

					_displayConfigurationSet.AddDisplayConfiguration(conf);

					UpdateUI();

					cmbStyle.SelectedItem = conf;
				}
				else
				{
					FlexMessageBox.ShowText(FlexMessageBox.Type.WARNING,
						LRS.Instance["Commands",
						"ImportProjectDocFailed", "ImportProjectDocFailed"].FormatMe(dlg.FileName));
				}
			}
		}

		/// <summary>
		/// Items that are not DisplayConfiguration objects leave the embedded control's
		/// configuration unchanged. The buttons and the tooltip are refreshed either way.
		/// </summary>
		private void cmbStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = cmbStyle.SelectedIndex;

			DisplayConfiguration conf = cmbStyle.Items[index]
				as DisplayConfiguration;

			if( conf != null)
			{
				displayStyleCtrl.DisplayConfiguration = conf;
			}

			UpdateBtns();
		}

		/// <summary>
		/// The layout is saved under the type name, the same key that InitForm loads from.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			UIFormSet.SaveForm(GetType().Name.ToString(), this);
			base.OnClosed(e);
		}

		#endregion

		#region Other private helpers

		/// <summary>
		/// On high-DPI screens, where the horizontal ratio is above 1, the combo font is reset to
		/// 8.25 pt and the item height is raised to 17. Calling UpdateBtns while the combo is still
		/// empty disables the buttons that need a selection.
		/// </summary>
		private void InitForm()
		{
			UIFormSet.LoadForm(GetType().Name.ToString(), this);

			this.BackColor=ControlUtils.GetFormBGColor();

			btnCancel.Text = LRS.Instance["Cancel", "Cancel"];
			btnOk.Text = LRS.Instance["OK", "OK"];

			double xRatio, yRatio;
			Utils.GetDPIRatio(this.cmbStyle.ComboBoxEx, out xRatio, out yRatio);
			if (xRatio > 1d)
			{
				this.cmbStyle.ComboBoxEx.Font = new System.Drawing.Font(this.cmbStyle.ComboBoxEx.Font.FontFamily.Name, 8.25F);
				this.cmbStyle.ItemHeight = 17;
			}

			UpdateBtns();
		}

		/// <summary>
		/// Returns null for a set that is neither a nailboard nor a cable drawing set.
		/// </summary>
		private DisplayConfiguratiopnCtrl CreateDisplayConfigurationControl()
		{
			if (_displayConfigurationSet is NailboardDisplayConfigurationSet)
			{
				return new NailboardDisplayStyleCtrl();
			}
			if (_displayConfigurationSet is CableDrawingDisplayConfigurationSet)
			{
				return new CableDrawingDisplayStyleCtrl();
			}
			return null;
		}

		/// <summary>
		/// Returning early keeps the existing control, and its state, across repeated UpdateUI
		/// calls for a set of the same type.
		/// </summary>
		private void PlaceDisplayConfigurationEditor()
		{
			if(! DisplayConfigurationControlChangeRequired)
			{
				return;
			}

			// A mismatched control is removed and a new one of the set's type is created and reset
			// below.
			if (displayStyleCtrl != null)
			{
				this.Controls.Remove(displayStyleCtrl);
				displayStyleCtrl.Dispose();
			}
			displayStyleCtrl = CreateDisplayConfigurationControl();

			if (EditedDisplayConfiguration == DisplayConfigurationTypes.Nailboard)
			{
				this.Text = LRS.Instance["Studio", "NailboardDisplayConfigurationEditor", "NailboardDisplayConfigurationEditor"];
			}
			else if(EditedDisplayConfiguration == DisplayConfigurationTypes.CableDrawing)
			{
				this.Text = LRS.Instance["Studio", "CableDrawingDisplayConfigurationEditor", "CableDrawingDisplayConfigurationEditor"];
			}

			// The control sits at y = 31, just below the 27-pixel top bar. Its height leaves room
			// for the bottom panel and is clamped at 0; for example, a client height of 628 gives
			// 628 - 83 = 545.
			displayStyleCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			displayStyleCtrl.BackColor = Color.WhiteSmoke;
			displayStyleCtrl.Location = new Point(0, 31);
			langRes1.SetLRSable(displayStyleCtrl, LRSOption.NameOnly);
			displayStyleCtrl.DisplayConfiguration = null;
			displayStyleCtrl.Name = DisplayConfigurationControlName;
			displayStyleCtrl.Size = new Size(this.ClientSize.Width, Math.Max(this.ClientSize.Height - 83, 0));
			displayStyleCtrl.TabIndex = 6;

			// Each BringToFront moves a control above the ones brought before it, so the bottom
			// panel, the buttons and the labels end up above the embedded control.
			this.Controls.Add(displayStyleCtrl);
			displayStyleCtrl.BringToFront();
			panelBottom.BringToFront();
			btnCancel.BringToFront();
			btnOk.BringToFront();
			lbDefaulStyleLabel.BringToFront();
			lbDefaultStyle.BringToFront();
		}

		/// <summary>
		/// Collects the existing names, skipping only the first entry whose name equals
		/// existingName. It then appends "_1", "_2" and so on to the base name until the result is
		/// free. For example, with "X" and "X_1" present, newName "X" gives "X_2". Entries that
		/// share a name collapse into a single dictionary key.
		/// </summary>
		private string FindNewDisplayConfigurationName(string newName, string existingName)
		{
			string name = newName;
			int mod = 0;
			bool existingFound = false;

			Dictionary<string, DisplayConfiguration> exists = new Dictionary<string, DisplayConfiguration>();

			foreach (DisplayConfiguration conf in _displayConfigurationSet.DisplayConfigurations)
			{
				if (existingName != conf.Name || existingFound)
				{
					exists[conf.Name] = conf;
				}
				else
				{
					existingFound = true;
				}
			}
			while (exists.ContainsKey(name))
			{
				mod++;
				name = newName + "_" + mod.ToString();
			}
			return name;
		}

		/// <summary>
		/// In read-only mode the editing buttons and OK are disabled. Otherwise, the buttons that
		/// need a selection follow whether the combo holds a DisplayConfiguration, and Delete also
		/// requires at least two entries.
		/// </summary>
		private void UpdateBtns()
		{
			if (_readOnly)
			{
				btnNew.Enabled
					= btnRename.Enabled
					= btnClone.Enabled
					= false;

				btnSetDefault.Enabled
					= btnDelete.Enabled
					= btnImport.Enabled
					= false;

				btnOk.Enabled = false;
			}
			else
			{
				if (cmbStyle.SelectedItem is DisplayConfiguration == false)
				{
					btnSetDefault.Enabled
						= btnDelete.Enabled
						= btnRename.Enabled
						= btnClone.Enabled
						= btnExport.Enabled = false;
				}
				else
				{
					btnSetDefault.Enabled
						= btnRename.Enabled
						= btnClone.Enabled
						= btnExport.Enabled = true;

					btnDelete.Enabled = cmbStyle.Items.Count > 1;
				}
			}

			// The tooltip shows the selected entry's text, so a name wider than the combo can
			// still be read.
			if (cmbStyle.SelectedItem != null)
			{
				cmbStyle.Tooltip = cmbStyle.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// The control has to be placed first so that displayStyleCtrl exists before its
		/// configuration is cleared. Clearing it stops a stale configuration from showing until a
		/// new selection arrives.
		/// </summary>
		private void UpdateUI(bool selectDefault = false)
		{
			PlaceDisplayConfigurationEditor();
			cmbStyle.Items.Clear();
			displayStyleCtrl.DisplayConfiguration = null;

			foreach (DisplayConfiguration conf in
				_displayConfigurationSet.DisplayConfigurations)
			{
				cmbStyle.Items.Add(conf);
			}

			lbDefaultStyle.Text = string.Empty;

			// SingleOrDefault throws if two configurations share the default ID. Clone and import
			// therefore assign new IDs before adding.
			DisplayConfiguration defStyle = _displayConfigurationSet.DisplayConfigurations.
				SingleOrDefault(s => s.ID == _displayConfigurationSet.DefaultDisplayConfigurationId);

			// With a default found, the selection moves only when selectDefault is set. Without
			// one, the first configuration is selected whatever the flag, and the default label
			// stays empty.
			if (defStyle != null)
			{
				lbDefaultStyle.Text = defStyle.Name;
				if (selectDefault)
				{
					cmbStyle.SelectedItem = defStyle;
				}
			}
			else
			{
				if ((_displayConfigurationSet.DisplayConfigurations != null) && (_displayConfigurationSet.DisplayConfigurations.Count() > 0))
				{
					cmbStyle.SelectedItem = _displayConfigurationSet.DisplayConfigurations.FirstOrDefault();
				}
			}
		}

		/// <summary>
		/// Chooses resource keys by the set's type, each lookup carrying an English fallback text.
		/// A set of neither type gets a lookup with empty keys. Actions without a case for the
		/// current type fall through to an empty string.
		/// </summary>
		private string GetLrs(DisplayConfigurationAction Action)
		{
			if (EditedDisplayConfiguration != DisplayConfigurationTypes.CableDrawing
				&& EditedDisplayConfiguration != DisplayConfigurationTypes.Nailboard)
			{
				return LRS.Instance[string.Empty, string.Empty];
			}

			if (EditedDisplayConfiguration == DisplayConfigurationTypes.Nailboard)
			{
				switch (Action)
				{
					case DisplayConfigurationAction.CloneDisplayConfig:
						return LRS.Instance["Studio", "CloneNbDisplayConfiguration", "Clone nailboard display configuration"];

					case DisplayConfigurationAction.DefaultDisplayConfigName:
						return LRS.Instance["Studio", "DefaultNbDisplayConfigurationName", "Nailboard display configuration"];

					case DisplayConfigurationAction.DisplayConfigFileFilter:
						return LRS.Instance["NbDISPLAYConfig_filter", "NBSTYLE_filter"];

					case DisplayConfigurationAction.ExportDisplayConfigTitle:
						return LRS.Instance["Studio", "ExportNbDisplayConfigurationTitle", "Export nailboard display configuration"];

					case DisplayConfigurationAction.ImportDisplayConfig:
						return LRS.Instance["Studio", "ImportNbDisplayConfigurationTitle", "Import nailboard display configuration"];

					case DisplayConfigurationAction.NewDisplayConfig:
						return LRS.Instance["Studio", "NewNbDisplayConfigurationName", "Nailboard display configuration"];

					case DisplayConfigurationAction.NewDisplayConfigLabel:
						return LRS.Instance["Studio", "NewNbDisplayConfigurationLabel", "Nailboard display configuration label:"];

					case DisplayConfigurationAction.NewDisplayConfigTitle:
						return LRS.Instance["Studio", "NewNailboardDisplayConfigurationTitle", "New nailboard display configuration"];

					case DisplayConfigurationAction.RemoveDisplayConfig:
						return LRS.Instance["Studio", "RemoveNbDisplayConfiguration", "Do you want to remove nailboard display configuration '{0}'"];

					case DisplayConfigurationAction.RenameDisplayConfig:
						return LRS.Instance["Studio", "RenameNbDisplayConfiguration", "Rename nailboard display configuration"];
				}
			}

			if (EditedDisplayConfiguration == DisplayConfigurationTypes.CableDrawing)
			{
				switch (Action)
				{
					case DisplayConfigurationAction.CloneDisplayConfig:
						return LRS.Instance["Studio", "CloneCdDisplayConfiguration", "Clone cable drawing display configuration"];

					case DisplayConfigurationAction.DefaultDisplayConfigName:
						return LRS.Instance["Studio", "DefaultCdConfigurationName", "Cable drawing display configuration"];

					case DisplayConfigurationAction.DisplayConfigFileFilter:
						return LRS.Instance["CdDISPLAYConfig_filter", "CDSTYLE_filter"];

					case DisplayConfigurationAction.ExportDisplayConfigTitle:
						return LRS.Instance["Studio", "ExportCdDisplayConfigurationTitle", "Export cable drawing display configuration"];

					case DisplayConfigurationAction.ImportDisplayConfig:
						return LRS.Instance["Studio", "ImportCdDisplayConfigurationTitle", "Import cable drawing display configuration"];

					case DisplayConfigurationAction.NewDisplayConfig:
						return LRS.Instance["Studio", "NewCdDisplayConfigurationName", "New cable drawing display configuration name"];

					case DisplayConfigurationAction.NewDisplayConfigLabel:
						return LRS.Instance["Studio", "NewCdDisplayConfigurationLabel", "New cable drawing display configuration name:"];

					case DisplayConfigurationAction.NewDisplayConfigTitle:
						return LRS.Instance["Studio", "NewCableDrawingDisplayConfigurationTitle", "Cable drawing display configuration name:"];

					case DisplayConfigurationAction.RemoveDisplayConfig:
						return LRS.Instance["Studio", "RemoveCdDisplayConfiguration", "Do you want to remove cable drawing display configuration '{0}'"];

					case DisplayConfigurationAction.RenameDisplayConfig:
						return LRS.Instance["Studio", "RenameCdDisplayConfiguration", "Rename cable drawing display configuration"];
				}
			}
			// Reached by actions that have no case in the matching switch, such as ErrorSave.
			return string.Empty;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container releases the components created with it in
			// InitializeComponent, such as langRes1 and the toolbar image list.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayConfigurationEditor));
			this.btnOk = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
			this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
			this.topBar = new DevComponents.DotNetBar.Bar();
			this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
			this.cmbStyle = new DevComponents.DotNetBar.ComboBoxItem();
			this.btnNew = new DevComponents.DotNetBar.ButtonItem();
			this.btnDelete = new DevComponents.DotNetBar.ButtonItem();
			this.btnSetDefault = new DevComponents.DotNetBar.ButtonItem();
			this.btnRename = new DevComponents.DotNetBar.ButtonItem();
			this.btnClone = new DevComponents.DotNetBar.ButtonItem();
			this.btnImport = new DevComponents.DotNetBar.ButtonItem();
			this.btnExport = new DevComponents.DotNetBar.ButtonItem();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.lbDefaultStyle = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			this.lbDefaulStyleLabel = new QUADATO.Harness.Primitives.StdControls.LabelStd();
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topBar)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(408, 18);
			this.langRes1.SetLRSable(this.btnOk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(100, 28);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(519, 18);
			this.langRes1.SetLRSable(this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// langRes1
			// 
			this.langRes1.ControlClass = "NailboardDisplayConfigurationEditor";
			this.langRes1.Namespace = "Studio";
			this.langRes1.Parent = this;
			this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.ToolTipOnly);
			// 
			// helpProvider1
			// 
			this.helpProvider1.SetHelpKeyword(this, "Display_configuration_editor.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider1.SetHelpString(this, "Display_configuration_editor.htm");
			// 
			// topBar
			// 
			this.topBar.AccessibleName = "TopBar";
			this.topBar.AntiAlias = true;
			this.topBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.topBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.topBar.Images = this.imlToolbar;
			this.topBar.IsMaximized = false;
			this.topBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmbStyle,
            this.btnNew,
            this.btnDelete,
            this.btnSetDefault,
            this.btnRename,
            this.btnClone,
            this.btnImport,
            this.btnExport});
			this.topBar.Location = new System.Drawing.Point(0, 0);
			this.langRes1.SetLRSable(this.topBar, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.topBar.Name = "topBar";
			this.topBar.Size = new System.Drawing.Size(633, 27);
			this.topBar.Stretch = true;
			this.topBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.topBar.TabIndex = 9;
			this.topBar.TabStop = false;
			this.topBar.Text = "topBar";
			// 
			// imlToolbar
			// 
			this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
			this.langRes1.SetLRSable(this.imlToolbar, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.imlToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imlToolbar.Images.SetKeyName(0, "16_Add.ico");
			this.imlToolbar.Images.SetKeyName(1, "16_Delete1.ico");
			this.imlToolbar.Images.SetKeyName(2, "16_DefaultLayer.ico");
			this.imlToolbar.Images.SetKeyName(3, "16_Rename.ico");
			this.imlToolbar.Images.SetKeyName(4, "16_CopyStyle.ico");
			this.imlToolbar.Images.SetKeyName(5, "16_ExportStyle.ico");
			this.imlToolbar.Images.SetKeyName(6, "16_ImportStyle.ico");
			// 
			// cmbStyle
			// 
			this.cmbStyle.AccessibleName = "cmbStyle";
			this.cmbStyle.AlwaysShowCaption = true;
			this.cmbStyle.ComboWidth = 293;
			this.cmbStyle.DropDownHeight = 212;
			this.cmbStyle.DropDownWidth = 293;
			this.cmbStyle.ItemHeight = 16;
			this.langRes1.SetLRSable(this.cmbStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.cmbStyle.Name = "cmbStyle";
			this.cmbStyle.SelectedIndexChanged += new System.EventHandler(this.cmbStyle_SelectedIndexChanged);
			// 
			// btnNew
			// 
			this.btnNew.AccessibleName = "btnNew";
			this.btnNew.ImageIndex = 0;
			this.langRes1.SetLRSable(this.btnNew, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnNew.Name = "btnNew";
			this.btnNew.Tooltip = "AddStyleTooltip";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleName = "btnDelete";
			this.btnDelete.ImageIndex = 1;
			this.langRes1.SetLRSable(this.btnDelete, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Tooltip = "DeleteStyleTooltip";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSetDefault
			// 
			this.btnSetDefault.AccessibleName = "btnSetDefault";
			this.btnSetDefault.ImageIndex = 2;
			this.langRes1.SetLRSable(this.btnSetDefault, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnSetDefault.Name = "btnSetDefault";
			this.btnSetDefault.Tooltip = "SetDefaultTooltip";
			this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
			// 
			// btnRename
			// 
			this.btnRename.AccessibleName = "btnRename";
			this.btnRename.ImageIndex = 3;
			this.langRes1.SetLRSable(this.btnRename, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnRename.Name = "btnRename";
			this.btnRename.Tooltip = "RenameTooltip";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnClone
			// 
			this.btnClone.AccessibleName = "btnClone";
			this.btnClone.BeginGroup = true;
			this.btnClone.ImageIndex = 4;
			this.langRes1.SetLRSable(this.btnClone, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnClone.Name = "btnClone";
			this.btnClone.Tooltip = "CloneTooltip";
			this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
			// 
			// btnImport
			// 
			this.btnImport.AccessibleName = "btnImport";
			this.btnImport.ImageIndex = 5;
			this.langRes1.SetLRSable(this.btnImport, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnImport.Name = "btnImport";
			this.btnImport.Tooltip = "ImportTooltip";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.AccessibleName = "btnExport";
			this.btnExport.ImageIndex = 6;
			this.langRes1.SetLRSable(this.btnExport, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.btnExport.Name = "btnExport";
			this.btnExport.Tooltip = "ExportTooltip";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelBottom.Controls.Add(this.lbDefaultStyle);
			this.panelBottom.Controls.Add(this.lbDefaulStyleLabel);
			this.panelBottom.Controls.Add(this.btnCancel);
			this.panelBottom.Controls.Add(this.btnOk);
			this.panelBottom.Location = new System.Drawing.Point(0, 572);
			this.langRes1.SetLRSable(this.panelBottom, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(633, 55);
			this.panelBottom.TabIndex = 10;
			// 
			// lbDefaultStyle
			// 
			this.lbDefaultStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbDefaultStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lbDefaultStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lbDefaultStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lbDefaultStyle.IsControlInvalid = false;
			this.lbDefaultStyle.Location = new System.Drawing.Point(8, 25);
			this.langRes1.SetLRSable(this.lbDefaultStyle, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.lbDefaultStyle.Name = "lbDefaultStyle";
			this.lbDefaultStyle.Size = new System.Drawing.Size(375, 18);
			this.lbDefaultStyle.TabIndex = 6;
			this.lbDefaultStyle.Text = "(stylename)";
			// 
			// lbDefaulStyleLabel
			// 
			this.lbDefaulStyleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbDefaulStyleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lbDefaulStyleLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lbDefaulStyleLabel.IsControlInvalid = false;
			this.lbDefaulStyleLabel.Location = new System.Drawing.Point(8, 3);
			this.langRes1.SetLRSable(this.lbDefaulStyleLabel, QUADATO.Harness.Common.LrsSystem.LRSOption.NameOnly);
			this.lbDefaulStyleLabel.Name = "lbDefaulStyleLabel";
			this.lbDefaulStyleLabel.Size = new System.Drawing.Size(375, 18);
			this.lbDefaulStyleLabel.TabIndex = 6;
			this.lbDefaulStyleLabel.Text = "Default style:";
			// 
			// DisplayConfigurationEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(633, 628);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.topBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
			this.Name = "DisplayConfigurationEditor";
			this.helpProvider1.SetShowHelp(this, true);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DisplayStyleEditor";
			this.Load += new System.EventHandler(this.DisplayConfigurationEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topBar)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
    }
}
