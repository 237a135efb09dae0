/*
 * Abstract base for non-graphic parts that depend on another occurrence, for example parts that
 * are attached automatically. It shows the scheduling-related properties and hides the per-unit
 * cost and weight. When a relation signal reports that one of its masters is being deleted, it
 * deletes itself. MasterOccurrence finds its owner through the organizer's AutoAttached relation.
 * The serialized _autoAttached flag records whether the attachment was made automatically.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    public abstract class OccAttachedPart : BaseNonGraphOcc, IAutoAttachedPart
    {
        [Serialized("aa")]
        protected bool _autoAttached = false;

        /// <summary>
        /// Do not use this, for internal purpose only!
        /// </summary>
        protected OccAttachedPart()
        {
            // Both constructors mark the part as dependent and of the generic "other" type.
            _independent = false;
            _type = OCC_TYPE.wOTHER;
        }

        protected OccAttachedPart(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _independent = false;
            _type = OCC_TYPE.wOTHER;
        }

        public override bool ShowProperty(string name)
        {
            // Hidden properties are checked first. Forced-visible ones come next, and only the
            // remaining names reach the base class.
            if ("CostPerUnit" == name) return false;
            if ("WeightPerUnit" == name) return false;

            if ("LeadTime" == name) return true;
            if ("ManufacturingColor" == name) return true;
            if ("Temperature" == name) return true;
            if ("MinimumOrderQuantity" == name) return true;
            return base.ShowProperty(name);
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // All outputs default to stopping propagation, so signals other than the delete case
            // below are absorbed.
            outData = null; outAction = RelationAction.Nothing; outContinue = false; outForcedInvoker = null;
            var ret = new List<DynamicCommandItem>();
            // Deletion cascades only when the organizer lists the previous invoker as one of this
            // part's masters, and that invoker is not an encapsulated occurrence. A non-occurrence
            // invoker is passed as null to ContainsMasterOccurrence.
            if (action == RelationAction.DeleteRequested && !(prevInvoker is BaseEncapsulatedOcc) && _organizer.ContainsMasterOccurrence(this, prevInvoker as BaseOccurrence))
            {
                DynamicCommandItem cmd = new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc);
                outAction = RelationAction.DeleteRequested;
                outContinue = true;
                ret.Add(cmd);
            }

            return ret;
        }

        public BaseOccurrence MasterOccurrence
        {
            // Returns the first master linked by an AutoAttached relation, or null when there is
            // none.
            get
            { return _organizer.GetMasterOccs(this, RelationType.AutoAttached).FirstOrDefault(); }
        }

        public override LibEntity GetLibEntity()
        {
            // Yields null when no library pool is available.
            return LibraryPool?.GetEntity(_libID, _libVersion, false, true);
        }
        public bool AutoAttached { get { return _autoAttached; } set { _autoAttached = value; } }
    }
}
