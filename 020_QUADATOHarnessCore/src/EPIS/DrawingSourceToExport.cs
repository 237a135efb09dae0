/*
 * Serializable record holding one drawing's name, its drawing source type and the output document
 * types to export for it.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.EPIS
{
    [SerializedClass("drawingsourcetoexport")]
    public class DrawingSourceToExport
    {
        [Serialized("name")]
        public string Name;

        [Serialized("types")]
        public OutputDocumentTypesList Types;

        [Serialized("DrawingType")]
        public DrawingSourceType DrawingType;

        public DrawingSourceToExport()
        {
        }
    }
}
