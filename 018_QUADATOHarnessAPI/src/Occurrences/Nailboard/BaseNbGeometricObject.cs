using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
	/// <summary>
	/// Base class for geometric objects on the nailboard
	/// </summary>
	public abstract class BaseNbGeometricObject : BaseNbDrawableOccurrence, I2DFreeDrawing
	{
		/// <summary>
		/// [Virtual method] name of geometric object
		/// </summary>
		public override TextProperty Name
		{
			get => base.Name;
			set
			{
				// Null names are rejected here, before SetName is called.
				Validations.ValidateNonNullArgument(() => new[] { value });
				this.SetName(value);
			}
		}

		internal BaseNbGeometricObject(string id) : base(id)
		{
		}
	}
}
