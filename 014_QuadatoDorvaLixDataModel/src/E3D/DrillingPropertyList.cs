using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel.E3D
{
	/// <summary>Properties of Quadato.DorvaLix.DataModel.E3D.Drilling</summary>
	public class DrillingPropertyList : Function3DPropertyList
	{
		public DrillingPropertyList(StorableObject obj) : base(obj)
		{
		}

		public DrillingPropertyList()
		{
		}

		private void onManagedDispose()
		{
		}
		private void onUnManagedDispose()
		{
		}
		/// <summary>
		/// Same pattern as the parent: the empty hook runs first, then base.Dispose is called with
		/// the unchanged flag, even if the hook throws.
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
			// Base must be called first so the parent's attached property ids are already in the
			// set before any entries are added here. No entries of its own are added yet.
			base.addAttachedProperties(array);
		}
	}
}
