using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using hpdOcc = QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// A base class for all <see cref="IOccurrence">occurrences</see> belonging to the <see cref="OccWdDocument">workdesk</see>.
	/// </summary>
	public abstract class BaseWdOccurrence : Base3DOccurrence
	{
		/// <summary>
		/// Implementation of <see cref="IUserDefinedProperties.UserDefinedProperties"/>.
		/// </summary>
		public override IList<UserDefinedProperty> UserDefinedProperties
		{
			// Subclasses override this again with the same extension calls, so the extension is
			// given the concrete wrapper instance.
			get
			{
				return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
			}
			set
			{
				UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
			}
		}

		/// <summary>
		/// Only code inside this assembly can create wrappers; scripts get them from the API and
		/// never construct them.
		/// </summary>
		internal BaseWdOccurrence(string id)
			: base(id, new WdOccsFactory())
		{ }
	}
}
