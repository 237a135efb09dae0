/*
 * Shows one checkbox per kind of harness object, grouped under section headers, and moves the
 * ticked state to and from a CompareObjects value. The constructor builds the designer layout,
 * loads language resources and, outside design mode, replaces every caption with a looked-up
 * translation. UpdateUiFromStruct pushes the flags into the checkboxes, and UpdateStructFromUi
 * reads them back in the same pairing. The checkboxes themselves carry no text, so each one's
 * caption lives on the label placed beside it.
 */
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Tools.DocComparer;


namespace QUADATO.Harness.AppCore.Controls
{
  public partial class CtrlSelectObjectsToCompare : BaseControl
  {

    ///<summary>
    ///Default constructor.
    ///</summary>
    public CtrlSelectObjectsToCompare()
    {
      //Bind this control with the corresponding namespace and LRS file.  
      this._lrsNamespace = "Controls";
      // InitializeComponent must run first because it creates langRes1 and every label written
      // below; loading resources or setting Text before it would touch fields that are still null.
      this.InitializeComponent();
      // Load receives langRes1 only after the designer code has registered each control as
      // translatable on it.
      Singleton<LRS>.Instance.Load(this.langRes1);
      //Translate UI texts when the control is used at runtime.
      if (!this.DesignMode)
      {
        // Each lookup passes the namespace set above, a key made of the class name plus a control
        // name, and a third string; the four section headers use their own label names as keys.
        this.lblGeneralEntities.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.lblGeneralEntities", "#General entities:"];
        this.lblLeadingParts.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.lblLeadingParts", "#Leading parts:"];
        this.lblSurfaceProtections.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.lblSurfaceProtections", "#Surface protections:"];
        this.lblOthers.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.lblOthers", "#Others:"];

        // From here on, the caption goes to the label next to each checkbox, but the key is named
        // after the checkbox: for example, lblHarness reads the key
        // CtrlSelectObjectsToCompare.chkHarness.
        this.lblHarness.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkHarness", "#Wire harnesses"];
        this.lblWire.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkWire", "#Wires"];
        this.lblConnector.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkConnector", "#Connectors"];
        this.lblSplicePoint.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkSplicePoint", "#Splices"];
        this.lblCable.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkCable", "#Cables"];
        this.lblFlatCable.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkFlatCable", "#Ribbon cables"];
        this.lblBundle.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkBundle", "#Bundles"];
        // lblTwist is the only row label whose key uses its own label name instead of the matching
        // checkbox name.
        this.lblTwist.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.lblTwist", "#Twists"];
        this.lblLoom.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLoom", "#Looms"];
        this.lblWrapTape.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkWrapTape", "#Wrap tapes"];
        this.lblSurfaceProtection.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkSurfaceProtection", "#Surface protections"];
        this.lblBraidedSleeve.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkBraidedSleeve", "#Braided sleeves"];
        this.lblFlexTubing.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkFlexTubing", "#Flex tubings"];
        this.lblShrinkTubing.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkShrinkTubing", "#Shrink tubings"];
        this.lblLeadingPart.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLeadingPart", "#Leading parts"];
        this.lblLeadingGrommet.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLeadingGrommet", "#Grommets"];
        this.lblLeadingClip.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLeadingClip", "#Clips"];
        this.lblLoops.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLoops", "Loops"];
        this.lblTiePoint.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkTiePoint", "#Cable ties"];
        this.lblLabelPoint.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkLabelPoint", "#Labels"];
        this.lblControlPoint.Text = Singleton<LRS>.Instance[_lrsNamespace, "CtrlSelectObjectsToCompare.chkControlPoint", "#Control points"];
      }
    }

    /// <summary>
    /// Sets Checked on all 21 checkboxes from the matching flags of objectsToCompare, overwriting
    /// whatever the user had ticked.
    /// </summary>
    public void UpdateUiFromStruct(CompareObjects objectsToCompare)
    {
      this.chkHarness.Checked = objectsToCompare.Harness;
      this.chkLoom.Checked = objectsToCompare.Loom;
      this.chkWrapTape.Checked = objectsToCompare.WrapTape;
      this.chkFlexTubing.Checked = objectsToCompare.FlexTubing;
      this.chkSurfaceProtection.Checked = objectsToCompare.SurfaceProtection;
      this.chkBraidedSleeve.Checked = objectsToCompare.BraidedSleeve;
      this.chkShrinkTubing.Checked = objectsToCompare.ShrinkTubing;
      this.chkBundle.Checked = objectsToCompare.Bundle;
      this.chkTwist.Checked = objectsToCompare.Twist;
      this.chkCable.Checked = objectsToCompare.Cable;
      this.chkFlatCable.Checked = objectsToCompare.FlatCable;
      this.chkWire.Checked = objectsToCompare.Wire;
      this.chkControlPoint.Checked = objectsToCompare.ControlPoint;
      // The splice checkbox is tied to SpecialComponentBase, not to a flag named after splices;
      // UpdateStructFromUi uses the same pairing.
      this.chkSplicePoint.Checked = objectsToCompare.SpecialComponentBase;
      this.chkTiePoint.Checked = objectsToCompare.TiePoint;
      this.chkLabelPoint.Checked = objectsToCompare.LabelPoint;
      this.chkLeadingPart.Checked = objectsToCompare.LeadingPart;
      this.chkLeadingGrommet.Checked = objectsToCompare.LeadingGrommet;
      this.chkLeadingClip.Checked = objectsToCompare.LeadingClip;
      this.chkConnector.Checked = objectsToCompare.Connector;
      // The single Loop flag drives the checkbox named chkLoops.
      this.chkLoops.Checked = objectsToCompare.Loop;
    }

    /// <summary>
    /// Mirrors UpdateUiFromStruct with the same 21 pairs, assigning each flag on objectsToCompare
    /// from its checkbox. A checkbox added to one method must also be added to the other, or its
    /// state will not make the round trip.
    /// </summary>
    public void UpdateStructFromUi(CompareObjects objectsToCompare)
    {
      objectsToCompare.Harness = this.chkHarness.Checked;
      objectsToCompare.Loom = this.chkLoom.Checked;
      objectsToCompare.WrapTape = this.chkWrapTape.Checked;
      objectsToCompare.FlexTubing = this.chkFlexTubing.Checked;
      objectsToCompare.SurfaceProtection = this.chkSurfaceProtection.Checked;
      objectsToCompare.BraidedSleeve = this.chkBraidedSleeve.Checked;
      objectsToCompare.ShrinkTubing = this.chkShrinkTubing.Checked;
      objectsToCompare.Bundle = this.chkBundle.Checked;
      objectsToCompare.Twist = this.chkTwist.Checked;
      objectsToCompare.Cable = this.chkCable.Checked;
      objectsToCompare.FlatCable = this.chkFlatCable.Checked;
      objectsToCompare.Wire = this.chkWire.Checked;
      objectsToCompare.ControlPoint = this.chkControlPoint.Checked;
      // Keeps the splice-to-SpecialComponentBase pairing symmetric with the read in
      // UpdateUiFromStruct.
      objectsToCompare.SpecialComponentBase = this.chkSplicePoint.Checked;
      objectsToCompare.TiePoint = this.chkTiePoint.Checked;
      objectsToCompare.LabelPoint = this.chkLabelPoint.Checked;
      objectsToCompare.LeadingPart = this.chkLeadingPart.Checked;
      objectsToCompare.LeadingGrommet = this.chkLeadingGrommet.Checked;
      objectsToCompare.LeadingClip = this.chkLeadingClip.Checked;
      objectsToCompare.Connector = this.chkConnector.Checked;
      objectsToCompare.Loop = this.chkLoops.Checked;
    }

  }
}
