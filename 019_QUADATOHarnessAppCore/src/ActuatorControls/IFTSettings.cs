/*
 * Persisted settings object with five boolean flags and two strings, each saved under the short
 * key in its Serialized attribute, the class under iftsettings.
 */
using System;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
	[SerializedClass("iftsettings")]
	[Serializable]
    public class IFTSettings
	{
		[Serialized("cm")]
		public bool Comma;

		[Serialized("sm")]
		public bool Semicolon;

		[Serialized("tab")]
		public bool TAB;

		[Serialized("space")]
		public bool SPACE;

		[Serialized("oth")]
		public bool Other;

		[Serialized("other")]
		public string OtherStr;

		[Serialized("omit")]
		public string OmitStr;
	}
}
