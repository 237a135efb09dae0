/*
 * Holds behaviour shared by fan special components on a nailboard. Each lifecycle helper takes the
 * component's own base step as a delegate, runs it, and applies the matching FanSupport step in a
 * fixed order around it. The UI setters write one fan setting and then propagate the fan settings
 * from the component's center. GetNewFanSupport builds the initial FanSupport from the nailboard's
 * current display configuration.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.NailBoard
{
    public static class UtilitiesFanSpecialComponent
    {
        /// <summary>
        /// Each delegate has the signature of a base step that a helper below runs before or after
        /// its fan logic.
        /// </summary>
        public delegate void BaseAfterFullLoad();
        public delegate void BaseAfterRenumber(Dictionary<string, string> oldNewIDs);
        public delegate void BaseAnalyzePointRelations(Flex2DDrawingInputs inps);
        public delegate void BaseArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string inCPathId, ArrangeType arrangeType);
        public delegate void BaseCorrectPosition(Point3 correction);

        public delegate bool BaseFindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId);

        public static IFanPoint GetFanInfoUI(IOccFanSpecialComponent specialComponent)
        {
            // The component itself is returned, as IOccFanSpecialComponent converts to IFanPoint.
            return specialComponent;
        }

        public static bool GetFanShowNotesUI(IOccFanSpecialComponent specialComponent)
        {
            return specialComponent.FanSupp.ShowNotes;
        }
        public static void SetFanShowNotesUI(IOccFanSpecialComponent specialComponent, bool value)
        {
            specialComponent.FanSupp.ShowNotes = value;
            // Propagation runs after the write so the new value is the one propagated; the
            // ShowInners and NoteFont setters keep the same order.
            specialComponent.FanSupp.PropageteFanSettings(specialComponent.Center);
        }
        public static bool GetFanShowInnerUI(IOccFanSpecialComponent specialComponent)
        {
            return specialComponent.FanSupp.ShowInners;
        }
        public static void SetFanShowInnersUI(IOccFanSpecialComponent specialComponent, bool value)
        {
            specialComponent.FanSupp.ShowInners = value;
            specialComponent.FanSupp.PropageteFanSettings(specialComponent.Center);
        }

        public static FlexFont GetFanFontUI(IOccFanSpecialComponent specialComponent)
        {
            return specialComponent.FanSupp.NoteFont;
        }
        public static void SetFanFontUI(IOccFanSpecialComponent specialComponent, FlexFont value)
        {
            specialComponent.FanSupp.NoteFont = value;
            specialComponent.FanSupp.PropageteFanSettings(specialComponent.Center);
        }

        public static FanSupport GetNewFanSupport(IOccFanSpecialComponent specialComponent, FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccSpecialComponentBase occSpecialComponent, List<BaseReportEntry> fuseEntries)
        {
            // show notes property is important for a first time, come value is always false which is wrong;
            bool fanBoxSett = nailboard.CurrentDisplayConfiguration.FanPoint.FanIn;           
            bool showSymb = nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place;
            bool showTable = nailboard.CurrentDisplayConfiguration.ConnectorTable.Place;
            bool showPinNotes = nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes;
            bool showInnerPinNotes = nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes;
            return new FanSupport(specialComponent.ID, fanBoxSett, showPinNotes, showInnerPinNotes, showSymb, showTable);
        }

        #region OccFlexFanSpecialComponentBase shared logic

        public static void AnalyzePointRelations(IOccFanSpecialComponent specialComponent, BaseAnalyzePointRelations baseAnalyzePointRelations,
            Flex2DDrawingInputs inps)
        {
            // A component that is not a BaseOccurrence gets no analysis at all, not even the base
            // step.
            if (specialComponent is BaseOccurrence occurrence)
            {
                baseAnalyzePointRelations(inps);
                // Fan-out relations use only the parents that are wires.
                specialComponent.FanSupp.AnalyzeFanOutPointRelations(occurrence.Parents.Where(o => o is OccNWireBase).Cast<OccNWireBase>());
                // Fan-in occurrences are generated before their relations are analyzed; those
                // relations use the fan-in wires the nailboard returns for this occurrence.
                specialComponent.FanSupp.GenerateFanInOccs(specialComponent.Nailboard, specialComponent);
                specialComponent.FanSupp.AnalyzeFanInPointRelations(specialComponent.Nailboard.GetMasterOccs<OccNFanInWire, OccNFanInWire>(occurrence));
            }
        }

        public static void ArrangeRelationPoints(IOccFanSpecialComponent specialComponent, BaseArrangeRelationPoints baseArrangeRelationPoints,
            string senderPointId, float senderAngle, PreferedPlane prefPlane,
            Point3 myPosition, string inCPathId, ArrangeType arrangeType)
        {
            baseArrangeRelationPoints.Invoke(senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);

            // Pin symbols and tables are arranged around the center with the sender angle only
            // after the base arrangement has run.
            specialComponent.FanSupp.ArrangePinSymbolsTables(specialComponent.Center, senderAngle);
        }

        public static void CorrectPossition(IOccFanSpecialComponent specialComponent, BaseCorrectPosition baseCorrectPosition, Point3 correction)
        {
            // Derived objects are shifted first, and only when the component is already arranged;
            // the base correction runs in every case.
            if (specialComponent.DState == DerivationState.Arranged)
            {
                specialComponent.FanSupp.CorrectAllDerivedObjects(specialComponent.Nailboard, specialComponent, correction);
            }
            baseCorrectPosition(correction);
        }

        public static bool FindAllBunchSkeletOccs(IOccFanSpecialComponent specialComponent, BaseFindAllBunchSkeletOccs baseFindAllBunchSkeletOccs, Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
        {
            // Fan bunch objects are added to the same dictionaries only when the base search
            // reports success, and that result is returned as is.
            if (baseFindAllBunchSkeletOccs(occPaths, occParts, senderId, stopId))
            {
                specialComponent.FanSupp.FindAllBunchObjects(occPaths, occParts);
                return true;
            }
            return false;
        }

        #endregion

        public static void AfterFullLoaded(IOccFanSpecialComponent specialComponent, BaseAfterFullLoad baseAfterFullLoad)
        {
            // Settings are propagated and version properties set only after the base load has
            // finished.
            baseAfterFullLoad();
            specialComponent.FanSupp.PropageteFanSettings(specialComponent.Center);
            specialComponent.FanSupp.SetNewVersionProps();
        }

        public static void AfterRenumber(IOccFanSpecialComponent specialComponent, BaseAfterRenumber baseAfterRenumber, Dictionary<string, string> oldNewIDs)
        {
            baseAfterRenumber(oldNewIDs);
            // The same old-to-new ID map is applied to the fan objects after the base step.
            specialComponent.FanSupp.RenumberAllIDs(oldNewIDs);
        }

    }
}
