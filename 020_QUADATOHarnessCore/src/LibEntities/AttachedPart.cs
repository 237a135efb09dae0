/*
 * Abstract LibEntity base for CavityPlug and CustomAttachedPart; constructors pass straight to
 * LibEntity, and IsNotCountable returns false.
 */
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.MathLib.Styling;


namespace QUADATO.Harness.Core.LibEntities
{
	public abstract class AttachedPart : LibEntity
	{
		public AttachedPart() : base()
		{
		}

		public AttachedPart(GenericPart p) : base(p)
		{
		}

		public override bool IsNotCountable()
		{
			return false;
		}
	}
}
