// Debug view of a bundle's diameter: the conductors' radii and the bundle radius the chosen algorithm gives.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Algorithms;

namespace QUADATO.Harness.Primitives.DebugControls
{
    /// <summary>
    /// Shows the name of the bundle, its conductors' radii and the bundle radius computed from them with
    /// <see cref="Algorithm"/>, and draws the bundle circle with the conductors' circles beside it to scale.
    /// </summary>
    public class BundleDiamTester : UserControl
    {
        private readonly Label lblInfo = new Label { Dock = DockStyle.Top, Height = 48 };
        private readonly Panel pnlDrawing = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        private float[] _radii;
        private string _occName = string.Empty;
        private BundleDiamAlg _algorithm;

        public BundleDiamTester()
        {
            Controls.Add(pnlDrawing);
            Controls.Add(lblInfo);
            pnlDrawing.Paint += PnlDrawing_Paint;
            pnlDrawing.Resize += (s, e) => pnlDrawing.Invalidate();
            UpdateView();
        }

        public BundleDiamAlg Algorithm
        {
            get { return _algorithm; }
            set { _algorithm = value; UpdateView(); }
        }

        /// <summary>Radii of the bundle's conductors (null or empty: none).</summary>
        public float[] Radii
        {
            get { return _radii; }
            set { _radii = value; UpdateView(); }
        }

        public string OccName
        {
            get { return _occName; }
            set { _occName = value ?? string.Empty; UpdateView(); }
        }

        /// <summary>The bundle radius from the radii (0 with none).</summary>
        public float BundleRadius
        {
            get { return _radii == null ? 0f : BundleDiameter.GetBundleRadius(_algorithm, _radii); }
        }

        private void UpdateView()
        {
            int count = _radii?.Length ?? 0;
            lblInfo.Text = string.Format(CultureInfo.CurrentCulture, "{0}\n{1}: {2} conductors, bundle radius {3:0.###}",
                                         _occName, _algorithm, count, BundleRadius);
            pnlDrawing.Invalidate();
        }

        private void PnlDrawing_Paint(object sender, PaintEventArgs e)
        {
            float bundle = BundleRadius;
            if (_radii == null || _radii.Length == 0 || bundle <= 0)
                return;
            // The bundle circle on the left; the conductors in a row to its right, all to one scale.
            float widthUnits = 2 * bundle + _radii.Sum(r => 2 * r) + 2 * bundle * 0.2f;
            float scale = Math.Min((pnlDrawing.Width - 10) / widthUnits, (pnlDrawing.Height - 10) / (2 * bundle));
            if (scale <= 0)
                return;
            e.Graphics.DrawEllipse(Pens.Black, 5, 5, 2 * bundle * scale, 2 * bundle * scale);
            float x = 5 + (2 * bundle + 2 * bundle * 0.2f) * scale;
            float centerY = 5 + bundle * scale;
            foreach (float r in _radii)
            {
                e.Graphics.DrawEllipse(Pens.Blue, x, centerY - r * scale, 2 * r * scale, 2 * r * scale);
                x += 2 * r * scale;
            }
        }
    }
}
