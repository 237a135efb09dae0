using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing {
    /// <summary>
    /// An entity from the C1HE Library
    /// </summary>
    [Serializable]
    [SerializedClass("occccableelement")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "ERPNumber" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ManufacturingColor" }, IgnoreOnlyInClassApiNames =
        new string[] { "OccCdInsulator", "OccCdTwist", "OccCdShield" })]
    public abstract class OccCCableElement : OccCControlPathLibEntity {
        #region Construction

        /// <summary>
        /// Default Constructor
        /// </summary>
        public OccCCableElement() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="organizer">Owning organizer</param>
        public OccCCableElement(FlexCableDrawing organizer) : base(organizer) { }
        #endregion

        /// <summary>
        /// The occurrence type of this cable element.
        /// </summary>
        public abstract OCC_TYPE CableElementType { get; }

        /// <summary>
        /// Gets the cableEntity this occurrence should have originated from.
        /// Right now this relies on the owning Cable and its lib entity.
        /// </summary>
        /// <returns></returns>
        protected virtual CableEntity GetMyLibEntity() {
            // Without an owning cable or a library Cable there is no source entity and null is
            // returned.
            OccCCable cable = Cable; // occ cable containing this element at head or slave of a mayor and minor edge
            if (cable != null) {
                if (cable.GetLibEntity() is Cable cableEntity) {
                    // Lookup starts from the library root so an element is resolved against the
                    // whole cable definition.
                    return CableDrawingUtilities.CableEntityGetLibSubentity(cableEntity.Root, LibID);
                }
                return null;
            }
            return null;
        }

        /// <inheritdoc/>
        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral")]
        public override string LibraryName {
            get {
                var libEntity = GetMyLibEntity();
                if (libEntity != null) {
                    return libEntity.Name;
                }
                // An element with no resolvable library entity shows an empty name, not null.
                return string.Empty;
            }
        }
        /// <inheritdoc/>
        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs() {
            OccCCable cable = Cable; // occ cable containing this element at head or slave of a mayor and minor edge
            if (cable == null) {
                // An element outside any cable has no BOM annotation parent.
                return Enumerable.Empty<IDrawingGraphicalOccurrence>();
            }
            var result = new[] { cable };
            return result;
        }

        /// <inheritdoc/>
        public override List<OccCControlPath> GetParentCpaths() {
            // when the parent cable only has one element in the main control path of its direct content
            // then the parent of this element is still a (grand...) parent of the cable and not of this element!
            // this is so because the BOM computation has special rules to filter cables ignoring this element as input reference due to 
            // conveying nothing that the cable does not.
            var cableDirectContent = Cable.DirectContent
                .ToList();
            // When this element is the cable's only direct path, the cable's parents are returned
            // so BOM rules see the cable, not this element, as the reference; Cable must not be
            // null here.
            if (cableDirectContent.Count == 1 && cableDirectContent[0].ID == ID) {
                return Cable.GetParentCpaths();
            }
            return CableDrawingUtilities.CableElementGetParents(this);
        }

        /// <inheritdoc/>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration) {
            base.ApplyDisplayConfiguration(displayConfiguration);

            var displayConfigurationCableDrawing = displayConfiguration.AsCableDrawingDisplayConfiguration;
            if (displayConfigurationCableDrawing != null) {
                // The apply-color flag is taken from the configuration even when it is false.
                ApplyColor = displayConfigurationCableDrawing.CableElements.ApplyColorForCables;
                // Wire elements keep a manually set color; all other element types lose it when
                // apply-color is on.
                if (ApplyColor && CableElementType != OCC_TYPE.cCABLEWIRE) { //except cablewire
                    CustomColor = FlexColor.Invalid; // Reset manual color
                }
            }
        }

        /// <summary>
        /// Copy all runtime properties from the given occurrence to this one.
        /// </summary>
        /// <param name="sourceOccurrence">Source occurrence to copy from</param>
        public override void CopyProperties(BaseOccurrence sourceOccurrence) {
            // WTWO-5587, copy this occurrence to an OccCableForked - context menu creation occurrence
            base.CopyProperties(sourceOccurrence);
            // to avoid that two cables have the same ElClass
            PropertyInfo p = sourceOccurrence.GetType().GetProperty("ElClass");
            // ElClass is found by reflection so any source type exposing a readable ElClass is
            // copied; a null value leaves the current one.
            if (p != null && p.GetMethod != null) {
                var value = p.GetMethod.Invoke(sourceOccurrence, new object[] { });
                if (value != null) {
                    ElClass = value.ToString();
                }
            }
        }

        /// <inheritdoc/>
        protected override bool? IsMyLibraryProperty(string propertyName) {
            // True marks a library property, false a non-library one; null defers the decision.
            if (propertyName == "LibraryName") {
                return true;
            }
            if (propertyName == "LibraryVariant") {
                return true;
            }
            if (propertyName == "LeadTime") {
                return false;
            }
            if (propertyName == "Temperature") {
                return false;
            }
            if (propertyName == "ManufacturingColor") {
                return false;
            }
            if (propertyName == "MinimumOrderQuantity") {
                return false;
            }
            if (propertyName == "ERPNumber") {
                return false;
            }
            if (propertyName == "WeightPerUnit") {
                return false;
            }
            if (propertyName == "CostPerUnit") {
                return false;
            }
            if (propertyName == "WeightPerItem") {
                return false;
            }
            if (propertyName == "CostPerItem") {
                return false;
            }
            if (propertyName == "Supplier") {
                return false;
            }
            if (propertyName == "Manufacturer") {
                return false;
            }
            return null;
        }

        /// <summary>
        /// Filters only for properties displayer by these occurrences
        /// </summary>
        /// <param name="propertyName">Property namez</param>
        /// <returns>true if visible</returns>
        /// <include file="../Documentation/BaseOccurrence.xml" path="docs/members[@name='OccCPropertiesDoc']/ShowProperty/*"/>
        public override bool ShowProperty(string propertyName) {
            // Supplier, Manufacturer and ERPNumber are hidden on elements; the cable shows
            // Supplier and Manufacturer instead.
            if (propertyName == "Supplier") {
                return false;
            }
            if (propertyName == "Manufacturer") {
                return false;
            }
            if (propertyName == "ERPNumber") {
                return false;
            }
            //min max entries only exit for shields
            if (propertyName == "ElOptions") {
                return false;
            }
            return base.ShowProperty(propertyName);
        }

        /// <inheritdoc/>
        protected override void SetVisibility(bool visible) {
            // The document is marked dirty before the change, and renderables are updated only
            // when one exists; the field is always set.
            SetDocumentDirty();
            IRenderable renderable = GetRenderable();
            if (renderable != null) {
                SetRndrsVisibility(renderable, visible);
            }
            _visible = visible;
        }

        // Cached on first read and never reset, so later changes to the cable's content are not
        // reflected.
        protected System.Nullable<bool> _isTopLayer;
        /// <summary>
        /// Determines whether the current element is the top layer of the cable
        /// If only one controlpath exists in the list of all controlpaths
        /// and their ids are equal, the main control path of the cable is stored
        /// This is the equivalent of "OCC_CD_HELPERS -> DONT_FLATTEN(OccCControlPath * cpath)"
        /// </summary>
        public bool IsTopLayer {
            get {
                if (!_isTopLayer.HasValue) {
                    List<OccCControlPath> allCPath = Cable?.DirectContent?.ToList();
                    // True only when the owning cable has exactly one direct path and it is this
                    // element; no cable gives false.
                    _isTopLayer = allCPath != null && allCPath.Count == 1 && allCPath[0].ID == ID;
                }
                return _isTopLayer.Value;
            }
        }

        /// <summary>
        /// Check if the style color of this element should be applied to its renderable.
        /// </summary>
        protected virtual bool ShouldUseApplyColor {
            get {
                return true;
            }
        }

        /// <inheritdoc/>
        public virtual OccCCable Cable {
            get {
                return CableDrawingUtilities.CableElementGetCable(this);
            }
        }
    }
}
