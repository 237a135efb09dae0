using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	[Flags]
	public enum LinkType
	{
		/// <summary>
		/// Optional and Mandatory are separate bits. AlternatePart is meant to be combined with
		/// Optional, giving 0x05.
		/// </summary>
		None = 0x00,
		Optional = 0x01,
		Mandatory = 0x02,

		// This link can be replaced by another part or optionaly even removed by the user. It is
		// handled by the replacePart callback on the 3d side. The link must be of type optional.
		AlternatePart = 0x04,
	}
}
