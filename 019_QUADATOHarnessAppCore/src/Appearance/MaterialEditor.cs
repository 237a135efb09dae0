/*
 * Edits a material through a modal dialog whose controls are two-way bound to the
 * MaterialViewModel passed to the constructor. The constructor only stores the view model.
 * OnCreateControl localizes the captions, builds every binding, pushes the model values into the
 * controls and attaches the preview. OK stores a preview image on the view model. Cancel and Reset
 * roll it back with Reset, and Reset then refreshes the controls. On close the form saves its size
 * and disposes the bindings, the preview and the view model itself.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.AppCore.Bindings;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.Appearance
{
    public partial class MaterialEditor : Form
    {
        /// <summary>
        /// Owned by this form from construction on: MaterialEditor_FormClosed disposes it.
        /// </summary>
        private readonly MaterialViewModel _vmMat;
        /// <summary>
        /// Null until OnCreateControl runs, yet btnReset_Click and MaterialEditor_FormClosed both
        /// call into it.
        /// </summary>
        private BindingManager _bnd;
        public MaterialEditor(MaterialViewModel vmMat)
        {
            // The wait cursor stays up until the end of OnCreateControl, where it is set back to
            // the default cursor.
            Cursor.Current = Cursors.WaitCursor;

            InitializeComponent();
            _vmMat = vmMat;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            BackColor = ControlUtils.GetFormBGColor();
            groupMaterialProperties.Load2007Style();
            groupMaterialTextures.Load2007Style();
            groupMaterialNamePreview.Load2007Style();

            LRS lrs = Singleton<LRS>.Instance;
            groupMaterialProperties.Text = lrs["PropGrid", "pgcMaterialProperties", "pgcMaterialProperties"];
            groupMaterialTextures.Text = lrs["PropGrid", "pgcMaterialTextures", "pgcMaterialTextures"];
            groupMaterialNamePreview.Text = lrs["PropGrid", "pgcMaterialNamePreview", "pgcMaterialNamePreview"];
            Text = lrs["Controls", "frmMaterialEditor", "frmMaterialEditor"];
            lblName.Text = lrs["PropGrid", "pgnName", "pgnName"];
            lblDiffuseColor.Text = lrs["PropGrid", "pgnDiffuseColor", "pgnDiffuseColor"];
            lblAmbientColor.Text = lrs["PropGrid", "pgnAmbientColor", "pgnAmbientColor"];
            lblEmissiveColor.Text = lrs["PropGrid", "pgnEmissiveColor", "pgnEmissiveColor"];
            lblSpecularColor.Text = lrs["PropGrid", "pgnSpecularColor", "pgnSpecularColor"];
            lblSpecularExponent.Text = lrs["PropGrid", "pgnSpecularExponent", "pgnSpecularExponent"];
            lblTransparency.Text = lrs["PropGrid", "pgnTransparency", "pgnTransparency"];
            lblDiffuseMap.Text = lrs["PropGrid", "pgnDiffuseMap", "pgnDiffuseMap"];
            lblNormalMap.Text = lrs["PropGrid", "pgnNormalMap", "pgnNormalMap"];
            lblReflectionMap.Text = lrs["PropGrid", "pgnReflectionMap", "pgnReflectionMap"];
            btnOk.Text = lrs["Controls", "btnOk", "btnOk"];
            btnCancel.Text = lrs["Controls", "btnCancel", "btnCancel"];
            btnReset.Text = lrs["Controls", "btnReset", "btnReset"];

            // All bindings are registered here rather than in the constructor.
            _bnd = new BindingManager();
            _bnd.Add(tbName, () => _vmMat.Name, s => _vmMat.Name = s);
            _bnd.Add(cpDiffuse, () => _vmMat.Diffuse, c => _vmMat.Diffuse = c );
            _bnd.Add(cpAmbient, () => _vmMat.Ambient, c => _vmMat.Ambient = c);
            _bnd.Add(cpSpecular, () => _vmMat.Specular, c => _vmMat.Specular = c);
            _bnd.Add(cpEmissive, () => _vmMat.Emissive, c => _vmMat.Emissive = c);

            // The transparency and reflectivity bars pass 0 and 1 as their two trailing values.
            // The specular exponent passes 1/30, about 0.033, as the first instead.
            _bnd.Add(tbarSpecularExponent, () => _vmMat.SpecularExponent, e => _vmMat.SpecularExponent = e, 1.0f / 30.0f, 1.0f);
            _bnd.Add(tbarTransparency, () => _vmMat.Transparency, e => _vmMat.Transparency = e, 0.0f, 1.0f);

            // These labels are display-only, so their setters discard the text. Nothing pulls
            // model values into them except the ValueChanged handlers below. For example, a
            // Transparency of 0.25 formatted with "P0" shows as 25% in en-US.
            IPropertyBinding specularExponentValue = _bnd.Add(lblSpecularExponentValue, () => _vmMat.SpecularExponentPercent, s => {});
            IPropertyBinding transparencyValue = _bnd.Add(lblTransparencyValue, () => _vmMat.Transparency.ToString("P0"), s => { });
            // Each bar movement makes its label re-read the model, so the percentage follows the
            // slider.
            tbarSpecularExponent.ValueChanged += delegate { specularExponentValue.ModelToControl(); };
            tbarTransparency.ValueChanged += delegate { transparencyValue.ModelToControl(); };

            _bnd.Add(ipDiffuseMap, () => _vmMat.DiffuseMap, m => _vmMat.DiffuseMap = m);
            _bnd.Add(ipNormalMap, () => _vmMat.NormalMap, m => _vmMat.NormalMap = m);
            _bnd.Add(ipReflectionMap, () => _vmMat.ReflectionMap, m => _vmMat.ReflectionMap = m);

            // Must follow every Add above so that each control starts from the model's current
            // value; the designer's placeholder "100.00%" label text is replaced here.
            _bnd.ModelToControls();

            // The preview draws from the same view model the bindings write to.
            materialPreview.DataContext = _vmMat;
            Cursor.Current = DefaultCursor;
            tbName.Select();
            tbName.Focus();

            // The help topic depends on the running application's name; any other name leaves no
            // keyword or help string set.
            if (ApplicationInfo.ApplicationName == "HLibrary")
            {
                helpProvider1.SetHelpKeyword(this, "LIB_Material_Editor.htm");
                helpProvider1.SetHelpString(this, "LIB_Material_Editor.htm");
            }
            else if (ApplicationInfo.ApplicationName == "HStudio")
            {
                helpProvider1.SetHelpKeyword(this, "WSP_Material_Editor.htm");
                helpProvider1.SetHelpString(this, "WSP_Material_Editor.htm");
            }

            // These extra controls only exist when a debugger is attached. The reflectivity bar is
            // bound after the ModelToControls call above.
            if (Debugger.IsAttached)
            {
                var btnDebugHoops = new ButtonStd
                {
                    Text = "Debug Hoops",
                    Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
                    Location = new Point(30, btnOk.Top),
                    Size = new Size(80, btnOk.Height)
                };
                Controls.Add(btnDebugHoops);
                btnDebugHoops.Click += delegate { materialPreview.ShowDebugWindow(); };

                var tbarReflectivity = new TrackBar
                                           {
                                               Location = new Point(btnDebugHoops.Left, btnDebugHoops.Top + btnDebugHoops.Height),
                                               Size = new Size(140, 45),
                                               Maximum = 100,
                                               TickFrequency = 5
                                           };
                _bnd.Add(tbarReflectivity, () => _vmMat.Reflectivity, e => _vmMat.Reflectivity = e, 0.0f, 1.0f);
                Controls.Add(tbarReflectivity);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Captures the rendered preview before the dialog returns OK, while the preview
            // control is still alive; it is disposed on close.
            _vmMat.Preview = materialPreview.GetPreviewImage();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Discards edits already written through the bindings, since each control change
            // writes straight into the view model.
            _vmMat.Reset();
            DialogResult = DialogResult.Cancel;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset changes only the model, so the controls must be refreshed from it afterwards.
            _vmMat.Reset();
            _bnd.ModelToControls();
        }

        private void MaterialEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            UIFormSet.SaveControlSize("material.editor", this);

            // Closing from the title bar or with Alt+F4 reports UserClosing and discards edits
            // just like Cancel.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                _vmMat.Reset();
            }

            _bnd.Dispose();
            materialPreview.Dispose();
            // The caller's view model is disposed here, so it cannot be reused after the dialog
            // closes.
            _vmMat.Dispose();
        }
    }
}
