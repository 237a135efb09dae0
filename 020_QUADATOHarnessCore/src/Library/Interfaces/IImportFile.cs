using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Library.Interfaces
{
	/// <summary>
	/// Interface Implemented by all classes to support SQL import/export from to library object<br/>
	/// </summary>
	public interface IImportFile : IDisposable
	{
		/// <summary>
		/// The importer is IDisposable, so whoever creates it must dispose it after reading parts.
		/// </summary>
		int FileVersion { get; }

		List<GUIDVer> GuidVerList { get; }

		AppearanceBase Appearance { get; }

		GenericPart GetGenericPart(GUIDVer guid);

		void Initialize();
	}
}
