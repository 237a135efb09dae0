/*
 * Gives a ProPanel XML document as text or writes it to a file path.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public interface IProPanelXmlDocument
    {
        string GetAsText();
        void WriteToFile(string filePath);
    }
}
