/*
 * A StringWriter that reports UTF-8 instead of UTF-16 as its encoding.
 */
using System.IO;
using System.Text;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class Utf6StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
