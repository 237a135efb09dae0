/*
 * Names a mounting point and the part placed on it; both are set once.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class MountingPoint
    {
        public string Name { get; private set; }
        public Part Part { get; private set; }

        public MountingPoint(string name, Part part)
        {
            Name = name;
            Part = part;
        }
    }
}
