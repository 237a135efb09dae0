using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// This class represents the base class for the Designer Assembly, Device, MultiAssembly and MultiDevice types.
    /// </summary>
    public abstract class OccAssemblyBaseEC : BaseEncapsulatedOcc, IUVPDBaseAssemblyOcc
    {
        #region Properties

        /// <summary>
        /// This is just for correct displaying on InfoView. Get Is not set Field used. 
        /// </summary>
        [ApiProperty(ApiName = "BreakUpInBillOfMaterials", DocumentationFile = "../../Documentation/docsOccProperties.xml",
           DocumentationPath = "docs/members[@name='Properties']/BreakUpInBillOfMaterials/*",
           PropertyType = "BooleanProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnExpandPartNr", Description = "pgdExpandPartNr", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.BOOL, ReadOnly=true )]
        public bool ExpandPartNr
        {
            // Always false and the setter ignores input, so Bill of Materials break-up can never
            // be switched on through this property.
            get
            {
                return false;
            }
            set
            {
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes an instance of the OccAssemblyBaseEC class.
        /// </summary>
        public OccAssemblyBaseEC() : this(null)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccAssemblyBaseEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccAssemblyBaseEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccAssemblyBaseEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccAssemblyBaseEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
        }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Filters desired properties
        /// </summary>
        /// <param name="name">Name of the prop</param>
        /// <returns>True on desired props otherwise false</returns>
        public override bool ShowProperty(string name)
        {
            // Per-item cost and weight are always shown and per-unit ones always hidden, whatever
            // the base decides; these checks must stay ahead of the base call.
            if ("CostPerItem" == name)
            {
                return true;
            }

            if ("WeightPerItem" == name)
            {
                return true;
            }

            if ("CostPerUnit" == name)
            {
                return false;
            }

            if ("WeightPerUnit" == name)
            {
                return false;
            }

            // All other names defer to the base filter.
            return base.ShowProperty(name);
         }

        #endregion
    }
}
