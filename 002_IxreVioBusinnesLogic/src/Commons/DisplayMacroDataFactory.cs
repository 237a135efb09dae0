/*
 * Chooses the wrapper type from the file extension: a case-insensitive 'EMP' builds a
 * DisplayPageMacroData, and every other path, including one without an extension, builds a plain
 * DisplayMacroData; both use the two-argument constructor.
 */
using System.IO;
using Connector;
using Connector.Data;

namespace IxreVio.BusinnesLogic.Commons
{
    public class DisplayMacroDataFactory
    {
        public static DisplayMacroData Build(string path, IMacroDataProvider macroDataProvider)
        {            
            var ext = Path.GetExtension(path);
            if (ext != null)
            {
                ext = ext.TrimStart('.');
                if (ext.ToUpper().Equals(DisplayMacroData.PageMacroFileExtension))
                {
                    return new DisplayPageMacroData(path, macroDataProvider);
                }
            }
            return new DisplayMacroData(path, macroDataProvider);
        }
    }
}
