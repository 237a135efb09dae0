using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public interface IPlacementOption
    {
        /// <summary>
        /// Quadato property name.
        /// </summary>
        string Name { get; }

        List<string> Options { get; }

        string Default { get; }

        /// <summary>
        /// Corresponding column to this placement option in typical.
        /// </summary>
        int Column { get; }

        /// <summary>
        /// Needed to convert string such as "True" to true.
        /// </summary>
        /// <param name="displayText"> Text that is displayed in combobox (comes from table). </param>
        /// <returns>Text that is really being used in placing and in S_PP_PLACEMENT_OPTIONS.</returns>
        string GetValue(string displayText);
    }
}
