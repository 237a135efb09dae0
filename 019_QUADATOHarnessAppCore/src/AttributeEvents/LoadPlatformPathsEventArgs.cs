/*
 * Supplies the data or documents path for a control, chosen by the control's name. The path map is
 * fetched from the platform bridge on first use, or again whenever LoadPaths is called.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.PlatformApi;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public class LoadPlatformPathsEventArgs : SetValueEventArgs
	{
		private Dictionary<string, string> _pathMap;

		public Dictionary<string, string> PathMap => _pathMap;

		public override object[] GetData(Control sender)
		{
			if (_pathMap == null)
			{
				_pathMap = Singleton<PlatformBridgeApi>.Instance.GetPathMap();
			}
			// Example: a control named Path_QuadatoData gets a one-element array holding the
			// pathData entry. Unknown names or empty paths return null.
			if (sender.Name == "Path_QuadatoData")
			{
				string dataPath = _pathMap.TryGet("pathData");
				if (dataPath.IsNotNullOrEmpty())
				{
					return new object[1]
					{
						dataPath
					};
				}
			}
			else if (sender.Name == "Path_QuadatoDocuments")
			{
				string documentsPath = _pathMap.TryGet("pathDocuments");
				if (documentsPath.IsNotNullOrEmpty())
				{
					return new object[1]
					{
						documentsPath
					};
				}
			}
			return null;
		}

		public void LoadPaths()
		{
			_pathMap = Singleton<PlatformBridgeApi>.Instance.GetPathMap();
		}
	}
}
