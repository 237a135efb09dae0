using System.IO;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using Xunit;

namespace QUADATO.Harness.Common.Tests
{
    public interface IGreeter
    {
        string Greet();
    }

    [IoCRegister(typeof(IGreeter), LifeDefinition.Singleton)]
    public class Greeter : IGreeter
    {
        public string Greet()
        {
            return "hello";
        }
    }

    public interface IUnregisteredService
    {
    }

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
        [Fact]
        public void LrsLookupFallsBackToDefaultTextAndFindsLoadedText()
        {
            string file = Path.Combine(Path.GetTempPath(), "QHCommonTests_lrs_" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<lrs><section name=\"TestCore\"><s k=\"greeting\">Guten Tag</s></section></lrs>");
            try
            {
                LRS.Instance.LoadFile(file);

                Assert.Equal("Guten Tag", LRS.Instance["TestCore", "greeting", "Good day"]);
                Assert.Equal("No text yet", Singleton<LRS>.Instance["TestCore", "missingKey", "No text yet"]);
                Assert.Equal("missingKey", LRS.Instance["TestCore", "missingKey"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void IoCRegistrationByAttributeResolvesOneSingletonInstance()
        {
            Assert.True(SimpleIoCContainer.TryRegisterType(typeof(Greeter)));

            IGreeter first = SimpleIoCContainer.GetInstance<IGreeter>();
            IGreeter second = SimpleIoCContainer.GetInstance<IGreeter>();

            Assert.Equal("hello", first.Greet());
            Assert.Same(first, second);
            Assert.Null(SimpleIoCContainer.GetInstance<IUnregisteredService>());
        }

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
