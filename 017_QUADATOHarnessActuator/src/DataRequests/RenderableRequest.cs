/*
 * Requests an array of renderables through a selection operator built from the selection
 * arguments, passing on the request's camera settings. Recorded renderable lists are converted
 * back into live cache entries.
 */
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Operators.InputOperators.Selection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using System.Linq;


namespace QUADATO.Harness.Actuator.DataRequests
{
    public class RenderableRequest : BaseSelectWithPredicateRequest<IRenderable>
    {
        public RenderableRequest(IRecordableCommand requestor, string name,
            DataRequest<IRenderable[]>.InputHandler callback, Args selectArgs) : base(
            requestor, name, callback, selectArgs, null)
        {
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // _selArgs must be this class's Args type; otherwise no operator is yielded and the
            // sequence is empty.
            if (_selArgs is Args args)
            {
                yield return new OpInputSelectRnd(Requestor, args.GrControl, args)
                    {HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift, IsOrbitEnabled = IsOrbitEnabled};
            }
        }

        public override object ConvertToObject(Input input)
        {
            RedPillMod.FailByPET("Renderable Request was not tested, be careful!");
            // Input that is not a RenderablesInput yields an empty array rather than null.
            return input is RenderablesInput rndObjInfos
                ? rndObjInfos.Renderables.Select(rndInfo =>
                    {
                        // Each recorded entry's type name is resolved to a type, and the entry is
                        // then matched in the renderable cache on exact runtime type and Name
                        // only, without an ID. Entries with no match drop out through
                        // WhereNotNull.
                        var type = Renderables.GetRenderableAllType(rndInfo.Type);
                        return RenderableConfig.RenderableCache.Enumerator()
                            .FirstOrDefault(rnd => rnd.GetType() == type && rnd.Name == rndInfo.Name);
                    })
                    .WhereNotNull()
                    .ToArray()
                : new IRenderable[0];
        }

        public override Input ConvertToInput(object data)
        {
            // Any enumerable of renderables is accepted, including arrays. Other data yields null.
            return !(data is IEnumerable<IRenderable> renderables)
                ? null
                : RecordableCommandsUtil.GetRndsInput(renderables);
        }
    }
}
