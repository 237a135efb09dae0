/*
 * Two serializable holders for import settings; the bundle variant inherits the base fields and
 * adds its own IFT settings and column order, each stored under its own serialized key.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.AppCore.ActuatorControls;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.AppCore.Shared
{
	/// <summary>
	/// Useful settings between versions.
	/// </summary>
	[Serializable()]
	[SerializedClass("importsettings")]
	public class ImportSettings
	{
		[Serialized("ift")]
		public IFTSettings IFT;
		
		[Serialized("colord")]
		public List<int> ColOrder;
		
		[Serialized("ent")]
		public ImportEntSettings Ent;
	}

	/// <summary>
	/// ImportSettingsBndl used also when import bundle
	/// </summary>
	[Serializable()]
	[SerializedClass("importsettingsBndl")]
	public class ImportSettingsBndl:ImportSettings
	{
		/// <summary>
		/// Kept apart from the inherited IFT field, so a bundle import can hold both.
		/// </summary>
		[Serialized("iftB")]
		public IFTSettings IFTBndl;
		
		/// <summary>
		/// Saved under its own key, separate from ColOrder, so both orders persist side by side.
		/// </summary>
		[Serialized("colordB")]
		public List<int> ColOrderBndl;
	}
}
