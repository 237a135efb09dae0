using System;
using System.Runtime.InteropServices;

using System.Diagnostics.CodeAnalysis;

namespace Quadato.DorvaLix.DataModel.Helpers
{
    /// <summary>
    ///  <para>This class defines a setting of onject properties.</para>
    /// </summary>
    public class SettingPropertiesManager : IDisposable
    {
        /// <summary>
        /// Static, so at most one step is open per process across all manager instances, not one
        /// per manager.
        /// </summary>
        static SettingPropertiesStep m_pSettingPropertySteps;

        /// <summary>
        /// <para>Initializes a new instance of the Helpers.SettingPropertiesManager class.</para>
        /// </summary>
        public SettingPropertiesManager()
        {
        }

        private void cleanup()
        {
        }

        private void cleanupUnmanaged()
        {
        }

        /// <summary>
        /// <para>Creates a new step setting given a flag.</para>
        /// </summary>
        /// <param name="bCreateTransaction"><para>Create the DataModel implicit transaction</para></param>
        /// <returns><para>Returns the created setting step SettingPropertiesStep. This step should be used inside a using statement.</para></returns>
        /// <exception cref="Quadato.DorvaLix.DataModel.Helpers.SettingStepAlreadyOpenException">Thrown if a setting step is already open.</exception>
        public SettingPropertiesStep CreateSettingPropertiesStep(
                    [MarshalAs(UnmanagedType.U1)] bool bCreateTransaction
                    )
        {
            // Opening a second step before the first is disposed throws
            // SettingStepAlreadyOpenException.
            return new SettingPropertiesStep(bCreateTransaction);
        }

        /// <summary>
        /// <para>Creates a new step setting without a created transaction.</para>
        /// <para>Useful when a transaction is already opened.</para>
        /// </summary>
        /// <returns><para>Returns the created setting step SettingPropertiesStep. This step should be used inside a using statement.</para></returns>
        /// <exception cref="Quadato.DorvaLix.DataModel.Helpers.SettingStepAlreadyOpenException">Thrown if a setting step is already open.</exception>
        public SettingPropertiesStep CreateSettingPropertiesStep()
        {
            return new SettingPropertiesStep();
        }

        /// <summary>
        /// <para>Returns the current setting step of the setting manager.</para>
        /// </summary>
        /// <returns>Returns the current setting step object.</returns>
        public SettingPropertiesStep CurrentStep
        {
            get { return m_pSettingPropertySteps; }
        }

        ///<exclude/>
        [return: MarshalAs(UnmanagedType.U1)]
        static internal bool isStep()
        {
            // True while a step is open.
            return null != m_pSettingPropertySteps;
        }

        ///<exclude/>
        static internal void setCurrentStep(SettingPropertiesStep pStep)
        {
            // Opening steps inside one another is refused, not stacked.
            if (null != m_pSettingPropertySteps)
                throw new SettingStepAlreadyOpenException();

            m_pSettingPropertySteps = pStep;
        }

        ///<exclude/>
        static internal void clearCurrentStep(SettingPropertiesStep pStep)
        {
            // Only the step that is current can clear it, so disposing a stale step leaves a newer
            // current step in place.
            if (pStep == m_pSettingPropertySteps)
                m_pSettingPropertySteps = null;
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                cleanup();
            }
            else
            {
                cleanupUnmanaged();
            }
        }

        /// <summary>
        /// <para>See <see langword="IDisposable"/>.Dispose for details.</para>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    ///  <para>This class defines a setting of onject properties.</para>
    /// </summary>
    public class SettingPropertiesStep : IDisposable
    {
        /// <summary>
        /// Null unless the step was created with bCreateTransaction set.
        /// </summary>
        private Transaction m_pTransaction;
        private void cleanup()
        {
            // Disposing and finalizing do the same work: commit any owned transaction and release
            // the current-step slot.
            cleanupUnmanaged();
        }

        private void cleanupUnmanaged()
        {
            // The transaction is committed before the slot is released. The slot is released even
            // if Commit throws.
            try
            {
                closeTransaction();
            }
            finally
            {
                SettingPropertiesManager.clearCurrentStep(this);
            }
        }

        internal SettingPropertiesStep( [MarshalAs(UnmanagedType.U1)] bool bCreateTransaction )
        {
            m_pTransaction = null;

            // The step registers itself before the transaction is created. If creating the
            // transaction throws, the slot is released again before the exception propagates.
            SettingPropertiesManager.setCurrentStep(this);
            if (bCreateTransaction)
            {
                try
                {
                    TransactionManager tm = new TransactionManager();
                    m_pTransaction = tm.CreateTransaction();
                }
                catch
                {
                    SettingPropertiesManager.clearCurrentStep(this);
                    throw;
                }
            }
        }

        internal SettingPropertiesStep()
        {
            m_pTransaction = null;

            SettingPropertiesManager.setCurrentStep(this);
        }

        private void closeTransaction()
        {
            if (null != m_pTransaction)
            {
                // Closing always commits; this step never rolls back.
                m_pTransaction.Commit();
                if (m_pTransaction != null)
                    m_pTransaction.Dispose();
                // Clearing the field keeps a second Dispose from committing again.
                m_pTransaction = null;
            }
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                cleanup();
            }
            else
            {
                cleanupUnmanaged();
            }
        }

        /// <summary>
        /// <para>See <see langword="IDisposable"/>.Dispose for details.</para>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
