/*
 * Declares the licensing vocabulary of the harness core as plain numbers with names: the LICCMD
 * command codes, the enums for the stored license definition, the outcome state and the license
 * kind, and a static class of integer and text constants for button sets, license types and dongle
 * kinds. No method is present, so the number behind each member is its whole meaning.
 */
using QUADATO.Harness.ELamparna;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Lampy
{
	#region Types

	#region Enums

	/// <summary>
	/// Codes are listed out of numeric order; only each explicit value counts, and the values are
	/// all distinct, so a code maps back to exactly one member.
	/// </summary>
	internal enum LICCMD
	{
		GETCUSTOMER = 4110,
		GETSERIALNUMBER = 4111,
		USEDSYSTEM = 4106,
		LOCKOPTION = 4104,
		SYSTEMTEXT = 4126,
		OPTIONTEXT = 4128,
		LOCKOPTIONTEST = 4129,
		SETLANGUAGE = 4138,
		GETLICENSETYPE = 4164,
		ISUSEDOPTION = 4166,
		RUNTIMECHECK = 4097,
		LOCKOPTIONEX = 4103,
		LOCKMODULE = 4108,
		GETUSERNAME = 4109,
		NUMFREESYSTEM = 4117,
		NUMFREEMODULE = 4118,
		NUMINSTALLEDSYSTEM = 4120,
		NUMINSTALLEDMODULE = 4121,
		USEDMODULE = 4123,
		MODULETEXT = 4127,
		LOCKOPTIONTESTFREE = 4139,
		GETSERIALNUMBERDONGLE = 4146,

		GETHOSTID = 4153,
		RDSSERVERADDRESS = 4154,
		GETBORROWSERVER = 4156,
		GETLASTERROR = 4159,
		GETLASTERRORTEXT = 4160,
		GETLASTERRORTITLE = 4161,
		SILENT = 4162,
		ELMRUNTIMECHECKCALLBACK = 4163,
		GETVERSION = 4165,
		GETDONGLETYPE = 4167,
		DOTNETFRAMEWORK = 4168,
		MODULETEXTOFOPTION = 4169,
		ISEPLANEMPLOYEE = 4170,
		SETRUNTIMECHECKERRORTYPE = 4171,
		USEDSYSTEMOPTION = 4172,
		GETLICENSEFILEPATH = 4173,
		DISPLAYTIMERMULTITHREADCALLBACK = 4175,
		LOCKOPTIONCHOICE = 4176,
		LOCKMODULEALWAYS = 4177,
		LOCKMODULEONCE = 4178

	}

	// NOTE: do not rename anything here, values stored in the backup database
	public enum LAMPA_DEF
	{
		NONE = 0,
		/// <summary>System.EMS_PROF</summary>
		Professional = 1,
		/// <summary>System.EMS_100</summary>
		Limited100 = 2,
		/// <summary>System.EMS_300</summary>
		Limited300 = 4,
		/// <summary>CAD Translator</summary>
		CADTranslator = 5000,

	}

	/// <summary>
	/// Implicit values 0, 1, 2 follow declaration order, so inserting a member shifts the later
	/// ones.
	/// </summary>
	public enum LAMPA_STATES
	{
		Ok, NotOk, Canceled
	}

	/// <summary>
	/// Values equal the LT_ constants (0, 1, 2, 5), so such an int casts straight to the matching
	/// member; for example, 5 becomes borrowed.
	/// </summary>
	public enum LAMPA_TYPE
	{
		NONE = 0,
		net = 2,
		local = 1,
		borrowed = 5
	}

	#endregion

	#endregion

	internal static class JALTEVIALamparna
	{
		#region Constants

		internal const int _NEXT_LICCMD_VALUE = 4168;
		internal const int DEBUG_LOCKMODULE = 1;
		/// <summary>
		/// The button set values are distinct powers of two (1, 2, 4).
		/// </summary>
		internal const int LICCMD_BUTTONS_YESNO = 1;
		internal const int LICCMD_BUTTONS_CLOSE = 2;
		internal const int LICCMD_BUTTONS_OKCANCEL = 4;
		internal const int LT_NO_LICENSE = 0;
		internal const int LT_LOCAL_LICENSE = 1;
		internal const int LT_REMOTE_LICENSE = 2;
		internal const int LT_BORROW_LICENSE = 5;
		/// <summary>
		/// The _EX kinds start at 100, apart from the base kinds 0 to 2.
		/// </summary>
		internal const int DGL_DEMO = 0;
		internal const int DGL_NONDEMO = 1;
		internal const int DGL_VIRTUAL = 2;
		internal const int DGL_DEMO_EX = 100;
		internal const int DGL_NONDEMO_EX = 101;

		/// <summary>
		/// These are string constants holding the test as text, not computed bools; read literally,
		/// 101 (DGL_NONDEMO_EX) passes this test and also the &gt;= 100 test below.
		/// </summary>
		internal const string CUSTOMER_DONGLE = "(DGLTYPE) (DGLTYPE == DGL_NONDEMO || DGLTYPE == DGL_VIRTUAL || DGLTYPE == DGL_NONDEMO_EX)";
		internal const string UNKNOWN_DONGLE = "(DGLTYPE) (DGLTYPE >= DGL_DEMO_EX)";

		#endregion
	}
}
