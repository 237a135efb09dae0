/*
 * Name-value pair for a macro variable, and both values start as empty strings rather than null.
 */
namespace IxreVio.BusinnesLogic.Macro
{
    public class VariableInfo
    {
        public VariableInfo()
        {
            Name = string.Empty;
            Value = string.Empty;
        }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
