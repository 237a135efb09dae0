using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.LibraryParts
{
	/// <summary>
	/// This class exposes properties from the <see cref="SensorSwitchPushbutton"/> library entity.
	/// </summary>
	public class LibSensorSwitchPushbutton : BaseLibConnectableObject
	{
		/// <summary>
		/// Adds no values; everything comes from the connectable object base.
		/// </summary>
		internal LibSensorSwitchPushbutton(GenericPart part) : base(part)
		{
		}

		/// <summary>
		/// Entity counterpart; also adds nothing beyond the base.
		/// </summary>
		internal LibSensorSwitchPushbutton(SensorSwitchPushbutton sensorSwitchPushbutton) : base(sensorSwitchPushbutton)
		{
		}
	}
}
