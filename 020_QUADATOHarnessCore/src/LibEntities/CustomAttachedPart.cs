/*
 * Attached part with no properties of its own; it only reports the CustomAttached category.
 */
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.Core.LibEntities
{
    public class CustomAttachedPart : AttachedPart
    {
	    public CustomAttachedPart() : base() { }
	    public CustomAttachedPart(GenericPart p) : base(p) { }

	    public override CategoryType CategoryType
	    {
		    get { return CategoryType.CustomAttached; }
	    }
    }
}
