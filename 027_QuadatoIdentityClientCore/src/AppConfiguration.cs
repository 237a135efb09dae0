/*
 * Holds one shared set of service settings: built-in defaults, overlaid by key=value lines from a
 * Settings.config file in a folder named in the registry. GetConfiguration creates the instance on
 * its first call. It loads the file whenever no load has succeeded yet or a reload is forced.
 * Loading can also lower the grace-period, offline and warning limits held in Defines.
 */
using System;
using System.IO;
using System.Linq;

namespace Quadato.IdentityClient.Core
{
	public class AppConfiguration
	{
		public string ConfigurationServiceUrl { get; set; } = @"https://configuration.cloud-platform.example";
		/// <summary>
		/// Has no setter, so it keeps the built-in address whatever the file sets for
		/// ConfigurationServiceUrl.
		/// </summary>
		public string FallbackConfigurationServiceUrl { get; } = @"https://configuration.cloud-platform.example";
		public string ConfigurationServiceVersion { get; set; } = @"v1.0";
		public string Environment { get; set; } = string.Empty;
		public string HelpUrl { get; set; } = @"https://www.cloud-platform.example/de/support/cloud.html";

		private static AppConfiguration _appConfiguration = null;
		/// <summary>
		/// Set only once the file is found, so while the file or folder is missing every
		/// GetConfiguration call tries to load again.
		/// </summary>
		private bool _bLoaded = false;
		private static string LicenseDataCommonRoot;

		private AppConfiguration()
		{
			try
			{
				// Registry.GetValue returns null when the key is missing; a null root then makes
				// Path.Combine throw inside LoadConfiguration, which swallows it and keeps the
				// defaults.
				LicenseDataCommonRoot = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\QUADATO\License\InstallData", @"DCommonRoot", "") as string;
			}
			catch (Exception) {}
		}
		public static AppConfiguration GetConfiguration(bool bForceLoad=false)
		{
			if (_appConfiguration == null)
			{
				_appConfiguration = new AppConfiguration();
			}

			// A reload reads over the current values, so keys missing from the file keep what an
			// earlier load set.
			if (bForceLoad || !_appConfiguration._bLoaded)
			{
				_appConfiguration.LoadConfiguration();
			}
			
			return _appConfiguration;
		}

		private void LoadConfiguration()
		{
			try
			{
				string strConfigFile = Path.Combine(LicenseDataCommonRoot, "Settings.config");
				if (File.Exists(strConfigFile))
				{
					_bLoaded = true;
					// Keys match by substring and are checked in a fixed order; a line containing
					// '=' stops at its first matching key, while a matching line without '=' falls
					// through to the later checks. The value is the text between the first and
					// second '=', untrimmed, so "environment= test" gives " test".
					foreach (string strLine in File.ReadLines(strConfigFile)) // read each line of the configuration file
					{
						if (strLine.Contains(@"configuration-service-url"))
						{
							string[] astrUrl = strLine.Split('='); // get the url from the line
							if (astrUrl.Length >= 2)
							{
								ConfigurationServiceUrl = astrUrl[1];
								continue;
							}
						}

						if (strLine.Contains(@"configuration-service-version"))
						{
							string[] astrVersion = strLine.Split('='); // get the version from the line
							if (astrVersion.Length >= 2)
							{
								ConfigurationServiceVersion = astrVersion[1];
								continue;
							}
						}

						if (strLine.Contains(@"environment"))
						{
							string[] astrEnv = strLine.Split('='); // get environment settings from the line
							if (astrEnv.Length >= 2)
							{
								Environment = astrEnv[1];
								continue;
							}
						}

						if (strLine.Contains(@"helpUrl"))
						{
							string[] astrEnv = strLine.Split('='); // get the help url from the line
							if (astrEnv.Length >= 2)
							{
								HelpUrl = astrEnv[1];
								continue;
							}
						}

                        if (strLine.Contains(@"maxGracePeriod"))
                        {
                            string[] var = strLine.Split('='); // get Defines settings from the line
                            if (var.Length >= 2)
                            {
                                TimeSpan Val;
                                // Limits only shrink: maxGracePeriod=1.00:00:00 parses as one day
                                // and replaces the limit only if that limit is longer, and a
                                // reload compares with the already lowered value. An unparsable
                                // value leaves the limit as it is.
                                if (TimeSpan.TryParse(var[1], out Val) && Val < Defines.MaxGracePeriod) // must be a time span smaller than the default one
                                {
                                    Defines.MaxGracePeriod = Val;
                                }
                                continue;
                            }
                        }

                        if (strLine.Contains(@"maxOfflineTime"))
                        {
                            string[] var = strLine.Split('='); // get Defines settings from the line
                            if (var.Length >= 2)
                            {
                                TimeSpan Val;
                                if (TimeSpan.TryParse(var[1], out Val) && Val < Defines.MaxOfflineTime) // must be a time span smaller than the default one
                                {
                                    Defines.MaxOfflineTime = Val;
                                }
                                continue;
                            }
                        }

                        if (strLine.Contains(@"warningTimeSpan"))
                        {
                            string[] var = strLine.Split('='); // get Defines settings from the line
                            if (var.Length >= 2)
                            {
                                TimeSpan Val;
                                if (TimeSpan.TryParse(var[1], out Val) && Val < Defines.WarningTimeSpan) // must be a time span smaller than the default one
                                {
                                    Defines.WarningTimeSpan = Val;
                                }
                            }
                        }
                    }
				}
			}
			catch (Exception) 
			{ 
			}
		}
	}
}
