/*
 * Handlers receive the sender and a UvProcessorChangedEventArgs and return nothing.
 */
namespace QUADATO.Harness.Core.Uvp
{
    public delegate void UvProcessorChangedHandler(object Sender, UvProcessorChangedEventArgs Args);
}
