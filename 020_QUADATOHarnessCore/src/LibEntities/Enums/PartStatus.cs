using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum PartStatus
	{
		// Sync to java enum! UserStatus.java
		None = 0x00,
		/// <summary>
		/// These are sequential numbers written in hex, not bit flags, so they must not be
		/// combined.
		/// </summary>
		InWork = 0x01,
		Approved = 0x02,
		Released = 0x03,
		InReview = 0x04,
		Active = 0x05,
		Obsolete = 0x06,
		Baselined = 0x07,
		/// <summary>No library part stands behind the object yet: it is still being planned (BaseOccurrence.PartStatus).</summary>
		Planning = 0x08,
		// Appended for 025's reporter:
		E3_Stub = 0x09

	}
}
