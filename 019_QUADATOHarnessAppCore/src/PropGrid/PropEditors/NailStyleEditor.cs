/*
 * Lets the property grid edit one nail style, either as a standard nail with a length-typed size
 * or as a predefined nail symbol picked from the library part browser. SetValue loads a clone of a
 * single NailDefault into the radio buttons, size editor and symbol text box while a loading flag
 * is set. User actions (toggling a radio button, browsing for a symbol, editing the size) update
 * the controls and raise ValueChanged. PrepareValueForSetToObj then writes the standard/symbol
 * choice into the working copy and returns another clone. The control's Enabled state combines the
 * read-only flag with whether the last value was supported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.Primitives.Editors.PropertyEditors;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Custom editor class for nail style property to edit values.
    /// This editor will be shown in PropertyBrowser for each nail style occurrence properties
    /// </summary>
    public class NailStyleEditor : System.Windows.Forms.UserControl, IPropertyBarControl
    {
        /// <summary>
        /// Working copy of the edited nail style. SetValue clones the incoming value into it, so
        /// the caller's object is not changed through the controls. It stays null until a supported
        /// value has been set.
        /// </summary>
        private NailDefault _nailDef;
        private bool _readOnly;
        /// <summary>
        /// True when the last SetValue got anything other than exactly one NailDefault. This keeps
        /// the control disabled even after ReadOnly is cleared.
        /// </summary>
        private bool _unsupported;
        /// <summary>
        /// Set during SetValue so that the CheckedChanged and ValueChanged handlers fired while
        /// filling the controls do not raise ValueChanged to listeners.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Constructor
        /// </summary>
        public NailStyleEditor()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rdbStandard;
        private QUADATO.Harness.Primitives.StdControls.RadioButtonStd rdbSymbol;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtNailSymbol;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnBrowse;
        private QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit peNailSize;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        protected override void Dispose( bool disposing )
        {
            if( disposing ) 
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdbStandard = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.rdbSymbol = new QUADATO.Harness.Primitives.StdControls.RadioButtonStd();
            this.txtNailSymbol = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.btnBrowse = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            this.peNailSize = new QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            this.rdbStandard.AutoSize = true;
            this.rdbStandard.BackgroundStyle.Class = "";
            this.rdbStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbStandard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbStandard.Checked = true;
            this.rdbStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbStandard.CheckValue = "Y";
            this.rdbStandard.Location = new System.Drawing.Point(12, 4);
            this.langRes1.SetLRSable(this.rdbStandard, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.rdbStandard.Name = "rdbStandard";
            this.rdbStandard.Size = new System.Drawing.Size(87, 15);
            this.rdbStandard.TabIndex = 0;
            this.rdbStandard.Text = "Standard nail";
            this.rdbStandard.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            this.rdbSymbol.AutoSize = true;
            this.rdbSymbol.BackgroundStyle.Class = "";
            this.rdbSymbol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbSymbol.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbSymbol.Location = new System.Drawing.Point(12, 48);
            this.langRes1.SetLRSable(this.rdbSymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.rdbSymbol.Name = "rdbSymbol";
            this.rdbSymbol.Size = new System.Drawing.Size(114, 15);
            this.rdbSymbol.TabIndex = 1;
            this.rdbSymbol.Text = "Predefined symbol";
            this.rdbSymbol.CheckedChanged += new System.EventHandler(this.rdbSymbol_CheckedChanged);
            this.txtNailSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtNailSymbol.Border.Class = "TextBoxBorder";
            this.txtNailSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtNailSymbol.Location = new System.Drawing.Point(0, 68);
            this.langRes1.SetLRSable(this.txtNailSymbol, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.txtNailSymbol.Name = "txtNailSymbol";
            this.txtNailSymbol.ReadOnly = true;
            this.txtNailSymbol.Size = new System.Drawing.Size(124, 20);
            this.txtNailSymbol.TabIndex = 2;
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowse.Location = new System.Drawing.Point(124, 68);
            this.langRes1.SetLRSable(this.btnBrowse, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.btnBrowse.Size = new System.Drawing.Size(24, 20);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "..";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.peNailSize.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.peNailSize.ForeColor = System.Drawing.Color.Black;
            this.peNailSize.Location = new System.Drawing.Point(0, 24);
            this.langRes1.SetLRSable(this.peNailSize, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.peNailSize.Name = "peNailSize";
            this.peNailSize.ReadOnly = false;
            this.peNailSize.Size = new System.Drawing.Size(148, 20);
            this.peNailSize.TabIndex = 4;
            this.peNailSize.Tag = "@nolrs";
            this.peNailSize.Type = QUADATO.Harness.Common.UNIT_CLASS.LENGTH;
            this.peNailSize.ValueChanged += new System.EventHandler(this.peNailSize_ValueChanged);
            this.langRes1.ControlClass = "NailstyleEdit";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peNailSize);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtNailSymbol);
            this.Controls.Add(this.rdbSymbol);
            this.Controls.Add(this.rdbStandard);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Ignore);
            this.Name = "NailStyleEditor";
            this.Size = new System.Drawing.Size(148, 92);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Event to be raised when any UI change occured
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Sets nail style value object to the controls on the editor
        /// </summary>
        /// <param name="vals">nail styles to be edited</param>
        /// <param name="senders">senders to apply change if any</param>
        public void SetValue(object[] vals, object[] senders)
        {
            // Only a single NailDefault is handled. Two selected nail styles, or a value of
            // another type, fall to the else branch and disable the editor.
            if (vals.Length == 1 && vals[0] is NailDefault)
            {
                _loading = true;
                _unsupported = false;
                this.Enabled = !_readOnly;
                _nailDef = ((NailDefault)vals[0]).Clone();
                // A nail with no symbol id is shown as standard even if its Standard flag is
                // false. For example, Standard false with an empty SymbolId still checks
                // rdbStandard.
                rdbStandard.Checked = (_nailDef.Standard || _nailDef.SymbolId.isEmpty());
                peNailSize.Property = new QUADATO.Harness.Core.Props.Property( new QUADATO.Harness.Core.Props.PropDef(UNIT_CLASS.LENGTH,"NailSize",PROP_TYPE.INT), _nailDef.Size);
                // Setting rdbSymbol from rdbStandard keeps the two radio buttons opposite each
                // other.
                rdbSymbol.Checked = !rdbStandard.Checked;
                GenericPart sym = null;
                // The part lookup is skipped when there is no symbol id or no library provider. In
                // that case the symbol text box is cleared.
                if (!_nailDef.SymbolId.isEmpty() && LibrarySystem.LibraryProviderExists)
                    sym = LibrarySystem.Provider.GetPart(_nailDef.SymbolId);
                txtNailSymbol.Text = (sym == null ? string.Empty : sym.Name + " [" + GenericPart.GetViewName(sym, _nailDef.ViewId) + "]");
                // Called explicitly because the checked state may not change during loading, and
                // then the CheckedChanged handlers that call SetControls do not fire.
                SetControls();
                _loading = false;
            }
            else
            {
                _unsupported = true;
                this.Enabled = false;
            }
        }

        /// <summary>
        /// If true editor will be in readonly mode
        /// </summary>
        public bool ReadOnly
        {
            // Reports the effective state, so an unsupported value also reads as read-only even
            // when _readOnly is false.
            get { return this.Enabled == false; }
            set { _readOnly = value; this.Enabled = !_unsupported && !value; }
        }

        /// <summary>
        /// Prepares value to be set on object, here we return the nail style object to
        /// set the value on nail boards.
        /// </summary>
        /// <param name="valueinObj">empty value</param>
        /// <returns>nail style object</returns>
        public object PrepareValueForSetToObj(object valueinObj)
        {
            // The standard flag is overwritten only when one of the options is checked. Otherwise
            // the value loaded by SetValue is kept.
            if (rdbStandard.Checked || rdbSymbol.Checked)
                _nailDef.Standard = rdbStandard.Checked;
            // Returns a fresh clone, so each call hands out its own object rather than the working
            // copy.
            return _nailDef.Clone();
        }

        #region Event Handlers
        private void rdbStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            SetControls();
            OnValueChanged();
        }

        private void rdbSymbol_CheckedChanged(object sender, System.EventArgs e)
        {
            SetControls();
            OnValueChanged();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            CategoryType[] cats = new CategoryType[] { CategoryType.Nail };

            // Caption text comes from the language resources, with the English text as the
            // default.
            string Title = Singleton<LRS>.Instance["PartBrowser", "NailSelCaption", "Select a nail symbol"];

            //local instance of GenericPart class
            GenericPart gp = LibrarySystem.PartBrowser.GetPart(CategoryTypeExtension.ToQueryFilter(cats), Title, null, true, true, Core.Settings.StudioSettings.Instance.HideObsoletePart);

            //do not proceed, if no selection happened in part browser
            if (gp != null)
            {
                // The symbol and its view are taken from the browser selection. The radio buttons
                // are left as they are.
                this._nailDef.SymbolId = new GUIDVer(gp.ID, gp.Version);
                this._nailDef.ViewId = LibrarySystem.PartBrowser.SelectedVariant;
                txtNailSymbol.Text = gp.Name + " [" + GenericPart.GetViewName(gp, LibrarySystem.PartBrowser.SelectedVariant) + "]";
                OnValueChanged();
            }
        }

        private void peNailSize_ValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }
        #endregion

        // <summary>
        // Sets the controls based on the radio button selected
        // </summary>
        private void SetControls()
        {
            // The size applies only to standard nails, and the symbol controls apply only to
            // symbol nails, so exactly one group is enabled at a time.
            peNailSize.Enabled = rdbStandard.Checked;
            txtNailSymbol.Enabled = btnBrowse.Enabled = rdbSymbol.Checked;
        }

        /// <summary>
        /// Raises the registered event
        /// </summary>
        private void OnValueChanged()
        {
            // if anybody registered, raise it!
            // otherwise it might failed in case no events to hook
            // please check for null reference exception before invoking
            // since events works like multicast delegates
            if (ValueChanged != null && !_loading)
            {
                // Invokes the delegates registered with this event. 
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
