/*
 * List of path strings; the second constructor copies the given sequence.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public class FilePathsData : List<string>
    {
        public FilePathsData()
        {
            
        }
        public FilePathsData(IEnumerable<string> col) : base(col)
        {
        }
    }
}
