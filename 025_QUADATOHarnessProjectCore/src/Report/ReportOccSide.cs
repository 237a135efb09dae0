/*
 * Tells which end of an occurrence a report entry refers to, start or end; Start is the default
 * value.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Graphics.Renderables.Nailboard;


namespace QUADATO.Harness.ProjectCore.Report
{
    public enum ReportOccSide
    {
        Start,End
    }
}
