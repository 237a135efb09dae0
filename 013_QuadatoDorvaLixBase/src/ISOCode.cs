namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// A language as the host's language settings give it.
	/// </summary>
	public class ISOCode
	{
		/// <summary>
		/// Language numbers as the native language settings hold them.
		/// </summary>
		public enum Language
		{
			/// <summary>No language given (the host's number 0): the caller's current language applies.</summary>
			DoNotSpecify = 0
		}

		private readonly Language m_language;

		public ISOCode(Language language)
		{
			m_language = language;
		}
	}
}
