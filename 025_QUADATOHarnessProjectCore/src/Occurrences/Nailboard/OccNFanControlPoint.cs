/*
 * Models a nailboard control point that fans wires out or in, with all fan-specific state and work
 * held by one FanSupport object. Each non-default constructor runs the base constructor and then
 * Init, which builds that FanSupport from the nailboard's current display configuration. Most
 * occurrence overrides run the base behaviour first and then forward to FanSupport. UpdatePosition
 * and CorrectPosition instead call FanSupport before the base. ApplyDisplayConfiguration copies
 * fan style values and rebuilds pins only when span or fan-in mode changed, while the UI setters
 * re-propagate settings from Center after every change.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_fancp")]
    public class OccNFanControlPoint : OccNControlPoint, IFanPoint
    {
        #region Fields

        /// <summary>
        /// The parameterless constructor does not call Init, so this field is then set only through
        /// the FanSupp setter or by whatever fills serialized members.
        /// </summary>
        [SerializedAttribute("fansup")]
        FanSupport _fanSupp;

        #endregion Fields

        #region Properties - UI

        /// <summary>
        /// Returns the point itself, so the fan editor works on this object's IFanPoint members.
        /// </summary>
        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor", Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
        public IFanPoint FanInfoUI
        {
            get { return this; }
            // Assigned values are discarded; edits take effect only through the object the getter
            // returned.
            set { return; }
        }

        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FanFontUI
        {
            get { return _fanSupp.NoteFont; }
            set
            {
                _fanSupp.NoteFont = value;
                // Propagating from Center after each change makes derived pin notes reflect the
                // new font at once; the two bool setters below follow the same pattern.
                _fanSupp.PropageteFanSettings(Center);
            }
        }

        public bool FanShowNotesUI
        {
            get { return _fanSupp.ShowNotes; }
            set
            {
                _fanSupp.ShowNotes = value;
                _fanSupp.PropageteFanSettings(Center);
            }
        }

        public bool FanShowInnersUI
        {
            get { return _fanSupp.ShowInners; }
            set
            {
                _fanSupp.ShowInners = value;
                _fanSupp.PropageteFanSettings(Center);
            }
        }

        #endregion Properties - UI

        #region Constructors

        public OccNFanControlPoint()
        { }

        /// <summary>
        /// Every constructor passes the configuration's PinNotes and InnerPinNotes flags to Init,
        /// so a new point starts with the current style's note visibility.
        /// </summary>
        public OccNFanControlPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccEndPoint occEndPoint) : base(nailboard, occEndPoint)
        {
            Init(nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes, nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes);
        }

        public OccNFanControlPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccSharedPoint occSharedPoint)
            : base(nailboard, occSharedPoint)
        {
            Init(nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes, nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes);
        }

        public OccNFanControlPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccNCableForkElement occCableElm, OccMultiLayerEndPoint occMultiPoint)
            : base(nailboard, occCableElm, occMultiPoint)
        {
            Init(nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes, nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes);
        }

        public OccNFanControlPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccNCableForkElement occCableElm, 
            OccSuperPin occSuperPin, bool topPt)
            : base(nailboard, occCableElm, occSuperPin, topPt)
        {
            Init(nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes, nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes);
        }

        /// <summary>
        /// The ID joins the cable ID and superPinId with an underscore: cable "C1" and pin "S2"
        /// give "C1_S2". The name is a localized label followed by the cable name.
        /// </summary>
        public OccNFanControlPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccCable occCable, string superPinId)
            : base(nailboard, occCable.ID + "_" + superPinId, Singleton<LRS>.Instance["Studio", "OccNFanControlPoint", "OccNFanControlPoint"] + ": " + occCable.Name)
        {
            Init(nailboard.CurrentDisplayConfiguration.FanPoint.PinNotes, nailboard.CurrentDisplayConfiguration.FanPoint.InnerPinNotes);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Reads Nailboard, so it relies on the base constructor having stored the nailboard first;
        /// fan-in mode and connector symbol/table placement come straight from the current
        /// configuration.
        /// </summary>
        private void Init(bool showPinNotes, bool showPinInners)
        {
            Boolean fanInMode = Nailboard.CurrentDisplayConfiguration.FanPoint.FanIn;
            Boolean connectorSymbolIncluded = Nailboard.CurrentDisplayConfiguration.ConnectorSymbol.Place;
            Boolean connectorTableIncluded = Nailboard.CurrentDisplayConfiguration.ConnectorTable.Place;

            _fanSupp = new FanSupport(this._ID, fanInMode, showPinNotes, showPinInners, connectorSymbolIncluded, connectorTableIncluded);
        }

        #endregion Methods


        #region Occurrence methods

        public override void UpdatePosition(string senderId, string anchorId, Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
        {
            // Fan pins are updated before the base moves the point and its related occurrences.
            FanSupp.FanPinsUpdate(this);
            base.UpdatePosition(senderId, anchorId, oldOccsW);
        }

        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
        {
            base.UpdateMeByOcc(occ, data);
            // The cast yields null when occ is not a fan control point.
            CreateSymbolAndTableByOcc(data.NewOccs, data.OldOccsList, occ as OccNFanControlPoint, data.NailInps, data.RemovedOldOccs, this.FanSupport);

        }

        public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
        {
            base.AnalyzePointRelations(inps);
            // Fan-out relations come from master wires first; fan-in occurrences must be generated
            // before the next call, because it queries the nailboard for OccNFanInWire masters.
            _fanSupp.AnalyzeFanOutPointRelations(this.Nailboard.GetMasterOccsIs<OccNWireBase, OccNWireBase>(this));

            _fanSupp.GenerateFanInOccs(this.Nailboard, this);
            _fanSupp.AnalyzeFanInPointRelations(this.Nailboard.GetMasterOccs<OccNFanInWire, OccNFanInWire>(this));

        }

        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane,
            Point3 myPosition, string inCPathId, ArrangeType arrangeType)
        {
            base.ArrangeRelationPoints(senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
            // With no sender given, the first related point on the path stands in, so pin symbols
            // and tables are arranged only when some related point exists; the passed senderAngle
            // is used unchanged.
            if (senderPointId == null) senderPointId = GetFirstRelatedPoint(inCPathId);
            if (senderPointId != null)
            {
                _fanSupp.ArrangePinSymbolsTables(this.Center, senderAngle);
            }
        }

        public override void CorrectPosition(Point3 correction)
        {
            // Derived pins, symbols and tables are corrected only after they have been arranged;
            // before that there is nothing positioned to shift.
            if (_initDState == DerivationState.Arranged)
            {
                _fanSupp.CorrectAllDerivedObjects(this.Nailboard, this, correction);
            }
            base.CorrectPosition(correction);
        }

        public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
        {
            // Fan objects join the bunch only when the base search succeeded, and the result
            // mirrors the base result.
            if (base.FindAllBunchSkeletOccs(occPaths, occParts, senderId, stopId))
            {
                _fanSupp.FindAllBunchObjects(occPaths, occParts);
                return true;
            }
            return false;
        }

        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // After loading, settings are pushed out from Center before SetNewVersionProps runs.
            _fanSupp.PropageteFanSettings(Center);
            _fanSupp.SetNewVersionProps();
        }

        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            base.AfterRenumber(oldNewIDs);
            // FanSupport remaps its own stored IDs using the same old-to-new map the base used.
            _fanSupp.RenumberAllIDs(oldNewIDs);
        }

        #endregion Occurrence methods

        #region IFanPoint
        /// <summary>
        /// Yields the direction from the previous point's center to this center; without a previous
        /// point the result stays Vector3.Invalid.
        /// </summary>
        public Vector3 GetFanPointAngle()
        {
            var res = new Vector3(Vector3.Invalid);
            var prevPoint = GetPrevPointFromEnd();
            if (prevPoint != null)
                res = new Vector3(prevPoint.Center, this.Center);
            return res;
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            NailboardDisplayConfiguration dConf = style.AsNailboardDisplayConfiguration;

            // The size is cloned so the point does not share the configuration's object.
            Size_VH = dConf.FanPoint.Size.Clone();
            FanSupp.AlignText = dConf.FanPoint.AlignText;
            FanSupp.ShowUnits = dConf.FanPoint.ShowUnits;
            FanSupp.NoteType = dConf.FanPoint.NoteType;
            FanSupp.InnerNoteType = dConf.FanPoint.InnerNoteType;

            FanSupp.InnerNotePrefix = dConf.FanPoint.InnerNotePrefix;
            // ShowInners is set again below through FanShowInnersUI, whose setter also propagates
            // settings.
            FanSupp.ShowInners = dConf.FanPoint.InnerPinNotes;

            FanSupp.VAlign = dConf.FanPoint.VAlign;
            FanSupp.VAlignOffset = dConf.FanPoint.VAlignOffset;
            // These UI setters each propagate settings from Center, so propagation runs several
            // times during one apply.
            this.FanShowNotesUI = dConf.FanPoint.PinNotes;
            this.FanShowInnersUI = dConf.FanPoint.InnerPinNotes;

            // Pins are rearranged only when the span's numeric value differs, avoiding relayout
            // when the style leaves the span unchanged.
            if (!FanSupp.SpanVH.NumVal.Equals(dConf.FanPoint.Span.NumVal))
            {
                FanSupp.SpanVH = dConf.FanPoint.Span.Clone();
                FanSupp.FanPinsRearrange(this);
            }

            // Pins are regenerated only on a real switch between fan-in and fan-out.
            if (FanSupp.FanInMode != dConf.FanPoint.FanIn)
            {
                FanSupp.FanInMode = dConf.FanPoint.FanIn;
                FanSupp.FanPins(this);
            }

            // Terminal visibility is reapplied on every apply: hidden in fan-in mode, shown
            // otherwise.
            if (dConf.FanPoint.FanIn)
            {
                FanSupp.HideWireTerminals();
            }
            else
            {
                FanSupp.ShowWireTerminals();
            }

            // A new font is built from the configuration's fields; assigning it through FanFontUI
            // propagates, and the explicit call below propagates once more before
            // SetNewVersionProps.
            FlexFont f = new FlexFont(dConf.FanPoint.Font.FamilyName, dConf.FanPoint.Font.Size,
                                        dConf.FanPoint.Font.Bold, dConf.FanPoint.Font.Italic,
                                        dConf.FanPoint.Font.Underlined);

            this.FanFontUI = f;
            FanSupp.PropageteFanSettings(Center);
            FanSupp.SetNewVersionProps();
        }

        /// <summary>
        /// The fan point's own style item supplies the line style used by the base class.
        /// </summary>
        protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
        {
            return dConf.FanPoint;
        }
        #endregion

        #region IFanPoint members
        public FanSupport FanSupp
        {
            get { return _fanSupp; }
            set { _fanSupp = value; }
        }

        /// <summary>
        /// Exposes the same FanSupport instance through its interface type.
        /// </summary>
        public IFanSupport FanSupport => FanSupp;

        #endregion
    }
}
