/*
 * Concrete connector placement command, recorded under "placeConn". It limits the offered library
 * categories to those in the connector group and reuses the base placement flow unchanged.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  [CommandRecord("placeConn")]
  public class CmdD3DPlaceConnectorR : CmdD3DPlaceConnectorBaseR
  {
    public CmdD3DPlaceConnectorR()
    {
    }

    public CmdD3DPlaceConnectorR(FlexBaseOrganizer org, BookmarkList bookmarks)
      : base(org, bookmarks, CategoryTypeExtension.GetTypes(new Func<CategoryType, bool>[1]
      {
        ct => CategoryTypeExtension.IsInConnectorGroup(ct)
      }).ToArray<CategoryType>())
    {
    }

    protected override SortedOccurrences LoadOccurrences(
      GUIDVer gv,
      bool showLinkDialog,
      LinkType linkType,
      bool encapsulated)
    {
      // This override only forwards to the base with the same arguments, so loading behaves
      // exactly as in the base command.
      return base.LoadOccurrences(gv, showLinkDialog, linkType, encapsulated);
    }

    protected override BaseRecordableCommand CreateClone()
    {
      // The clone receives only the organizer and bookmarks; it is built through the same
      // constructor, so it gets the same category filter.
      return new CmdD3DPlaceConnectorR(this._org, this._bookmarks);
    }
  }
}
