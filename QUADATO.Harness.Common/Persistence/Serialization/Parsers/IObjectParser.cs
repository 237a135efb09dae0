namespace QUADATO.Harness.Common.Persistence.Serialization.Parsers
{
    /// <summary>
    /// Registered parsers write an object of their type as text and read it back.
    /// </summary>
    public interface IObjectParser
    {
        string GetParsableText(object instance);

        object ParseObject(string data);
    }
}
