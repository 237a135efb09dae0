/*
 * Checks whether the running application can still reach its working location, choosing the check
 * by application name and returning a localized message for the caller to show. For the studio,
 * the current project directory must exist. For the library, the XML library file must exist or
 * the database provider must report a connection. Any other application name counts as success,
 * and so does any exception raised during the check.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.IO;
using RedPillMod = QUADATO.Harness.Common.RedPillMod;

namespace QUADATO.Harness.AppCore
{
    public class IOUtils
    {
        /// <summary>
        /// Returns false only when the selected check fails. Both named cases set the message
        /// before returning, even on success, so callers should read it only when the result is
        /// false.
        /// </summary>
        public static bool HpdCanReadWrite(out string message)
        {
            message = string.Empty;
            try
            {
                string location;
                switch (ApplicationInfo.ApplicationName)
                {
                    case "HStudio":
                        location = ProjectCore.FlexProject.CurrentProject?.Location;
                        // The message is built before the directory test. A null or empty location
                        // gives the generic error text; otherwise the read/write text names the
                        // location.
                        message = string.Format(
                            location.IsNullOrEmpty()
                                ? LRS.Instance["Core", "AnError", "An error occurred."]
                                : LRS.Instance[
                                    "Core", "ReadWriteError",
                                    "Cannot perform read/write operations. $N$'{0}' is not accessible."], location);
                        return !location.IsNullOrEmpty() && FlexIOBase.DirExists(location);

                    case "HLibrary":
                        bool result;
                        if (LibrarySystem.Provider is StdProviders.XML.XmlLibraryProvider)
                        {
                            // For the XML provider the library is a file whose path is stored
                            // under the LibPath key. A missing or non-string value becomes an
                            // empty location, which fails the check.
                            LibrarySystem.Provider.ActiveConnection.AditionalInfo.TryGetValue("LibPath", out object o);
                            location = o as string ?? string.Empty;
                            result = !location.IsNullOrEmpty() && FlexIOBase.FileExists(location);
                        }
                        else
                        {
                            // Other providers are judged by their live connection state, and the
                            // connection description only decorates the message.
                            location = LibrarySystem.Provider.ActiveConnection.Description;
                            result = LibrarySystem.Provider.IsConnected();
                        }

                        message = LRS.Instance["Core", "db_disconnected",
                            "Connection to database was interrupted.$N$Please reconnect again."];

                        // Example: location "C:\lib.xml" appends " [C:\lib.xml]" to the
                        // disconnected text.
                        if (!location.IsNullOrEmpty())
                            message += " [" + location + "]";
                        return result;

                    default:
                        return true;
                }
            }
            catch (Exception)
            {
                // Any exception is reported through RedPillMod.Fail and the method still returns
                // true, so this path does not block the caller.
                RedPillMod.Fail("dev.owner",
                    "Please show this warning to DEV." +
                    "It looks like wrong ApplicationName was set. ApplicationInfo is: " +
                    ApplicationInfo.ApplicationName, false);
                return true;
            }
        }
    }
}
