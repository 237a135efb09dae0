using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    /// <summary> Provides functions for the naming of potential conductors, cross-references, terminal strips and terminals in graphical documentation. </summary>
    public partial class NameService : IDisposable
    {
        /// <summary>
        /// Set to null by the parameterless constructor; the Page setter is the only other code
        /// that can give it a value.
        /// </summary>
        unsafe PageHandle* m_phPage;
        bool m_removalOfUnnecessaryProjectStructuresIsEnabled;
        bool m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled;
        bool m_adjustmentOfDeviceTagSeparatorIsEnabled;

        /// <summary> Constructor </summary>
        public NameService(Page oPage)
        {
            m_removalOfUnnecessaryProjectStructuresIsEnabled = false;
            // Device tag name part removal is the only option switched on by default; the other
            // two start off. Both constructors must keep these defaults in step.
            m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled = true;
            m_adjustmentOfDeviceTagSeparatorIsEnabled = false;
            // Assigned last so the option flags already hold their defaults when the page is set.
            Page = oPage;
        }

        /// <summary> Constructor </summary>
        public unsafe NameService()
        {
            // Null here means no page is bound until the Page property is assigned.
            m_phPage = null;
            m_removalOfUnnecessaryProjectStructuresIsEnabled = false;
            m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled = true;
            m_adjustmentOfDeviceTagSeparatorIsEnabled = false;
        }

        void DisposeManaged()
        {
            // Managed cleanup also releases the unmanaged page handle, so the handle is freed on
            // either disposal path.
            ReleaseUnmanaged();
            return;
        }
        /// <summary> Obsolete: Sets full and visible name of single function / pin. Please use property VisibleName.  </summary>
        public UniversalPropertyList EvaluateName(Page pPage, FunctionBase pFunctionBase)
        {
            // Every page-taking overload below stores the page on the service first. The page
            // stays bound after the call, so later calls without a page use it too.
            Page = pPage;
            return EvaluateName(pFunctionBase);
        }

        /// <summary> Obsolete: Evaluate full name of the specified object. Please use property FullName. </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AdjustFullName(Page pPage, FunctionBase pFunctionBase)
        {
            Page = pPage;
            return AdjustFullName(pFunctionBase);
        }

        /// <summary> Obsolete: Sets new visible name of the specified object without evaluating and adjusting the full name</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetVisibleNameAndAdjustFullName(Page pPage, FunctionBase pFunctionBase, UniversalPropertyList jalteviaVisibleName, string sVisibleNameFormat)
        {
            Page = pPage;
            return SetVisibleNameAndAdjustFullName(pFunctionBase, jalteviaVisibleName, sVisibleNameFormat);
        }

        /// <summary> Obsolete: Evaluates the visible name based on the full name </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AdjustVisibleName(Page pPage, FunctionBase pFunctionBase)
        {
            Page = pPage;
            return AdjustVisibleName(pFunctionBase);
        }

        /// <summary> Obsolete: Sets new full name of the specified object without evaluating and adjusting the visible name </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetFullNameAndAdjustVisibleName(Page pPage, FunctionBase pFunctionBase, UniversalPropertyList jalteviaFullName)
        {
            Page = pPage;
            return SetFullNameAndAdjustVisibleName(pFunctionBase, jalteviaFullName);
        }

        /// <summary> Obsolete: Evaluates and sets the full names and visible names </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool EvaluateAndSetAllNames(Page pPage)
        {
            Page = pPage;
            return EvaluateAndSetAllNames();
        }

        /// <summary> Obsolete: Evaluates all names on demand </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool EvaluateAndSetAllVisibleNames(Page pPage)
        {
            Page = pPage;
            return EvaluateAndSetAllVisibleNames();
        }

        /// <summary> Obsolete: Gets a list of logical functions on a page, sorted by position. </summary>
        public FunctionBase[] GetSortedListOfLogicals(Page pPage)
        {
            Page = pPage;
            return GetSortedListOfLogicals();
        }

        /// <summary> Obsolete: Find the function which determines the name of the specified function. </summary>
        public Function FindNameGivingFunction(Page pPage, Function pActual)
        {
            Page = pPage;
            return FindNameGivingFunction(pActual);
        }

        /// <summary> Obsolete: Find the function which determines the name of the specified function. </summary>
        public FunctionBase FindNameGivingObject(Page page, Function f)
        {
            // The parameter names differ from the other overloads, but the behaviour is the same:
            // bind the page, then forward.
            Page = page;
            return FindNameGivingObject(f);
        }

        /// <summary> Obsolete: Update the parent structure ID of the Connection Definition Points connected to the Connection Definition Points which is notified as the notify info. </summary>
        public void UpdateConnectionDefinitionPointsParent(Page pPage, ConnectionDefinitionPoint pCDP)
        {
            Page = pPage;
            UpdateConnectionDefinitionPointsParent(pCDP);
        }

        /// <summary> Obsolete: Enables the removal of unnecessary project structures </summary>
        [Obsolete("This method has been deprecated. Please use property RemovalOfUnnecessaryProjectStructuresIsEnabled instead.")]
        public void EnableRemovalOfUnnecessaryProjectStructures(Page pPage, [MarshalAs(UnmanagedType.U1)] bool bForceRemoval)
        {
            // The page is rebound before forwarding, so this call also changes the page used by
            // later calls.
            Page = pPage;
            EnableRemovalOfUnnecessaryProjectStructures(bForceRemoval);
        }

        /// <summary> Enable or disable removal of unnecessary project structures. </summary>
        public bool RemovalOfUnnecessaryProjectStructuresIsEnabled
        {
            // Marshalled as a one-byte value so native callers read a single-byte bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_removalOfUnnecessaryProjectStructuresIsEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only stored here; it takes effect when the flags are copied into the placement
                // tools before naming.
                m_removalOfUnnecessaryProjectStructuresIsEnabled = value;
            }
        }

        /// <summary> Obsolete: Enables the removal of unnecessary device tag name parts </summary>
        [Obsolete("This method has been deprecated. Please use property RemovalOfUnnecessaryDeviceTagNamePartsIsEnabled instead.")]
        public void EnableRemovalOfUnnecessaryDeviceTagNameParts(Page pPage, [MarshalAs(UnmanagedType.U1)] bool bForceRemoval)
        {
            Page = pPage;
            EnableRemovalOfUnnecessaryDeviceTagNameParts(bForceRemoval);
        }

        /// <summary> Enable or disable removal of unnecessary device tag name parts. </summary>
        public bool RemovalOfUnnecessaryDeviceTagNamePartsIsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled = value;
            }
        }

        /// <summary> Obsolete: Enables the adjustment of the device tag separator </summary>
        [Obsolete("This method has been deprecated. Please use property AdjustmentOfDeviceTagSeparatorIsEnabled instead.")]
        public void EnableAdjustmentOfDeviceTagSeparator(Page pPage, [MarshalAs(UnmanagedType.U1)] bool bAdjustDevTagSeparator)
        {
            Page = pPage;
            EnableAdjustmentOfDeviceTagSeparator(bAdjustDevTagSeparator);
        }

        /// <summary> Enable or disable the adjustment of device tag separator. </summary>
        public bool AdjustmentOfDeviceTagSeparatorIsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_adjustmentOfDeviceTagSeparatorIsEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_adjustmentOfDeviceTagSeparatorIsEnabled = value;
            }
        }

        /// <summary> Obsolete: Gets the information whether the structure identifier of the specified object can be nested </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDeviceTagBeNested(Page pPage, Function pFunction)
        {
            Page = pPage;
            return CanDeviceTagBeNested(pFunction);
        }
        /// <summary>
        /// Copies all three option flags into the native tools structure. It must run before the
        /// tools are used, or changes made through the properties are ignored. The pointer must be
        /// valid and not null.
        /// </summary>
        unsafe void setEsFunctionPlacementToolsMembers(EsFunctionPlacementTools* esFunctionPlacementTools)
        {
            esFunctionPlacementTools->bRemovalOfUnnecessaryProjectStructures = m_removalOfUnnecessaryProjectStructuresIsEnabled;
            esFunctionPlacementTools->bRemovalOfUnnecessaryDeviceTagNameParts = m_removalOfUnnecessaryDeviceTagNamePartsIsEnabled;
            esFunctionPlacementTools->bAdjustmentOfDeviceTagSeparator = m_adjustmentOfDeviceTagSeparatorIsEnabled;
        }
        /// <summary> Destructor </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the unmanaged handle, since the page handle has to be freed
            // whether called from Dispose or from finalization.
            if (disposing)
            {
                ReleaseUnmanaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
            return;
        }
        /// <summary> Releases the service </summary>
        public void Dispose()
        {
            // After an explicit release the finalizer is suppressed so the handle is not freed
            // twice.
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
