/*
 * Provides a disposable parts synchronization service whose members here are overloads that supply
 * a default StoreMode. Parts and PartToSystem also pass true as a trailing flag. Transfers from
 * the system into a project default to OverwriteExistingAndAppendNew, while the other overloads
 * default to AppendNew.
 */
using System;
using System.Collections;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
    public partial class Synchronize : IDisposable
    {
        /// <summary>
        /// The members take the implicit values 0, 1 and 2 in declaration order, so inserting a
        /// member shifts the numbers of those after it.
        /// </summary>
        public enum StoreMode
        {
            AppendNew,
            OverwriteExisting,
            OverwriteExistingAndAppendNew
        }

        public Synchronize()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Parts(Project pProject, StoreMode storemode)
        {
            Parts(pProject, storemode, true);
        }

        public void Parts(Project pProject)
        {
            Parts(pProject, StoreMode.AppendNew, true);
        }

        public void PartsFromSystemToProject(Project pProject)
        {
            PartsFromSystemToProject(pProject, StoreMode.OverwriteExistingAndAppendNew);
        }

        public void PartsFromSystemToProject(string strFullLinkFileName)
        {
            PartsFromSystemToProject(strFullLinkFileName, StoreMode.OverwriteExistingAndAppendNew);
        }

        public void PartToSystem(Project oProject, ArrayList lParts, StoreMode storemode)
        {
            PartToSystem(oProject, lParts, storemode, true);
        }

        public void PartToSystem(Project oProject, ArrayList lParts)
        {
            PartToSystem(oProject, lParts, StoreMode.AppendNew, true);
        }
    }
}
