/*
 * Edits the transparency of the selected occurrence parts with a slider scaled 0–100, and reports
 * edits through ValueChanged only after the slider has rested. SetValue loads the shared
 * transparency and remembers it as the last reported position. Each slider move restarts a 300 ms
 * timer. The tick raises ValueChanged only when the position differs from that remembered value,
 * then stores the new position.
 */
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using ND = DevComponents.DotNetBar;
using System;
using HA = QUADATO.Harness.Actuator;
using System.Linq;
using System.Collections.Generic;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public partial class ctrlColorSlider : System.Windows.Forms.UserControl, IPropertyBarControlCMD
    {
        public ctrlColorSlider()
        {
            InitializeComponent();
        }

        private List<String> _occIDs = new List<String>();
        private int _origTransp;
        private float? _origVal;
        private FlexBaseOrganizer _org;
        private bool _raiseev = true;

        public event EventHandler ValueChanged;

        #region IPropertyBarControlCMD Members

        public void SetValue(object[] vals, object[] senders)
        {
            // This sentinel stays when no part is selected, so any slider position then counts as
            // a change.
            _origTransp = int.MinValue;

            // Senders that are not OccPartBase are dropped, so the ID list and the organizer come
            // only from parts.
            var sndrs = senders.OfType<OccPartBase>().ToArray();
            _occIDs = sndrs.Select(occ => occ.ID).ToList();
            _raiseev = false;
            if (_occIDs == null || _occIDs.Count == 0)
            {
                _org = null;
                _origVal = null;
            }
            else
            {
                _org = sndrs.First().ParentOrganizer;
                // vals holds boxed floats, and the first one is the candidate common value; for
                // example, 0.35 puts the slider at 35.
                _origVal = (float)vals.First();
                // If the parts have differing transparencies, the common value is cleared and the
                // slider shows 0.
                if (_occIDs.Count > 1 && sndrs.Skip(1).Any(p => p.Transparency != _origVal))
                    _origVal = null;
                // The slider and the remembered position are set together, so the timer tick this
                // assignment triggers sees no difference and raises nothing.
                this.slider.Value =
                    _origTransp = (int)((_origVal ?? 0) * 100);
            }
            _raiseev = true;
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { slider.Enabled = !value; }
        }
        #endregion

        /// <summary>
        /// This is where the debounce ends: it fires once, 300 ms after the last slider move.
        /// </summary>
        private void tmrValueChanged_Tick(object sender, EventArgs e)
        {
            tmrValueChanged.Stop();
            if (ValueChanged != null && _raiseev &&
                 _origTransp != slider.Value)
            {
                ValueChanged(this, new EventArgs());
            }
            _origTransp = slider.Value;
        }

        /// <summary>
        /// Restarting the timer on every move collapses a whole drag into a single tick.
        /// </summary>
        private void slider_ValueChanged(object sender, EventArgs e)
        {
            tmrValueChanged.Stop();
            tmrValueChanged.Start();
        }

        #region Designer code

        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.SliderStd slider;
        private System.Windows.Forms.Timer tmrValueChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            _occIDs = null;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            slider = new QUADATO.Harness.Primitives.StdControls.SliderStd();
            tmrValueChanged = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // slider
            // 
            slider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            slider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            slider.BackgroundStyle.CornerType = ND.eCornerType.Square;
            slider.FocusCuesEnabled = false;
            slider.LabelVisible = false;
            slider.LabelWidth = 10;
            slider.Location = new System.Drawing.Point(3, 3);
            slider.Name = "slider";
            slider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            slider.Size = new System.Drawing.Size(243, 23);
            slider.Step = 10;
            slider.Style = ND.eDotNetBarStyle.StyleManagerControlled;
            slider.TabIndex = 0;
            slider.Value = 0;
            slider.ValueChanged += new EventHandler(slider_ValueChanged);
            // 
            // tmrValueChanged
            // 
            tmrValueChanged.Interval = 300;
            tmrValueChanged.Tick += new EventHandler(tmrValueChanged_Tick);
            // 
            // ctrlColorSlider
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(slider);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            Name = "ctrlColorSlider";
            RightToLeft = System.Windows.Forms.RightToLeft.No;
            Size = new System.Drawing.Size(246, 29);
            ResumeLayout(false);
        }
        #endregion
    }
}
