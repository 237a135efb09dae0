/*
 * Passes construction, attached-property collection and disposal straight through to
 * TextBasePropertyList, so the text property setters it inherits behave unchanged.
 */
namespace Quadato.DorvaLix.DataModel.Graphics;

public class PropertyPlacementPropertyList : TextBasePropertyList
{
	public PropertyPlacementPropertyList(StorableObject obj) : base(obj)
	{
	}

	public PropertyPlacementPropertyList()
	{
	}

	private void ReleaseManaged()
	{
	}

	private void ReleaseUnmanaged()
	{
	}

	private protected override void addAttachedProperties(stl_set_for_ms_cpp array)
	{
		base.addAttachedProperties(array);
	}

	/// <summary>
	/// The base call sits in finally so that base cleanup still runs if the local release hook
	/// throws.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.ReleaseManaged();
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
				this.ReleaseUnmanaged();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
