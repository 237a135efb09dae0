/*
 * Carries the settings for an SQL Server connection, keeping the password in a SecureString rather
 * than a plain field. FromConnection fills an instance from a connection's additional-info
 * entries. The Password property converts between plain text and the secure copy on each access.
 * Disposing releases the SecureString.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using QUADATO.Harness.Core.Constants;

namespace QUADATO.Harness.Core.Library
{
    public class SqlServerCredentials : IDisposable
    {
        private SecureString _password;

        private bool _disposed;


        public string ServerPath { get; set; }
        public string DatabaseName { get; set; }
        public SqlAuthenticationType AuthenticationType { get; set; }
        public string UserName { get; set; }
        public string ConnectionString { get; set; }

        public SqlServerCredentials()
        {
            _disposed = false;
        }

        ~SqlServerCredentials()
        {
            Dispose(false);
        }

        public static SqlServerCredentials FromConnection(Connection connection)
        {
            if (connection == null)
                return null;

            var connData = new SqlServerCredentials();

            // Any exception while reading the entries yields null instead of a partly filled
            // object. Examples are the authentication flag not unboxing to bool, or a null
            // password making the setter's loop throw. ConnectionString is left unset.
            try
            {
                connData.ServerPath = connection.AditionalInfo[AdditionalInfoKeys.ServerName] as string;
                connData.DatabaseName = connection.AditionalInfo[AdditionalInfoKeys.DbName] as string;
                connData.UserName = connection.AditionalInfo[AdditionalInfoKeys.UserName] as string;

                connData.Password = connection.AditionalInfo[AdditionalInfoKeys.Password] as string;
                connData.AuthenticationType = (bool) connection.AditionalInfo[AdditionalInfoKeys.WinAuthentification] ? SqlAuthenticationType.WindowsAuthentication : SqlAuthenticationType.SqlAuthentication;
            }
            catch (Exception)
            {
                return null;
            }

            return connData;
        }

        public string Password
        {
            get
            {
                var valuePtr = IntPtr.Zero;
                try
                {
                    // Marshal the SecureString to unmanaged memory.
                    valuePtr = Marshal.SecureStringToGlobalAllocUnicode(_password);

                    // Work with the value - we will work directly with unmanaged memory here.
                    return Marshal.PtrToStringUni(valuePtr);
                }
                finally
                {
                    // Runs even if the conversion fails, zeroing the unmanaged copy before freeing
                    // it so the plain text does not stay there.
                    Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
                }
            }
            set
            {
                // Each assignment starts a fresh SecureString holding the given characters.
                _password = new SecureString();
               
                foreach (char c in value)
                    _password.AppendChar(c);
            }
        }

        public void Dispose()
        {
            Dispose(true);
           
        }

        public void Dispose(bool disposing)
        {
            if (_disposed) return;

            // Only an explicit Dispose call releases the SecureString; the finalizer passes false
            // and just marks the object disposed.
            if (disposing)
            {
                _password?.Dispose();
            }

            _disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
