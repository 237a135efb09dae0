// The object finder: the objects of a project that a filter lets through,
// found among the objects the native-core stand-in holds for the project.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Finds the objects of a project that a filter lets through.</summary>
    public class DMObjectsFinder
    {
        /// <summary>
        /// Project whose objects are searched; set once in the constructor and not changed by any
        /// method here.
        /// </summary>
        private Project m_project;

        public DMObjectsFinder(Project oProject)
        {
            this.m_project = oProject;
        }

        /// <summary>
        /// Collects every object of one type id in the project: each native handle is turned into a
        /// managed object, and the as T cast gives null for objects of another type, which are
        /// skipped.
        /// </summary>
        private unsafe List<T> objects<T>(InternalTypeIds.TypeIds eType) where T : StorableObject
        {
            List<T> result = new List<T>();
            foreach (System.IntPtr h in NativeDataModel.GetProjectObjectHandles(Module1.GetProjectId(this.m_project.getHandle()), (uint)eType))
            {
                try
                {
                    T obj = InternalObjectFactory.CreateStorableObject((BaseHandle*)h.ToPointer()) as T;
                    if (obj != null)
                    {
                        result.Add(obj);
                    }
                }
                finally
                {
                    // Each listed handle is deleted once after its object is built from it, even
                    // when building throws, so no handle from the enumeration is left undeleted.
                    NativeDataModel.DeleteHandle(h.ToPointer());
                }
            }
            return result;
        }

        /// <summary>
        /// True when the filter asks for no property values (a null list), or else when
        /// ListContains finds the wanted list in the object's property list.
        /// </summary>
        private static unsafe bool holdsValues(StorableObject obj, AbstractDMObjectFilter filter)
        {
            EPropertyList* pWanted = filter.getEPropertyList();
            return pWanted == null || NativeDataModel.ListContains(Module1.GetObjectPropertyList(obj.getHandle()), pWanted);
        }

        private static unsafe bool onPage(StorableObject obj, Page page)
        {
            // The parent handle is deleted in the finally, so this method owns it; a null parent
            // means the object is on no page and the result is false.
            BaseHandle* hParent = Module1.GetParentHandle(obj.getHandle());
            try
            {
                return hParent != null && Module1.SameObject(hParent, page.getHandle());
            }
            finally
            {
                if (hParent != null)
                {
                    Module1.DeleteHandle(hParent);
                }
            }
        }

        /// <summary>The pages of the project the filter lets through (none: all).</summary>
        public unsafe Page[] GetPages(PagesFilter filter)
        {
            // A null filter returns every page; otherwise the name, document type and
            // property-value tests run in that order and the first that fails skips the page.
            List<Page> result = new List<Page>();
            foreach (Page page in this.objects<Page>(InternalTypeIds.TypeIds.Page))
            {
                if (filter != null)
                {
                    if (filter.Name != null)
                    {
                        // Exact matching is a case-sensitive equality test; otherwise the name is
                        // kept when it contains the filter text in any case, e.g. filter "ab"
                        // keeps a page named "xABy".
                        string strName = ((UniversalPropertyList)page.Properties)[Properties.Page.PAGE_NAME];
                        if (filter.ExactNameMatching ? strName != filter.Name : strName.IndexOf(filter.Name, System.StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            continue;
                        }
                    }
                    // Undefined in the filter turns the test off; a page without the attribute
                    // reads as Undefined and so fails any defined filter type.
                    if (filter.DocumentType != DocumentTypeManager.DocumentType.Undefined
                        && Module1.GetAttribute(page.getHandle(), "DocumentType", DocumentTypeManager.DocumentType.Undefined) != filter.DocumentType)
                    {
                        continue;
                    }
                    if (!holdsValues(page, filter))
                    {
                        continue;
                    }
                }
                result.Add(page);
            }
            return result.ToArray();
        }

        /// <summary>The connections of the project the filter lets through (none: all).</summary>
        public unsafe Connection[] GetConnections(ConnectionsFilter filter)
        {
            List<Connection> result = new List<Connection>();
            foreach (Connection connection in this.objects<Connection>(InternalTypeIds.TypeIds.Connection))
            {
                if (filter != null)
                {
                    // A connection passes when either end's pin has the filter function as parent;
                    // a missing pin yields null through ?. and counts as no match for that end.
                    if (filter.Function != null && !(connection.StartPin?.ParentFunction == filter.Function || connection.EndPin?.ParentFunction == filter.Function))
                    {
                        continue;
                    }
                    // Only the direct parent is compared with the filter page, through onPage.
                    if (filter.Page != null && !onPage(connection, filter.Page))
                    {
                        continue;
                    }
                    if (!holdsValues(connection, filter))
                    {
                        continue;
                    }
                }
                result.Add(connection);
            }
            return result.ToArray();
        }
    }
}
