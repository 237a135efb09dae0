/*
 * Wraps FindMatchingPins as a try-style lookup: occPin gets the first match, or null when there is
 * none, and the return value says whether a pin was found.
 */
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	public static class IConnectablePartExtension
	{
		public static bool FindMatchingPin(this IConnectablePart connectablePart, PinID pinId, out IOccPin occPin)
		{
			occPin = connectablePart.FindMatchingPins(pinId).EmptyIfNull().FirstOrDefault();

			return occPin != null;
		}
	}
}
