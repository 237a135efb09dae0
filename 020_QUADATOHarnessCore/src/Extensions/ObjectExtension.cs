/*
 * Copies an object's public fields and properties by name onto a new instance of another type
 * using reflection. Each member is copied on its own; a failure such as a member missing on the
 * destination or a type mismatch is logged and skipped, so the result holds whatever could be
 * copied.
 */
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Extensions
{
	public static class ObjectExtension
	{
		public static TConvert ConvertTo<TConvert>(this object source) where TConvert : new()
		{
			var conv = new TConvert();
			CopyFields(source, conv);
			CopyProps(source, conv);
			return conv;
		}

		private static void CopyFields(object source, object destination)
		{
			foreach (var fi in source.GetType().GetFields())
			{
				try
				{
					destination.GetType().GetField(fi.Name).SetValue(destination, fi.GetValue(source));
				}
				catch (System.Exception e)
				{
					Log.WriteSuperVerbose(StringExtension.FormatMe("ConvertTo: failed to copy FIELD {0} of {1} to {2} ({3})", fi.Name,
						source.GetType().Name, destination.GetType().Name, e.Message));
				}
			}
		}

		private static void CopyProps(object source, object destination)
		{
			PropertyInfo[] pis = source.GetType().GetProperties();

			var sourceType = source.GetType().Name;
			var destinationType = destination.GetType().Name;

			foreach (var pi in pis)
			{
				try
				{
					if (pi.CanWrite)
					{
						// Only writable source properties with non-null values are copied, so a
						// null leaves the destination's constructed default in place; fields, by
						// contrast, copy nulls too.
						var t = pi.GetValue(source, null);
						if (t != null)
						{
							destination.GetType().GetProperty(pi.Name).SetValue(destination, t, null);
						}
					}
				}
				catch (System.Exception e)
				{
					Log.WriteSuperVerbose(StringExtension.FormatMe("ConvertTo: failed to copy PROPERTY {0} of {1} to {2} ({3})", pi.Name, sourceType,
						destinationType, e.Message));
				}
			}
		}
	}
}
