/*
 * Represents a cable on the nailboard, built from either an OccCable or an OccCableAH. Both
 * constructors copy library identity, options, class, supplier and color from the source. Library
 * data is reached through GetLibEntity: the outside diameter is read on every access, while
 * sub-entities are loaded on first request and cached by library ID. InsertFanPoint replaces one
 * end of the cable path with a fan point and shortens the end segment by the strip length. It then
 * links the fan point and forwards the same insertion to each wire child. The cable serves as its
 * own BOM annotation master and parent, keyed by library ID, version and supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_cable")]
    public class OccNCable : OccNChannel, IDrawingLibraryPart, IOccRapidPrototypeable
    {
        #region Serialized Fields
        [SerializedAttribute("elclass")]
        protected string _elClass;
        /// <summary>
        /// Cache of library sub-entities by ID. It stays null until the first GetLibEntitySubEntity
        /// call fills it, and it is not serialized.
        /// </summary>
        [NonSerializedAttribute()]
        private Dictionary<string, CableEntity> _libSubEntities;
        /// <summary>
        /// Stored under the key "pinCountNr". It is -1 when no cable was given. It is set only by
        /// the OccCable constructor, so the other constructors leave it at 0.
        /// </summary>
        [SerializedAttribute("pinCountNr")]
        protected int _wireCountNr;
        #endregion

        #region Properties
        [Editable(
            Name = "pgnOutsideDiameter",
            Description = "pgdOutsideDiameter",
            Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH,
            ReadOnly = true)]
        public override ValueHolder OutsideDiameter_VH
        {
            get
            {
                var libEnt = GetLibEntity() as Cable;
                // Returns ValueHolder.Invalid when the library entity is missing or is not a
                // Cable.
                return libEnt?.OutsideDiameter.ValueHolder ?? ValueHolder.Invalid;
            }
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
        #endregion

        /// <summary>
        /// Gets the special properties that are read-only for requesting applications.
        /// </summary>
        /// <value>The class of the electrical.</value>
        [Editable(
            Name = "pgnClass",
            Description = "pgdClass",
            Category = "pgcAdvanced",
            ReadOnly = true)]
        public string ElClassUI
        {
            // The setter ignores its value; the class is fixed by the constructors.
            get { return _elClass; }
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        #region Constructors
        public OccNCable()
            : base()
        {
            _elClass = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNCable"/> class.
        /// </summary>
        /// <param name="nailboard">The nailboard.</param>
        /// <param name="occCable">The occ function.</param>
        /// <param name="inputs">Drawing inputs</param>
        public OccNCable(FlexNailboard nailboard, OccCable occCable, Flex2DDrawingInputs inputs)
            : base(nailboard, occCable)
        {
            _libID = occCable.LibID;
            _libVersion = occCable.LibVersion;
            // Copied into a new list, so the cable's options are a separate list object from the
            // designer's.
            _elOptions = new List<string>(occCable.ElOptions.ElOptionsIds);
            _elClass = occCable.ElClass;
            _supplierID = occCable.SupplierID;
            _initColor = occCable.Color.Major;
            _type = OCC_TYPE.nCABLE;
            // Counted from the designer cable's wires at construction time, not kept in step
            // afterwards.
            _wireCountNr = GetRapidWireCountNr(occCable);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccNCable"/> class.
        /// </summary>
        /// <param name="nailboard">The nailboard.</param>
        /// <param name="occCableAH">The occ function.</param>
        /// <param name="inputs">Drawing inputs</param>
        public OccNCable(FlexNailboard nailboard, OccCableAH occCableAH, Flex2DDrawingInputs inputs)
            : base(nailboard, occCableAH)
        {
            _libID = occCableAH.LibID;
            _libVersion = occCableAH.LibVersion;
            _elOptions = new List<string>(occCableAH.ElOptions.ElOptionsIds);
            _elClass = occCableAH.ElClass;
            _supplierID = occCableAH.SupplierID;
            // The color is read from the configuration once, here: when the cable color flag is
            // off, the cable starts with FlexColor.Invalid instead of its major color. Unlike the
            // OccCable constructor, this one does not set the wire count.
            _initColor = nailboard.CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables
                ? occCableAH.Color.Major
                : FlexColor.Invalid;
            _type = OCC_TYPE.nCABLE;
        }
        #endregion

        #region OccNChannel Overrides    
        public override bool ShowProperty(string name)
        {
            // Library properties selected by IsMyLibraryProperty are forced visible before the
            // base class is asked.
            if (IsMyLibraryProperty(name, true, false))
                return true;
            return base.ShowProperty(name);
        }


        protected override R2DChannel CreateNewRndr(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register)
        {
            // The fill pattern is not passed on; the cable renderable gets only the segments,
            // hatch config and register flag.
            return new R2DCable(segmentInfos, segHatchCfg, register);
        }
        #endregion

        #region OccNWireBase overrides
        /// <summary>
        /// Gets the Hookup default position from the renderable.
        /// </summary>
        /// <returns>Point3 representing the hookup default position.</returns>
        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the renderable's center hookup point when the renderable is an R2DChannel, and
            // falls back to the base position otherwise.
            return GetRenderable() is R2DChannel r ? r.GetOptimalHookUpPoint(HookUpOption.Center) : base.GetHookUpDefaultPosition();
        }
        #endregion

        #region OccNControlPath overrides
        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            // The cable itself acts as the BOM annotation master, matching GetLibKey and
            // GetBOMAnnParentOccs below.
            return this;
        }
        #endregion

        #region OccNElement Overrides
        /// <summary>
        /// Applies the display configuration.
        /// </summary>
        /// <param name="style">The style.</param>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            SetStyleChannel(style.AsNailboardDisplayConfiguration.Cable);
        }
        #endregion

        #region Private methods
        int GetRapidWireCountNr(OccCable cable)
        {
            // Returns -1 for a null cable, so "no cable" stays distinct from a cable with zero
            // wires.
            return cable?.GetWires().Count ?? -1;
        }

        public void InsertFanPoint(string superpinId, OccNFanControlPoint occFanPt, float stripLen)
        {
            var harness = GetHarness();
            // The fan point goes to the start when the first point ID equals superpinId; otherwise
            // it is always put at the end. For example, with 4 points and 3 lengths, the end case
            // uses point index 3 and length index 2.
            bool toStart = _myPts[0] == superpinId;
            int siPtA = toStart ? 0 : _myPts.Count - 1;
            int siLngA = toStart ? 0 : _myLngs.Count - 1;
            // Clamps the strip so it never exceeds the segment: with a length of 10 and a strip of
            // 12, the strip becomes 9.9, leaving 0.1, and a warning is logged. A strip equal to
            // the length is allowed and leaves 0.
            if (_myLngs[siLngA] - stripLen < 0)
            {
                stripLen = _myLngs[siLngA] * .99f;
                Log.Warn("Error stripLn>myLng: LayerName: {0}, LayerID: {1}, FanPtID: {2}", _name, _ID, occFanPt.ID);
            }
            _myPts[siPtA] = occFanPt.ID;
            _myLngs[siLngA] -= stripLen;
            // Distances share the length index, so both lists are shortened by the same clamped
            // amount.
            _myDsts[siLngA] -= stripLen;

            Nailboard.AddOccOccRelation(this, occFanPt, RelationType.LinkedCablePiece, 0, new List<RelationAction>(), false);
            // The derivation root relation is added only when a harness is found.
            if (harness != null)
                Nailboard.AddDrawingDerivationRootRelation(harness, occFanPt);

            foreach (var chWire in Children.OfType<OccNWireBase>())
            {
                // Each wire child receives the clamped strip length, so it is shortened by the
                // same amount as the cable.
                chWire.InsertFanPoint(superpinId, occFanPt, stripLen);
            }
        }


        public CableEntity GetLibEntitySubEntity(string libId)
        {
            if (_libSubEntities == null)
            {
                LoadLibSubEntities();
            }
            // TryGetValue leaves cableEnt null when the ID is not among the sub-entities, so
            // callers get null for unknown IDs.
            _libSubEntities.TryGetValue(libId, out CableEntity cableEnt);
            return cableEnt;
        }
        void LoadLibSubEntities()
        {
            var myLibEnt = GetLibEntity() as Cable;
            // Runs once per instance, on the first lookup, because the cache is null only until
            // this assignment.
            _libSubEntities = CableEntUtilities.GetCableSubEntities(myLibEnt);
        }

        public string GetLibKey()
        {
            // Joins the three values with '#', for example library ID A, version 3 and supplier S
            // give "A#3#S".
            return $"{_libID}#{_libVersion}#{_supplierID}";
        }

        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            // Returns a new single-element list holding only this cable.
            return new List<IDrawingGraphicalOccurrence> { this };
        }
        #endregion
    }
}
