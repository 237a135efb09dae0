/*
 * Keeps an obsolete, editor-hidden alias of the accessory position wrapper. It adds no state of
 * its own, passes the article and index straight to the base constructor, and its Dispose override
 * only hands the same disposing flag on to the base.
 */
namespace Quadato.DorvaLix.DataModel
{
    using System;

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Obsolete("Class not used anymore. Place use Quadato::DorvaLix::DataModel::ArticlePositions::Accessory instead.")]
    public class ArticleAccessoryPosition : ArticlePositions.Accessory
    {
        internal ArticleAccessoryPosition(Article article, int idx) : base(article, idx)
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches do the same work: the try blocks are empty, so the only effect is
            // base.Dispose in finally with the flag unchanged.
            if (disposing)
            {
                try
                {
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
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
