/*
 * Declares designer occurrences with a flexible length. The raw length is held in a ValueHolder, a
 * partial length can be computed, and RecurseLength walks related IFlexibleLength objects.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Tasks;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore {
    public interface IFlexibleLength : IDesignerOccurrence, IExtendible {
        ValueHolder RawLength_VH { get; }

        float ComputePartialLength();
        /// <summary>
        /// The used dictionary of BaseOccurrence keyed by string is passed along the recursion, so
        /// implementations can record occurrences already visited.
        /// </summary>
        float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used);
    }
}
