/*
 * Wraps a housing entity or a generic part as a mechanical library part; both constructors only
 * pass their argument to the base.
 */
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using Part = QUADATO.Harness.Core.LibEntities.Part;


namespace QUADATO.Harness.API.LibraryParts
{
  ///<summary>
  /// Library Housing entity.
  ///</summary>
  public class LibHousing : BaseLibMechanicalPart
  {
    internal LibHousing(Housing housing) : base(housing) { }

    internal LibHousing(GenericPart part) : base(part)
    {
    }
  }
}
