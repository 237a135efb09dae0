using System;

using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Enum of possible target types of any target
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Starts at 1, so a default value of 0 is not a valid target type.
        /// </summary>
        Bool = 1,
        Color = 2,
        String = 3
    }
}
