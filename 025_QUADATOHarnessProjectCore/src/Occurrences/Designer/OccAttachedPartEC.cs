using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.Properties;

//! Defining Occurrences
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///  Occurrence representing an encapsulated accessory element on schematic.
    /// </summary>
    public abstract class OccAttachedPartEC : BaseEncapsulatedOcc
    {
        /// <summary>
        ///  ctor
        /// </summary>
        public OccAttachedPartEC()
        {
            // An attached part is marked as not independent, which ties it to the element it is
            // attached to.
            _independent = false;
            // The type is set after the base constructor has run, so wOTHER replaces the base
            // value. Only this parameterless constructor sets these two fields, so the other
            // constructors keep the base defaults.
            _type = OCC_TYPE.wOTHER;
        }

        /// <summary>
        ///  ctor with organizer.
        /// </summary>
        public OccAttachedPartEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty,0)
        {
        }

        /// <summary>
        ///  ctor  with organizer and LibID, used while deserializing the occurrence.
        /// </summary>
        public OccAttachedPartEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
        }

        public override bool ShowProperty(string name)
        {
            // Accessories are counted as pieces, which is the reverse of cables. The per-unit cost
            // and weight are hidden and the per-item fields are shown.
            if ("CostPerUnit" == name) return false;
            if ("WeightPerUnit" == name) return false;
            if ("CostPerItem" == name) return true;
            if ("WeightPerItem" == name) return true;
            // otherwise default: handled in ApiAttribute or not used for specific device type
            return base.ShowProperty(name);
        }
    }
}
