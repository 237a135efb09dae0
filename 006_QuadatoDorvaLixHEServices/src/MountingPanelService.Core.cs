// The workers of MountingPanelService: an article placement of a part placed on a mounting panel,
// and the legend numbers of the article placements on a panel renumbered by their place.
using System.Collections.Generic;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  public partial class MountingPanelService
  {
    /// <summary>A new article placement of the part (and variant) on the mounting panel at the location.</summary>
    private unsafe Function doCreateArticlePlacement(Function oMountingPanel, string strPartNumber, string strPartVariant, int macroVariant, PointD pLocation)
    {
      Function oArticlePlacement = (Function)HostObjects.Create(HostObjects.ProjectId(oMountingPanel.Project), InternalTypeIds.TypeIds.Function,
        "Location", pLocation, "MacroVariant", macroVariant);
      NativeDataModel.SetParent(Handle.Fetch(oArticlePlacement), Handle.Fetch(oMountingPanel));
      oArticlePlacement.AddArticleReference(strPartNumber, strPartVariant, 1);
      return oArticlePlacement;
    }

    /// <summary>
    /// Numbers the legend of the article placements on the panel from the start value by the step, in the order of
    /// their place (horizontal: by rows, left to right; vertical: by columns, top down; default: as placed); with
    /// bSameNumbers placements of the same part share the number of the first.
    /// </summary>
    private unsafe void ReorganizeLegendNumbersWithSameNumbers(Function oMountingPanel, long nStartValue, long nStepValue,
      MountingPanelService.NumberingDirection nNumberingDirection, bool bSameNumbers)
    {
      List<ObjectState> placements = NativeDataModel.Object(Handle.Fetch(oMountingPanel)).Children.FindAll(obj => obj.TypeId == (uint)InternalTypeIds.TypeIds.Function);
      if (nNumberingDirection != NumberingDirection.Default)
      {
        bool bHorizontal = nNumberingDirection == NumberingDirection.Horizontal;
        placements.Sort((a, b) =>
        {
          PointD pa = location(a), pb = location(b);
          int nFirst = bHorizontal ? pb.Y.CompareTo(pa.Y) : pa.X.CompareTo(pb.X);
          return nFirst != 0 ? nFirst : (bHorizontal ? pa.X.CompareTo(pb.X) : pb.Y.CompareTo(pa.Y));
        });
      }
      Dictionary<string, long> numbers = new Dictionary<string, long>();
      long nNext = nStartValue;
      foreach (ObjectState placement in placements)
      {
        string strPart = partNumber(placement);
        long nNumber;
        if (!bSameNumbers || !numbers.TryGetValue(strPart, out nNumber))
        {
          nNumber = nNext;
          nNext += nStepValue;
          numbers[strPart] = nNumber;
        }
        placement.Attributes["LegendNumber"] = nNumber;
      }
    }

    private static PointD location(ObjectState placement)
    {
      object value;
      return placement.Attributes.TryGetValue("Location", out value) ? (PointD)value : new PointD();
    }

    /// <summary>The part number of the placement's first article reference ("" for none).</summary>
    private static string partNumber(ObjectState placement)
    {
      Function function = (Function)HostObjects.Wrap(placement);
      ArticleReference[] references = function.ArticleReferences;
      return references.Length > 0 ? (string)((UniversalPropertyList)references[0].Properties)[AnyPropertyId.ARTICLEREF_PARTNO] : "";
    }
  }
}
