/*
 * Serves as the abstract base for discrete parts such as backshells, housings and generic parts.
 * It controls which cost and weight fields the property editor shows. Per-item cost and weight are
 * shown and per-unit values are hidden. Every other property name is left to the base occurrence.
 */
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
    /// Basisklasse für die Bauteile
    /// </summary>
    public abstract class OccPartBaseEC : BaseEncapsulatedOcc
    {
        #region constructors
        public OccPartBaseEC() : this(null) { }
        public OccPartBaseEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }
        public OccPartBaseEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion) { }
        #endregion

        /// <summary>
        /// Handelt es sich um ein importiertes Bauteil
        /// </summary>
        public bool ImportedPart
        {
            get
            {
                // Hard-wired to false for every part derived from this class.
                return false;
            }
        }

        /// <summary>
        /// Per-item fields are forced visible and per-unit fields forced hidden before the base
        /// decides, so the base class cannot override these four names.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if(name ==  "CostPerItem")
            {
                return true;
            }

            if(name == "WeightPerItem")
            {
                return true;
            }

            if(name == "CostPerUnit")
            {
                return false;
            }

            if(name == "WeightPerUnit")
            {
                return false;
            }

            return base.ShowProperty(name);
        }
    }
}
