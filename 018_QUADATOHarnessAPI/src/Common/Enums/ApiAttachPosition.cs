namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Specifies the position of an attachment along the main symbol.
	/// </summary>
	public enum ApiAttachPosition
	{
		/// <summary>
		/// Attachment is centric to main symbol origin.
		/// </summary>
		CentricToSymbol,

		/// <summary>
		/// Attachment is attached to outer edge. Left for left placed attachments, right for right placed.
		/// </summary>
		AtOuterEdge
	}
}
