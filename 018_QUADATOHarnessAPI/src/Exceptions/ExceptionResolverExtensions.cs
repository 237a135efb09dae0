using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// The exception resolution of <see cref="ExceptionResolver"/> called on the exception itself
    /// (<c>throw ex.ResolveAllExceptions(...)</c>).
    /// </summary>
    internal static class ExceptionResolverExtensions
    {
        internal static HpdApiException ResolveAllExceptions(this Exception e, params Type[] exceptionTypes)
        {
            return ExceptionResolver.ResolveAllExceptions(e, exceptionTypes);
        }
    }
}
