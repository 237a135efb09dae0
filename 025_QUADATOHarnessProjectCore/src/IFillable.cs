/*
 * Declares one read-write FlexFill property, so code can read or replace the fill settings of any
 * implementing object without knowing its concrete type.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.ProjectCore {
    public interface IFillable {
        /// <summary>
        /// Settable, so callers may assign a whole FlexFill; whether the implementer keeps that
        /// instance or copies its values is left to the implementation.
        /// </summary>
        FlexFill FillUI { get; set; }
    }
}
