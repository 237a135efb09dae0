// Members of StorableObject: the object of a string identifier.
namespace Quadato.DorvaLix.DataModel
{
    public partial class StorableObject
    {
        /// <summary>
        /// The object of the string identifier ("project id/object id"); nId 65535 keeps the project id of the string.
        /// bThrow: a malformed identifier throws; else the result tells whether it was parsed.
        /// </summary>
        internal static unsafe bool parseObjInternal(string strObject, ref StorableObject resultObj, bool bThrow, ushort nId)
        {
            resultObj = null;
            string[] parts = strObject == null ? new string[0] : strObject.Split('/');
            ushort nPrjId;
            long nObjectId;
            if (parts.Length != 2 || !ushort.TryParse(parts[0], out nPrjId) || !long.TryParse(parts[1], out nObjectId))
            {
                if (bThrow)
                {
                    throw new InvalidArgumentException(strObject);
                }
                return false;
            }
            BaseHandle* handle = (BaseHandle*)NativeDataModel.FindObjectHandle(nId == ushort.MaxValue ? nPrjId : nId, nObjectId);
            if (handle == null)
            {
                return false;
            }
            try
            {
                resultObj = InternalObjectFactory.CreateStorableObject(handle);
            }
            finally
            {
                Module1.DeleteHandle(handle);
            }
            return resultObj != null;
        }
    }
}
