namespace Quadato.DorvaLix.Base
{
	public partial class JalteviaTrace
	{
		/// <summary>
		/// Hands the message to the host's trace; bUnconditional tells a trace not filtered by assembly.
		/// </summary>
		private void TraceInternal(string strMessage, bool bUnconditional)
		{
			Module1.TraceMessage(strMessage);
		}
	}
}
