/*
 * Places a connector library part by specializing the generic library-part placement command. The
 * occurrence being placed is read as an OccConnector, and RelationsContructor sets up its
 * relations. Graphics loading and final graphic setup are delegated to that connector. The
 * graphical occurrences handed to the base command are the connector itself, followed by its
 * graphical pins and super pins; a public static helper exposes that same list to other callers.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public abstract class CmdD3DPlaceConnectorBaseR : CmdD3DPlaceLibPartBaseR
  {
    public CmdD3DPlaceConnectorBaseR()
    {
    }

    public CmdD3DPlaceConnectorBaseR(
      FlexBaseOrganizer org,
      BookmarkList bookmarks,
      params CategoryType[] categoryTypes)
      : base(org, bookmarks, categoryTypes)
    {
    }

    public OccConnector Connector
    {
      get
      {
        // The `as` cast gives null when the loaded occurrence is not a connector, so the assert
        // below fires before any caller uses the result.
        OccConnector occurrence = this._occs.Occurrence as OccConnector;
        RedPillMod.Assert(occurrence != null, "dev.user", "Neni connector", true, false, false);
        return occurrence;
      }
    }

    protected override void SetupOccurrences()
    {
      // `_occs` is cast to SortedOccsConnector, so it becomes null if the loaded occurrences are
      // of another sorted type.
      RelationsContructor.SetupConnector(this._org, this._occs as SortedOccsConnector, false);
    }

    protected override void LoadGraphics() => this.Connector.LoadGraphics();

    protected override IEnumerable<BaseGraphOccWsp> GetGraphOccs()
    {
      return CmdD3DPlaceConnectorBaseR.GetGraphOccurrences(this.Connector);
    }

    protected override void AfterLoadAttach()
    {
      // The connector's graphics are finalized before the base attach logic runs.
      if (this.Connector != null)
        this.Connector.FinalizeLoadGraphic();
      base.AfterLoadAttach();
    }

    public static IEnumerable<BaseGraphOccWsp> GetGraphOccurrences(OccConnector conn)
    {
      // The order is the connector first, then its graphical pins, then its super pins; for
      // example, 2 graphical pins and 1 super pin give 4 items. Any pin that is not a
      // BaseGraphOccWsp is dropped by OfType.
      return conn.GraphicalPins.Concat<OccPin>(conn.SuperPins).OfType<BaseGraphOccWsp>().Prepend<BaseGraphOccWsp>(conn);
    }
  }
}
