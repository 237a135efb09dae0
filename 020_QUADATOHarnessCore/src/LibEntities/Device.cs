/*
 * Assembly that reports the Device category and inherits all storage and link handling from
 * Assembly.
 */
namespace QUADATO.Harness.Core.LibEntities
{
    public class Device : Assembly
    {
        public override CategoryType CategoryType
        {
            get { return CategoryType.Device; }
        }

        public override bool IsNotCountable()
        {
            return false;
        }
    }
}
