/*
 * Extends MergedFunction with a lazily built CommunicationEntityContainer and owns that
 * container's disposal. The public constructor starts with no container. The obsolete
 * CommunicationEntities getter creates the container on first read and logs a warning then.
 * Destruct disposes the container only when it was created, and only on the explicit Dispose path.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Represents a PLC merged function
    /// </summary>	
    public class PLCMergedFunction : MergedFunction
    {
        #region constructors

        /// <override></override>
        public PLCMergedFunction()
            :
            base()
        {
            // Null marks the container as not yet built; both the getter and Destruct test for it.
            m_pCommEntities = null;
        }
        #endregion

        private void Destruct()
        {
            // The container exists only if CommunicationEntities was read, so objects that never
            // read it have nothing to dispose here.
            if (m_pCommEntities != null)
            {
                m_pCommEntities.Dispose();
            }
        }

        /// <summary>
        /// Empty: the container is not touched on the finalizer path, only in Destruct.
        /// </summary>
        private void DestructOnFinalize()
        { }

        #region Properties
        /// <summary>
        /// Container for additional information for communication bus entities.
        /// </summary>
        [Obsolete("This class is deprecated and no longer used. Use BusTerminal instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CommunicationEntityContainer CommunicationEntities
        {
            get
            {
                if (m_pCommEntities == null)
                {
                    // The warning is raised only while the container is still null, so it appears
                    // once per object and not on every read.
                    new BaseException("This class is deprecated and no longer used. Use BusTerminal instead.",
                        MessageLevel.Warning).FixMessage();
                    // The container is built from FirstWinner when that is a Function; otherwise
                    // the as cast passes null.
                    m_pCommEntities = new CommunicationEntityContainer(FirstWinner as Function);
                }
                return m_pCommEntities;
            }
        }

        #endregion Properties

        #region Members

        /// <summary>
        /// Owned by this object: created by the getter and disposed in Destruct.
        /// </summary>
        private CommunicationEntityContainer m_pCommEntities;
        #endregion Members

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    // In finally, so MergedFunction is disposed even if disposing the container
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path, which leaves the container alone and goes straight to the
                    // base cleanup.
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
