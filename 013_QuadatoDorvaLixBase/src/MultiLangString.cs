namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// A text held in several languages (a name, a property value).
	/// </summary>
	public class MultiLangString
	{
		private string m_strText = string.Empty;

		public MultiLangString()
		{
		}

		/// <summary>The text in all its languages, as one string.</summary>
		public string GetAsString()
		{
			return this.m_strText;
		}

		/// <summary>The text to show in the language; the languages are not kept apart here, so it is the one text held.</summary>
		public string GetStringToDisplay(ISOCode.Language language)
		{
			return this.m_strText;
		}
	}
}
