/*
 * Contract for a twist occurrence: it repeats the full occurrence interface set with fully
 * qualified names and adds two float queries for twist factor and untwisted length.
 */
namespace QUADATO.Harness.ProjectCore {
    public interface IOccTwist : IDesignerOccurrence, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, System.ICloneable, QUADATO.Harness.Core.Interfaces.ISelectableHl<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ISelectable<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.ITreeEntity<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, QUADATO.Harness.Core.Interfaces.IParentOf<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Core.Interfaces.IChildOf<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, QUADATO.Harness.PlatformCore.Interfaces.IPlatformIdentifiable, QUADATO.Harness.PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid {
        /// <summary>
        /// Returns a bare float, so callers get a number rather than a ValueHolder as IOccWire's
        /// length queries give.
        /// </summary>
        float GetTwistFactor();
        /// <summary>
        /// Takes no pin, whereas IOccWire.GetUntwistedLength is asked per connection pin.
        /// </summary>
        float GetUntwistedLength();
    }
}
