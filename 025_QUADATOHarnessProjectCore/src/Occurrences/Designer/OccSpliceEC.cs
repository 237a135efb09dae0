/*
 * Models a splice accessory placed in a harness design. It builds on OccSpecialComponentBaseEC, so
 * it also carries RefDes, size and pin-length properties. Its constructors chain to the
 * three-argument form, which sets the splice occurrence type after base construction.
 * EmbededLength and SpliceType read the library Splice through SpliceEntity, which narrows the
 * base LibEntity. Both supply a default instead of null when no splice entity is found.
 */
using System;
using System.Xml.Serialization;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of splice accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsSpliceAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdSpliceAccessory" )]
    [Serializable, 
    SerializedClassAttribute( "o3_spliceEC" )]
    public class OccSpliceEC : OccSpecialComponentBaseEC, IUVPDOccSplice
    {
        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        public OccSpliceEC() : this(null) { }

        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccSpliceEC(FlexBaseOrganizer organizer) : this(organizer, String.Empty, 0) { }

        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccSpliceEC(FlexBaseOrganizer organizer, String libID, Int32 libVersion) : base(organizer, libID, libVersion) { _type = OCC_TYPE.wSPLICE; }

        /// <summary>
        /// Gets embeded length
        /// </summary>
        [
        ApiProperty( ApiName = "EmbeddedLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/EmbeddedLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute(Name = "pgnEmbededLength", Description = "pgdEmbededLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)
        ]
        public ValueHolder EmbededLength
        {
            get
            {
                // When there is no splice entity, or it has no embedded length, this returns a new
                // zero-valued holder in the length unit from the current settings, so callers
                // never receive null. Because the fallback is built fresh on each call, it is not
                // shared with the library.
                return SpliceEntity?.EmbededLength?.ValueHolder ?? new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Gets splice type
        /// </summary>
        [EditableAttribute(Name = "pgnSpliceType", Description = "pgdSpliceType", Category = "pgcAdvanced")]
        public string SpliceType
        {
            get
            {
                // The entity is read once into a local, so the null check and the lookup below
                // both use the same object.
                var splice = SpliceEntity;
                if (splice != null)
                {
                    // The stored numeric value is cast to the library SpliceType enum and passed
                    // to LRS.Instance.GetEnum together with "Library". The string that call
                    // returns is what this property returns.
                    return LRS.Instance.GetEnum<QUADATO.Harness.Core.LibEntities.Enums.SpliceType>("Library", (QUADATO.Harness.Core.LibEntities.Enums.SpliceType) splice.SpliceType.ValueHolder.NumVal);
                }
                else
                {
                    // With no splice entity there is no type to show, so the property reports an
                    // empty string rather than null.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Splice SpliceEntity
        {
            // This narrows the base LibEntity, which is itself a SpecialComponentBase cast of
            // GetLibEntity, to Splice; any other entity kind gives null.
            get { return LibEntity as Splice; }
        }
    }
}
