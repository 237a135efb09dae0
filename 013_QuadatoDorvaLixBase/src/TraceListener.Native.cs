namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Passes what is traced on to the host's trace.
	/// </summary>
	public partial class TraceListener
	{
		public override void Write(string message)
		{
			Module1.TraceMessage(message);
		}

		public override void WriteLine(string message)
		{
			Module1.TraceMessage(message + "\n");
		}
	}
}
