/*
 * A placeable function's name and object id; the id can be reassigned after construction, the name
 * cannot.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class PlacableFunction
    {
        public string Name { get; private set; }
        public string P8ObjectID { get; set; }

        public PlacableFunction(string name, string p8ObjectId)
        {
            Name = name;
            P8ObjectID = p8ObjectId;
        }
    }
}
