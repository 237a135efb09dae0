/*
 * Turns any exception caught in API code into an HpdApiException. It first decides whether the
 * exception should put the API into the failed state, logging when it does. It then tries a chain
 * of resolvers in a fixed order, where the first non-null result wins. Anything no resolver
 * recognises becomes an InternalErrorException.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.API.Exceptions
{
    internal static class ExceptionResolver
    {
        private static readonly Type[] DbExceptions = {
            typeof(DbException)
        };

        private static readonly Type[] FileAccessExceptions = {
            typeof(IOException), typeof(UnauthorizedAccessException)
        };

        /// <summary>
        /// Matched together with the two arrays above, including subclasses; exceptions of these
        /// types never fail the API.
        /// </summary>
        private static readonly Type[] NotFailingExceptions = {
            typeof(HpdApiException), typeof(LicenseNotAvailableException)
        };

        /// <summary>
        /// exceptionTypes is a per-call list of extra types that must not fail the API. It may be
        /// null or empty.
        /// </summary>
        internal static HpdApiException ResolveAllExceptions(Exception e,
            params Type[] exceptionTypes)
        {
            // The failure decision runs before resolution. The fallback InternalErrorException
            // constructor also calls Fail, so an exception that reaches the fallback fails the API
            // even when its type is whitelisted.
            if (SetHpdFailedStatus(e, exceptionTypes))
            {
                Log.WriteMessageWithException("HpD crashed. API status set to Failed.", e, true);
            }

            // Order matters, because a type that two resolvers would accept is handled by the
            // earlier one. API exceptions are rebuilt before any mapping is tried.
            return ResolveApiExceptions(e)
                   ?? ResolveSystemExceptions(e)
                   ?? ResolveFlexProjectExceptions(e)
                   ?? ResolveFlexVariantException(e)
                   ?? ResolveProjectCoreException(e)
                   ?? ResolveLibraryExceptions(e)
                   ?? ResolveLicensingException(e)
                   ?? new InternalErrorException(e);
        }

        private static HpdApiException ResolveApiExceptions(Exception e)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;

            if (!(e is HpdApiException))
            {
                return null;
            }

            try
            {
                // Rebuilds the exception as the same runtime type through its non-public (message,
                // innerException) constructor, with the original as inner exception. Extra
                // properties such as HpdApiVersionException.ApiVersion are not passed on. A
                // reflection failure becomes an InternalErrorException.
                return Activator.CreateInstance(e.GetType(), flags, null, new object[] { e.Message, e }, null) as HpdApiException;
            }
            catch (Exception ex)
            {
                return new InternalErrorException("Exception could not be resolved.", ex);
            }
        }

        private static HpdApiException ResolveFlexProjectExceptions(Exception e)
        {
            // Only the message is carried over, and the original exception is not attached as
            // inner. The same holds for the project-core, variant, system, library and licensing
            // mappings.
            switch (e)
            {
                case FlexProjectErrorRenamingFile flex:
                    return new OperationFailedException(flex.Message);
                case FlexProjectFileLockedException fleLock:
                    return new FileLockedException(fleLock.Message);
                case FlexProjectFileOpenException fleOpen:
                    return new FileOpenedException(fleOpen.Message);
                case FlexProjectErrorCreateRevison flxRevision:
                    return new OperationFailedException(flxRevision.Message);
                default:
                    return null;
            }
        }

        private static HpdApiException ResolveFlexVariantException(Exception e)
        {
            switch (e)
            {
                case DocumentImportFailedException imEx:
                    return new OperationFailedException(imEx.Message);
                default:
                    return null;
            }        
        }

        private static HpdApiException ResolveProjectCoreException(Exception e)
        {
            switch (e)
            {
                case OpenErrorExceptionL openErr:
                    return new LicensingErrorException(openErr.Message);
                case WrongVersionException wrongVersion:
                    return new DocumentVersionException(wrongVersion.Message);
                default:
                    return null;
            }
        }

        private static HpdApiException ResolveSystemExceptions(Exception e)
        {
            // The cases are tried top down. System.IO.FileNotFoundException and
            // DirectoryNotFoundException are IOException subclasses, so they become
            // OperationFailedException rather than the API's own not-found exceptions.
            // FormatException maps to the API's ArgumentException.
            switch (e)
            {
                case UnauthorizedAccessException unAccessExc:
                    return new FileLockedException(unAccessExc.Message);
                case IOException ioExc:
                    return new OperationFailedException(ioExc.Message);
                case DbException dbExc:
                    return new OperationFailedException(dbExc.Message);
                case NullReferenceException nullExc:
                    return new OperationFailedException(nullExc.Message);
                case FormatException formatException:
                    return new ArgumentException(formatException.Message);
                default:
                    return null;
            }
        }

        private static HpdApiException ResolveLibraryExceptions(Exception e)
        {
            switch (e)
            {
                case LibraryProviderWrongVersionException wrongVersionEx:
                    return new LibraryVersionException(wrongVersionEx.Message);
                case FlexSecurityException flexSecurityEx:
                    return new SecurityException(flexSecurityEx.Message);
                case LibraryProviderGreaterVersionException greaterVersionEx:
                    return new LibraryVersionException(greaterVersionEx.Message);
                // Placed last, so it only catches library errors the earlier cases did not match.
                case LibraryProviderBaseException libraryExceptions:
                    return new ConnectionException(libraryExceptions.Message);
                default:
                    return null;
            }
        }

        private static HpdApiException ResolveLicensingException(Exception e)
        {
            switch (e)
            {
                // The original message is replaced with a fixed text for each licence kind.
                case HarnessLicenseNotAvailableException _:
                    return new LicensingErrorException("Harness proD license is not available.");
                case ApiLicenseNotAvailableException _:
                    return new LicensingErrorException("API license is not available");
                default:
                    return null;
            }
        }

        private static bool SetHpdFailedStatus(Exception e, IEnumerable<Type> notFailingWhiteList)
        {
            // IsSubclassOf excludes the type itself, so the equality test is needed for an exact
            // match, such as a plain DbException.
            bool IsNotFailing(Type noFailType)
            {
                return e.GetType().IsSubclassOf(noFailType) || (e.GetType() == noFailType);
            }

            // Any DbException subclass, file access error or HpdApiException returns false here,
            // without consulting the whitelist.
            if (GetNotFailingTypes().Any(IsNotFailing))
            {
                return false;
            }

            var failApi = true;
            if (notFailingWhiteList != null)
            {
                foreach (var t in notFailingWhiteList)
                {
                    // IsInstanceOfType also accepts subclasses of each whitelisted type.
                    if (t.IsInstanceOfType(e))
                    {
                        failApi = false;
                        break;
                    }
                }
            }

            if (failApi)
            {
                // Only exceptions matched by neither list reach this call and put the API into the
                // failed state.
                HpdApi.GetInstance().Fail(e);
            }
            return failApi;
        }

        private static IEnumerable<Type> GetNotFailingTypes()
        {
            // Concatenates the three arrays on each call.
            return
                ((IEnumerable<Type>)NotFailingExceptions).Concat(DbExceptions).Concat(FileAccessExceptions);
        }
    }
}
