using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Arrange Type
    /// </summary>
    [SerializedClass("arrngtype")]
    public enum ArrangeType
    {
        /// <summary>Layout rearrrange.</summary>
        Layout,
        /// <summary>Retrace rearrange.</summary>
        Retrace,
        /// <summary>Unknown ArrangeType.</summary>
        Unknown,
        /// <summary>A harness created in the workdesk (018's spelling of Retrace, which FlexWorkdesk.GetArrangeType gives).</summary>
        DrawnByHand = Retrace,
    }
}
