/*
 * Resolves a platform line to a connector occurrence. All connectors from the searcher are sorted
 * so that those whose connectable object type matches the line's import type come first. A
 * terminal line first tries FilterTerminalsByP8FullDtWithDevicePosition over that order. Otherwise
 * the base GUID, object id, DT and name lookup runs over the same sorted list, so matches of the
 * preferred type win.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using System.Collections.Generic;
using System.Linq;
using CoreConnectableObjType = QUADATO.Harness.Core.LibEntities.Enums.ConnectableObjectType;
using static QUADATO.Harness.ProjectCore.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform.Finders
{
   internal class ConnectorFinder : SimpleOccurrenceFinder<OccConnector>
   {
      public ConnectorFinder(FlexDesigner org, PlatformDataSearcher searcher) : base(org, searcher) { }

      public override BaseOccurrence FindOccurrence(BaseLine dataModel)
      {
         IPlatformDatum datum = dataModel;
         var identifiable = dataModel as IPlatformIdentifiable;

         // Both the datum view and the identifiable view must be present, or nothing is found.
         if (datum == null || identifiable == null)
            return null;

         var sortedConnectors = GetSortedConnectors(datum);

         if (dataModel is TerminalLine terminalLine)
         {
            var occ = sortedConnectors
               .FilterTerminalsByP8FullDtWithDevicePosition(terminalLine)
               .FirstOrDefault();

            if (occ != null)
               return occ;
         }

         return GetOccurrenceByPlatformObject(identifiable, sortedConnectors);
      }

      /// <summary>
      /// Added to the preferred type's numeric value, which puts it above every other type as long
      /// as no type's own value reaches 100.
      /// </summary>
      private const int MaxPriority = 100;   // arbitrary big number to override the original sorting by ConnectableObjectType

      private List<OccConnector> GetSortedConnectors(IPlatformDatum plDatum)
      {
         // The list is sorted by comparing y to x, so priority runs from high to low: the
         // preferred type first, then the other types from highest enum value to lowest. List.Sort
         // is not stable, so order within one type is not kept.
         var occurrences = _searcher.GetOccurrences<OccConnector>();
         var preferredType = GetConnectableObjectType(plDatum.ImportType);

         // boost the subtype of the preferred type to the first position
         occurrences.Sort((x, y) =>
            GetSubTypePriority(y.ConnectableObjectType, preferredType).
               CompareTo(GetSubTypePriority(x.ConnectableObjectType, preferredType)));

         return occurrences;
      }

      private int GetSubTypePriority(CoreConnectableObjType occSubType, CoreConnectableObjType preferredType)
      {
         return (int)occSubType + (occSubType == preferredType ? MaxPriority : 0);
      }

      private CoreConnectableObjType GetConnectableObjectType(ImportType importType)
      {
         switch (importType)
         {
            // A Connector import maps to Multiple; any import type not listed maps to Single.
            case ImportType.Connector: return CoreConnectableObjType.Multiple;
            case ImportType.Splice: return CoreConnectableObjType.Splice;
            case ImportType.MSP: return CoreConnectableObjType.MSP;
            case ImportType.FSP: return CoreConnectableObjType.FSP;
            case ImportType.GSP: return CoreConnectableObjType.GSP;
            default: return CoreConnectableObjType.Single;
         }
      }
   }
}
