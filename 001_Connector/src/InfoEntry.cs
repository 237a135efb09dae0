/*
 * Mutable pair of an error code and a string list, null by default.
 */
using System.Collections.Generic;

namespace Connector
{
	public class InfoEntry
	{
		public ErrorCodes              m_code;
		public List<string>            m_listStrings;
		public InfoEntry()
		{
			m_listStrings  = null;
		}
	}
}
