/*
 * Holds an obsolete accessory position as a parent article plus an index, and implements the
 * dispose pattern without owning any resources itself.
 */
namespace Quadato.DorvaLix.DataModel.ArticlePositions
{
    using System;

    [Obsolete("Class not used anymore. Place use Quadato::DorvaLix::DataModel::Article::Accessory instead."), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class Accessory : IDisposable
    {
        protected Article m_Parent;
        protected int m_Idx;

        /// <summary>
        /// No checks are made; a null article or any index value is stored as given for subclasses
        /// to read.
        /// </summary>
        internal Accessory(Article article, int idx)
        {
            this.m_Parent = article;
            this.m_Idx = idx;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Calls the virtual overload with true so a subclass such as ArticleAccessoryPosition can
        /// run its cleanup, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
