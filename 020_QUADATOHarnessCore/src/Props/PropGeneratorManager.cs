/*
 * Keeps one registry that maps property IDs to generators and registers the version generator at
 * construction. Register ignores an ID that is already present, so the first registration wins,
 * and GetGenerator returns null for unknown IDs.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.Props
{
	public class PropGeneratorManager : Singleton<PropGeneratorManager>
	{
		private Dictionary<PropID, IPropGenerator> _geners;

		private PropGeneratorManager()
		{
			_geners = new Dictionary<PropID, IPropGenerator>();
			// Add Standard PropGeners
			Register(PropDefArray.Instance.GetPropID(FLEX_PROPERTY.VERSION), new VersionPropGenerator());
		}

		public void Register(PropID pd, IPropGenerator ipg)
		{
			if (_geners.ContainsKey(pd))
				return;
			_geners.Add(pd, ipg);
		}

		public IPropGenerator GetGenerator(PropID pd)
		{
			if (_geners.ContainsKey(pd))
				return _geners[pd];
			else
				return null;
		}
	}
}
