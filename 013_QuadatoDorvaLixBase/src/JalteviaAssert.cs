using System;
using Microsoft.Win32;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Assertion support configured by the registry settings of the current user.
	/// </summary>
	public class JalteviaAssert
	{
		/*! 
		Description: Executed once - reads from the registry whether an assertion
					 should break into the debugger
		*/
		protected void Init()
		{
			RegistryKey currentUser = null;
			RegistryKey key = null;
			string strValue = null;

			// Static flag: the registry is read only once per process, even if the read fails.
			if (!m_bInitDone)
			{
				m_bInitDone = true;
				try
				{
					currentUser = Registry.CurrentUser;
					if (currentUser != null)
					{
						string strConstPath = "SOFTWARE\\QUADATO\\QUADATO W3\\Assert";
						key = currentUser.OpenSubKey(strConstPath);

						if (key != null)
						{
							try
							{
								// A missing value makes GetValue return null, and ToString then
								// throws; the catch keeps the default false.
								strValue = key.GetValue("BreakOnAssert").ToString();

								bool bTmp = false;
								int iTmp = 0;

								// the registry value is a string: it may hold a bool or an integer
								if (Boolean.TryParse(strValue, out bTmp))
								{
									m_bBreakOnAssert = bTmp;
								}
								else if (Int32.TryParse(strValue, out iTmp))
								{
									// Only the integer 1 enables the break; any other number
									// disables it.
									m_bBreakOnAssert = (iTmp == 1);
								}
							}
							catch ( Exception )
							{
							}
						}
					}
				}
				catch ( Exception )
				{
				}
			}
		}

		private static bool m_bInitDone = false;
		private static bool m_bBreakOnAssert = false;
	}
}
