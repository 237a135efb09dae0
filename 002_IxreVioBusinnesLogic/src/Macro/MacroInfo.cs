/*
 * Holds one macro file's path with its representation type, variant and variable list. Both
 * constructors create all three objects, and the parameterless one uses an empty path, so a new
 * instance has no null members.
 */
using System.Collections.Generic;
using Connector.Macro;

namespace IxreVio.BusinnesLogic.Macro
{
    public class MacroInfo
    {
        public string MacroFileFullPath { get; private set; }

        public MacroInfo() : this(string.Empty)
        {
        }

        public MacroInfo(string macroFileName)
        {
            MacroFileFullPath = macroFileName;
            RepresentationType = new RepresentationType();
            Variant = new Variant();
            Variables = new List<VariableInfo>();
        }

        public List<VariableInfo> Variables { get; private set; }       
        public RepresentationType RepresentationType;
        public Variant Variant;
    }
}
