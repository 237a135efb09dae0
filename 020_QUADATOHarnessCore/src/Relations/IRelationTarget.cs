/*
 * Receives relation signals built from three invokers, an action, a holder and data. SendSignal
 * returns command items and passes back the next invoker, action, data and a continue flag; the
 * snapshot methods take the same inputs.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Relations
{
	public interface IRelationTarget
	{
		List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot);
		void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData);
		void InternalSnaphotFlush();
	}
}
