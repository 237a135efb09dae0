/*
 * Per-assembly setup in two steps: registering parsers into a serialization collection and
 * registering IoC.
 */
using QUADATO.Harness.Common.Persistence.Reflection;


namespace QUADATO.Harness.Core.Reflection
{
    public interface IAssemblyInitializer
    {
		void RegisterParsers(ClassSerializationInfoCollection serialization);
		void RegisterIoC();
    }
}
