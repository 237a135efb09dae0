using QUADATO.Harness.Common.IoC;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    public interface IStaticConfig
    {
    }

    /// <summary>A static service whose constructor counts the instances made.</summary>
    [IoCRegister(typeof(IStaticConfig), LifeDefinition.Static)]
    public class StaticConfig : IStaticConfig
    {
        public static int Made;

        public StaticConfig()
        {
            Made++;
        }
    }

    public class LrsIoCTests
    {
        /// <summary>The program's assembly loading registers every [IoCRegister] type; a static one is made only when asked for.</summary>
        [Fact]
        public void StaticServiceIsMadeOnFirstRequestNotWhenRegistered()
        {
            SimpleIoCContainer.TryRegisterType(typeof(StaticConfig));
            Assert.Equal(0, StaticConfig.Made);

            Assert.Same(SimpleIoCContainer.GetInstance<IStaticConfig>(), SimpleIoCContainer.GetInstance<IStaticConfig>());
            Assert.Equal(1, StaticConfig.Made);
        }
    }
}
