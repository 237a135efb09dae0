/*
 * Saves authentication data for the DesktopPlatform client as DPAPI-protected Base64 JSON in the
 * application settings, and passes a reduced, likewise protected copy to MemoryMappedAuthData.
 * Load reverses the first step and falls back to an empty record carrying the client id.
 * Current-user scope means only the same Windows user can unprotect the text.
 */
using Quadato.IdentityClient.Core.Common;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Quadato.IdentityClient.Core
{
	internal class AuthDataDpapi : IAuthDataStore
	{
		private static readonly string defaultOptionalEntropy = "<OPTIONAL_ENTROPY_PLACEHOLDER>";
		private static readonly DataProtectionScope scope = DataProtectionScope.CurrentUser;

		public AuthDataDpapi()
		{
		}

		public void Store(string clientId, AuthenticationData data)
		{
			try
			{
				// store desktop platform
				string strJson = data?.ToJsonString();
				// Null data or blank JSON skips both writes, yet the settings are still saved
				// below.
				if (!string.IsNullOrWhiteSpace(strJson))
				{
					string protectedJsonString = ProtectData(strJson);
					if (clientId != null && clientId == "DesktopPlatform")
					{
						Properties.Settings.Default.DesktopPlatform = protectedJsonString;
					}

					// store the shared memory data for requesting applications
					try 
					{
						// The base copy constructor takes only display name, email, organization
						// name, message and error, so tokens and ids stay out of this copy; a null
						// among them throws, abandoning only this inner block.
						string strSharedMemDataJson = new ApplicationAuthenticationData(data)?.ToJsonString();
						if (!string.IsNullOrWhiteSpace(strSharedMemDataJson))
						{
							protectedJsonString = ProtectData(strSharedMemDataJson);
							MemoryMappedAuthData.SendAuthData(protectedJsonString);
						}
					}
					catch (Exception) {}
				}
				Properties.Settings.Default.Save();
			}
			catch (Exception)
			{ 
			}
		}

		public void Load(string clientId, ref AuthenticationData data)
		{
			try
			{
				if (clientId != null && clientId == "DesktopPlatform")
				{
					LoadSetting(Properties.Settings.Default.DesktopPlatform, "DesktopPlatform", ref data);
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Returns an empty string rather than throwing on failure; blank entropy selects the class
		/// default, and UnprotectData needs the same entropy to succeed.
		/// </summary>
		public static string ProtectData(string strData, string optionalEntropy = null)
		{
			string encryptedStr = string.Empty;
			try
			{
				encryptedStr = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(strData), Encoding.UTF8.GetBytes(string.IsNullOrWhiteSpace(optionalEntropy) ? defaultOptionalEntropy : optionalEntropy), scope));
			}
			catch (Exception) { }
			return encryptedStr;
		}

		public static string UnprotectData(string strData, string optionalEntropy = null)
		{
			string decryptedStr = string.Empty;
			try
			{
				decryptedStr = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strData), Encoding.UTF8.GetBytes(string.IsNullOrWhiteSpace(optionalEntropy) ? defaultOptionalEntropy : optionalEntropy), scope));
			}
			catch(Exception) { }
			return decryptedStr;
		}

		private void LoadSetting(string setting, string clientId, ref AuthenticationData data)
		{
			var isSettingLoaded = false;
			
			// if no setting was set, set data to an empty AuthenticationData object
			if (!string.IsNullOrWhiteSpace(setting))
			{
				try
				{
					string strJson = UnprotectData(setting);
					if (!string.IsNullOrWhiteSpace(strJson))
					{
						JsonSerializerSettings jsonSettings = new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore };
						// Ignoring JSON nulls leaves those properties at their empty-string or
						// MinValue defaults.
						data = JsonConvert.DeserializeObject<AuthenticationData>(strJson, jsonSettings);
						isSettingLoaded = true;
					}
				}
				catch (Exception) { }
			}

			if (!isSettingLoaded)
			{
				data = new AuthenticationData() { ClientId = clientId };
			}
		}
	}
}
