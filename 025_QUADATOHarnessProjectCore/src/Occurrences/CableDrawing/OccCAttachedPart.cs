/*
 * Represents a part attached to a cable drawing and decides how a deletion spreads through the
 * relation graph. Both relation callbacks pass the incoming data and action through unchanged and
 * clear the forced invoker. They let propagation continue only on a Deleted action that came from
 * a control path end symbol (previous or original invoker) or from a pin as previous invoker. A
 * deletion started by a nailboard stops here, and any other action never continues.
 */
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiClass(ApiName = "OccCdAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [Common.Persistence.SerializedClass("occcattachedpart")]
    public class OccCAttachedPart : OccCNonGraphDerrivedBase
    {
        #region constructors

        public OccCAttachedPart()
        {
            // Registers "gr" as a removed bool field through AddRemovedField; unlike the other
            // constructor, this one leaves _type untouched.
            this.AddRemovedField("gr", typeof(bool));
        }

        public OccCAttachedPart(FlexCableDrawing cableDrawing)
            : base(cableDrawing)
        {
            // Tags the instance as an attached part; callers that switch on the occurrence type
            // depend on this value.
            _type = OCC_TYPE.cATTACHED_PART;
        }

        #endregion

        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            base.CopyProperties(sourceOccurrence);
            // Runs after the base copy, so the icon index is always recomputed from the source
            // occurrence and replaces whatever the base copied.
            this._iconIndex = Occurrence3DIconProvider.GetIconIndex(sourceOccurrence);
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Defaults are a pass-through with no forced invoker and propagation stopped, so every
            // non-Deleted action ends here unchanged.
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
            if (action == RelationAction.Deleted)
            {
                // This check comes first, so a nailboard-started deletion stops even when the
                // previous invoker is an end symbol or a pin.
                if (origInvoker is Nailboard.OccBaseNailboard)
                    return;

                // As in SendSignal, the control path end symbol counts here whether it is the
                // previous or the original invoker.
                if (prevInvoker is OccCControlPathEndSymbol || origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = true;
                    return;
                }

                // A pin matters only as the previous invoker; a pin that started the deletion does
                // not continue it.
                if (prevInvoker is OccCPin)
                {
                    outContinue = true;
                    return;
                }
            }
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Nothing is ever added, so callers always receive an empty command list.
            List<DynamicCommandItem> commands = new List<DynamicCommandItem>();
            outData = data;
            outAction = action;
            outForcedInvoker = null;
            outContinue = false;
            if (action == RelationAction.Deleted)
            {
                if (origInvoker is Nailboard.OccBaseNailboard)
                    return commands;

                // There is no early return here, but the pin check below can only set the same
                // flag, so the outcome matches InternalSnaphotCreate.
                if (prevInvoker is OccCControlPathEndSymbol || origInvoker is OccCControlPathEndSymbol)
                {
                    outContinue = true;
                }

                if (prevInvoker is OccCPin)
                {
                    outContinue = true;
                }
            }
            return commands;
        }
    }
}
