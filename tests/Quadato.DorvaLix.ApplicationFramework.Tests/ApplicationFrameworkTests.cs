using System.Collections.Generic;
using Quadato.DorvaLix.ApplicationFramework;
using Xunit;

namespace Quadato.DorvaLix.ApplicationFramework.Tests
{
    public class ApplicationFrameworkTests
    {
        /// <summary>
        /// An action as the host registers it: it hands back the parameter P as "_result".
        /// </summary>
        private static unsafe void RegisterEchoAction()
        {
            NativeCoreHost.RegisterAction("EchoAction", p =>
            {
                ActionCallingContext context = new ActionCallingContext((AfActionCallingContext*)p.ToPointer());
                string strValue = "";
                context.GetParameter("P", ref strValue);
                context.AddParameter("_result", strValue);
                return true;
            });
        }

        [Fact]
        public void CommandLineInterpreterRunsTheNamedActionWithItsParameters()
        {
            RegisterEchoAction();
            CommandLineInterpreter cli = new CommandLineInterpreter();
            using (ActionCallingContext context = new ActionCallingContext())
            {
                Assert.True(cli.Execute("EchoAction /P:\"C:\\a b\"", context));

                string strResult = null;
                Assert.True(context.GetParameter("_result", ref strResult));
                Assert.Equal("C:\\a b", strResult);
            }
        }

        [Fact]
        public void CommandLineInterpreterRefusesAnUnknownAction()
        {
            CommandLineInterpreter cli = new CommandLineInterpreter();

            Assert.False(cli.IsExecutable("NoSuchAction /P:1"));
            Assert.False(cli.Execute("NoSuchAction /P:1"));
        }

        [Fact]
        public void HostLicenceGrantsNoModule()
        {
            Dictionary<LicenseOptions, bool> modules = new Dictionary<LicenseOptions, bool>();
            new License().GetLicenseModules(ref modules);

            Assert.False(modules[LicenseOptions.JalteviaCoreAddInGroup]);
        }
    }
}
