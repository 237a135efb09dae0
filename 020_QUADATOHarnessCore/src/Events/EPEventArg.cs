/*
 * Base event argument holding optional payload items in Data and a Result that handlers may
 * change; neither constructor leaves Data null.
 */
namespace QUADATO.Harness.Core.Events
{
    public class EPEventArg
    {
        public object[] Data;

        public FlexEventResult Result;


        public EPEventArg()
        {
            Data = new object[] { };
        }


        public EPEventArg(params object[] customData)
        {
            if (customData == null)
            {
                Data = new object[] { };
                return;
            }
            // Clone copies the array, so later changes to the caller's array do not reach
            // handlers, though the items themselves are shared.
            Data = (object[])customData.Clone();
        }
    }
}
