/*
 * Holds two compile-time string constants, Id and Name.
 */
namespace Connector
{
    public sealed class Version
    {
        public const string Id = "1.2.3.1";
        public const string Name = "PB24SP1";
    }
}
