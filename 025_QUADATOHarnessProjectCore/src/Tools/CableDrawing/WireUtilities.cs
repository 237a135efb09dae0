using System;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing;

/// <summary>
/// Measures wire lengths inside one drawing segment.
/// </summary>
public static class WireUtilities
{

	/// <summary>
	/// This method geometrically computes a distance in segment between two given points.
	/// </summary>
	public static float GetLengthInSegment(IOccCWire wire, OccCSegment segment)
	{
		// NaN, not zero, signals that no length could be measured.
		if (segment is null)
		{
			return float.NaN;
		}

        var first = segment.FirstPoint;
        var last = segment.LastPoint;

		if (first is null || last is null)
		{
			return float.NaN;
		}

		// A segment end on a connectable object is replaced by the wire's own pin on that object,
		// so the distance is measured from the wire's end. If both pins share the object, the end
		// pin wins, as it is checked second.
		if (first.ConnectableObject is not null)
		{
			if (wire.StartPin.ConnectableObject == first.ConnectableObject)
			{
				first = wire.StartPin;
			}

			if (wire.EndPin.ConnectableObject == first.ConnectableObject)
			{
				first = wire.EndPin;
			}
		}

		if (last.ConnectableObject is not null)
		{
			if (wire.StartPin.ConnectableObject == last.ConnectableObject)
			{
				last = wire.StartPin;
			}

			if (wire.EndPin.ConnectableObject == last.ConnectableObject)
			{
				last = wire.EndPin;
			}
		}

		// Expects the wire to be an OccCControlPath.
		return (wire as OccCControlPath).GetDistance(first, last, false);
	}
	
	/// <summary>
	/// Sometimes it can happen that occurrences are output of GetAdjacentOccurrence relation from occurrences from
	/// different ConnectableObjects, namely different harnesses. In that case, we
	/// need to proceed and once we encounter OccCConnectableObject, we want to return
	/// the input parameter of this method. If the output is this wire, we already know which pins
	/// we need to analyse, as they are from our wire. Otherwise, we can just split the points
	/// and ignore pieces of relation, not connecting to our wire.
	/// </summary>
	public static Tuple<OccCPoint, OccCPoint> GetPointForDistance(IOccCWire wire,
		OccCPoint point1, OccCPoint point2)
	{
		// A point that is already a pin is kept; otherwise the start pin is preferred when both
		// pins are top pins of the point's connectable object.
		if (point1 is not OccCPin)
		{
			var pin1 = wire.StartPin;
			var pin2 = wire.EndPin;

			if (point1.ConnectableObject is not null)
			{
				if (point1.ConnectableObject.TopPins.Contains(pin1))
				{
					point1 = pin1;
				}
				else if (point1.ConnectableObject.TopPins.Contains(pin2))
				{
					point1 = pin2;
				}
			}
		}

		if (point2 is not OccCPin)
		{
			var pin1 = wire.StartPin;
			var pin2 = wire.EndPin;

			if (point2.ConnectableObject is not null)
			{
				if (point2.ConnectableObject.TopPins.Contains(pin1))
				{
					point2 = pin1;
				}
				else if (point2.ConnectableObject.TopPins.Contains(pin2))
				{
					point2 = pin2;
				}
			}
		}

		return Tuple.Create(point1, point2);
	}
}
