/*
 * List kinds for serialization; NONE is -1, so ILIST starts at 0.
 */
namespace  QUADATO.Harness.Core.Serialization
{
	public enum LISTType
	{ 
		NONE = -1,
		ILIST,
		IDICT,
		ARRAY
	}
}
