// Members of ContextPropertyPlacement: placing a property of the project or of
// the page on a page.
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
    public partial class ContextPropertyPlacement
    {
        /// <summary>
        /// Creates the placement on the page at the location, showing the property of the objects of the type id (the
        /// project, 14, or the page, 4); nMessageId is the message for a property those objects do not have.
        /// </summary>
        private unsafe void createFrom(Page oPage, PointD oLocation, AnyPropertyId oAnyPropertyId, ushort nSourceTypeId, uint nMessageId)
        {
            this.createInternal(Module1.GetProjectId(oPage.getHandle()));
            Module1.SetParent(this.getHandle(), oPage.getHandle());
            this.Location = oLocation;
            Module1.SetAttribute(this.getHandle(), "PropertyId", oAnyPropertyId);
            Module1.SetAttribute(this.getHandle(), "SourceTypeId", nSourceTypeId);
        }
    }
}
