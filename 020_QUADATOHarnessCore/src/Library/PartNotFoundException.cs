using QUADATO.Harness.Core.Library.Exceptions;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>A library part's record cannot be read from its library (e.g. while parts are upgraded).</summary>
    public class PartNotFoundException : LibraryProviderBaseException
    {
        public PartNotFoundException(string message)
            : base(message)
        {
        }
    }
}
