/*
 * Represents a loom in a design. It adds no serialized state of its own, so every value comes from
 * the Loom library entity on each access. Thickness and maximum diameter are published as raw
 * properties. They are also wrapped as ValueHolders for the property editor and the API. It
 * inherits its length handling from the surface protection base and defines no transfer step of
 * its own.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Repräsentiert eine Leitungsschutzhülse in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsLoomAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdLoomAccessory")]
    [SerializedClass("o3_loomEC")]
    public class OccLoomEC : OccSurfaceProtectionBaseEC, IUVPDOccLoom
    {
        /// <summary>
        /// Constructors funnel into the four-argument one, defaulting to a null organizer and
        /// length, an empty library ID and version 0.
        /// </summary>
        public OccLoomEC() : this(null) { }
        public OccLoomEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) {}
        public OccLoomEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
            _type = OCC_TYPE.wLOOM;
        }

        #region follow UVP specifications

        /// <summary>
        /// Carries only the editor attribute, so outside diameter appears in the property grid
        /// while the API reaches the same value through MaxDiameter below.
        /// </summary>
        [Editable(
            Name = "pgnMaxDiameter",
            Description = "pgdMaxDiameter",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder OutsideDiameter_VH
        {
            get { return MaxDiameter.ValueHolder; }
        }

        /// <summary>
        /// Dicke
        /// </summary>
        [ApiProperty(ApiName = "Thickness",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Thickness/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None, 
            IsReadOnly = true)]
        [Editable(
            Name = "pgnThickness",
            Description = "pgdThickness",
            Category = "pgcGeneral",
            UnitClass = Common.UNIT_CLASS.LENGTH
        )]
        public ValueHolder Thickness_VH
        {
            get { return Thickness.ValueHolder; }
        }

        #endregion

        /// <summary>
        /// Dicke dieses Lufmachers.
        /// Bei umschliessenden Kabelschutzschläuchen ist dies
        /// die Wanddicke des Schlauches (der Durchmesser des
        /// zu umschliessenden Kabels kommt noch dazu).
        /// Bei qequetsch-/umspulbaren Kabelschutzschläuchen ist dies
        /// die maximale Dicke (Wanddicke + max. deformierter Kabeldurchmesser).
        /// </summary>
        public Property Thickness 
        { 
            get
            {
                // Returned straight from the library entity, so any change to the library part
                // shows up here with no copy to update.
                return LibEntity.Thickness;
            }
        }

        /// <summary>
        /// Der Maximaldurchmesser des Looms.
        /// </summary>
        [ApiProperty(ApiName = "MaximalDiameter",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/MaximalDiameter/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.None,
            IsReadOnly = true)]
        public Property MaxDiameter
        {
            get
            {
                return LibEntity.MaxDiameter;
            }
        }

        /// <summary>
        /// An as-cast resolved on every call; it is null if the library entity is not a Loom.
        /// </summary>
        private Loom LibEntity 
        { 
            get
            {
                return GetLibEntity() as Loom;
            }
        }
    }
}
