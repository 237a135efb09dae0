/*
 * Pairs a line of text with its position in the source file, both set once at construction.
 */
namespace IxreVio.BusinnesLogic.SchematicXmlConverter
{
    public class TxtLine
    {

        public TxtLine(int row, string text)
        {
            Row = row;
            Text = text;
        }

        public int Row { get; private set; }

        public string Text { get; private set; }

    }
}
