/*
 * Two tests of the transformer add-in's generate action, each working on a throwaway typical XML
 * from WriteTypicalXml that is deleted in a finally block. The first loads the add-in assembly and
 * runs the action by name through the command-line interpreter, expecting the licence check to
 * refuse it. The second calls GetXmlFilePath directly and expects a typical containing a 3D insert
 * to be turned down.
 */
using System.IO;
using Quadato.DorvaLix.ApplicationFramework;
using Quadato.Host;
using Xunit;

namespace Quadato.JalteviaAddin.TransformerPOC.Tests
{
    public class TransformerAddinTests
    {
        /// <summary>
        /// Wraps the fragment in a TYPICAL root and writes it under a random name in the temp
        /// folder, so concurrent tests never share a file; the caller owns the file and must delete
        /// it.
        /// </summary>
        private static string WriteTypicalXml(string strInner)
        {
            string strPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(strPath, "<TYPICAL>" + strInner + "</TYPICAL>");
            return strPath;
        }

        [Fact]
        public void GenerateActionIsRefusedByItsLicenceCheck()
        {
            // The host grants no licence module; the token check's address points at this machine, where nothing
            // answers.
            NativeCoreHost.BatchMode = true;
            NativeCoreHost.SetSetting("USER.Quadato@JalteviaCoreAddin@EC.PATCheckURL", "http://127.0.0.1:9/api/checkPAT");
            // Registration is asserted before execution, so a failure here can't be mistaken for
            // the refusal checked below.
            Assert.Contains("CogineerGenerateFromTypicalXmlAction", AddInLoader.Load(typeof(TransformerAddin).Assembly));
            string strXml = WriteTypicalXml("<INSERTMACRO/>");
            try
            {
                using (ActionCallingContext context = new ActionCallingContext())
                {
                    // The path is quoted after /DT: so a temp path containing spaces stays a
                    // single argument.
                    bool bDone = new CommandLineInterpreter().Execute("CogineerGenerateFromTypicalXmlAction /DT:\"" + strXml + "\"", context);

                    string strResult = "";
                    // The action reports its outcome through the context's "_result" parameter;
                    // the empty start value means a missing parameter fails the equality check.
                    context.GetParameter("_result", ref strResult);
                    Assert.False(bDone);
                    Assert.Equal("Neither License nor PAT -> Action aborted", strResult);
                }
            }
            finally
            {
                File.Delete(strXml);
            }
        }

        [Fact]
        public void TypicalXmlWith3DIsRejectedBeforeGeneration()
        {
            string strXml = WriteTypicalXml("<Page><InsertFunction3D/></Page>");
            try
            {
                using (ActionCallingContext context = new ActionCallingContext())
                {
                    context.AddParameter("DT", strXml);
                    string strPath, strResult;

                    // Only the path step runs here, without the interpreter or the licence check,
                    // so the 3D rejection is observed in isolation from licensing.
                    Assert.False(new CogineerGenerateFromTypicalXmlAction().GetXmlFilePath(context, out strPath, out strResult));
                    Assert.Equal("CogineerGenerateFromTypicalXmlAction: Generating 3D is not supported.", strResult);
                }
            }
            finally
            {
                File.Delete(strXml);
            }
        }
    }
}
