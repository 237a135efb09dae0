using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.Base
{
	public partial class Decider
	{
		/// <summary>
		/// Asks the host for a decision. In batch mode the host answers eBatchDecision without asking; otherwise
		/// the user answers, eDefaultDecision being preselected. strRememberSetting names the setting that keeps an
		/// answer the user chose to remember, bRemember preselects that choice.
		/// </summary>
		public unsafe EnumDecisionReturn Decide(
			EnumDecisionType type,
			string strText,
			string strTitle,
			EnumDecisionReturn eDefaultDecision,
			EnumDecisionReturn eBatchDecision,
			string strRememberSetting,
			[MarshalAs(UnmanagedType.U1)] bool bRemember,
			EnumDecisionIcon eIcon)
		{
			EDecision eDefault;
			EDecision eBatch;
			EDecisionIcon eNativeIcon;
			MapDefaultDecision(eDefaultDecision, &eDefault);
			MapDefaultDecision(eBatchDecision, &eBatch);
			MapIcon(eIcon, &eNativeIcon);
			EDecision eAnswer = Module1.Decide((int)type, strText, strTitle, eDefault, eBatch, strRememberSetting, bRemember, eNativeIcon);
			EnumDecisionReturn eResult;
			MapDefaultDecision(eAnswer, &eResult);
			return eResult;
		}
	}
}
