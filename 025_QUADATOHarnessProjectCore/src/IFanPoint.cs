/*
 * Declares the contract for a fan point occurrence. It extends IFanPointBase with a settable
 * FanSupport object from the Organization namespace, two read-only UI flags for notes and inner
 * items, and a query that returns an IDrawingPoint.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.PlatformCore;

namespace QUADATO.Harness.ProjectCore {
    public interface IFanPoint : IFanPointBase {
        /// <summary>
        /// Typed as the concrete Organization.FanSupport, unlike the read-only IFanSupport
        /// FanSupport inherited from IFanPointBase, so implementers expose both members.
        /// </summary>
        Organization.FanSupport FanSupp { get; set; }
        bool FanShowNotesUI { get; }
        bool FanShowInnersUI { get; }

        IDrawingPoint GetPrevPointFromEnd();
    }
}
