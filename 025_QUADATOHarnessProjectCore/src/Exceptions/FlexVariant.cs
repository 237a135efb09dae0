/*
 * DocumentImportFailedException derives from FlexVariantException, so a handler for
 * FlexVariantException also catches failed document imports.
 */
using System;

namespace QUADATO.Harness.ProjectCore.Exceptions
{
    public class FlexVariantException : Exception
    {
        public FlexVariantException()
        {
        }
    }

    public class DocumentImportFailedException : FlexVariantException
    {
        public DocumentImportFailedException()
        {
        }
    }
}
