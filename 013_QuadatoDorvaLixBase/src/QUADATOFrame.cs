// The host program's main frame as the API sees it (Translate.cs asks it for the language of
// its dialogs). The dialog language is the host's GUI language setting, as Languages.GuiLanguage reads it.
namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// The host program's main frame.
	/// </summary>
	public class QUADATOFrame
	{
		private static readonly QUADATOFrame s_instance = new QUADATOFrame();

		private QUADATOFrame()
		{
		}

		/// <summary>The one frame of the host program.</summary>
		public static QUADATOFrame Instance()
		{
			return s_instance;
		}

		/// <summary>The language the frame's dialogs show texts in; DoNotSpecify when the host holds no language setting.</summary>
		public unsafe ISOCode.Language DialogLanguage
		{
			get
			{
				ELanguage* pLang = Module1.GetLanguageSetting();
				return pLang == null ? ISOCode.Language.DoNotSpecify : (ISOCode.Language)Module1.GetGuiLanguage(pLang);
			}
		}
	}
}
