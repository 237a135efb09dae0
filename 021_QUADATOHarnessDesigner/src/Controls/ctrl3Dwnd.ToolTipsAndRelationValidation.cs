/*
 * Builds tooltip text and titles for occurrences in the 3D window, reports occurrences whose
 * relations fail validation, deletes graph occurrences that have nothing rendered, and starts two
 * placement commands. GenereateToolTipText chooses a branch from the runtime type of the
 * occurrence. Each branch fills the text and may rewrite the title passed in by reference, or the
 * occurrence whose icon is shown. The two validators walk the shared _organizer's occurrences and
 * build a message whose {0} placeholder is filled with the final count before it is shown in an
 * info box. The action handlers give _organizer to a new command and run it with the control
 * mapped to that action in _actionControlsDict.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Controls
{
    public partial class ctrl3Dwnd : BaseStudioControl
    {
        /// <summary>
        /// Returns true when text was set. The exceptions are leading parts and plain parts or
        /// subparts, which return true even when text stays null, and inline super pins and dummy
        /// pins, which return true with empty text. Title and occForIcon keep the caller's values
        /// unless a branch replaces them.
        /// </summary>
        protected override bool GenereateToolTipText(ProjectCore.Occurrences.BaseOccurrence sourceOcc, out string text, ref string title,
            ref ProjectCore.Occurrences.BaseOccurrence occForIcon)
        {
            text = null;
            // Special components that are also pins skip this branch and fall through to the
            // OccSpecialComponentBase branch below, which shows their pin count.
            if (sourceOcc is IOccPin && @sourceOcc.ObjectIs<OccSpecialComponentBase>() == false)
            {
                var pinOcc = (IOccPin) sourceOcc;
                if (pinOcc.PinParentPart != null)
                {
                    text = pinOcc.PinParentPart.Name + @" : " + @sourceOcc.Name;
                }
                // For a super pin, the "part : pin" line moves into the title, and the text
                // becomes the number of associated pins.
                var pieceSuperPin = pinOcc as OccSuperPin;
                if (pieceSuperPin != null)
                {
                    text = Common.Singleton<LRS>.Instance["PropGrid", "pgnPinCount", "Pin count"] + ": " + pieceSuperPin.GetAssociatedPins().Count();

                    // Connection pins take their prefix from the master assembly rather than the
                    // parent part.
                    var connectionSuperPin = pinOcc as OccConnectionPin;
                    if (connectionSuperPin != null)
                    {
                        title = connectionSuperPin.GetMasterAssembly().Name + @" : " + @sourceOcc.Name;
                    }
                    else
                    {
                        title = (pinOcc.PinParentPart != null ? pinOcc.PinParentPart.Name + @" : " : "") + @sourceOcc.Name;
                    }
                }

                // This check runs after the text was set, so it overrides the text for these pin
                // kinds while still reporting success.
                if (sourceOcc is OccInLineSuperPin || sourceOcc is OccDummyPin)
                {
                    text = "";
                    return true;
                }

            }
            else if (sourceOcc is OccConnector)
            {
                text = Common.Singleton<LRS>.Instance["PropGrid", "pgnPinCount", "Pin count"] + ": " + ((OccConnector) sourceOcc).Pins.Count();
            }
            else if (sourceOcc is OccSpecialComponentBase)
            {
                text = Common.Singleton<LRS>.Instance["PropGrid", "pgnPinCount", "Pin count"] + ": " + ((OccSpecialComponentBase) sourceOcc).Pins.Count();
            }
            else if (sourceOcc is OccControlPath)
            {
                // Every control path gets its length. The subtypes below then add a cable prefix
                // to the title or append extra lines.
                text = Common.Singleton<LRS>.Instance["Length", "Length"] + ": " + ((OccControlPath) sourceOcc).Length_VH.ValueToString(UNIT_CLASS.LENGTH);

                if (sourceOcc is OccCablesSubpartGraph)
                {
                    // Prefixes the incoming title, so a title "W1" under top cable "C1" becomes
                    // "C1: W1".
                    title = ((OccCablesSubpartGraph) sourceOcc).GetTopCable().Name + @": " + title;
                }
                else if (sourceOcc is OccWire)
                {
                    var wire = sourceOcc as OccWire;

                    var cable = wire.GetTopCable();
                    if (cable != null)
                    {
                        // A wire with no top cable keeps its title unchanged.
                        title = cable.Name + @": " + title;
                    }
                    

                    // Connected pins go on a second line below the length.
                    text = text + Environment.NewLine + @wire.ConnectedPinsUI;
                }

                var occBundle = sourceOcc as OccBundle;
                if (occBundle != null)
                {
                    // Only the first child that is a surface protection is used. Its name wraps
                    // the title, for example protection "P1" on bundle title "B1" gives "P1 [B1]",
                    // and its icon replaces the bundle's.
                    var occ = (from child in occBundle.Children
                               where child is IOccDesignerSurfaceProtection
                               select child).FirstOrDefault();
                    if (occ != null)
                    {
                        var prot = (IOccDesignerSurfaceProtection)occ;
                        title = string.Format("{0} [{1}]", prot.Name, title);
                        occForIcon = prot as BaseOccurrence;
                    }
                }

            }
            else if (sourceOcc is OccFlatCable)
            {
                var cable = sourceOcc as OccFlatCable;
                text = Common.Singleton<LRS>.Instance["Length", "Length"] + @": " + cable.Length_VH.ValueToString(UNIT_CLASS.LENGTH);
            }
            else if (sourceOcc is OccLabel)
            {
                var label = sourceOcc as OccLabel;
                text = label.LabelText;
            }
            else if (sourceOcc is OccTie)
            {
                var tie = sourceOcc as OccTie;
                // Diameters are shown only when the first master path is a control path. Otherwise
                // the tie's own name is the text.
                var topPath = tie.GetMasterPaths().FirstOrDefault() as OccControlPath;
                if (topPath != null)
                {
                    text = Common.Singleton<LRS>.Instance["PropGrid", "pgnOutsideDiameter", "OutsideDiameter"] + ": " + topPath.OutsideDiameter.ValueToString(UNIT_CLASS.LENGTH) + Environment.NewLine +
                           Common.Singleton<LRS>.Instance["PropGrid", "pgnMaxDiameter", "MaxDiameter"] + @": " + tie.MaxDiameter_VH.ValueToString(UNIT_CLASS.LENGTH);
                }
                else
                {
                    text = tie.Name;
                }
            }

                //BEGIN Anzeige Füllungsgrad
            else if (sourceOcc is OccLeadingPart || sourceOcc is OccPointLeadingPart || sourceOcc is OccEndPointLeadingPart)
            {
                // At most one of these three casts is expected to hold a value. The fill ratio
                // comes from the point itself, or for a leading part from its first leading point.
                var lPointOcc = sourceOcc as OccPointLeadingPart;

                var occLead = sourceOcc as OccLeadingPart;
  
                var occLEndLead = sourceOcc as OccEndPointLeadingPart;

                ValueHolder fRatio = null;
                
                if (lPointOcc != null)
                {
                    fRatio = lPointOcc.FillRatio;
                }
                else if (occLead != null)
                {
                    var pointPartOcc = occLead.LeadingPoints.FirstOrDefault();
                    if (pointPartOcc != null)
                    {
                        fRatio = pointPartOcc.FillRatio;
                    }
                }
                if (fRatio != null)
                {
                    text = Common.Singleton<LRS>.Instance["PropGrid", "pgnFillRatio", "Currently Fill"] + ": " + fRatio.ValueToString(UNIT_CLASS.RATIO) + @"%";
                }

                // For end points the text is replaced by the names of the leading paths, joined
                // with ", ".
                if (occLEndLead != null)
                {
                    text = string.Join(@", ", occLEndLead.GetLeadingPaths().Select(p => p.Name));
                }

                // Returns true even when no fill ratio was found and the text is still null.
                return true;
            }

                //END Anzeige Füllungsgrad

            else if (sourceOcc is OccPart || sourceOcc is OccSubPart)
            {
                // Parts and subparts report success with null text and an unchanged title.
                return true;
            }
            else if (sourceOcc is OccControlPoint)
            {
                var topPaths = ((OccControlPoint) sourceOcc).GetTopPath_All().ToArray();
                if (!topPaths.IsNullOrEmpty())
                {
                    // Aggregate throws on an empty sequence, hence the guard above. Names A, B and
                    // C become "A ,B ,C".
                    text = topPaths.Select(p => p.Name).Aggregate((n1, n2) => n1 + @" ," + n2);
                }
            }
            return text != null;
        }
        /// <summary>
        /// Checks every organizer occurrence that implements IRelationValidator. It lists each one
        /// that fails HasValidRelations by its ToString and shows the count in the header, even
        /// when the count is zero.
        /// </summary>
        private void RelationValidator()
        {
            var occWithInvalidRelations = 0;
            var errorString = new System.Text.StringBuilder();
            errorString.Append("Found {0} occurences with Invalid Relations:");
            errorString.Append(System.Environment.NewLine);
            // The header's {0} is left unformatted until all lines are appended, because the count
            // is known only after the loop.
            foreach (var ioccRelationValidator in _organizer.GetOrganizerOccurrencesIs<IRelationValidator, IRelationValidator>())
            {
                if (!ioccRelationValidator.HasValidRelations())
                {
                    occWithInvalidRelations++;
                    errorString.Append(((BaseOccurrence)ioccRelationValidator).ToString());
                    errorString.Append(System.Environment.NewLine);
                }
            }
            FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, string.Format(errorString.ToString(), occWithInvalidRelations));
        }
        /// <summary>
        /// Unlike RelationValidator, this one changes the model. Graph occurrences other than
        /// center planes that have no renderables are removed from the organizer as well as listed.
        /// </summary>
        private void RelationValidatorRenderables()
        {
            var occWithInvalidRelation = 0;
            var errorString = new System.Text.StringBuilder();
            errorString.Append("Found {0} occurences without graphics:");
            errorString.Append(System.Environment.NewLine);
            // The filter needs the organizer's renderable lookup, so an occurrence counts as
            // lacking graphics only when GetRenderables returns an empty collection.
            foreach (var occ in _organizer.GetOrganizerOccurrences().Where(occ => occ.ObjectIs<BaseGraphOccWsp>() && !occ.ObjectIs<OccCenterPlanes>() && _organizer.GetRenderables(occ).Count == 0))
            {
                // Removal happens before the occurrence is appended to the report.
                _organizer.RemoveOccurrence(occ);
                occWithInvalidRelation++;
                errorString.Append(occ.ToString());
                errorString.Append(System.Environment.NewLine);
            }
            FlexMessageBox.ShowText(FlexMessageBox.Type.INFO, string.Format(errorString.ToString(), occWithInvalidRelation));
        }

        private void acPlaceLoop_Execute(object sender, EventArgs e)
        {
            // The loop placement command works on the shared organizer. RunCommand also receives
            // the UI control registered for this action.
            var cmd = new CmdD3DPlaceLoopOnControlPointR(_organizer);

            RunCommand(cmd, _actionControlsDict[this.acPlaceLoop]);
        }

        private void acAddWireTerminalGraph_Execute(object sender, EventArgs e)
        {
            // The wire terminal command also receives the current bookmark list from _bookmarks.
            var cmd = new CmdD3DPlaceWireTerminalGraphR(_organizer, _bookmarks.ItemList);

            RunCommand(cmd, _actionControlsDict[this.acAddWireTerminalGraph]);
        }

        private void actTest_Execute(object sender, EventArgs e)
        {
        }
    }
}
