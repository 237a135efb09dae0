// Two interfaces that 020's Interfaces.cs / IfrmSelectEntity.cs and the
// parts above name. 020 calls no member through them; the parts that implement or
// use them (017, 019, 021, 025) add what they call.
namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>A control a command shows and drives while it runs.</summary>
    public interface IFlexDynamicControl
    {
    }

    /// <summary>The columns of a report table.</summary>
    public interface ITableColumns
    {
    }
}
