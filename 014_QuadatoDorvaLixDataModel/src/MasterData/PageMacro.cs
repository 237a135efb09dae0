using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    /// <summary>
    /// Represents an QUADATO macro.
    /// This is a QUADATO specific macro implementation that allows to access additional 
    /// properties and functionalities.
    /// Contained objects and properties will be automatically copied. 
    /// Macros can have variants that are also accessible in this object model.
    /// When multiple macros are copied the system takes care that references are updated
    /// and dependencies are kept.
    /// </summary>
    public class PageMacro : Macro
    {
        #region Properties
        /// <summary>
        /// Gets an Enum defining how the page numbering behaves in
        /// the NumerationMode NumerationModeSymbol.
        /// </summary>
        public class Enums
        {
            /// <summary>
            /// How the page numbering for pages in the NumerationMode NumerationModeSymbol affects
            /// this page macro.
            /// </summary>
            public enum NumerationMode
            {
                /// <summary>
                /// Ignore, not affected by NumerationMode
                /// </summary>
                Ignore    = 0,    // Ignore, not affected by NumerationMode

                /// <summary>
                /// Page receives no page number.
                /// </summary>
                None      = 1,    // Page receives no page number

                /// <summary>
                /// Page receives a standard page number.
                /// </summary>
                Number    = 2,    // Page receives a standard page number

                /// <summary>
                /// Page receives a '?' instead of a page number.
                /// </summary>
                NumberWithQuestionMark    = 3,    // Page receives a '?' instead of a page number

                /// <summary>
                /// Page receives a standard page number if the page is the first page after a prefix-page
                /// or a '?' if the page is the second page after a prefix-page.
                /// </summary>
                NumberPreferPrefix    = 4     // Page receives a standard page number if the page is the first page after a prefix-page
                                              // or a '?' if the page is the second page after a prefix-page
            }
        }

        #endregion Properties

        #region Constructors

        /// <override></override>
        public PageMacro()
        {
            m_pPageMacroService = null;
        }

        #endregion

        #region Members

        /// <summary>
        /// The service is owned through MemoryManagement and is removed from it on dispose or
        /// finalize.
        /// </summary>
        private PageMacroService m_pPageMacroService;

        #endregion

        private void Destruct()
        {
            // Explicit dispose does the same cleanup as finalization, since the service is held in
            // MemoryManagement.
            DestructOnFinalize();
        }

        private void DestructOnFinalize()
        {
            // Unregisters the service; the field is cleared afterwards so a second dispose passes
            // null.
            MemoryManagement.Instance.removeObject(m_pPageMacroService);
            m_pPageMacroService = null;
        }

        #region Methods

        /// <summary>
        /// Only passes through to the base list of pages; it adds no behaviour of its own.
        /// </summary>
        override private protected Page[] Pages { get { return base.Pages; } }
        #endregion
        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the macro service, because Destruct delegates to
            // DestructOnFinalize.
            if(disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    DestructOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }


    }
}
