/*
 * An accessory contract that adds only a settable RefDes text.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccTerminalAccessory : IAccessoryBase
    {
        ApiProperties.TextProperty RefDes { get; set; }
    }
}
