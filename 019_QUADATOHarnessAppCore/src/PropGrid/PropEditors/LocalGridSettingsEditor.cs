/*
 * Edits an angle value held in a ValueHolder through a drop-down list of the fixed angles offered
 * by LocalGridSpacing. SetValue builds a fresh LocalGridSpacing from the incoming number and fills
 * the list. A user pick updates that object and raises ValueChanged, after which the host calls
 * PrepareValueForSetToObj to copy the angle back into the holder. The _killEvents flag is shared
 * by both paths so that filling the list does not fire a change.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class LocalGridSettingsEditor : ComboBoxStd, IPropertyBarControl
    {
        /// <summary>
        /// Working angle; null until SetValue has received a single ValueHolder.
        /// </summary>
        private LocalGridSpacing _myAngle;
        /// <summary>
        /// Set while the control changes its own selection, so the SelectedIndexChanged handler
        /// ignores those changes.
        /// </summary>
        private bool _killEvents;
        private System.ComponentModel.IContainer components;

        #region IPropertyBarControl Members

        public object PrepareValueForSetToObj(object valueinObj)
        {
            if (valueinObj is ValueHolder)
            {
                ((ValueHolder) valueinObj).NumVal = _myAngle.Angle; 
            };
            return valueinObj;
        }

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            // Only a single ValueHolder is handled; with several values or another value type, the
            // list keeps its previous contents and selection.
            if (vals.Length == 1 && vals[0] is ValueHolder)
            {
                _myAngle = new LocalGridSpacing();
                _myAngle.Angle = (float) ((ValueHolder) vals[0]).NumVal;
                Items.Clear();
                foreach (var n in _myAngle.ANGLES)
                {
                    // An entry of 45 is shown as "45°"; the list order matches ANGLES, so
                    // SelectedIndex indexes that array directly.
                    Items.Add((n).ToString()+"°");
                }
                SelectedIndex = _myAngle.AngleIndex;
            }
            _killEvents = false;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }
        #endregion

        #region Constructor
        public LocalGridSettingsEditor()
        {
            InitializeComponent();

            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion

        private void LocalGridSettingsEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_killEvents && SelectedIndex < _myAngle.ANGLES.GetLength(0))
            {
                _killEvents = true;
                // The selected index maps straight back into ANGLES, the array the list was filled
                // from; only then is ValueChanged raised.
                _myAngle.AngleInDegrees = _myAngle.ANGLES[SelectedIndex];
                if (ValueChanged != null)
                {
                    ValueChanged(this, new EventArgs());
                }
                _killEvents = false;
            }
        }

        protected override void Dispose( bool disposing )
        {
            _myAngle = null;
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LocalGridSettingsEditor
            // 
            this.SelectedIndexChanged += new System.EventHandler(this.LocalGridSettingsEditor_SelectedIndexChanged);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
