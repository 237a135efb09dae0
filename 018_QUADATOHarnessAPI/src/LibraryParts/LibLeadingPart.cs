using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.LibraryParts
{
  /// <summary>
  /// Represents system object of the plugin layer. Denotes Leading Part library entity.
  /// </summary>
  public class LibLeadingPart : BaseLibLeadingPart
  {
    /// <summary>
    /// Wraps a leading part entity directly.
    /// </summary>
    internal LibLeadingPart(LeadingPart leadingPart) : base(leadingPart) { }

    /// <summary>
    /// Wraps a generic part from the library.
    /// </summary>
    internal LibLeadingPart(GenericPart part) : base(part)
    {
    }
  }
}
