/*
 * Three-box property-bar editors for Point3 and Vector3 values. labtriadCtrl stacks the X, Y and Z
 * boxes and routes their ValueChanged to a virtual handler. LabTriad<T> implements that handler
 * and the IPropertyBarControl members on top of abstract InnerInit, SetUpValue and
 * PrepareValueForSetToObj. Both concrete classes parse with a COORDINATE property and display with
 * Utils.RoundedValue. They also blank out components that differ across a multi-selection and fill
 * those components from the target object when the value is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// Base view for LabTriad: it holds the three boxes and sends each box's ValueChanged to
    /// txt_ValueChanged, which is empty here.
    /// </summary>
    public class labtriadCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        protected PITextBox txtX;
        protected PITextBox txtY;
        protected PITextBox txtZ;

        public labtriadCtrl()
        {
            InitializeComponent();
            txtX.ValueChanged += new EventHandler(txt_ValueChanged);
            txtY.ValueChanged += new EventHandler(txt_ValueChanged);
            txtZ.ValueChanged += new EventHandler(txt_ValueChanged);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Subclasses clear this during InnerInit and SetUpValue; LabTriad neither parses nor
        /// raises while it is false.
        /// </summary>
        protected bool _raiseev = true;
        protected virtual void txt_ValueChanged(object sender, EventArgs e)
        {

        }

        private void InitializeComponent()
        {
            this.txtX = new PITextBox();
            this.txtY = new PITextBox();
            this.txtZ = new PITextBox();
            this.SuspendLayout();
            this.txtX.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtX.Location = new System.Drawing.Point(0, 0);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(90, 20);
            this.txtX.TabIndex = 0;
            this.txtY.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtY.Location = new System.Drawing.Point(0, 24);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(90, 20);
            this.txtY.TabIndex = 1;
            this.txtZ.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtZ.Location = new System.Drawing.Point(0, 47);
            this.txtZ.Name = "txtZ";
            this.txtZ.Size = new System.Drawing.Size(90, 20);
            this.txtZ.TabIndex = 2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtZ);
            this.Name = "labtriadCtrl";
            this.Size = new System.Drawing.Size(90, 67);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    public abstract class LabTriad<T> : labtriadCtrl, IPropertyBarControl
    {
        protected T _value;

        protected T _orgiVal;


        public LabTriad()
            : base()
        {
        }
        /// <summary>
        /// SetValue runs before the derived constructor body, so InnerInit must work without _p;
        /// the concrete InnerInit methods format with Utils.RoundedValue and do not use it.
        /// </summary>
        public LabTriad(T initVal)
        {
            SetValue(new object[] { initVal }, null);
        }
        /// <summary>
        /// While _raiseev is false (in the middle of InnerInit or SetUpValue), the boxes are not
        /// re-parsed and no event fires, but _orgiVal is still overwritten with the current _value.
        /// </summary>
        protected override void txt_ValueChanged(object sender, EventArgs e)
        {
            if (_raiseev)
                SetUpValue();
            if (_raiseev && ValueChanged != null)
                ValueChanged(this, new EventArgs<object>(_value));
            _orgiVal = _value;
        }

        #region IPropertyBarControl Members
        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            InnerInit(vals);
        }
        public object GetOriginalValue()
        {
            return _orgiVal;
        }
        /// <summary>
        /// The getter reports X only, while the setter applies to all three boxes.
        /// </summary>
        public bool ReadOnly
        {
            get { return txtX.ReadOnly; }
            set { txtX.ReadOnly = txtY.ReadOnly = txtZ.ReadOnly = value; }
        }

        #endregion

        protected abstract void InnerInit(object[] values);
        protected abstract void SetUpValue();
        public abstract object PrepareValueForSetToObj(object valueinObj);
    }

    public class LabTriadPoint3 : LabTriad<Point3>
    {
        Property _p;

        public LabTriadPoint3()
            : base()
        {
            INIT();
        }
        public LabTriadPoint3(Point3 init)
            : base(init)
        {
            INIT();
        }
        /// <summary>
        /// Parsing here always uses the COORDINATE unit class.
        /// </summary>
        void INIT()
        {
            _p = new Property(UNIT_CLASS.COORDINATE, "aaa", PROP_TYPE.DOUBLE);
        }
        /// <summary>
        /// Each blank box gives NaN, and each other box is parsed through _p and narrowed to float.
        /// The box text is left as typed. _raiseev is false throughout, so a nested
        /// txt_ValueChanged does nothing.
        /// </summary>
        protected override void SetUpValue()
        {
            _raiseev = false;
            if (txtX.Text.Trim() == "")
                _value.X = float.NaN;
            else
            {
                _p.Parse(txtX.Text);
                _value.X = (float)_p.ValueHolder.NumVal;
            }
            if (txtY.Text.Trim() == "")
                _value.Y = float.NaN;
            else
            {
                _p.Parse(txtY.Text);
                _value.Y = (float)_p.ValueHolder.NumVal;
            }
            if (txtZ.Text.Trim() == "")
                _value.Z = float.NaN;
            else
            {
                _p.Parse(txtZ.Text);
                _value.Z = (float)_p.ValueHolder.NumVal;
            }
            _raiseev = true;
        }
        protected override void InnerInit(object[] vals)
        {
            // This suppresses ValueChanged while the boxes are filled below, and it is reset to
            // true at both exits.
            _raiseev = false;
            if (vals == null || vals.Length == 0)
            {
                txtX.Text = txtY.Text = txtZ.Text = "";
                _value = Point3.Invalid;
                _raiseev = true;
                return;
            }
            _value = (Point3)vals[0];
            if (vals.Length > 1)
            {
                // Example: (1, 2, 3) and (1, 5, 3) give (1, NaN, 3), so only the Y box is shown
                // empty.
                for (int i = 1; i < vals.Length; i++)
                {
                    Point3 v = (Point3)vals[i];
                    if (v.X != _value.X) _value.X = float.NaN;
                    if (v.Y != _value.Y) _value.Y = float.NaN;
                    if (v.Z != _value.Z) _value.Z = float.NaN;
                }
            }
            if (float.IsNaN(_value.X))
            {
                txtX.Text = "";
            }
            else
            {
                // The text is formatted with Utils.RoundedValue rather than through _p.
                txtX.Text = Utils.RoundedValue(_value.X);
            }
            if (float.IsNaN(_value.Y))
            {
                txtY.Text = "";
            }
            else
            {
                txtY.Text = Utils.RoundedValue(_value.Y);
            }
            if (float.IsNaN(_value.Z))
            {
                txtZ.Text = "";
            }
            else
            {
                txtZ.Text = Utils.RoundedValue(_value.Z);
            }
            _raiseev = true;

        }
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null)
                return null;
            if (!(valueinObj is Point3))
                return null;
            Point3 p = (Point3)valueinObj;
            // Blank components take the target's value and entered components override it.
            // Example: _value (NaN, 4, NaN) on a target at (1, 2, 3) gives (1, 4, 3). Null or
            // another type gives null.
            Point3 pp = _value;
            if (float.IsNaN(_value.X))
                pp.X = p.X;
            if (float.IsNaN(_value.Y))
                pp.Y = p.Y;
            if (float.IsNaN(_value.Z))
                pp.Z = p.Z;
            return pp;
        }

    }
    /// <summary>
    /// This follows the same flow as LabTriadPoint3, for Vector3 values.
    /// </summary>
    public class LabTriadVector3 : LabTriad<Vector3>
    {
        Property _p;

        public LabTriadVector3()
            : base()
        {
            INIT();
        }
        public LabTriadVector3(Vector3 init)
            : base(init)
        {
            INIT();
        }
        void INIT()
        {
            _p = new Property(UNIT_CLASS.COORDINATE, "aaa", PROP_TYPE.DOUBLE);
        }
        /// <summary>
        /// The same rules as in LabTriadPoint3 apply: a blank box gives NaN, and other text is
        /// parsed through _p while _raiseev is false.
        /// </summary>
        protected override void SetUpValue()
        {
            _raiseev = false;
            if (txtX.Text.Trim() == "")
                _value.X = float.NaN;
            else
            {
                _p.Parse(txtX.Text);
                _value.X = (float)_p.ValueHolder.NumVal;
            }
            if (txtY.Text.Trim() == "")
                _value.Y = float.NaN;
            else
            {
                _p.Parse(txtY.Text);
                _value.Y = (float)_p.ValueHolder.NumVal;
            }
            if (txtZ.Text.Trim() == "")
                _value.Z = float.NaN;
            else
            {
                _p.Parse(txtZ.Text);
                _value.Z = (float)_p.ValueHolder.NumVal;
            }
            _raiseev = true;
        }
        protected override void InnerInit(object[] vals)
        {
            _raiseev = false;
            if (vals == null || vals.Length == 0)
            {
                txtX.Text = txtY.Text = txtZ.Text = "";
                _value = Vector3.Invalid;
                _raiseev = true;
                return;
            }
            // Every entry of vals must be a boxed Vector3, because the unboxing casts throw
            // otherwise.
            _value = (Vector3)vals[0];
            if (vals.Length > 1)
            {
                for (int i = 1; i < vals.Length; i++)
                {
                    Vector3 v = (Vector3)vals[i];
                    if (v.X != _value.X) _value.X = float.NaN;
                    if (v.Y != _value.Y) _value.Y = float.NaN;
                    if (v.Z != _value.Z) _value.Z = float.NaN;
                }
            }
            if (float.IsNaN(_value.X))
            {
                txtX.Text = "";
            }
            else
            {
                txtX.Text = Utils.RoundedValue(_value.X);
            }
            if (float.IsNaN(_value.Y))
            {
                txtY.Text = "";
            }
            else
            {
                txtY.Text = Utils.RoundedValue(_value.Y);
            }
            if (float.IsNaN(_value.Z))
            {
                txtZ.Text = "";
            }
            else
            {
                txtZ.Text = Utils.RoundedValue(_value.Z);
            }
            _raiseev = true;
        }

        public override object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null)
                return null;
            if (!(valueinObj is Vector3))
                return null;
            Vector3 p = (Vector3)valueinObj;
            // As in LabTriadPoint3, blank components take the target's own value.
            Vector3 pp = _value;
            if (float.IsNaN(_value.X))
                pp.X = p.X;
            if (float.IsNaN(_value.Y))
                pp.Y = p.Y;
            if (float.IsNaN(_value.Z))
                pp.Z = p.Z;
            return pp;
        }



    }

}
