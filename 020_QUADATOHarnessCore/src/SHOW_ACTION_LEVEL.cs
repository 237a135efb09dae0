/*
 * Three levels ordered Main, SubMain, Minor; Main is 0 and therefore the default.
 */
namespace QUADATO.Harness.Core
{
    public enum SHOW_ACTION_LEVEL { Main, SubMain, Minor }
}
