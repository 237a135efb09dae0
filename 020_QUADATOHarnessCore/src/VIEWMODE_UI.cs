/*
 * Eight view directions, with ISO at 0 and USER at 7. The order differs from ViewMode, so numbers
 * do not convert between the two.
 */
namespace QUADATO.Harness.Core {
	public enum VIEWMODE_UI {
		ISO,TOP,BOTTOM,LEFT,RIGHT,FRONT,BACK,USER,
	}
}
