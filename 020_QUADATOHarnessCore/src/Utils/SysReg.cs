using Microsoft.Win32;
using System.Text;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Utils
{
    /// <summary>
    /// Provides fast access to system registry settings
    /// </summary>
    public class SysReg : Singleton<SysReg>
    {
        #region Private Ctor

        /// <summary>
        /// Hide the constructor. Singleton!
        /// </summary>
        private SysReg() { }

        #endregion

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public string GetUserValue(string branch, string name)
        {
            return GetSetting(Registry.CurrentUser, branch, name);
        }

        public string GetMachineValue(string branch, string name)
        {
            return GetSetting(Registry.LocalMachine, branch, name);
        }

        /// <summary>
        /// Gets the string settings from subkey 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="subKey"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        private string GetSetting(RegistryKey key, string subKey, string strName)
        {
            // A missing subkey gives null here, which is reported as an empty string, the same as
            // a missing value.
            RegistryKey rkFiles = Open(key, subKey);

            if (rkFiles == null)
                return "";

            // A missing value name falls back to the empty-string default; non-string values are
            // turned into text by ToString.
            string fValue = rkFiles.GetValue(strName, "").ToString();
            // The key is closed after reading to release the registry handle; an exception in
            // GetValue would skip this.
            rkFiles.Close();

            return fValue;
        }

        /// <summary>
        /// Opens a subkey and returns it
        /// </summary>
        /// <param name="r"></param>
        /// <param name="subkey"></param>
        /// <returns></returns>
        private RegistryKey Open(RegistryKey r, string subkey)
        {
            return r.OpenSubKey(subkey);
        }


        private string build(params string[] items)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < items.Length; i++)
            {
                sb.Append(items[i]);
                // The separator is a verbatim literal, so two backslash characters are put between
                // items, none after the last.
                if (i != items.Length - 1) sb.Append(@"\\");
            }
            return sb.ToString();
        }

    }
}
