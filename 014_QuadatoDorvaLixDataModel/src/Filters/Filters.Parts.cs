// Members of the filter conditions on page names and on types: releasing
// the native result set and query they keep.
namespace Quadato.DorvaLix.DataModel.Filters
{
    internal partial class PageName
    {
        private unsafe void ReleaseUnmanaged()
        {
            if (this.tmp != null)
            {
                Module.delete(this.tmp, 24uL);
                this.tmp = null;
            }
            if (this.query != null)
            {
                Module.delete(this.query, 24uL);
                this.query = null;
            }
        }
    }

    internal partial class Type
    {
        private unsafe void ReleaseUnmanaged()
        {
            if (this.bq != null)
            {
                Module.delete(this.bq, 24uL);
                this.bq = null;
            }
        }
    }
}
