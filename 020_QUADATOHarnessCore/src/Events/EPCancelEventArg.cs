/*
 * Event argument carrying a Cancel flag that handlers can set.
 */
namespace QUADATO.Harness.Core.Events
{
    public class EPCancelEventArg : EPEventArg
    {
        public bool Cancel;

        public EPCancelEventArg(params object[] customData) : base(customData)
        {
        }
    }
}
