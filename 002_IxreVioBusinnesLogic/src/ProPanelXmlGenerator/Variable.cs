/*
 * A named parameter value; the converter writes it as a parameter element with a name attribute.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class Variable
    {
        public string Name { get; private set; }
        public string Val { get; private set; }

        public Variable(string name, string val)
        {
            Name = name;
            Val = val;
        }
    }
}
