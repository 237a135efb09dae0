/*
 * Macro variable kind for text objects; adds nothing beyond the base constructor.
 */
using System.Runtime.Serialization;

namespace Connector.Data
{
    [DataContract]
    public class TextObjectVariable : MacroVariable
    {
        public TextObjectVariable(string name, string type) : base(name, type)
        {
        }
    }
}
