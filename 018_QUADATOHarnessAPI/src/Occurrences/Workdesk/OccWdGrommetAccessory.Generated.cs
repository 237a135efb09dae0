/*
 * Gives the grommet accessory occurrence its user-defined properties, with both get and set
 * delegated to UserDefinedPropertiesExtension for this object; no other property is exposed here.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using QUADATO.Harness.API.ApiProperties;

	public partial class OccWdGrommetAccessory : BaseWdAccessoryOccurrence
	{

		public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
		{
			get
			{
				return QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
			}
			set
			{
				QUADATO.Harness.API.Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
			}
		}
	}
}
