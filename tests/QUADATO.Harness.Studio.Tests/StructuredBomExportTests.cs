using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Tests;
using QUADATO.Harness.Studio.Forms;
using Xunit;

namespace QUADATO.Harness.Studio.Tests
{
    /// <summary>
    /// The PDM ribbon's structured BOM (CmdExportStructuredBomR) on a project with a designed harness, the EPIS
    /// configuration sending all groups: OK pressed at once in the settings writes the harness's group to the CSV.
    /// </summary>
    public partial class PdmExportTests
    {
        [Fact]
        public void StructuredBomSendingAllGroupsWritesTheHarnessGroupWhenOkIsPressedAtOnce()
        {
            var bomDir = Path.Combine(_dir, "bom");
            ActivateEpis("<HpDDefinition><TransferpathHpd2PdmBom>" + bomDir + "</TransferpathHpd2PdmBom></HpDDefinition>" +
                "<HpDMenuItems><MenuItem><ActionName>ExportBOM</ActionName><Visible>true</Visible></MenuItem></HpDMenuItems><HpDExportActions />" +
                "<HpDStructuredBom><Dialog><SendAllGroups>true</SendAllGroups><QuadatoCriterion>WireHarnesses</QuadatoCriterion></Dialog>" +
                "<Filter /><Format>csv</Format><Separator>;</Separator></HpDStructuredBom>");
            using (var h = new DesignedHarness())
            {
                Assert.True(h.Designer.Write());
                Assert.Null(h.Project.Lock());
                h.Project.SaveProject();
                using (var app = new StudioApp(null, Path.Combine(h.Dir, "PH." + FlexProject.EXTENSION)))
                {
                    app.Show();
                    Application.DoEvents();
                    var action = (QUADATO.Harness.Common.Actions.Action)typeof(StudioApp)
                        .GetField("acExportStructuredBOM", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
                    StudioAppTests.Answer<StructuredBOMSettings>(f => ((Button)f.AcceptButton).PerformClick());
                    action.DoExecute();

                    // Empty, main name (none configured), the harness's group, then ErpNumber, PartNumber, Amount, Length, DeviceName.
                    var group = ";;" + h.Harness.Name + ";;;1;";
                    Assert.Equal(new[] { group + "0;" + h.X1.Name + ";", group + "0;" + h.X2.Name + ";", group + "202;" + h.Wire.Name + ";" },
                        File.ReadAllLines(Path.Combine(bomDir, "PH.csv")));
                    app.Close();
                }
            }
        }
    }
}
