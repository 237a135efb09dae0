namespace QUADATO.Harness.ProjectCore.Reports.StructuredBOM.Epis
{
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Interfaces;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.ProjectCore.Report;

	/// <summary>
	/// Helper class.
	/// </summary>
	public class EpisReportHelper
	{
		/// <summary>
		/// Gets the value of the EPIS property.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="property">The EPIS BOM Property.</param>
		/// <param name="cableLengthMapping">Whether the amount of cables without fixed length is taken from their length.</param>
		/// <returns>The value of the EPIS property.</returns>
		public static string GetEpisPropertyValue(BaseReportEntry part, IEpisBOMProperty property, bool cableLengthMapping = false)
		{
			// A base property is used only when the part carries that descriptor with a non-null
			// value; otherwise null is returned.
			if (property.PropertyTypeParsed == Common.Interfaces.EpisBOMPropertyType.Common)
			{
				if (part.Properties.TryGetValue(property.QuadatoPropertyDescriptor, out Property prop) && prop != null)
				{
					// For Amount this display value is never returned; it only selects whether
					// Count or Length is read instead.
					var result = prop.GetDisplayValueWithoutUnits();

					// Special case: Amount if Length prop is Unknown

					if (property.QuadatoPropertyDescriptor == "Amount")
					{
						// Preparation: Cable with a fixed length
						// If cable with a fixed length, no Length
						// field can be set in the project.
						// In the sample import, this is currently hit.
						// The following behavior should be kept:
						// - For cables with fixed length: Quantity =1
						// - In EPIS, apply TIB and EVO to the quantity
						// For HAR we have to do:
						// Set quantity = Count for cables with a fixed length
						// Set quantity = Length for cables with unfixed length
						// The length column remains unchanged.
						// In the import dialog we should abstract this case.
						// - If Cable fixed, read out the quantity, otherwise the length.
						// Length, Count and Width must be removed from the imported properties.

						if (!cableLengthMapping)
						{
							// Standard functionality, import count in amount
							return GetProperty(part.Properties, "Count");
						}
						else
						{
							// If fixed length is not null and true then import count
							// else import length
							bool? fixedLengthSet = CableWithFixedLengthSet(part.Properties);
							// Null when the part has no FixedLength property; such parts fall back
							// to the count.
							if (fixedLengthSet != null)
							{
								if (!(bool)fixedLengthSet)
								{
									return GetProperty(part.Properties, "Length");
								}
								else
								{
									return GetProperty(part.Properties, "Count");
								}
							}
							else
							{
								// Even with the option "use cable length",
								// components must continue to receive a quantity (TIB in EAM).
								// Therefore they are exported as component. The nodes without
								// quantity are currently not discussed here.
								return GetProperty(part.Properties, "Count");
							}
						}
					}
					else if (property.QuadatoPropertyDescriptor == "Length")
					{
						// Quantity must not exist for length.
						// Otherwise for PartLists this quantity is summed up.
						// For parts a grouping is done by
						// - partnumber
						// - length
						// So summing the quantity up means changing the attribute
						// of another part because of the change in this part.
						// Already now we store no quantity in case of a cable.
						// Therefore we have here in the first line import compatibility
						// with V 0.9
						// Affected client interface: QuadaToForEPIS with BomImport
						// Example: Routing using additional nodes of type cable.
						// The cable gets a quantity.
						if (part.IsCountable)
						{
							result = "0";
						}
					}

					return result;
				}
			}
			else
			{
				// User-defined values are returned with their units, unlike base properties.
				if (part.UserDefinedProperties.TryGetValue(property.QuadatoPropertyDescriptor, out var prop))
				{
					// We just work with property descriptors
					return prop?.GetDisplayValue();
				}
			}

			return null;
		}

		/// <summary>
		/// A missing key yields an empty string, unlike the null that GetEpisPropertyValue returns
		/// when the requested property itself is missing.
		/// </summary>
		private static string GetProperty(System.Collections.Generic.Dictionary<string, Property> partProperties, string propertyKey)
		{
			if (partProperties.TryGetValue(propertyKey, out var prop))
			{
				return prop.GetDisplayValueWithoutUnits();
			}
			else
			{
				// Fix EPIS import.
				return string.Empty;
			}
		}

		/// <summary>
		/// Null when FixedLength is absent; otherwise the stored boolean value.
		/// </summary>
		private static bool? CableWithFixedLengthSet(System.Collections.Generic.Dictionary<string, Property> partProperties)
		{
			if (partProperties.TryGetValue("FixedLength", out Property prop))
			{
				return prop.ValueHolder.Boolean;
			}
			else
			{
				return null;
			}
		}
	}
}
