/*
 * Wraps a native page handle as a DocumentBase and adds a cached property list, two cached filters
 * and licence checks on logical page counts. A page either comes from a handle, from an empty
 * constructor, or is created in a project through Create, which disposes the base if creation
 * fails. The functions and placements filters are built on first use, re-pointed at this page on
 * every access, and disposed in Destruct. isNumberOfLogicalPagesLicenceConform takes the page
 * limit from getNumberOfLicencedLogicalPages and compares it with the project's current count plus
 * the pages being added.
 */
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Represents an QUADATO data model page
    /// </summary>	
    public partial class Page : DocumentBase, IWriteProtection
    {
        #region constructors

        /// <override></override>
        private protected unsafe Page(PageHandle* handle) : base((DmgDocumentHandle*)handle)
        { }

        /// <exclude />
        public unsafe Page(Project pProject, DocumentTypeManager.DocumentType nType, PagePropertyList pNameParts) : base(null)
        {
            // Filters start unbuilt; Filter and getPlacementsFilter create them on first use, and
            // Destruct disposes only those that exist.
            m_pFunctionsFilter = null;
            m_pPlacementsFilter = null;

            // Set only after Create returns, so the finally block can tell a failed creation from
            // a successful one.
            bool bSuccess = false;
            try
            {
                Create(pProject, nType, pNameParts);
                bSuccess = true;
            }
            finally
            {
                if (!bSuccess)
                {
                    // Creation failed: the base is disposed at once, so a half-built page does not
                    // keep its resources until finalization, and the exception still propagates.
                    base.Dispose(true);
                }
            }
        }

        /// <override></override>
        public unsafe Page() : base(null)
        {
            m_pFunctionsFilter = null;
            m_pPlacementsFilter = null;
        }
        #endregion

        private void Destruct()
        {
            // Placements filter is disposed first, then the functions filter; each is skipped when
            // never built.
            if (m_pPlacementsFilter != null)
            {
                m_pPlacementsFilter.Dispose();
            }
            if (m_pFunctionsFilter != null)
            {
                m_pFunctionsFilter.Dispose();
            }
        }

        /// <summary>
        /// Empty: the filters are not disposed on the finalizer path.
        /// </summary>
        private void DestructOnFinalize()
        { }

        #region Properties

        /// <summary>
        /// Properties of the Page object
        /// </summary>
        public PagePropertyList Properties
        {
            get
            {
                // Null until createPropertyList has run once for this page.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // createPropertyList stores the list, so later reads take the cached branch.
                    return (PagePropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not a PagePropertyList.
                return (PagePropertyList)pList;
            }
        }

        /// <summary>
        /// Returns a filter for the Page object.
        /// </summary>
        public FunctionsFilter Filter
        {
            get
            {
                if(m_pFunctionsFilter == null)
                {
                    // Built once per page and kept for disposal in Destruct.
                    m_pFunctionsFilter = new FunctionsFilter();
                }
                // Set on every access, not only at creation, so the returned filter always points
                // at this page.
                m_pFunctionsFilter.Page = this;
                return m_pFunctionsFilter;
            }
        }
        #endregion Properties

        private FunctionsFilter m_pFunctionsFilter;
        private PlacementsFilter m_pPlacementsFilter;

        private protected PlacementsFilter getPlacementsFilter()
        {
            if (m_pPlacementsFilter == null)
            {
                // Built on first use only; the same instance is returned afterwards.
                m_pPlacementsFilter = new PlacementsFilter();
            }
            // Re-pointed at this page on every call, as in the Filter getter.
            m_pPlacementsFilter.Page = this;
            return m_pPlacementsFilter;
        }
        private unsafe uint getNumberOfLicencedLogicalPages()
        {
            // Stays 0 when none of the checked licence states is set, so the method returns 0.
            uint uiNumber = 0;
            Licence pInst = new Licence(Licence.Applications.LORDEMEX);
            // Checks the tiers from largest to smallest and stops at the first match: unlimited,
            // then 80, 40, 20, 10 and 5 pages.
            if (pInst.GetLicenceState(706, 4129) != 0 && pInst.GetLicenceState(706, 4104) != 0)
            {
                uiNumber = NumberLogicalPagesUnlimited;
            }
            else if (pInst.GetLicenceState(707, 4129) != 0 && pInst.GetLicenceState(707, 4104) != 0)
            {
                uiNumber = 80u;
            }
            else if (pInst.GetLicenceState(708, 4129) != 0 && pInst.GetLicenceState(708, 4104) != 0)
            {
                uiNumber = 40u;
            }
            else if (pInst.GetLicenceState(709, 4129) != 0 && pInst.GetLicenceState(709, 4104) != 0)
            {
                uiNumber = 20u;
            }
            else if (pInst.GetLicenceState(710, 4129) != 0 && pInst.GetLicenceState(710, 4104) != 0)
            {
                uiNumber = 10u;
            }
            else if (pInst.GetLicenceState(711, 4129) != 0)
            {
                // The last tier gives 5 only when both states are set; otherwise uiNumber keeps
                // its value of 0.
                uiNumber = pInst.GetLicenceState(711, 4104) != 0 ? 5u : uiNumber;
            }
            return uiNumber;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        private bool isNumberOfLogicalPagesLicenceConform(ushort nPrjId, uint nLogicalPagesCount)
        {
            bool bRes = false;
            // Example: a limit of 20 with 18 pages already in the project and 3 more requested
            // gives 21 > 20, so the result is false.
            uint uiNumberLogicalPages = getNumberOfLicencedLogicalPages();
            if (uiNumberLogicalPages == NumberLogicalPagesUnlimited)
            {
                // An unlimited licence passes without looking at the project's page count.
                bRes = true;
            }
            else if (nPrjId != ushort.MaxValue)
            {
                // Passes when the existing count plus the new pages stays at or below the limit; a
                // project id of ushort.MaxValue skips this branch, so bRes stays false.
                bRes = getNumberOfLogicalPages(nPrjId) + nLogicalPagesCount > uiNumberLogicalPages ? false : true;
            }
            return bRes;
        }

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // PageHandle.FromBase narrows the pointer before useHandle binds it.
            this.useHandle(PageHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return PageHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native page handle type creates the object for nId and writes its handle into
            // result.
            PageHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            PagePropertyList result = new PagePropertyList(this);
            // Caching here makes every later Properties read return this instance.
            properties = result;
            return result;
        }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Disposes the filters before the DocumentBase cleanup below.
                    Destruct();
                }
                finally
                {
                    // In finally, so DocumentBase is disposed even if disposing a filter throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: the filters are left alone and only the base cleanup
                    // follows.
                    DestructOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>Internal type identifier
        /// </summary>
        protected internal enum DMClassId
        {
            /// <summary>
            /// Type id for Page, distinct from the other InternalTypeId values in these files.
            /// </summary>
            InternalTypeId = 4
        }
    }
}
