/*
 * Defines the common contract for a studio document: identity, serialization, renumbering,
 * disposal, shared document properties and project file access. It also carries version and
 * revision state and the FlexProject the document belongs to.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.PlatformCore;

namespace QUADATO.Harness.ProjectCore {
    public interface IFlexStudioDocument : IFlexSerializable, ICustomSerializable, IIDentifiable, IRenumberable, IDisposable, ICommonDocProps, IProjectFilesAgent {
        /// <summary>The document id (one member for IIDentifiable.ID and IRenumberable.ID).</summary>
        new string ID { get; set; }
        Version Version { get; }
        Version CompatibilityVersion { get; }
        bool IsRevision { get; }
        bool HasRevision { get; }
        bool HasFocus { get; set; }

        /// <summary>
        /// A query only; it saves nothing, and callers decide what to do when it returns false.
        /// </summary>
        bool CanSaveInNonCommercial();
        string RevisionText { get; set; }

        FlexProject Project { get; set; }
    }
}
