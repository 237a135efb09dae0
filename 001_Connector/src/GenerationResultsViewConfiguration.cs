/*
 * Serializable, read-only set of three flags for the generation results view; UndoIsPossible is
 * true when the caller omits the third argument.
 */
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class GenerationResultsViewConfiguration
    {
        public GenerationResultsViewConfiguration(bool showDecider, bool forceUndo, bool undoIsPossible = true)
        {
            ShowDecider = showDecider;
            ForceUndo = forceUndo;
            UndoIsPossible = undoIsPossible;
        }

        [DataMember]
        public bool ShowDecider { get; private set; }
        [DataMember]
        public bool ForceUndo { get; private set; }
        [DataMember]
        public bool UndoIsPossible { get; private set; }
    }
}
