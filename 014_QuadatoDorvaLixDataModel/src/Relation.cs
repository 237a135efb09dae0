/*
 * Small value type pairing a ushort id with a short index, read from a native relation descriptor
 * or given directly; ToInt yields only the id.
 */
namespace Quadato.DorvaLix.DataModel
{
	public struct Relation
	{
		private ushort id;

		private short index;

		public short Index => index;

		internal unsafe Relation(DMRelationDescr* descr)
		{
			id = Module1.vyh(descr);
			index = Module1.vyg(descr);
		}

		internal Relation(ushort id, short index)
		{
			this.id = id;
			this.index = index;
		}
		public ushort ToInt()
		{
			return id;
		}
	}
}
