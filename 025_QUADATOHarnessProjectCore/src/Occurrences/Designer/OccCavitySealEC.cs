using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using System;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence that represents cavity seal accessory
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsCavitySealAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdCavitySealAccessory")]
    [SerializedClass("o3_sealEC")]
    public class OccCavitySealEC : OccAttachedPartEC, IOccCavitySeal, IDesignerOccurrence, IUVPDOccCavitySeal
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of the OccCavitySealEC class.
        /// </summary>
        public OccCavitySealEC()
        {
            // The parameterless path does not chain to the organizer constructors, so the type is
            // set here as well.
            _type = OCC_TYPE.wCAVITY_SEAL;
        }

        /// <summary>
        /// Initializes an instance of the OccCavitySealEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccCavitySealEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccCavitySealEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccCavitySealEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Runs after the base constructor and overrides any type it set.
            _type = OCC_TYPE.wCAVITY_SEAL;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Cavity Size specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "CavitySize", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/CavitySize/*", PropertyType = "LengthProperty", 
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder CavitySize
        {
            get
            {
                CavitySeal ent = GetLibEntity() as CavitySeal;
                if (ent != null)
                {
                    // Values come from the library entity on every read and are read-only in the
                    // grid and the API.
                    return ent.Cavity_size.ValueHolder;
                }

                // With no cavity seal entity attached, a zero length in the user's current length
                // unit is returned.
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Diameter specific value.  Resolved from database
        /// </summary>
        [ApiProperty(ApiName = "Diameter", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/Diameter/*", PropertyType = "LengthProperty",
           IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnDiameter", Description = "pgdDiameter", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder DiameterInterval
        {
            get
            {
                CavitySeal ent = GetLibEntity() as CavitySeal;
                if (ent != null)
                {
                    return ent.Diameters.ValueHolder;
                }

                // Same fallback as CavitySize: zero in the current length unit.
                return new ValueHolder(0.0, Settings.GetUnits().Length);
            }
        }
        #endregion
    }
}
