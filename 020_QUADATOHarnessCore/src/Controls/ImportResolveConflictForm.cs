/*
 * Dialog that asks how to resolve a part conflict during import and reports the choice through
 * ConflictResolution and UseForAll. The caller sets the Enable flags and the part details before
 * the form loads, because OnLoad copies the flags onto the buttons and builds the title and
 * message from the details; changes made after loading do not affect what is shown. A click on any
 * enabled button closes the form with DialogResult.OK.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Controls
{
   public partial class ImportResolveConflictForm : Form
   {
      public ImportResolveConflictForm()
      {
         InitializeComponent();
         // The question icon is painted on the panel rather than added as a control, 20 pixels
         // left of the message label and centred on the label's vertical middle.
         panel1.Paint += (sender, args) =>
         {
            Icon icon = SystemIcons.Question;
            args.Graphics.DrawIcon(icon, lblMessage.Left - icon.Width - 20,
            lblMessage.Top + (lblMessage.Height / 2) - (icon.Height / 2));
         };
      }

      public ConflictResolution ConflictResolution { get; private set; }
      public bool UseForAll => cbUseForAll.Checked;
      /// <summary>
      /// If merge is enabled.
      /// </summary>
      public bool EnableMerge { get; set; }
      /// <summary>
      /// If overwrite is enabled.
      /// </summary>
      public bool EnableOverwrite { get; set; }
      /// <summary>
      /// If keep both is enabled.
      /// </summary>
      public bool EnableKeepBoth { get; set; }
      /// <summary>
      /// If skip is enabled.
      /// </summary>
      public bool EnableSkip { get; set; }

      public string PartName { get; set; }
      public string Erp { get; set; }
      public bool PartExists { get; set; }
      public bool PartNameExists { get; set; }
      public bool ErpExists { get; set; }

      /// <summary>
      /// Shared click handler for all four buttons. A resolution is recorded only when the matching
      /// Enable flag is true; otherwise ConflictResolution keeps its previous value, but the form
      /// still closes with OK.
      /// </summary>
      private void ButtonClicked(object sender, EventArgs e)
      {
         if (EnableMerge && sender.Equals(btnMerge))
         {
            ConflictResolution = ConflictResolution.Merge;
         }
         if (EnableOverwrite && sender.Equals(btnOverwrite))
         {
            ConflictResolution = ConflictResolution.Overwrite;
         }
         if (EnableKeepBoth && sender.Equals(btnKeepBoth))
         {
            ConflictResolution = ConflictResolution.KeepBoth;
         }
         if (EnableSkip && sender.Equals(btnSkip))
         {
            ConflictResolution = ConflictResolution.Skip;
         }

         DialogResult = DialogResult.OK;
         Close();
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         btnMerge.Enabled = EnableMerge;
         btnOverwrite.Enabled = EnableOverwrite;
         btnKeepBoth.Enabled = EnableKeepBoth;
         btnSkip.Enabled = EnableSkip;

         // With a null or empty Erp the format has only two placeholders and the Erp argument is
         // ignored; with Erp "E1" the title is the translated conflict text, then the part name,
         // then ", ERP: E1".
         Text = string.Format(Erp.IsNullOrEmpty() ? "{0}: {1}" : "{0}: {1}, ERP: {2}",
            Singleton<LRS>.Instance["Library", "part_conflict", "part_conflict"], PartName, Erp);
         // The message starts empty and collects one line per existing conflict, each ending in a
         // newline, before the closing resolution prompt.
         lblMessage.Text = "";

         if (PartExists)
         {
            lblMessage.Text += Singleton<LRS>.Instance["Library", "part_already_exists", "part_already_exists"] + Environment.NewLine;
         }
         if (ErpExists)
         {
            lblMessage.Text += Singleton<LRS>.Instance["Library", "erp_already_exists", "erp_already_exists"] + Environment.NewLine;
         }
         if (PartNameExists)
         {
            lblMessage.Text += Singleton<LRS>.Instance["Library", "partname_already_exists", "partname_already_exists"] + Environment.NewLine;
         }
         lblMessage.Text += Singleton<LRS>.Instance["Library", "part_conflict_resolution", "part_conflict_resolution"];
      }
   }
}
