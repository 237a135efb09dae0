/*
 * Five quality levels, ordered from Worst at 0 to Best at 4.
 */
namespace QUADATO.Harness.Graphics.Hoops
{
   internal enum InternalQuality
   {
      Worst = 0,
      Low = 1,
      Standard = 2,
      High = 3,
      Best = 4
   }
}
