/*
 * A bordered panel of three labels that shows the end point, node and electrical pin of a path
 * ending info. A click or mouse move on a label is forwarded to delegates that the host supplies.
 * Bind stores each occurrence in its label's Tag, and the click and hover handlers read it back
 * from there. Icons come from RequestImageDelegate, so it must be set before Bind for them to
 * appear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.AppCore.FormsDebug
{
    public partial class EndingInfoView : UserControl
    {
        public EndingInfoView()
        {
            InitializeComponent();
        }

        public Action<IOccurrence> RequestSelectDelegate { get; set; }
        public Action<IOccurrence> RequestHighlightDelegate { get; set; }
        public Func<IOccurrence, Image> RequestImageDelegate { get; set; }

        public void Bind(ControlPathEndingInfo model)
        {
            // A null model leaves the labels showing whatever was bound before.
            if (model == null)
                return;

            BindOccToLabel(model.EndPoint, lblEndPoint);

            // Only oriented infos carry a node and only conductive infos carry a pin. For other
            // types those labels get null and are hidden.
            var oriented = model as OrientedPathEndingInfo;

            BindOccToLabel(oriented != null ? oriented.Node : null, lblNode);

            var conductive = model as ConductivePathEndingInfo;

            BindOccToLabel(conductive != null ? conductive.ElectricalPin : null, lblPin);
        }

        void BindOccToLabel(IOccurrence occ, Label lblControl)
        {
            // The leading spaces leave room for the image drawn at the label's left edge.
            lblControl.Text = "      {0}".FormatMe(occ != null ? occ.NameWithParent : "[None]");
            lblControl.Image = GetImage(occ);
            // The click and hover handlers find the occurrence through this Tag.
            lblControl.Tag = occ;
            lblControl.Visible = occ != null;
        }

        Image GetImage(IOccurrence occ)
        {
            // The image delegate is optional. When set, it is also called with a null occurrence.
            if (RequestImageDelegate == null)
                return null;

            return RequestImageDelegate.Invoke(occ);
        }

        private void label_Click(object sender, EventArgs e)
        {
            var lbl = sender as Label;
            if (lbl == null || RequestSelectDelegate == null)
                return;

            var occ = lbl.Tag as IOccurrence;
            if (occ == null)
                return;

            RequestSelectDelegate.Invoke(occ);
        }

        /// <summary>
        /// This is wired to MouseMove, so it fires again with each pointer move over a label, not
        /// once on entry.
        /// </summary>
        private void label_Hover(object sender, EventArgs e)
        {
            var lbl = sender as Label;
            if (lbl == null || RequestHighlightDelegate == null)
                return;

            var occ = lbl.Tag as IOccurrence;
            if (occ == null)
                return;

            RequestHighlightDelegate.Invoke(occ);
        }
    }
}
