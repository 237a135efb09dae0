/*
 * Base placement option carrying a name, a column, the selectable texts and a default; subclasses
 * fill Options and Default in their constructors, and GetValue returns the text unchanged unless
 * overridden.
 */
using System.Collections.Generic;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class PlacementOptionBase : IPlacementOption
    {
        public string Name { get; private set; }

        public List<string> Options { get; protected set; }

        public string Default { get; protected set; }

        public int Column { get; private set; }

        public PlacementOptionBase(string name, int column)
        {
            Name = name;
            Column = column;
        }

        public virtual string GetValue(string displayText)
        {
            return displayText;
        }
    }
}
