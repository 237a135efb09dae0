/*
 * Edits one Decoration in a modal dialog and writes the result back into the same object the
 * caller passed in. The constructor stores the decoration, the UVP context names, the owning set
 * and the edit flag. OnCreateControl binds the simple fields through a BindingManager and then
 * fills the remaining controls in UpdateUI. The browse buttons put the chosen formula or symbol
 * into a text box's Tag, and UpdateButtonsEnabled re-checks whether OK is allowed after each
 * change. Only the OK click runs UpdateDecorator, which copies the type, formulas, position,
 * priority, font and location into the decoration.
 */
using QUADATO.Harness.AppCore.Bindings;
using QUADATO.Harness.AppCore.Forms;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.AppCore.Settings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Uvp = QUADATO.Harness.Core.Uvp.Uvp;
namespace QUADATO.Harness.Studio.Forms
{
    public class DecorationEditorForm : Form
    {
        /// <summary>
        /// Held by reference and changed in place: the bindings and UpdateDecorator write straight
        /// into the caller's object.
        /// </summary>
        private Decoration _decoration;
        /// <summary>
        /// Names passed to UvpClassInfo.GetClassesByName each time one of the two formula dialogs
        /// opens.
        /// </summary>
        private IEnumerable<string> _uvpContexts;
        /// <summary>
        /// Used only by IsNameUnique; when null, any non-empty name is accepted.
        /// </summary>
        private DecorationSet _decorationSet;
        private BindingManager _bindingManager;
        /// <summary>
        /// When true, IsNameUnique skips set entries whose name equals _origDecoratorName, so the
        /// decoration being edited does not clash with itself.
        /// </summary>
        private bool _edit;
        /// <summary>
        /// Captured in the constructor, before any binding can change Name.
        /// </summary>
        private string _origDecoratorName = string.Empty;
        /// <summary>
        /// Parameterless path used by the designer; the background colour is skipped in design
        /// mode.
        /// </summary>
        public DecorationEditorForm()
        {
            InitializeComponent();
            if (!DesignMode)
                BackColor = ControlUtils.GetFormBGColor();
        }
        /// <summary>
        /// The contexts are materialised with ToList so that later enumerations see one fixed list.
        /// A null decoration or null uvpContexts throws here.
        /// </summary>
        public DecorationEditorForm(Decoration decoration, IEnumerable<string> uvpContexts, DecorationSet decorationSet, bool edit)
            : this()
        {
            _decoration = decoration;
            _uvpContexts = uvpContexts.ToList();
            _decorationSet = decorationSet;
            _edit = edit;
            _origDecoratorName = decoration.Name;
        }
        /// <summary>
        /// Bindings are built here rather than in the constructor, so they exist only at run time
        /// and only after every control has been created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignMode)
            {
                _bindingManager = new BindingManager();
                // Rotation is tied to the angle unit class and Margin to length. The setter stores
                // r.Value from the value the control produces.
                _bindingManager.Add(txtRotation,
                    () => _decoration.Rotation,
                    r => _decoration.Rotation = r.Value,
                    UNIT_CLASS.ANGLE);
                _bindingManager.Add(txtMargin,
                    () => _decoration.Margin,
                    r => _decoration.Margin = r.Value,
                    UNIT_CLASS.LENGTH);
                _bindingManager.Add(cmbColor,
                    () => _decoration.Color,
                    r => _decoration.Color = r);
                _bindingManager.Add(txtName, 
                    () => _decoration.Name,
                    r => _decoration.Name = r);
                _bindingManager.Add(txtStaticText, 
                    () => _decoration.StaticText,
                    r => _decoration.StaticText = r);
                // ModelToControls must run first so that txtName and txtStaticText hold the
                // model's text before the enabling checks read them.
                _bindingManager.ModelToControls();
                UpdateUI();
                // UpdateUI calls UpdateButtonsEnabled before it sets the type radios, so this
                // second call is the one that reflects the loaded type.
                UpdateButtonsEnabled();
                txtName.Select();
                // Select(0, 0) leaves the caret at the start of the name without selecting the
                // text.
                txtName.Select(0, 0);
                // Restores this dialog's saved layout, keyed by the type name; OnClosing stores it
                // under the same key.
                UIFormSet.LoadForm(GetType().Name.ToString(), this);

            }
        }
        /// <summary>
        /// The layout is saved on every close, whether OK or Cancel.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            UIFormSet.SaveForm(GetType().Name.ToString(), this);
            base.OnClosing(e);
        }
        public IEnumerable<string> UvpContexts
        {
            get { return _uvpContexts; }
            set { _uvpContexts = value; }
        }
        public Decoration Decoration
        {
            get { return _decoration; }
        }
        /// <summary>
        /// Walks Decoration → DecorationSet → ParentItem → DisplayConfiguration. A null anywhere in
        /// the chain yields UVPEnvironment.None.
        /// </summary>
        public UVPEnvironment UvpEnvironment
        {
            get
            {
                return this.Decoration?.DecorationSet?.ParentItem?.DisplayConfiguration?.UvpEnvironment ?? UVPEnvironment.None;
            }
        }
        /// <summary>
        /// Returns "PartName [ViewName]" for a reference that resolves to a library entity. An
        /// empty reference, or one whose entity is missing from the pool, gives an empty string.
        /// That empty text then keeps OK disabled while Library symbol is chosen.
        /// </summary>
        private string GetTextByViewReference(ViewReference vRef)
        {
            GenericPart part = null;
            if (!vRef.IsEmpty())
            {
                LibEntity ent = FlexProject.CurrentProject.LibraryPool.GetEntity(vRef.LibPartID, true);
                if (ent != null)
                    part = ent.ExportGenericPart();
            }
            if (part == null)
                return String.Empty;
            return part.Name + " [" + vRef.ViewName + "]";
        }
        /// <summary>
        /// The formula boxes keep two things: Tag holds the deserialized Uvp, and Text holds only
        /// its localized display form. UpdateDecorator and the browse dialogs read the Tag, not the
        /// Text.
        /// </summary>
        private void UpdateUI()
        {
            UpdateButtonsEnabled();
            if (_decoration == null)
                return;
            txtPropertyValue.Tag = Uvp.Deserialize(_decoration.UVPFormula);
            txtPropertyValue.Text = Uvp.CreateLocalizedString(_decoration.UVPFormula);
            txtLibrarySymbol.Text = this.GetTextByViewReference(_decoration.LibrarySymbol);
            txtLibrarySymbol.Tag = _decoration.LibrarySymbol;
            // Only a true value checks the box; false, or a nullable DisplayCondition with no
            // value, leaves it unchecked.
            chkDisplayCondition.CheckState = _decoration.DisplayCondition == true ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            txtDisplayConditionDesc.Tag = Uvp.Deserialize(_decoration.DisplayConditionUVPFormula);
            txtDisplayConditionDesc.Text = Uvp.CreateLocalizedString(_decoration.DisplayConditionUVPFormula);
            // There is no default branch, so a position not listed here leaves every position
            // radio as the designer left it.
            switch (_decoration.DecorationPosition)
            {
                case DecorationPosition.Left:
                    {
                        rbLeftPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.Right:
                    {
                        rbRightPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.Top:
                    {
                        rbTopPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.TopLeft:
                    {
                        rbTopLeftPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.TopRight:
                    {
                        rbTopRightPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.Bottom:
                    {
                        rbBottomPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.BottomLeft:
                    {
                        rbBottomLeftPos.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationPosition.BottomRight:
                    {
                        rbBottomRightPos.CheckState = CheckState.Checked;
                        break;
                    }
            }
            switch (_decoration.DecorationType)
            {
                case DecorationType.Statictext:
                    {
                        rbStaticText.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationType.PropertyValue:
                    {
                        rbPropertyValue.CheckState = CheckState.Checked;
                        break;
                    }
                case DecorationType.LibrarySymbol:
                    {
                        rbLibrarySymbol.CheckState = CheckState.Checked;
                        break;
                    }
            }
            // priorityUpDown only accepts 1 to 99, and assigning a Value outside that range
            // throws. A stored 0 is therefore turned into 1, and that 1 is also written back into
            // the decoration.
            if (_decoration.Priority == 0) _decoration.Priority = 1;
            priorityUpDown.Value = _decoration.Priority;
            // The decoration is passed as the owning object for the font editor.
            feFont.SetValue(new object[] { _decoration.Font }, new object[] { _decoration });
            cmbLocation.FLocation = _decoration.TextLocation;
        }
        /// <summary>
        /// Reads the controls back into the decoration. Data belonging to a type that is not
        /// selected is cleared. For example, a PropertyValue decoration switched to Static text
        /// loses its UVPFormula (set to null).
        /// </summary>
        private void UpdateDecorator()
        {
            if (_decoration == null)
                return;
            if (bool.Equals(true, rbStaticText.Checked))
                _decoration.DecorationType = DecorationType.Statictext;
            if (bool.Equals(true, rbPropertyValue.Checked))
                _decoration.DecorationType = DecorationType.PropertyValue;
            if (bool.Equals(true, rbLibrarySymbol.Checked))
                _decoration.DecorationType = DecorationType.LibrarySymbol;
            // Only a Uvp in the Tag is serialized; any other Tag content, or a different type
            // choice, stores null.
            if (txtPropertyValue.Tag is Uvp && bool.Equals(true, rbPropertyValue.Checked))
                _decoration.UVPFormula = (txtPropertyValue.Tag as Uvp).Serialize();
            else
                _decoration.UVPFormula = null;
            // A symbol not in use is reset to default(ViewReference), which GetTextByViewReference
            // treats as empty on the next load.
            if (txtLibrarySymbol.Tag != null && bool.Equals(true, rbLibrarySymbol.Checked))
                _decoration.LibrarySymbol = (ViewReference)txtLibrarySymbol.Tag;
            else
                _decoration.LibrarySymbol = default(ViewReference);
            // The flag is stored even when it is unchecked, but the condition formula is kept only
            // while the box is checked.
            _decoration.DisplayCondition = chkDisplayCondition.Checked;
            if (txtDisplayConditionDesc.Tag is Uvp && bool.Equals(true, chkDisplayCondition.Checked))
                _decoration.DisplayConditionUVPFormula = (txtDisplayConditionDesc.Tag as Uvp).Serialize();
            else
                _decoration.DisplayConditionUVPFormula = null;
            // If no position radio is checked, DecorationPosition keeps its previous value.
            if (bool.Equals(true, rbLeftPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.Left;
            if (bool.Equals(true, rbRightPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.Right;
            if (bool.Equals(true, rbTopPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.Top;
            if (bool.Equals(true, rbBottomPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.Bottom;
            if (bool.Equals(true, rbTopLeftPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.TopLeft;
            if (bool.Equals(true, rbTopRightPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.TopRight;
            if (bool.Equals(true, rbBottomLeftPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.BottomLeft;
            if (bool.Equals(true, rbBottomRightPos.Checked))
                _decoration.DecorationPosition = DecorationPosition.BottomRight;
            // The up-down's decimal value is truncated to int; its range keeps it between 1 and
            // 99.
            _decoration.Priority = (int)priorityUpDown.Value;
            // The font editor builds the new FlexFont from the current one, so settings not shown
            // in the editor can carry over.
            _decoration.Font = (FlexFont)feFont.PrepareValueForSetToObj(_decoration.Font);
            _decoration.TextLocation = cmbLocation.FLocation;
        }
        /// <summary>
        /// OK is enabled only if the name is non-empty and unique, and each active option has
        /// non-empty text. For example, a checked Display condition with an empty description
        /// disables OK even when the name is valid. Font, location and colour stay enabled only for
        /// the two text-producing types.
        /// </summary>
        private void UpdateButtonsEnabled()
        {
            bool textValid = txtName.Text != "" && IsNameUnique(txtName.Text);
            if (textValid && bool.Equals(true, chkDisplayCondition.Checked))
                textValid = txtDisplayConditionDesc.Text.Length > 0;
            if (textValid && bool.Equals(true, rbStaticText.Checked))
                textValid = txtStaticText.Text.Length > 0;
            if (textValid && bool.Equals(true, rbLibrarySymbol.Checked))
                textValid = txtLibrarySymbol.Text.Length > 0;
            if (textValid && bool.Equals(true, rbPropertyValue.Checked))
                textValid = txtPropertyValue.Text.Length > 0;
            btnOk.Enabled = textValid;
            feFont.Enabled = cmbLocation.Enabled = cmbColor.Enabled = (rbStaticText.Checked || rbPropertyValue.Checked);
            txtStaticText.Enabled = (bool.Equals(true, rbStaticText.Checked));
            btnBrowsePropValue.Enabled = (bool.Equals(true, rbPropertyValue.Checked));
            btnBrowseLibrarySymbol.Enabled = (bool.Equals(true, rbLibrarySymbol.Checked));
            btnBrowseDisplayCondition.Enabled = (bool.Equals(true, chkDisplayCondition.Checked));
        }
        /// <summary>
        /// Uses case-sensitive string equality. When editing "Arrow", an existing "Arrow" is
        /// skipped, so keeping the name is valid. When adding a new one, "Arrow" clashes and
        /// "arrow" does not.
        /// </summary>
        bool IsNameUnique(string name)
        {
            if (_decorationSet == null)
                return true;
            foreach (Decoration decoration in _decorationSet.Decorations)
            {
                if (_edit)
                    if (decoration.Name == this._origDecoratorName)
                        continue;
                if (decoration.Name == name)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// UpdateDecorator runs only on this path, so Cancel never applies the type, position,
        /// priority, font or formula changes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            UpdateDecorator();
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// An existing Uvp in the Tag is reopened for editing; otherwise the dialog starts empty.
        /// Either way the formula must yield a string. On any result other than OK, the previous
        /// Tag and Text stay as they were.
        /// </summary>
        private void btnBrowsePropValue_Click(object sender, EventArgs e)
        {
            UvpDialog dlg = new UvpDialog(this.UvpEnvironment);
            DialogResult res = DialogResult.Cancel;
            if (txtPropertyValue.Tag != null && txtPropertyValue.Tag is Uvp)
            {
                res = dlg.ShowDialog((Uvp)txtPropertyValue.Tag, UvpClassInfo.GetClassesByName(this._uvpContexts), typeof(string), Singleton<LRS>.Instance["Controls", "ExternalValue", "ExternalValue"].ToString());
            }
            else
            {
                res = dlg.ShowDialog(UvpClassInfo.GetClassesByName(this._uvpContexts), typeof(string), Singleton<LRS>.Instance["Controls", "ExternalValue", "ExternalValue"].ToString());
            }
            if (res == DialogResult.OK)
            {
                txtPropertyValue.Text = dlg.EditedUvp.LocalizedString;
                txtPropertyValue.Tag = dlg.EditedUvp;
            }
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// The part browser is limited to the Symbol2D category and honours the hide-obsolete
        /// setting. A null part, such as a cancelled browse, keeps the previous symbol.
        /// </summary>
        private void btnBrowseLibrarySymbol_Click(object sender, EventArgs e)
        {
            CategoryType[] categories = new CategoryType[] { CategoryType.Symbol2D };
            string title = Singleton<LRS>.Instance["PartBrowser", "Browse_parts", "Part navig"];
            GenericPart part = LibrarySystem.PartBrowser.GetPart(categories.ToQueryFilter(), title, hideObsolete: StudioSettings.Instance.HideObsoletePart);
            if (part != null)
            {
                string view = LibrarySystem.PartBrowser.SelectedVariant;
                // The reference stores both the part ID and its version along with the chosen
                // view, so it names that exact part version.
                txtLibrarySymbol.Tag = new ViewReference(new GUIDVer(part.ID, part.Version), view);
                txtLibrarySymbol.Text = part.Name + " [" + GenericPart.GetViewName(part, view) + "]";
            }
            UpdateButtonsEnabled();
        }
        private void rbStaticText_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonsEnabled();
        }
        private void chkDisplayCondition_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonsEnabled();
        }
        private void rbPropertyValue_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonsEnabled();
        }
        private void rbLibrarySymbol_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// Same flow as the property value browser, but the formula must yield a bool.
        /// </summary>
        private void btnBrowseDisplayCondition_Click(object sender, EventArgs e)
        {
            UvpDialog dlg = new UvpDialog(this.UvpEnvironment);
            DialogResult res = DialogResult.Cancel;
            if (txtDisplayConditionDesc.Tag != null && txtDisplayConditionDesc.Tag is Uvp)
            {
                res = dlg.ShowDialog((Uvp)txtDisplayConditionDesc.Tag, UvpClassInfo.GetClassesByName(this._uvpContexts), typeof(bool), Singleton<LRS>.Instance["Controls", "DisplayCondition", "DisplayCondition"].ToString());
            }
            else
            {
                res = dlg.ShowDialog(UvpClassInfo.GetClassesByName(this._uvpContexts), typeof(bool), Singleton<LRS>.Instance["Controls", "DisplayCondition", "DisplayCondition"].ToString());
            }
            if (res == DialogResult.OK)
            {
                txtDisplayConditionDesc.Text = dlg.EditedUvp.LocalizedString;
                txtDisplayConditionDesc.Tag = dlg.EditedUvp;
            }
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// KeyPreview is true, so the form sees every key release and keeps OK in step with typing
        /// in the name and static text boxes.
        /// </summary>
        private void DecorationEditorForm_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateButtonsEnabled();
        }

        /// <summary>
        /// Required for designer - do not modify.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The binding manager is released here, inside the same check as the designer container.
        /// InitializeComponent always creates that container.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                if ( _bindingManager != null )
                {
                    _bindingManager.Dispose();
                    _bindingManager = null;
                }

                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer Initialized Fields
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private LangRes langRes1;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtName;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbName;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbLibrarySymbol;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbPropertyValue;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbStaticText;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowseLibrarySymbol;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowsePropValue;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtLibrarySymbol;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtPropertyValue;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtStaticText;
        private CheckBoxEx chkDisplayCondition;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowseDisplayCondition;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtDisplayConditionDesc;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbTopRightPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbTopPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbRightPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbLeftPos;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbPriority;
        private System.Windows.Forms.NumericUpDown priorityUpDown;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbFont;
        private FontEditor feFont;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbColor;
        private QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker cmbColor;
        private QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker cmbLocation;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbAlignment;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lbRotation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtRotation;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbBottomLeftPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbBottomPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbTopLeftPos;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rbBottomRightPos;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtMargin;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblMargin;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblAlign;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes( this.components );
            this.priorityUpDown = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rbBottomLeftPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbBottomPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbRightPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbTopPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbLeftPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbTopLeftPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbBottomRightPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbTopRightPos = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.txtRotation = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.cmbLocation = new QUADATO.Harness.Primitives.Editors.TextAlignment.ComboBoxLocationPicker( components );
            this.btnBrowseLibrarySymbol = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.lbPriority = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.btnBrowsePropValue = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.cmbColor = new QUADATO.Harness.Primitives.Editors.ColorPicker.ComboBoxColorPicker();
            this.rbStaticText = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.lbRotation = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lbFont = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lbColor = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lbAlignment = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.rbPropertyValue = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rbLibrarySymbol = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.txtStaticText = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnBrowseDisplayCondition = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.txtLibrarySymbol = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.txtName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.txtPropertyValue = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lbName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.txtDisplayConditionDesc = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.txtMargin = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lblMargin = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.lblAlign = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.feFont = new QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor();
            this.chkDisplayCondition = new QUADATO.Harness.AppCore.Settings.CheckBoxEx();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.langRes1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.priorityUpDown ) ).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) );
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 278, 511 );
            this.langRes1.SetLRSable( this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 100, 28 );
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) );
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point( 167, 511 );
            this.langRes1.SetLRSable( this.btnOk, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size( 100, 28 );
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DecorationEditorForm";
            this.langRes1.Namespace = "Studio";
            this.langRes1.Parent = this;
            // 
            // priorityUpDown
            // 
            this.priorityUpDown.Location = new System.Drawing.Point( 209, 412 );
            this.langRes1.SetLRSable( this.priorityUpDown, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.priorityUpDown.Maximum = new decimal( new int[] {
            99,
            0,
            0,
            0} );
            this.priorityUpDown.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.priorityUpDown.Name = "priorityUpDown";
            this.priorityUpDown.Size = new System.Drawing.Size( 73, 21 );
            this.priorityUpDown.TabIndex = 13;
            this.priorityUpDown.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.Controls.Add( this.rbBottomLeftPos, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.rbBottomPos, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.rbRightPos, 2, 1 );
            this.tableLayoutPanel1.Controls.Add( this.rbTopPos, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.rbLeftPos, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.rbTopLeftPos, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.rbBottomRightPos, 1, 2 );
            this.tableLayoutPanel1.Controls.Add( this.rbTopRightPos, 2, 0 );
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 33, 415 );
            this.langRes1.SetLRSable( this.tableLayoutPanel1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 64, 64 );
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rbBottomLeftPos
            // 
            this.rbBottomLeftPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBottomLeftPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBottomLeftPos.IsControlInvalid = false;
            this.rbBottomLeftPos.Location = new System.Drawing.Point( 4, 46 );
            this.langRes1.SetLRSable( this.rbBottomLeftPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbBottomLeftPos.Name = "rbBottomLeftPos";
            this.rbBottomLeftPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbBottomLeftPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbBottomLeftPos.TabIndex = 19;
            // 
            // rbBottomPos
            // 
            this.rbBottomPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBottomPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBottomPos.IsControlInvalid = false;
            this.rbBottomPos.Location = new System.Drawing.Point( 25, 46 );
            this.langRes1.SetLRSable( this.rbBottomPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbBottomPos.Name = "rbBottomPos";
            this.rbBottomPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbBottomPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbBottomPos.TabIndex = 20;
            // 
            // rbRightPos
            // 
            this.rbRightPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbRightPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRightPos.IsControlInvalid = false;
            this.rbRightPos.Location = new System.Drawing.Point( 46, 25 );
            this.langRes1.SetLRSable( this.rbRightPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbRightPos.Name = "rbRightPos";
            this.rbRightPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbRightPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbRightPos.TabIndex = 18;
            // 
            // rbTopPos
            // 
            this.rbTopPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTopPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbTopPos.IsControlInvalid = false;
            this.rbTopPos.Location = new System.Drawing.Point( 25, 4 );
            this.langRes1.SetLRSable( this.rbTopPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbTopPos.Name = "rbTopPos";
            this.rbTopPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbTopPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbTopPos.TabIndex = 15;
            // 
            // rbLeftPos
            // 
            this.rbLeftPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLeftPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbLeftPos.IsControlInvalid = false;
            this.rbLeftPos.Location = new System.Drawing.Point( 4, 25 );
            this.langRes1.SetLRSable( this.rbLeftPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbLeftPos.Name = "rbLeftPos";
            this.rbLeftPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbLeftPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbLeftPos.TabIndex = 17;
            // 
            // rbTopLeftPos
            // 
            this.rbTopLeftPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTopLeftPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbTopLeftPos.IsControlInvalid = false;
            this.rbTopLeftPos.Location = new System.Drawing.Point( 4, 4 );
            this.langRes1.SetLRSable( this.rbTopLeftPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbTopLeftPos.Name = "rbTopLeftPos";
            this.rbTopLeftPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbTopLeftPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbTopLeftPos.TabIndex = 14;
            this.rbTopLeftPos.TabStop = false;
            // 
            // rbBottomRightPos
            // 
            this.rbBottomRightPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBottomRightPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbBottomRightPos.IsControlInvalid = false;
            this.rbBottomRightPos.Location = new System.Drawing.Point( 46, 46 );
            this.langRes1.SetLRSable( this.rbBottomRightPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbBottomRightPos.Name = "rbBottomRightPos";
            this.rbBottomRightPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbBottomRightPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbBottomRightPos.TabIndex = 21;
            // 
            // rbTopRightPos
            // 
            this.rbTopRightPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbTopRightPos.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbTopRightPos.IsControlInvalid = false;
            this.rbTopRightPos.Location = new System.Drawing.Point( 46, 4 );
            this.langRes1.SetLRSable( this.rbTopRightPos, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbTopRightPos.Name = "rbTopRightPos";
            this.rbTopRightPos.Size = new System.Drawing.Size( 14, 14 );
            this.rbTopRightPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbTopRightPos.TabIndex = 16;
            // 
            // txtRotation
            // 
            this.txtRotation.Border.Class = "TextBoxBorder";
            this.txtRotation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRotation.IsControlInvalid = false;
            this.txtRotation.Location = new System.Drawing.Point( 209, 370 );
            this.langRes1.SetLRSable( this.txtRotation, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtRotation.Name = "txtRotation";
            this.txtRotation.Size = new System.Drawing.Size( 158, 21 );
            this.txtRotation.TabIndex = 12;
            // 
            // cmbLocation
            // 
            this.cmbLocation.DisplayMember = "Text";
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.IsControlInvalid = false;
            this.cmbLocation.Location = new System.Drawing.Point( 209, 325 );
            this.langRes1.SetLRSable( this.cmbLocation, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.ReadOnly = false;
            this.cmbLocation.Size = new System.Drawing.Size( 158, 22 );
            this.cmbLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbLocation.TabIndex = 11;
            // 
            // btnBrowseLibrarySymbol
            // 
            this.btnBrowseLibrarySymbol.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseLibrarySymbol.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnBrowseLibrarySymbol.IsControlInvalid = false;
            this.btnBrowseLibrarySymbol.Location = new System.Drawing.Point( 353, 225 );
            this.langRes1.SetLRSable( this.btnBrowseLibrarySymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore );
            this.btnBrowseLibrarySymbol.Name = "btnBrowseLibrarySymbol";
            this.btnBrowseLibrarySymbol.Size = new System.Drawing.Size( 24, 20 );
            this.btnBrowseLibrarySymbol.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnBrowseLibrarySymbol.TabIndex = 8;
            this.btnBrowseLibrarySymbol.Text = "..";
            this.btnBrowseLibrarySymbol.Click += new System.EventHandler( this.btnBrowseLibrarySymbol_Click );
            // 
            // lbPriority
            // 
            this.lbPriority.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbPriority.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbPriority.IsControlInvalid = false;
            this.lbPriority.Location = new System.Drawing.Point( 207, 394 );
            this.langRes1.SetLRSable( this.lbPriority, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbPriority.Name = "lbPriority";
            this.lbPriority.Size = new System.Drawing.Size( 140, 18 );
            this.lbPriority.TabIndex = 13;
            this.lbPriority.Text = "Priority";
            // 
            // btnBrowsePropValue
            // 
            this.btnBrowsePropValue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowsePropValue.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnBrowsePropValue.IsControlInvalid = false;
            this.btnBrowsePropValue.Location = new System.Drawing.Point( 353, 181 );
            this.langRes1.SetLRSable( this.btnBrowsePropValue, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore );
            this.btnBrowsePropValue.Name = "btnBrowsePropValue";
            this.btnBrowsePropValue.Size = new System.Drawing.Size( 24, 20 );
            this.btnBrowsePropValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnBrowsePropValue.TabIndex = 6;
            this.btnBrowsePropValue.Text = "..";
            this.btnBrowsePropValue.Click += new System.EventHandler( this.btnBrowsePropValue_Click );
            // 
            // cmbColor
            // 
            this.cmbColor.AlphaEnabled = true;
            this.cmbColor.DisplayMember = "Text";
            this.cmbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColor.DropDownHeight = 1;
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.DropDownWidth = 1;
            this.cmbColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.IntegralHeight = false;
            this.cmbColor.IsControlInvalid = false;
            this.cmbColor.Items.AddRange( new object[] {
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color",
            "Color"} );
            this.cmbColor.Location = new System.Drawing.Point( 207, 279 );
            this.langRes1.SetLRSable( this.cmbColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.cmbColor.Margin = new System.Windows.Forms.Padding( 0 );
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.ShowAlpha = true;
            this.cmbColor.Size = new System.Drawing.Size( 160, 22 );
            this.cmbColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbColor.TabIndex = 10;
            // 
            // rbStaticText
            // 
            this.rbStaticText.BackColor = System.Drawing.Color.Transparent;
            this.rbStaticText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbStaticText.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbStaticText.EnableMarkup = false;
            this.rbStaticText.FocusCuesEnabled = false;
            this.rbStaticText.IsControlInvalid = false;
            this.rbStaticText.Location = new System.Drawing.Point( 14, 117 );
            this.langRes1.SetLRSable( this.rbStaticText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbStaticText.Name = "rbStaticText";
            this.rbStaticText.Size = new System.Drawing.Size( 323, 18 );
            this.rbStaticText.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbStaticText.TabIndex = 3;
            this.rbStaticText.TabStop = false;
            this.rbStaticText.Text = "Static text";
            this.rbStaticText.CheckedChanged += new System.EventHandler( this.rbStaticText_CheckedChanged );
            // 
            // lbRotation
            // 
            this.lbRotation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbRotation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbRotation.IsControlInvalid = false;
            this.lbRotation.Location = new System.Drawing.Point( 207, 349 );
            this.langRes1.SetLRSable( this.lbRotation, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbRotation.Name = "lbRotation";
            this.lbRotation.Size = new System.Drawing.Size( 140, 18 );
            this.lbRotation.TabIndex = 17;
            this.lbRotation.Text = "Rotation:";
            // 
            // lbFont
            // 
            this.lbFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbFont.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbFont.IsControlInvalid = false;
            this.lbFont.Location = new System.Drawing.Point( 33, 259 );
            this.langRes1.SetLRSable( this.lbFont, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbFont.Name = "lbFont";
            this.lbFont.Size = new System.Drawing.Size( 139, 18 );
            this.lbFont.TabIndex = 17;
            this.lbFont.Text = "Font:";
            // 
            // lbColor
            // 
            this.lbColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbColor.IsControlInvalid = false;
            this.lbColor.Location = new System.Drawing.Point( 207, 259 );
            this.langRes1.SetLRSable( this.lbColor, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size( 140, 18 );
            this.lbColor.TabIndex = 17;
            this.lbColor.Text = "Color:";
            // 
            // lbAlignment
            // 
            this.lbAlignment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbAlignment.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbAlignment.IsControlInvalid = false;
            this.lbAlignment.Location = new System.Drawing.Point( 207, 304 );
            this.langRes1.SetLRSable( this.lbAlignment, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbAlignment.Name = "lbAlignment";
            this.lbAlignment.Size = new System.Drawing.Size( 140, 18 );
            this.lbAlignment.TabIndex = 17;
            this.lbAlignment.Text = "Alignment:";
            // 
            // rbPropertyValue
            // 
            this.rbPropertyValue.BackColor = System.Drawing.Color.Transparent;
            this.rbPropertyValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPropertyValue.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbPropertyValue.EnableMarkup = false;
            this.rbPropertyValue.FocusCuesEnabled = false;
            this.rbPropertyValue.IsControlInvalid = false;
            this.rbPropertyValue.Location = new System.Drawing.Point( 14, 160 );
            this.langRes1.SetLRSable( this.rbPropertyValue, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbPropertyValue.Name = "rbPropertyValue";
            this.rbPropertyValue.Size = new System.Drawing.Size( 323, 18 );
            this.rbPropertyValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbPropertyValue.TabIndex = 5;
            this.rbPropertyValue.TabStop = false;
            this.rbPropertyValue.Text = "Property value";
            this.rbPropertyValue.CheckedChanged += new System.EventHandler( this.rbPropertyValue_CheckedChanged );
            // 
            // rbLibrarySymbol
            // 
            this.rbLibrarySymbol.BackColor = System.Drawing.Color.Transparent;
            this.rbLibrarySymbol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLibrarySymbol.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbLibrarySymbol.EnableMarkup = false;
            this.rbLibrarySymbol.FocusCuesEnabled = false;
            this.rbLibrarySymbol.IsControlInvalid = false;
            this.rbLibrarySymbol.Location = new System.Drawing.Point( 14, 203 );
            this.langRes1.SetLRSable( this.rbLibrarySymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.rbLibrarySymbol.Name = "rbLibrarySymbol";
            this.rbLibrarySymbol.Size = new System.Drawing.Size( 323, 19 );
            this.rbLibrarySymbol.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbLibrarySymbol.TabIndex = 7;
            this.rbLibrarySymbol.TabStop = false;
            this.rbLibrarySymbol.Text = "Library symbol";
            this.rbLibrarySymbol.CheckedChanged += new System.EventHandler( this.rbLibrarySymbol_CheckedChanged );
            // 
            // txtStaticText
            // 
            this.txtStaticText.Border.Class = "TextBoxBorder";
            this.txtStaticText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStaticText.IsControlInvalid = false;
            this.txtStaticText.Location = new System.Drawing.Point( 30, 138 );
            this.langRes1.SetLRSable( this.txtStaticText, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtStaticText.Name = "txtStaticText";
            this.txtStaticText.PreventEnterBeep = true;
            this.txtStaticText.Size = new System.Drawing.Size( 347, 21 );
            this.txtStaticText.TabIndex = 4;
            // 
            // btnBrowseDisplayCondition
            // 
            this.btnBrowseDisplayCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseDisplayCondition.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnBrowseDisplayCondition.IsControlInvalid = false;
            this.btnBrowseDisplayCondition.Location = new System.Drawing.Point( 353, 81 );
            this.langRes1.SetLRSable( this.btnBrowseDisplayCondition, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore );
            this.btnBrowseDisplayCondition.Name = "btnBrowseDisplayCondition";
            this.btnBrowseDisplayCondition.Size = new System.Drawing.Size( 24, 20 );
            this.btnBrowseDisplayCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnBrowseDisplayCondition.TabIndex = 10;
            this.btnBrowseDisplayCondition.Text = "..";
            this.btnBrowseDisplayCondition.Click += new System.EventHandler( this.btnBrowseDisplayCondition_Click );
            // 
            // txtLibrarySymbol
            // 
            this.txtLibrarySymbol.Border.Class = "TextBoxBorder";
            this.txtLibrarySymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLibrarySymbol.IsControlInvalid = false;
            this.txtLibrarySymbol.Location = new System.Drawing.Point( 30, 225 );
            this.langRes1.SetLRSable( this.txtLibrarySymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtLibrarySymbol.Name = "txtLibrarySymbol";
            this.txtLibrarySymbol.PreventEnterBeep = true;
            this.txtLibrarySymbol.ReadOnly = true;
            this.txtLibrarySymbol.Size = new System.Drawing.Size( 317, 21 );
            this.txtLibrarySymbol.TabIndex = 8;
            this.txtLibrarySymbol.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtName.IsControlInvalid = false;
            this.txtName.Location = new System.Drawing.Point( 16, 32 );
            this.langRes1.SetLRSable( this.txtName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtName.Name = "txtName";
            this.txtName.PreventEnterBeep = true;
            this.txtName.Size = new System.Drawing.Size( 361, 21 );
            this.txtName.TabIndex = 0;
            // 
            // txtPropertyValue
            // 
            this.txtPropertyValue.Border.Class = "TextBoxBorder";
            this.txtPropertyValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPropertyValue.IsControlInvalid = false;
            this.txtPropertyValue.Location = new System.Drawing.Point( 30, 181 );
            this.langRes1.SetLRSable( this.txtPropertyValue, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtPropertyValue.Name = "txtPropertyValue";
            this.txtPropertyValue.PreventEnterBeep = true;
            this.txtPropertyValue.ReadOnly = true;
            this.txtPropertyValue.Size = new System.Drawing.Size( 317, 21 );
            this.txtPropertyValue.TabIndex = 6;
            this.txtPropertyValue.TabStop = false;
            // 
            // lbName
            // 
            this.lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lbName.IsControlInvalid = false;
            this.lbName.Location = new System.Drawing.Point( 8, 8 );
            this.langRes1.SetLRSable( this.lbName, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size( 75, 23 );
            this.lbName.TabIndex = 8;
            this.lbName.Text = "Name:";
            // 
            // txtDisplayConditionDesc
            // 
            this.txtDisplayConditionDesc.Border.Class = "TextBoxBorder";
            this.txtDisplayConditionDesc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDisplayConditionDesc.IsControlInvalid = false;
            this.txtDisplayConditionDesc.Location = new System.Drawing.Point( 40, 81 );
            this.langRes1.SetLRSable( this.txtDisplayConditionDesc, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtDisplayConditionDesc.Name = "txtDisplayConditionDesc";
            this.txtDisplayConditionDesc.PreventEnterBeep = true;
            this.txtDisplayConditionDesc.ReadOnly = true;
            this.txtDisplayConditionDesc.Size = new System.Drawing.Size( 307, 21 );
            this.txtDisplayConditionDesc.TabIndex = 2;
            // 
            // txtMargin
            // 
            this.txtMargin.Border.Class = "TextBoxBorder";
            this.txtMargin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMargin.IsControlInvalid = false;
            this.txtMargin.Location = new System.Drawing.Point( 209, 458 );
            this.langRes1.SetLRSable( this.txtMargin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.txtMargin.Name = "txtMargin";
            this.txtMargin.Size = new System.Drawing.Size( 158, 21 );
            this.txtMargin.TabIndex = 18;
            // 
            // lblMargin
            // 
            this.lblMargin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMargin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblMargin.IsControlInvalid = false;
            this.lblMargin.Location = new System.Drawing.Point( 207, 437 );
            this.langRes1.SetLRSable( this.lblMargin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size( 140, 18 );
            this.lblMargin.TabIndex = 19;
            this.lblMargin.Text = "margin:";
            // 
            // lblAlign
            // 
            this.lblAlign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAlign.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAlign.IsControlInvalid = false;
            this.lblAlign.Location = new System.Drawing.Point( 33, 394 );
            this.langRes1.SetLRSable( this.lblAlign, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.lblAlign.Name = "lblAlign";
            this.lblAlign.Size = new System.Drawing.Size( 140, 18 );
            this.lblAlign.TabIndex = 20;
            this.lblAlign.Text = "Priority";
            // 
            // feFont
            // 
            this.feFont.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 238 ) ) );
            this.feFont.Location = new System.Drawing.Point( 32, 278 );
            this.langRes1.SetLRSable( this.feFont, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.feFont.Name = "feFont";
            this.feFont.ReadOnly = false;
            this.feFont.Size = new System.Drawing.Size( 160, 112 );
            this.feFont.TabIndex = 9;
            // 
            // chkDisplayCondition
            // 
            this.chkDisplayCondition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkDisplayCondition.EnableMarkup = false;
            this.chkDisplayCondition.FocusCuesEnabled = false;
            this.chkDisplayCondition.Location = new System.Drawing.Point( 16, 62 );
            this.langRes1.SetLRSable( this.chkDisplayCondition, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.chkDisplayCondition.Name = "chkDisplayCondition";
            this.chkDisplayCondition.Padding = new System.Windows.Forms.Padding( 4, 0, 0, 0 );
            this.chkDisplayCondition.ReadOnly = false;
            this.chkDisplayCondition.Size = new System.Drawing.Size( 321, 15 );
            this.chkDisplayCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkDisplayCondition.TabIndex = 1;
            this.chkDisplayCondition.TabStop = false;
            this.chkDisplayCondition.Text = "Display condition";
            this.chkDisplayCondition.CheckedChanged += new System.EventHandler( this.chkDisplayCondition_CheckedChanged );
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable( this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            // 
            // DecorationEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 389, 549 );
            this.Controls.Add( this.lblAlign );
            this.Controls.Add( this.txtMargin );
            this.Controls.Add( this.lblMargin );
            this.Controls.Add( this.txtRotation );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Controls.Add( this.cmbLocation );
            this.Controls.Add( this.btnBrowseLibrarySymbol );
            this.Controls.Add( this.priorityUpDown );
            this.Controls.Add( this.lbPriority );
            this.Controls.Add( this.btnBrowsePropValue );
            this.Controls.Add( this.cmbColor );
            this.Controls.Add( this.rbStaticText );
            this.Controls.Add( this.lbRotation );
            this.Controls.Add( this.lbFont );
            this.Controls.Add( this.lbColor );
            this.Controls.Add( this.lbAlignment );
            this.Controls.Add( this.rbPropertyValue );
            this.Controls.Add( this.feFont );
            this.Controls.Add( this.rbLibrarySymbol );
            this.Controls.Add( this.chkDisplayCondition );
            this.Controls.Add( this.txtStaticText );
            this.Controls.Add( this.btnBrowseDisplayCondition );
            this.Controls.Add( this.txtLibrarySymbol );
            this.Controls.Add( this.txtName );
            this.Controls.Add( this.txtPropertyValue );
            this.Controls.Add( this.lbName );
            this.Controls.Add( this.txtDisplayConditionDesc );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOk );
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 238 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword( this, "Decoration_Editor.htm" );
            this.helpProvider1.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.Topic );
            this.helpProvider1.SetHelpString( this, "Decoration_Editor.htm" );
            this.KeyPreview = true;
            this.langRes1.SetLRSable( this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DecorationEditorForm";
            this.helpProvider1.SetShowHelp( this, true );
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DecoratorEditorForm";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.DecorationEditorForm_KeyUp );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.langRes1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.priorityUpDown ) ).EndInit();
            this.tableLayoutPanel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }
    }
}
