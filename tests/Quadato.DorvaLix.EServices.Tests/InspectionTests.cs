/*
 * FunctionTextVerification reports each function whose FUNC_TEXT is null or empty, with "no text"
 * as the message parameter. Its second OnRegister sets the id, region and classification that the
 * reported message must carry. The first test registers the check, runs an inspection over a
 * project holding one function without text and one with text, and reads the project's messages.
 * The second test compares the registered-message lists with and without the licence filter.
 */
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Xunit;

// The native-core stand-in holds one state for the process: the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quadato.DorvaLix.EServices.Tests
{
    /// <summary>
    /// A check as an add-in writes it: it reports every function that has no function text. The host registers it,
    /// runs an inspection over a project opened through the data model, and lists the messages it reported.
    /// </summary>
    public class FunctionTextVerification : FunctionVerification
    {
        /// <summary>
        /// This overload supplies the check's name and ordinal. The overload below supplies the
        /// data of the message it reports.
        /// </summary>
        public override void OnRegister(ref string strName, ref int iOrdinal)
        {
            strName = "Function without text";
            iOrdinal = 10;
        }

        public override void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal)
        {
            strCreator = "Example";
            eRegion = IMessage.Region.External;
            iMessageId = 7;
            eClassification = IMessage.Classification.Error;
            iOrdinal = 10;
        }

        /// <summary>
        /// %1 is the slot for the parameter passed to DoErrorMessage, which GetErrorTextParameter
        /// returns as "no text".
        /// </summary>
        public override string GetMessageText() => "Function without text (%1)";

        public override void DoHelp()
        {
        }

        public override void AddCategoryFilter(ref Function.Enums.Category eCategory)
        {
        }

        public override void OnStartInspection(bool bOnline)
        {
        }

        public override void Execute(StorableObject oObject1)
        {
            // The cast throws for any object that is not a Function.
            Function function = (Function)oObject1;
            if (string.IsNullOrEmpty((string)((UniversalPropertyList)function.Properties)[AnyPropertyId.FUNC_TEXT]))
            {
                this.DoErrorMessage(function, "no text");
            }
        }

        public override void OnEndInspection()
        {
        }
    }

    public unsafe class InspectionTests
    {
        private static Function NewFunction(Project project, string strText)
        {
            // Every call creates another page, but the function is always placed on
            // GetPages(null)[0], the first page.
            ushort nId = NativeDataModel.GetProjectId(Handle.Fetch(project));
            NativeDataModel.CreateObject(NativeDataModel.Allocate(24), (uint)InternalTypeIds.TypeIds.Page, nId);
            Function function = new Function();
            function.Create(new DMObjectsFinder(project).GetPages(null)[0], Function.Enums.Category.Wire);
            function.Properties.FUNC_TEXT = strText;
            return function;
        }

        [Fact]
        public void RegisteredCheckReportsTheFunctionWithoutTextInTheProjectsMessages()
        {
            Project project = new ProjectManager().OpenProject("$(MD_PROJECTS)/Inspection.qdx");
            Function withoutText = NewFunction(project, "");
            NewFunction(project, "pump");

            // The check is registered before the inspection runs, so the run includes it.
            NativeEServices.RegisterVerification(new FunctionTextVerification());
            NativeEServices.RunInspection(NativeDataModel.GetProjectId(Handle.Fetch(project)), false);

            List<ProjectMessage> messages = new List<ProjectMessage>();
            foreach (ProjectMessage message in new PrjMessagesCollection(project))
            {
                messages.Add(message);
            }
            // Only the function with empty text is reported; the "pump" function produces no
            // message.
            ProjectMessage reported = Assert.Single(messages);
            Assert.Equal(7, reported.GetId());
            Assert.Equal(IMessage.Region.External, reported.GetGroup());
            Assert.Equal(IMessage.Classification.Error, reported.GetCategory());
            Assert.Equal("no text", reported.GetErrorTextParameter());
            Assert.Equal(withoutText, reported.GetObject1());
        }

        [Fact]
        public void RegisteredMessagesAreListedButNoneAsLicensed()
        {
            // Registration is process-wide, so the check may already be registered by the other
            // test.
            NativeEServices.RegisterVerification(new FunctionTextVerification());

            Assert.NotEmpty(new PrjMessagesRegisteredCollection(false));
            // The parameterless collection is expected to be empty even though the check is
            // registered.
            Assert.Empty(new PrjMessagesRegisteredCollection());
        }
    }
}
