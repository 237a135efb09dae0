/*
 * Wraps an XML library file (.hxlib) in a saved library connection and keeps an optional password
 * for it. Each public constructor, and the LibraryPath setter, checks the file, writes a new
 * connection file and records its path in ConnectionPath. It then checks whether the library
 * carries a "magic" chunk, which is what marks it as password-protected. TestPassword compares a
 * stored or supplied password against that chunk and can save an accepted one into the connection
 * file. GetHarnessConnection reloads the saved connection and adds the password and no-GUI keys
 * before handing it on.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Constants;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.IO;
using System;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using FileNotFoundException = QUADATO.Harness.API.Exceptions.FileNotFoundException;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Provides connection data for connecting to XML library
    /// </summary>
    /// <example>
    ///     <para>
    ///         Creating from file.
    ///         <code>
    /// XmlLibraryConnection someLibrary = new XmlLibraryConnection(@"C:\MyLibrary.hxlib");
    /// </code>
    ///     </para>
    ///     <para>
    ///         Creating from file with password protection. 
    ///         <code>
    /// XmlLibraryConnection someLibrary = new XmlLibraryConnection(@"C:\MyLibrary.hxlib", "password");
    /// </code>
    ///     </para>
    /// </example>
    public class XmlLibraryConnection : BaseLibraryConnection
    {
        private string _password;
        private bool _isPasswordProtected;
        /// <summary>
        /// Key in the connection's AditionalInfo that holds the library file path; the internal
        /// constructor reads it back.
        /// </summary>
        private const string _libPathKey = "LibPath";
        /// <summary>
        /// Key under which the password value is saved in the connection; GetHarnessConnection and
        /// SetPassword write it, the internal constructor reads it.
        /// </summary>
        private const string _libPswKey = "hes";

        private string _libraryPath;

        /// <returns>Path to XML library.</returns>
        /// <exception cref="FileExtensionException">If extension of selected file is not hxlib</exception>
        public string LibraryPath
        {
            get { return _libraryPath; }
            set
            {
                // The connection file is created before the field changes, so a bad extension or
                // missing file throws and leaves the old path, name and flag as they were.
                ConnectionPath = CreateConnectionToXmlLibrary(value, _password);
                _libraryPath = value;
                Name = FlexIOBase.GetFileNameWithoutExt(_libraryPath);
                // Must run after _libraryPath is updated, because IsLibraryPasswordProtected opens
                // the file through LibraryPath.
                _isPasswordProtected = IsLibraryPasswordProtected();
            }
        }

        /// <returns>Name of library (Name of file without extension).</returns>
        public string Name { get; private set; }

        /// <summary>
        /// Creates an instance of <see cref="XmlLibraryConnection"/> class. 
        /// </summary>
        /// <param name="libraryPath"></param>
        /// <exception cref="FileExtensionException">If extension of selected file is not hxlib</exception>
        public XmlLibraryConnection(string libraryPath)
        {
            _libraryPath = libraryPath;
            _password = null;
            Name = FlexIOBase.GetFileNameWithoutExt(_libraryPath);
            ConnectionPath = CreateConnectionToXmlLibrary(libraryPath);
            // Runs last because it reads LibraryPath, which _libraryPath has already set; it
            // throws if the file has gone missing.
            _isPasswordProtected = IsLibraryPasswordProtected();
        }

        /// <summary>
        /// Creates an instance of <see cref="XmlLibraryConnection"/> class. 
        /// </summary>
        /// <param name="libraryPath"></param>
        /// <param name="password"></param>
        /// <exception cref="FileExtensionException">If extension of selected file is not hxlib</exception>
        public XmlLibraryConnection(string libraryPath, string password)
        {
            _libraryPath = libraryPath;
            _password = Utils.GetCData(password);
            Name = FlexIOBase.GetFileNameWithoutExt(_libraryPath);
            ConnectionPath = CreateConnectionToXmlLibrary(libraryPath, _password);
            _isPasswordProtected = IsLibraryPasswordProtected();
        }

        internal XmlLibraryConnection(QUADATO.Harness.Core.Library.Connection c) : base(c)
        {
            // Takes the path from the saved connection, so the file is not re-checked for its
            // extension here; IsLibraryPasswordProtected will still throw if the file is missing.
            _libraryPath = (string)c.AditionalInfo[_libPathKey];
            Name = c.Description;
            _isPasswordProtected = IsLibraryPasswordProtected();
            if (c.AditionalInfo.ContainsKey(_libPswKey))
            {
                // The saved value is used as it is, with no further Utils.GetCData call, matching
                // how SetPassword stores it.
                _password = c.AditionalInfo[_libPswKey].ToString();
            }
        }

        /// <summary>
        /// Sets new password that connection will use for password-protected libraries.
        /// </summary>
        /// <param name="newPassword"></param>
        public void ChangeSavedPassword(string newPassword)
        {
            SetPassword(Utils.GetCData(newPassword));
        }

        internal override bool TestPassword(string userName, string password, bool remember)
        {
            // Libraries without the protection chunk accept any input, including a null password.
            if (!_isPasswordProtected)
                return true;
            // Throws only when there is no password to compare: none saved in the connection and
            // none supplied.
            if (password == null && _password == null)
                throw new ArgumentException("Argument password must be filled.");
            string streamPassword;
            using (var f = FileManager.OpenRead(LibraryPath, false))
            {
                // The chunk bytes are Base64-encoded so they can be compared with the strings that
                // Utils.GetCData produces.
                streamPassword = Convert.ToBase64String(f.ReadChunk("magic"));
            }
            // A saved password takes precedence, and the supplied password is ignored; a saved
            // value that does not match throws rather than falling back to the argument.
            if (_password != null)
            {
                if (_password == streamPassword)
                    return true;
                throw new ArgumentException("Wrong password saved in this connection.");
            }

            var h = Utils.GetCData(password);
            if (h == streamPassword)
            {
                // When remember is true, an accepted password is written to the connection file so
                // later calls can pass a null password.
                if (remember)
                    SetPassword(h);
                return true;
            }

            throw new ArgumentException("Wrong password.");
        }

        internal override QUADATO.Harness.Core.Library.Connection GetHarnessConnection(string userName, string password)
        {
            var connection = QUADATO.Harness.Core.Library.Connection.LoadFromFile(ConnectionPath);
            if (_isPasswordProtected)
            {
                // A password already stored in the connection file is kept; the argument is only
                // used to fill in a missing one.
                if (!connection.AditionalInfo.ContainsKey(_libPswKey))
                {
                    connection.AditionalInfo.Add(_libPswKey, Utils.GetCData(password));
                }
            }
            if (!connection.AditionalInfo.ContainsKey(AdditionalInfoKeys.NoGui))
            {
                // Adds the NoGui flag set to true unless the saved connection already has that
                // key.
                connection.AditionalInfo.Add(AdditionalInfoKeys.NoGui, true);
            }

            return connection;
        }

        internal override void ResaveConnection()
        {
        }

        void SetPassword(string hashPassword)
        {
            var connection = QUADATO.Harness.Core.Library.Connection.LoadFromFile(ConnectionPath);
            // The file is saved before the field is updated, so if Save throws, _password keeps
            // its old value.
            connection.AditionalInfo[_libPswKey] = hashPassword;
            connection.Save();
            _password = hashPassword;
        }

        private string CreateConnectionToXmlLibrary(string libraryPath, string hashPassword=null)
        {
            try
            {
                // The extension is checked before the file's existence, so a missing file with the
                // wrong extension reports the extension error.
                if (FlexIOBase.GetExtension(libraryPath) != "hxlib")
                    throw new FileExtensionException("Library should have 'hxlib' extension.");
                if (!FlexIOBase.FileExists(libraryPath)) 
                    throw new FileNotFoundException(libraryPath);
                var c = new QUADATO.Harness.Core.Library.Connection("QUADATO.Harness.StdProviders.dll", "STDProvider.XML.Internal");
                var fileName = FlexIOBase.GetFileNameWithoutExt(libraryPath);
                c.Description =fileName ;
                c.FileName =fileName;
                
                c.AditionalInfo[_libPathKey] = libraryPath;
                if (_password != null)
                {
                    // Reads the _password field, so the constructor that takes a password must set
                    // it before calling this method.
                    c.AditionalInfo[_libPswKey] = _password;
                }
                c.Save();
                return c.Path;
            }
            catch(Exception ex)
            {
                // Every failure, including the two exceptions thrown above, is passed through
                // ExceptionResolver before it reaches the caller.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private bool IsLibraryPasswordProtected()
        {
            if (!FlexIOBase.FileExists(LibraryPath))
            {
                throw new FileNotFoundException(LibraryPath);
            }
            using (var f = FileManager.OpenRead(LibraryPath, false))
            {
                // A library counts as protected exactly when its "magic" chunk is present;
                // TestPassword compares passwords against this same chunk.
                return f.ReadChunk("magic") != null;
            }
        }
    }
}
