using Quadato.DorvaLix.Base;
namespace Quadato.DorvaLix.DataModel
{
	/// <summary>Properties of Quadato.DorvaLix.DataModel.ReportBlockReference</summary>
	public class ReportBlockReferencePropertyList : GroupPropertyList
	{
		public ReportBlockReferencePropertyList(StorableObject obj) : base(obj)
		{
		}

		public ReportBlockReferencePropertyList()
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
			// Calling base first keeps the parent's attached ids in place before any added here;
			// at present none are added.
			base.addAttachedProperties(array);
		}
	}
}
