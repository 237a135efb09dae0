/*
 * Sequence helpers for cloning, extracting identifiers, joining point lists, applying matrix
 * transforms and wrapping properties or strings in project collection types. The IEnumerable
 * versions are lazy, so work happens only as the result is enumerated; the List overload of
 * Transform builds its result at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Core.Extensions
{
	public static class EnumerableExtension
	{
		public static IEnumerable<T> CloneAllInMemory<T>(this IEnumerable<T> seq)
		{
			return seq.Select(i => Utils.Utils.MemoryClone(i));
		}

		public static IEnumerable<T> CloneAll<T>(this IEnumerable<T> seq) where T : ICloneable
		{
			// OfType drops any clone that is null or not a T, so the output can be shorter than
			// the input.
			return seq.Select(i => i.Clone()).OfType<T>();
		}

		public static IEnumerable<string> GetIDs<T>(this IEnumerable<T> seq) where T : IIDentifiable
		{
			return seq.Select(o => o.ID);
		}

		public static IEnumerable<Guid> GetGUIDs<T>(this IEnumerable<T> seq) where T : IIdentifiableG
		{
			return seq.Select(o => o.ID);
		}


		/// <summary>
		/// Example: A = p1,p2 and B = q1,q2 with q1 equal to p2 by PointEqual yields p1,p2,q2;
		/// otherwise q1 is kept between them.
		/// </summary>
		public static IEnumerable<IPoint3> ConcatPointList(this IEnumerable<IPoint3> ptsA, IEnumerable<IPoint3> ptsB)
		{
			// Tracks the coordinates of A's last point; if A is empty, B's first point is compared
			// with Point3.Invalid.
			var pt = Point3.Invalid;
			foreach (var p in ptsA)
			{
				yield return p;
				pt = p.Coordinates;
			}

			// ptsB is enumerated more than once here and below, so a lazy source is evaluated
			// again each time.
			if (ptsB.Any() && !MathLib.Utils.Math3D.PointEqual(pt, ptsB.First().Coordinates))
			{
				yield return ptsB.First();
			}

			foreach (var p in ptsB.Skip(1))
			{
				yield return p;
			}
		}


		public static IEnumerable<OrientedPoint> Transform(this IEnumerable<OrientedPoint> list, Matrix4 transform)
		{
			foreach (var p in list)
			{
				yield return transform * p;
			}
		}

		public static IEnumerable<MathLib.Interpolation.Flat.FlatPoint> Transform(
			this IEnumerable<MathLib.Interpolation.Flat.FlatPoint> pts, Matrix4 transform)
		{
			foreach (var p in pts)
			{
				yield return transform * p;
			}
		}

		/// <summary>
		/// Eager variant that preallocates the exact count and stores transform * p for each point.
		/// </summary>
		public static List<OrientedPoint> Transform(this List<OrientedPoint> list, Matrix4 transform)
		{
			var res = new List<OrientedPoint>(list.Count);
			foreach (var p in list)
			{
				res.Add(transform * p);
			}

			return res;
		}

		public static PropertyCollection ToPropertyCollection(this IEnumerable<Property> props)
		{
			var res = new PropertyCollection();
			res.AddRange(props);
			return res;
		}

		public static PropertyList ToPropertyList(this IEnumerable<Property> props)
		{
			var res = new PropertyList();
			res.AddRange(props);
			return res;
		}

		public static IEnumerable<string> ToValueStrings(this IEnumerable<ValueHolder> seq, UNIT_CLASS unitClass)
		{
			return seq.Select(vh => vh.ValueToString(unitClass));
		}

		public static string ToValueString(this ValueHolder vh, UNIT_CLASS unitClass)
		{
			// A null holder yields an empty string instead of throwing.
			if (vh == null)
			{
				return "";
			}

			return vh.ValueToString(unitClass);
		}

		public static StringList ToStringList(this IEnumerable<string> strings)
		{
			// A null input yields an empty StringList.
			if (strings == null)
			{
				return new StringList();
			}

			return new StringList(strings);
		}
	}
}
