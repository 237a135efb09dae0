using DevComponents.DotNetBar;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Proxies;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Ctrl;
using QUADATO.Harness.Core.Ctrl.Menu;
using QUADATO.Harness.Core.Ctrl.ToolStrips;
using QUADATO.Harness.Core.Data.Selectors;
using QUADATO.Harness.Core.Graphics;
using QUADATO.Harness.Core.Graphics.Internal;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Util;
using QUADATO.Harness.Diagnostics;
using QUADATO.Harness.Exceptions.Markers;
using QUADATO.Harness.General;
using QUADATO.Harness.GeneralUI;
using QUADATO.Harness.Graphics.Primitives;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.Collections;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Configuration;
using QUADATO.Harness.PlatformCore.DrawingRelated;
using QUADATO.Harness.PlatformCore.WorkstepInfo;
using QUADATO.Harness.ProjectCore.Container;
using QUADATO.Harness.ProjectCore.Interfaces;
using QUADATO.Harness.ProjectCore.LibEntities;
using QUADATO.Harness.ProjectCore.Locations;
using QUADATO.Harness.ProjectCore.Occurrences.CoreDesigner;
using QUADATO.Harness.ProjectCore.Occurrences.Data;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.ValueTypes;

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
