using System.Reflection;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// What the licence checker knows of one loaded assembly: whose it is and whether it may be used dynamically.
	/// </summary>
	public class JalteviaAssemblyInfo
	{
		public enum Identification
		{
			eForeign = 0,
			eMine = 1,
			eMineEADN = 2,
			eDynamic = 3
		}

		public enum Dynamic
		{
			eUnknown = 0,
			eAllowed = 1,
			eForbidden = 2
		}

		public JalteviaAssemblyInfo(Assembly assembly, Identification id)
		{
			Assembly = assembly;
			Id = id;
			ForDynamic = Dynamic.eUnknown;
		}

		public Assembly Assembly { get; }

		public Identification Id { get; }

		public Dynamic ForDynamic { get; set; }

		public string FullName => Assembly.FullName;
	}
}
