using System.Drawing;
using System.Xml.Serialization;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of special component accessory base
    /// </summary>
    public abstract class OccSpecialComponentBaseEC : OccPartBaseEC
    {        
        /// <summary>
        /// OccSpecialComponentBaseEC constructor
        /// </summary>
        public OccSpecialComponentBaseEC() : this(null) { }

        /// <summary>
        /// OccSpecialComponentBaseEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccSpecialComponentBaseEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccSpecialComponentBaseEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccSpecialComponentBaseEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion) { }

        #region Properties

        /// <summary>
        /// Gets or sets RefDes ID
        /// </summary>
        [
        ApiProperty( ApiName = "RefDes", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RefDes/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral" ),
        ForceRefreshAttribute()
        ]
        public string RefDes
        {
            // RefDes is another view of Name, so both properties always hold the same value. Name
            // itself is hidden from the property grid by ShowProperty, which leaves this property
            // as the only place to edit it there.
            get { return Name; }
            // Writing RefDes writes Name, so any side effects of the Name setter happen here too.
            // ForceRefreshAttribute on this property asks the grid to redraw after the write.
            set { Name = value; }
        }

        /// <summary>
        /// Gets size of accessory
        /// </summary>
        [
        ApiProperty( ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Size/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnSize", Description = "pgdSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH )
        ]
        public ValueHolder Size_VH { get { return LibEntity.Size.ValueHolder; } }

        /// <summary>
        /// Gets add on length
        /// </summary>
        [
        ApiProperty( ApiName = "FixedExtraLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH )
        ]
        public ValueHolder AddOnLength { get { return GetAddOnLength()?.ValueHolder; } }

        /// <summary>
        /// Gets prefered plating
        /// </summary>
        [
        ApiProperty( ApiName = "PreferredCoating", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PreferredCoating/*", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnPreferedPlating", Description = "pgdPreferedPlating", Category = "pgcGeneral", UnitClass = UNIT_CLASS.NONE )
        ]
        public ValueHolder PreferedPlating { get { return GetPreferedPlating()?.ValueHolder; } }

        /// <summary>
        /// Gets strip length
        /// </summary>
        [
        ApiProperty( ApiName = "StrippingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StrippingLengthRO/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true )
        ]
        public ValueHolder StripLength { get { return GetPinStripLength()?.ValueHolder; } }

        /// <summary>
        /// Gets cavity size
        /// </summary>
        [
        ApiProperty( ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true )
        ]
        public ValueHolder CavitySize { get { return GetCavitySize()?.ValueHolder; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Is Property supported
        /// </summary>
        /// <param name="name">property name</param>
        /// <returns>true if propery is supported</returns>
        public override bool ShowProperty(string name)
        {
            // The base class can veto a property; this method only narrows what the base allows
            // and never shows anything the base hides.
            if (!base.ShowProperty(name)) return false;

            // Name is hidden because RefDes exposes the same value. Showing both would put two
            // editable rows in the grid backed by one field. The comparison is exact and
            // case-sensitive.
            if ("Name" == name)
                return false;

            return true;
        }

        /// <summary>
        /// Returns pin type for pin entities which play role of strip length, axial length, addon length for special components
        /// </summary>
        public PinType GetPinType()
        {
            // Every special component returns the same pin type, whatever the library entity is.
            // This is the type used for the pin-like entities that carry strip, add-on and cavity
            // lengths.
            return PinType.SpecialCompPart;
        }

        /// <summary>
        /// Return strip length for pin entities which play role of strip length for special components
        /// </summary>
        /// <returns></returns>
        public Property GetPinStripLength()
        {
            // Returns null when the library entity is missing or is not a PinBaseEnt. StripLength
            // then shows null because it uses ?.ValueHolder.
            return LibEntity is PinBaseEnt spCompBase ? spCompBase.StripLen : null;
        }

        /// <summary>
        /// Return addon length for pin entities which play role of addon for special components
        /// </summary>
        /// <returns></returns>
        public Property GetAddOnLength()
        {
            // Same rule as the strip length: null unless the library entity is a PinBaseEnt. The
            // AddOnLength property passes that null on to the grid and the API.
            return LibEntity is PinBaseEnt spCompBase ? spCompBase.AddOnLen : null;
        }

        /// <summary>
        /// Return cavity size for pin entities which play role of cavity size
        /// </summary>
        /// <returns></returns>
        public Property GetCavitySize()
        {
            // Null unless the library entity is a PinBaseEnt, so CavitySize can be null for
            // entities of other types.
            return LibEntity is PinBaseEnt spCompBase ? spCompBase.CavitySize : null;
        }

        /// <summary>
        /// Returns the prefered surface finishing of seal pins
        /// </summary>
        public Property GetPreferedPlating()
        {
            // Unlike the other getters, this one never returns null. When the entity is not a
            // PinBaseEnt, or its Finishing is null, it returns a new unitless property holding an
            // empty string. Each call then builds a fresh object, so changes to it are not kept.
            return (LibEntity as PinBaseEnt)?.Finishing ?? new Property(UNIT_CLASS.NONE, new ValueHolder(string.Empty));
        }

        #endregion Methods

        #region Lib Entity

        /// <summary>
        /// Gets library entity
        /// </summary>
        public SpecialComponentBase LibEntity
        {
            // Null when the stored library entity is not a SpecialComponentBase. Size_VH reads
            // LibEntity.Size without a null check, so it throws in that case while the other
            // getters return null.
            get { return GetLibEntity() as SpecialComponentBase; }
        }

        #endregion
    }
}
