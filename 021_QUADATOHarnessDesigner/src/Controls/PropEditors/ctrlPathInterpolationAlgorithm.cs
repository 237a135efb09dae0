/*
 * Edits a path interpolation setting made of an algorithm enum and a length radius, and shows the
 * radius row only for the Rounded algorithm. SetValue splits the incoming values into separate
 * arrays for the algorithm combo and the radius editor. A change in either sub-editor raises
 * ValueChanged. PrepareValueForSetToObj later merges their state into a new
 * PathInterpolationAlgorithm for the edited object. Hiding the radius also shrinks the control to
 * the top of the radius label.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlPathInterpolationAlgorithm : UserControl, IPropertyBarControl
    {
        private bool _readOnly;
        private bool _enableRadius;
        private int _heightWithRadius;
        private int _heigthWithoutRadius;

        public ctrlPathInterpolationAlgorithm()
        {
            InitializeComponent();
            // The full designed height (96) and the height cut at the radius label (48) are kept
            // so the control can collapse and expand.
            _heightWithRadius = Height;
            _heigthWithoutRadius = lblRadius.Top;
            cmbAlgorithm.SetEnum(typeof(PathInterpolationAlg));
            ctrlRadius.SetUpUnitClass(UNIT_CLASS.LENGTH);
            cmbAlgorithm.ValueChanged += OnSubControlValueChanged;
            ctrlRadius.ValueChanged += OnSubControlValueChanged;
        }

        public event EventHandler ValueChanged;

        private bool EnableRadius
        {
            get { return _enableRadius; }
            set
            {
                _enableRadius = value;
                UpdateRadiusReadOnly();
            }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                cmbAlgorithm.ReadOnly = _readOnly;
                UpdateRadiusReadOnly();
            }
        }

        /// <summary>
        /// The radius editor is read-only when it is hidden or when the whole control is read-only.
        /// Visibility and height follow only the Rounded state.
        /// </summary>
        private void UpdateRadiusReadOnly()
        {
            bool enableRadius = _enableRadius;
            ctrlRadius.ReadOnly = (!enableRadius||ReadOnly);
            ctrlRadius.Visible = enableRadius;
            lblRadius.Visible = enableRadius;
            Height = enableRadius ? _heightWithRadius : _heigthWithoutRadius;
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            var pia = valueinObj as PathInterpolationAlgorithm;
            if(pia == null) return valueinObj;
            // The combo value is read as a nullable enum, and if it gives none the object's own
            // algorithm is kept.
            var selectedAlg = cmbAlgorithm.PrepareValueForSetToObj(pia.Algorithm) as PathInterpolationAlg?;
            var alg = selectedAlg ?? pia.Algorithm;
            // The radius comes from the editor only if the radius row was enabled before this
            // call; otherwise the object's radius is carried over unchanged.
            var radius = !EnableRadius ? pia.PathInterpolationRadius_VH : ctrlRadius.PrepareValueForSetToObj(pia.PathInterpolationRadius_VH) as ValueHolder ?? pia.PathInterpolationRadius_VH;
            // Radius visibility is updated after the value is built, so switching to Rounded first
            // keeps the old radius and only then shows the editor for it.
            EnableRadius = selectedAlg == PathInterpolationAlg.Rounded;
            return new PathInterpolationAlgorithm(alg, radius);
        }

        public void SetValue(object[] vals, object[] senders)
        {
            // When either array is null or empty nothing is loaded, and the sub-editors keep their
            // previous contents.
            if (vals.IsNullOrEmpty() || senders.IsNullOrEmpty()) return;
            var radiuses = new object[vals.Length];
            var algs = new object[vals.Length];
            for (int i = 0; i < vals.Length; i++)
            {
                var pia = (PathInterpolationAlgorithm)vals[i];
                radiuses[i] = pia.PathInterpolationRadius_VH;
                algs[i] = pia.Algorithm;
            }
            // Change notifications from the sub-editors are not forwarded while they are being
            // loaded.
            _raiseEvent = false;
            cmbAlgorithm.SetValue(algs, senders);
            ctrlRadius.SetValue(radiuses, senders);
            // The radius row appears only if every value uses Rounded, so a mixed selection hides
            // it.
            EnableRadius = algs.All(algVal => (PathInterpolationAlg)algVal == PathInterpolationAlg.Rounded);
            _raiseEvent = true;
        }

        private bool _raiseEvent = true;

        private void OnValueChanged()
        {
            if (_raiseEvent)
            {
                var eh = ValueChanged;
                eh?.Invoke(this, new EventArgs());
            }
        }

        private void OnSubControlValueChanged(object sender, EventArgs eventArgs)
        {
            OnValueChanged();
        }

        #region Designer code

        private System.ComponentModel.IContainer components;
        private PIEnumCombo cmbAlgorithm;
        private n1LabCtrl ctrlRadius;
        private LabelStd lblRadius;
        private LabelStd lblAlgorithm;
        private LangRes langRes1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmbAlgorithm = new PIEnumCombo();
            ctrlRadius = new n1LabCtrl();
            lblRadius = new LabelStd();
            lblAlgorithm = new LabelStd();
            langRes1 = new LangRes(components);
            ((System.ComponentModel.ISupportInitialize)langRes1).BeginInit();
            SuspendLayout();
            // 
            // cmbAlgorithm
            // 
            cmbAlgorithm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbAlgorithm.DrawMode = DrawMode.OwnerDrawFixed;
            cmbAlgorithm.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAlgorithm.FlatStyle = FlatStyle.Flat;
            cmbAlgorithm.FormattingEnabled = true;
            cmbAlgorithm.IsControlInvalid = false;
            cmbAlgorithm.ItemHeight = 15;
            cmbAlgorithm.Location = new Point(0, 24);
            langRes1.SetLRSable(cmbAlgorithm, LRSOption.Translate);
            cmbAlgorithm.Name = "cmbAlgorithm";
            cmbAlgorithm.ReadOnly = false;
            cmbAlgorithm.Size = new Size(393, 21);
            cmbAlgorithm.TabIndex = 1;
            // 
            // ctrlRadius
            // 
            ctrlRadius.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctrlRadius.Location = new Point(0, 71);
            langRes1.SetLRSable(ctrlRadius, LRSOption.Translate);
            ctrlRadius.Name = "ctrlRadius";
            ctrlRadius.Size = new Size(393, 22);
            ctrlRadius.TabIndex = 3;
            // 
            // lblRadius
            // 
            lblRadius.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblRadius.ForeColor = SystemColors.WindowText;
            lblRadius.IsControlInvalid = false;
            lblRadius.Location = new Point(3, 48);
            langRes1.SetLRSable(lblRadius, LRSOption.Translate);
            lblRadius.Name = "lblRadius";
            lblRadius.Size = new Size(393, 22);
            lblRadius.TabIndex = 2;
            lblRadius.Text = "#Radius";
            // 
            // lblAlgorithm
            // 
            lblAlgorithm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblAlgorithm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblAlgorithm.ForeColor = SystemColors.WindowText;
            lblAlgorithm.IsControlInvalid = false;
            lblAlgorithm.Location = new Point(3, 0);
            langRes1.SetLRSable(lblAlgorithm, LRSOption.Translate);
            lblAlgorithm.Name = "lblAlgorithm";
            lblAlgorithm.Size = new Size(393, 22);
            lblAlgorithm.TabIndex = 0;
            lblAlgorithm.Text = "#Algorithm";
            // 
            // langRes1
            // 
            langRes1.ControlClass = "ctrlPathInterpolationAlgorithm";
            langRes1.Namespace = "Designer";
            langRes1.Parent = this;
            // 
            // ctrlPathInterpolationAlgorithm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblAlgorithm);
            Controls.Add(cmbAlgorithm);
            Controls.Add(lblRadius);
            Controls.Add(ctrlRadius);
            langRes1.SetLRSable(this, LRSOption.Translate);
            Name = "ctrlPathInterpolationAlgorithm";
            Size = new Size(393, 96);
            ((System.ComponentModel.ISupportInitialize)langRes1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
