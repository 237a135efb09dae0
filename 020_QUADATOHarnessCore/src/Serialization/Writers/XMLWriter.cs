using System;
using System.IO;
using System.Xml.Linq;

namespace QUADATO.Harness.Core.Serialization.Writers
{
    /// <summary>
    /// Writes one XML file: the elements added are appended, in order, under a root element of the given
    /// name, and Write saves the document to the path given at construction.
    /// </summary>
    public class XMLWriter
    {
        private readonly string _filename;
        private readonly XElement _root;

        public XMLWriter(string filename, string rootName)
        {
            _filename = filename;
            _root = new XElement(rootName);
        }

        public void AddLastElement(XElement element)
        {
            _root.Add(element);
        }

        /// <summary>
        /// Saves the document (UTF-8, with declaration); false when the file cannot be written (e.g. it
        /// is open in another program).
        /// </summary>
        public bool Write()
        {
            try
            {
                new XDocument(new XDeclaration("1.0", "utf-8", null), _root).Save(_filename);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
