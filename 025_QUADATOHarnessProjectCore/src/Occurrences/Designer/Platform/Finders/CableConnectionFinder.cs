/*
 * Resolves a platform connection line to the conductor it names inside a cable, found by
 * PlatformSearchHelper. A shield graph result is kept when the end under test reaches a pin or the
 * shield wire is connected at either end. Hidden conductors are dropped unless they are virtual
 * wires.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal class CableConnectionFinder : SimpleOccurrenceFinder<OccCable>
   {
      public CableConnectionFinder(FlexDesigner org, PlatformDataSearcher platformDataSearcher) : base(org, platformDataSearcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         var connection = dataModel as ConnectionLine;

         var cable = PlatformSearchHelper.FindCableForCableConnection(connection, _searcher);

         if (cable == null)
            return null;

         var conductorOccurrence = PlatformSearchHelper.FindInCable<BaseOccurrence>(cable, connection.GetName());

         if (conductorOccurrence is OccCablesShieldGraph shieldGraph)
         {
            var shieldWire = (shieldGraph as OccCablesShieldGraphCond)?.ShieldWire;
            var isShielded = shieldWire != null && (shieldWire.EndConnected() || shieldWire.StartConnected());

            var sourceFunction = (connection.Connection.GetReference().SourceConnectionEnd.Function.GetReference());
            // An end is tested when its function is missing or not imported as a conductor; the
            // source end comes first, so the target end is tested only when the source function is
            // a conductor.
            var isSource = sourceFunction == null || sourceFunction.ImportType != ImportType.Conductor;

            if (isSource)
            {
               var connectedToPin = (shieldGraph.GetStartNode().GetConnectedCPoint() is IOccPin);

               return (connectedToPin || isShielded) ? conductorOccurrence : null;
            }

            var targetFunction = (connection.Connection.GetReference().TargetConnectionEnd.Function.GetReference());
            var isTarget = targetFunction == null || targetFunction.ImportType != ImportType.Conductor;

            if (isTarget)
            {
               var connectedToPin = (shieldGraph.GetEndNode().GetConnectedCPoint() is IOccPin);

               return (connectedToPin || isShielded) ? conductorOccurrence : null;
            }
         }
         // When neither end is tested, a shield graph falls through to this visibility check like
         // any other conductor.
         if (conductorOccurrence != null && !conductorOccurrence.Visible && !(conductorOccurrence is OccVirtualWire))
            return null;

         return conductorOccurrence;
      }

   }
}
