/*
 * EveryPartVerification reports each parts-database item it is handed, with "checked" as the
 * parameter. The test adds a component item numbered "K-1" to the native master data and selects
 * it. It then runs a part inspection over the selection and expects one project message carrying
 * that part number.
 */
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.MasterData;
using Xunit;

namespace Quadato.DorvaLix.EServices.Tests
{
    /// <summary>A parts check: it reports every part it is given.</summary>
    public class EveryPartVerification : PartVerification
    {
        /// <summary>
        /// Only the name is set here, and this ordinal is left as the caller passed it. The second
        /// overload likewise sets only the region and the message id 9.
        /// </summary>
        public override void OnRegister(ref string strName, ref int iOrdinal)
        {
            strName = "Every part";
        }

        public override void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId,
            ref IMessage.Classification eClassification, ref int iOrdinal)
        {
            eRegion = IMessage.Region.External;
            iMessageId = 9;
        }

        public override string GetMessageText() => "Part %1";

        public override void DoHelp()
        {
        }

        public override void OnStartInspection(bool bOnline)
        {
        }

        public override void Execute(MDPartsDatabaseItem oMDPartItem)
        {
            this.DoErrorMessage(oMDPartItem, "checked");
        }

        public override void OnEndInspection()
        {
        }
    }

    public unsafe class PartInspectionTests
    {
        [Fact]
        public void PartsCheckReportsTheSelectedPartByItsNumber()
        {
            Project project = new ProjectManager().OpenProject("$(MD_PROJECTS)/Parts.qdx");
            // AddItem's result is passed straight to SelectItems, so the new "K-1" component
            // becomes the selection that GetSelectedPartDatabaseItems(true) hands to the
            // inspection.
            NativeMasterData.SelectItems(NativeMasterData.AddItem("parts", (int)MDPartsDatabaseItem.Enums.Type.Component, "K-1"));

            NativeEServices.RegisterVerification(new EveryPartVerification());
            NativeEServices.RunPartInspection(NativeDataModel.GetProjectId(Handle.Fetch(project)), new MDPartsManagement().GetSelectedPartDatabaseItems(true), false);

            List<ProjectMessage> messages = new List<ProjectMessage>();
            foreach (ProjectMessage message in new PrjMessagesCollection(project))
            {
                messages.Add(message);
            }
            // Exactly one message is expected, since one part was selected, and it is identified
            // by its part number rather than by a project object.
            ProjectMessage reported = Assert.Single(messages);
            Assert.Equal("K-1", reported.GetPartNumber());
            Assert.Equal("checked", reported.GetErrorTextParameter());
        }
    }
}
