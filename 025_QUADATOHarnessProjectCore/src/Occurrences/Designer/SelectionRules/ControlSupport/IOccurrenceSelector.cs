using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport {
    using QUADATO.Harness.Core.DataStructures;

    /// <summary>
    /// Represents selector for occurrences
    /// </summary> 
    public interface IOccurrenceSelector : IInputActionControl { // public to be accesssible to plugins
        /// <summary>
        /// Loads selector as defined by definition
        /// </summary>
        void LoadControl(SelectionDefinition def);
        /// <summary>
        /// Return collection of selected object
        /// </summary>
        IEnumerable<BaseOccurrence> GetSelectedOccs();

        /// <summary>
        /// Initializes tree views with icons. Needed to be call when icon manager is ready
        /// </summary>
        void SetupIcons(IconProvider iconProvider);

        /// <summary>
        /// Is containing view require user interactions. It is possible to return false if not enough options are available in selection panel.
        /// </summary>
        bool RequireInteraction { get;  }
    }
}
