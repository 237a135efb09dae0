using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel
{
	/// <summary>Properties of Quadato.DorvaLix.DataModel.DeviceGroup</summary>
	public class DeviceGroupPropertyList : GroupPropertyList
	{
		public DeviceGroupPropertyList(StorableObject obj) : base(obj)
		{
		}

		public DeviceGroupPropertyList()
		{
		}

		private void onManagedDispose()
		{
		}
		private void onUnManagedDispose()
		{
		}
		/// <summary>
		/// The empty hook runs first, then base.Dispose is called with the unchanged flag, even if
		/// the hook throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					onManagedDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					onUnManagedDispose();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		///<summary>Adds the property ids of the attached properties. Note. Derived classes shall call the base in the first line.</summary>
		private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
		{
			// This follows the base-first rule from the summary. The parent's ids go in before any
			// added here; none are added yet.
			base.addAttachedProperties(array);
		}
	}
}
