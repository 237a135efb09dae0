/*
 * Generic two-component property-bar editor and its Point2 version. SetValue passes the incoming
 * values to InnerInit, which fills the boxes. An edit comes back through txt_ValueChanged, which
 * parses the boxes with SetUpValue, raises ValueChanged with the result and records it as the
 * original value. A component that differs across several selected objects is held as NaN and
 * shown empty, and PrepareValueForSetToObj later fills it from each target object.
 */
using System;
using System.ComponentModel;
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
    public abstract class Lab2<T> : CtrlLab2, IPropertyBarControl
    {
        protected T _value;
        public T Value
        {
            // Each read re-parses the boxes, so Value reflects the current text rather than the
            // last committed value; in Lab2Point2 the read also rewrites the box text.
            get
            {
                SetUpValue();
                return _value;
            }
        }

        protected T _orgiVal;

        public Lab2()
        {
        }
        /// <summary>
        /// This runs before a derived constructor body, so a derived InnerInit can find its own
        /// fields still unset; Lab2Point2 handles this by calling INIT when _p is null.
        /// </summary>
        public Lab2(T initVal)
        {
            SetValue(new object[] { initVal }, null);
        }
        protected override void txt_ValueChanged(object sender, EventArgs e)
        {
            SetUpValue();
            if (_raiseev && ValueChanged != null)
                ValueChanged(this, new EventArgs<object>(_value));
            // This is updated even when _raiseev is false, so GetOriginalValue returns the last
            // parsed value.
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
        public bool ReadOnly
        {
            get { return txtX.ReadOnly; }
            set { txtX.ReadOnly = txtY.ReadOnly = value; }
        }

        #endregion

        protected abstract void InnerInit(object[] vals);
        protected abstract void SetUpValue();

        public abstract object PrepareValueForSetToObj(object valueinObj);
    }

    public class Lab2Point2 : Lab2<Point2>
    {
        Property _p;

        public Lab2Point2()
        {
            INIT();
        }
        public Lab2Point2(Point2 init)
            : base(init)
        {
            INIT();
        }

        void INIT()
        {
            if (Utils.IsInDesigner())
                return;
            // In the designer this returns first, and _p is not created.
            _p = new Property(UNIT_CLASS.COORDINATE, "aaa", PROP_TYPE.DOUBLE);
        }

        public void SetupUnitClass(UNIT_CLASS uc)
        {
            _p = new Property(uc, "aaa", PROP_TYPE.DOUBLE);
            // _p is rebuilt, so any number it held is dropped, and its unit becomes the configured
            // default for uc.
            _p.ValueHolder.UNIT = Core.Settings.Settings.GetUnits().GetDefaultUnit(uc);
        }
        protected override void SetUpValue()
        {
            void SetUp(PITextBox txt, ref float component)
            {
                // Blank or whitespace text becomes NaN, which marks "no common value". Other text
                // is parsed in _p's unit, narrowed to float, and written back to the box in _p's
                // display format.
                if (txt.Text.Trim().Length == 0)
                    component = float.NaN;
                else
                {
                    _p.Parse(txt.Text);
                    component = (float)_p.ValueHolder.NumVal;
                    txt.Text = _p.GetDisplayValue();
                }
            }
            SetUp(txtX, ref _value.x);
            SetUp(txtY, ref _value.y);
        }
        protected override void InnerInit(object[] vals)
        {
            // While the boxes are filled, _raiseev is false, so a txt_ValueChanged reached through
            // these Text changes does not raise ValueChanged; both exits set it back to true.
            _raiseev = false;
            if (vals == null || vals.Length == 0)
            {
                txtX.Text = txtY.Text = "";
                _value = Point2.Invalid;
                _raiseev = true;
                return;
            }
            if (_p == null)
                INIT();
            _value = (Point2)vals[0];
            if (vals.Length > 1)
            {
                // Example: (1, 2) and (1, 3) leave _value = (1, NaN), so X shows 1 and Y shows
                // empty.
                for (int i = 1; i < vals.Length; i++)
                {
                    Point2 v = (Point2)vals[i];
                    if (v.x != _value.x) _value.x = float.NaN;
                    if (v.y != _value.y) _value.y = float.NaN;
                }
            }
            if (float.IsNaN(_value.x))
            {
                txtX.Text = "";
            }
            else
            {
                // The number is loaded into _p's value holder so that it is shown through _p's
                // display formatting.
                _p.ValueHolder.SetUp(_value.x, "");
                txtX.Text = _p.GetDisplayValue();
            }
            if (float.IsNaN(_value.y))
            {
                txtY.Text = "";
            }
            else
            {
                _p.ValueHolder.SetUp(_value.y, "");
                txtY.Text = _p.GetDisplayValue();
            }
            _raiseev = true;
        }

        public override object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj == null)
                return null;
            if (!(valueinObj is Point2))
                return null;
            Point2 p = (Point2)valueinObj;
            Point2 pp = _value;
            // Only blank components take the target's own value. Example: _value = (5, NaN)
            // applied to an object at (1, 2) gives (5, 2). Null or a non-Point2 input gives null.
            if (float.IsNaN(_value.x))
                pp.x = p.x;
            if (float.IsNaN(_value.y))
                pp.y = p.y;
            return pp;
        }


    }
    
}
