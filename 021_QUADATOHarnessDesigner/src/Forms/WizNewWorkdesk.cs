/*
 * Workdesk variant of the new-document wizard: it supplies the second header image, the "hxd"
 * document extension and the "hxwdt" template filter, and translates the window and page captions
 * with workdesk texts.
 */
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Forms
{
    public class WizNewWorkdesk : WizNewDesigner
    {
        /// <summary>
        /// Index 1 relies on the image list order, where the second entry is keyed
        /// "48_AddNewWorkdesk.ico".
        /// </summary>
        protected override Image Image => ImageList.Images[1];
        protected override FlexDocType Type => FlexDocType.Workdesk;
        protected override string FileExtensions => "hxd";
        protected override string LrsKeyTemplateFilter => "HXWDT_Filter";
        protected override string FileTemplateExtensions => "hxwdt";

        public WizNewWorkdesk(string location, FlexDesigner designer)
            : base(location, designer)
        {
        }

        protected override void TranslateControls()
        {
            // Each lookup takes a namespace, a key and an English fallback; this runs from the
            // base constructor.
            Text = LRS.Instance["Designer", "WizNewWorkdesk", "New workdesk"];
            wzpName.PageTitle = LRS.Instance["Designer", "WizNewWorkdesk_wzpName_PageTitle", "Workdesk name"];
            wzpName.PageDescription = LRS.Instance["Designer", "WizNewWorkdesk_wzpName_PageDescription", "Enter the name"];
            wzpTemplate.PageTitle = LRS.Instance["Designer", "WizNewWorkdesk_wzpTemplate_PageTitle", "Workdesk template"];
            wzpTemplate.PageDescription = LRS.Instance["Designer", "WizNewWorkdesk_wzpTemplate_PageDescription", "Select a template"];
        }
    }
}
