/*
 * Workspace variant of the new-document wizard: it supplies the first header image, the "hxw"
 * document extension and the "hxwst" template filter, and translates the window and page captions
 * with workspace texts.
 */
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Designer.Forms
{
    public class WizNewWorkspace : WizNewDesigner
    {
        /// <summary>
        /// Index 0 relies on the image list order, where the first entry is keyed
        /// "48_AddNewWorkspace.ico".
        /// </summary>
        protected override Image Image => ImageList.Images[0];
        protected override FlexDocType Type => FlexDocType.Workspace;
        protected override string FileExtensions => "hxw";
        protected override string FileTemplateExtensions => "hxwst";
        protected override string LrsKeyTemplateFilter => "HXWST_Filter";

        public WizNewWorkspace(string location, FlexDesigner designer)
            : base(location, designer)
        {
        }

        protected override void TranslateControls()
        {
            // Called from the base constructor; each lookup falls back to the English text when
            // the key is missing.
            Text = LRS.Instance["Designer", "WizNewWorkspace", "New workspace"];
            wzpName.PageTitle = LRS.Instance["Designer", "WizNewWorkspace_wzpName_PageTitle", "Workspace name"];
            wzpName.PageDescription = LRS.Instance["Designer", "WizNewWorkspace_wzpName_PageDescription", "Enter the name"];
            wzpTemplate.PageTitle = LRS.Instance["Designer", "WizNewWorkspace_wzpTemplate_PageTitle", "Workspace template"];
            wzpTemplate.PageDescription = LRS.Instance["Designer", "WizNewWorkspace_wzpTemplate_PageDescription", "Select a template"];
        }
    }
}
