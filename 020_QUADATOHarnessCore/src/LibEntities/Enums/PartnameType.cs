namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum PartnameType
	{
		/// <summary>
		/// Implicit values 0 to 3, with Internal 0 as the default. Append new kinds at the end to
		/// keep existing numbers.
		/// </summary>
		Internal, Supplier, CrossReference, Manufacturer,
		/// <summary>A name of another kind (e.g. 019's ERP names); appended.</summary>
		Custom
	}
}
