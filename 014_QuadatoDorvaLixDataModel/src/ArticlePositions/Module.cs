/*
 * Stores an obsolete module entry as a project, part number, variant number, device tag and count,
 * all captured once at construction and never changed. Every stored value except the project is
 * exposed through a read-only property, and Dispose has nothing to release here.
 */
namespace Quadato.DorvaLix.DataModel.ArticlePositions
{
    using System;

    [Obsolete("Class not used anymore. Place use Quadato::DorvaLix::DataModel::Article::Module instead."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Module : IDisposable
    {
        private Project m_pProject;
        private string m_strPartNr;
        private string m_strVariantNr;
        private string m_strBmk;
        private int m_iCount;

        /// <summary>
        /// Values are stored unchecked, so null strings and a zero or negative count come back
        /// unchanged from the properties.
        /// </summary>
        internal Module(Project pProject, string strPartNr, string strVariantNr, string strBmk, int iCount)
        {
            this.m_pProject = pProject;
            this.m_strPartNr = strPartNr;
            this.m_strVariantNr = strVariantNr;
            this.m_strBmk = strBmk;
            this.m_iCount = iCount;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Calls the virtual overload with true, which does nothing in this class, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string PartNr
        {
            get
            {
                return this.m_strPartNr;
            }
        }

        public string VariantNr
        {
            get
            {
                return this.m_strVariantNr;
            }
        }

        public int Count
        {
            get
            {
                return this.m_iCount;
            }
        }

        /// <summary>
        /// Returns the value passed to the constructor as strBmk.
        /// </summary>
        public string DeviceTag
        {
            get
            {
                return this.m_strBmk;
            }
        }
    }
}
