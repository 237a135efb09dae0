/*
 * Abstract base for verifications that run over StorableObjects and report errors on them.
 * Subclasses supply registration, message text, help, the start and end of an inspection, and an
 * Execute called with one object. The base stores region, message id, state and permission as
 * plain properties and keeps a native proxy pointer that is set from inside the assembly.
 * ObjectsFilter names the object types a verification handles, SymbolReference by default.
 * FunctionVerification and InterruptionPointVerification narrow it to Function or
 * InterruptionPoint and give their own filter configuration paths.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.EServices
{
    public abstract partial class Verification : IVerification
    {
        private IMessage.Region m_eRegion;
        private int m_iMessageId;
        private IVerificationBase.VerificationState m_iVerificationState;
        private IVerificationBase.Permission m_iVerificationPermission;

        /* unmanaged reference */
        private unsafe XEsVerification* m_pVerificationProxy;

        /// <summary>
        /// Short registration with only a name and an ordinal; the overload below also returns
        /// creator, region, id and classification.
        /// </summary>
        public abstract void OnRegister(ref string strName, ref int iOrdinal);

        public abstract void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal);

        public abstract string GetMessageText();

        public abstract void DoHelp();

        public abstract void OnStartInspection([MarshalAs(UnmanagedType.U1)] bool bOnline);

        public abstract void OnEndInspection();

        public abstract void Execute(StorableObject oObject1);

        /// <summary>
        /// Defaults permit both online and offline use; the proxy pointer starts null and is stored
        /// later by setXEsVerification.
        /// </summary>
        public unsafe Verification()
        {
            m_iVerificationState = IVerificationBase.VerificationState.OnlineOfflineState;
            m_iVerificationPermission = IVerificationBase.Permission.OnlineOfflinePermitted;
            m_pVerificationProxy = null;
        }

        /// <summary>
        /// Forwards to the three-argument overload, with null as the second argument and the text
        /// parameter last.
        /// </summary>
        public virtual void DoErrorMessage(StorableObject oObject, string strTextParameter) 
            => this.DoErrorMessage(oObject, null, strTextParameter);

        /// <summary>
        /// Forwards with null in place of the second argument.
        /// </summary>
        public virtual void DoErrorMessage(StorableObject oObject)
            => this.DoErrorMessage(oObject, null);

        /// <summary>
        /// This property and the three that follow are plain storage, with no validation or side
        /// effect.
        /// </summary>
        public IMessage.Region Region
        {
            get { return m_eRegion; }
            set { m_eRegion = value; }
        }

        public int MessageId
        {
            get { return m_iMessageId; }
            set { m_iMessageId = value; }
        }

        public IVerificationBase.VerificationState VerificationState
        {
            get { return m_iVerificationState; }
            set { m_iVerificationState = value; }
        }

        public IVerificationBase.Permission VerificationPermission
        {
            get { return m_iVerificationPermission; }
            set { m_iVerificationPermission = value; }
        }

        [Obsolete("This property has been deprecated. It's no longer needed.")]
        public bool RemoveOldMessages
        {
            // Always reports false and discards any assigned value, so setting it has no effect.
            get { return false; }
            set { }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated. Please use ObjectsFilter property.")]
        public virtual IEnumerable<InternalTypeIds.TypeIds> ObjectsTypeFilter
        {
            // Returns null; the type list is carried by ObjectsFilter instead.
            get { return null; }
        }

        public virtual IEnumerable<Type> ObjectsFilter
        {
            // A new array is built on each read, so a caller that changes it does not affect later
            // reads.
            get { return new[] {typeof(SymbolReference)}; }
        }

        public virtual Type AdditionalObjectsFilter
        {
            // Null means no additional object type is requested.
            get { return null; }
        }

        internal unsafe void setXEsVerification(XEsVerification* pVerificationProxy)
        {
            // Stores the pointer as given and replaces any earlier one.
            m_pVerificationProxy = pVerificationProxy;
        }
    }

    /// <summary>
    /// Restricts the filter to Function objects, adds a category filter hook and a navigator filter
    /// path, and adds a dispose pattern with no cleanup of its own.
    /// </summary>
    public abstract class FunctionVerification : Verification, IFunctionVerification, IDisposable
    {
        /// <summary>
        /// The category is passed by ref, so an implementation can change the caller's variable.
        /// </summary>
        public abstract void AddCategoryFilter(ref Function.Enums.Category eCategory);

        public FunctionVerification()
        {
        }

        [Obsolete("This property has been deprecated. Please use ObjectsFilter property.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override IEnumerable<InternalTypeIds.TypeIds> ObjectsTypeFilter
        {
            get { return null; }
        }

        public override IEnumerable<Type> ObjectsFilter
        {
            get { return new[] {typeof(Function)}; }
        }

        public override Type AdditionalObjectsFilter
        {
            get { return null; }
        }

        public override string FilterConfigPath
        {
            get { return "USER.Navigator.FilterConfig"; }
        }

        /// <summary>
        /// No cleanup here; Dispose() still suppresses finalization after calling it.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Same filter overrides as FunctionVerification but for InterruptionPoint objects, and it does
    /// not implement IDisposable.
    /// </summary>
    public abstract class InterruptionPointVerification : Verification, IInterruptionPointVerification
    {
        public InterruptionPointVerification()
        {
        }

        [Obsolete("This property has been deprecated. Please use ObjectsFilter property.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override IEnumerable<InternalTypeIds.TypeIds> ObjectsTypeFilter
        {
            get { return null; }
        }

        public override IEnumerable<Type> ObjectsFilter
        {
            // Like the base filter, this builds a fresh single-type array on every read.
            get { return new[] {typeof(InterruptionPoint)}; }
        }

        public override Type AdditionalObjectsFilter
        {
            get { return null; }
        }

        public override string FilterConfigPath
        {
            get { return "USER.InterruptionPointGui.ProjectDataDlg.FilterConfig"; }
        }

    }
}
