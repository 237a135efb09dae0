// Members of the exceptions.
namespace Quadato.DorvaLix.DataModel
{
    public partial class InvalidPageNameException
    {
        /// <summary>The exception with the message, for the page name in the property list of the project.</summary>
        internal unsafe InvalidPageNameException(string strMessage, EPropertyList* pName, ushort dbID)
            : base(strMessage)
        {
            this._strName = null;
        }
    }
}
