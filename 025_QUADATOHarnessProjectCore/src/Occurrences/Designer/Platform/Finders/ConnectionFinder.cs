using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using System.Linq;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   /// <summary>
   /// Finds the wire joining the pins named on both ends of a connection line.
   /// </summary>
   internal class ConnectionFinder : SimpleOccurrenceFinder<OccWire>
   {
      public ConnectionFinder(FlexDesigner org, PlatformDataSearcher platformDataSearcher) : base(org, platformDataSearcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         var connectionLine = dataModel as ConnectionLine;

         if (connectionLine == null)
            return null;

         if (!FindConnectableParts(connectionLine, out ConnectablePartInfo source, out ConnectablePartInfo target))
            return null;

         var sourceWires = source.ConnectablePart.FindMatchingPins(source.PinId).EmptyIfNull().SelectMany((w) => w.GetConnectedWires());
         var targetWires = target.ConnectablePart.FindMatchingPins(target.PinId).EmptyIfNull().SelectMany((w) => w.GetConnectedWires());

         // A wire counts only if it is connected to both a matching source pin and a matching
         // target pin; if several qualify, the first one found is returned.
         return sourceWires.Intersect(targetWires).OfType<BaseOccurrence>().FirstOrDefault();
      }

      protected class ConnectablePartInfo
      {
         public ConnectablePartInfo(FunctionLine dataModel, IConnectablePart connectablePart,
            QUADATO.Harness.Core.LibEntities.PinID pinId)
         {
            DataModel = dataModel;
            ConnectablePart = connectablePart;
            PinId = pinId;
         }

         public IConnectablePart ConnectablePart { get; private set; }

         public QUADATO.Harness.Core.LibEntities.PinID PinId { get; private set; }

         public FunctionLine DataModel { get; private set; }
      }

      /// <summary>
      /// Searches for source and target connectable parts based on the provided connection line.
      /// </summary>
      /// <remarks>This method attempts to resolve the source and target connectable parts using the function
      /// lines associated with the connection line. If either the source or target part cannot be resolved, or if
      /// associated pin IDs are missing, the method returns <see langword="false"/>.</remarks>
      /// <param name="connectionLine">The connection line containing the source and target function lines.</param>
      /// <param name="source">When this method returns, contains the source connectable part information, or <see langword="null"/> if the source
      /// part could not be found.</param>
      /// <param name="target">When this method returns, contains the target connectable part information, or <see langword="null"/> if the target
      /// part could not be found.</param>
      /// <returns><see langword="true"/> if both the source and target connectable parts are successfully found; otherwise,
      /// <see langword="false"/>.</returns>
      protected bool FindConnectableParts(ConnectionLine connectionLine, out ConnectablePartInfo source,
         out ConnectablePartInfo target)
      {
         source = null;
         target = null;

         var sourceLine = connectionLine.SourceParentLine;
         var targetLine = connectionLine.TargetParentLine;

         if (sourceLine == null || targetLine == null)
            return false;

         var sourcePart = _searcher.FindOccurrence(sourceLine) as IConnectablePart;
         var targetPart = _searcher.FindOccurrence(targetLine) as IConnectablePart;

         var sourcePinId = connectionLine.GetSource()?.PinId;
         var targetPinId = connectionLine.GetTarget()?.PinId;

         // Both parts have to implement IConnectablePart and both ends need a pin ID; otherwise
         // there is nothing to intersect.
         if (sourcePart == null || targetPart == null || sourcePinId == null || targetPinId == null)
            return false;

         source = new ConnectablePartInfo(sourceLine, sourcePart, sourcePinId);
         target = new ConnectablePartInfo(targetLine, targetPart, targetPinId);

         return true;
      }

   }
}
