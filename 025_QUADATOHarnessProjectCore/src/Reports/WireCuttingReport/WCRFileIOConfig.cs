/*
 * Holds an export's XML source, target directory and name, plus the template for its file name,
 * and resolves that template against project data.
 */
using System.ComponentModel.Design;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRFileIOConfig {
        public string XmlSource { get; set; }
        public string DirTarget { get; set; }
        public string Name { get; set; }
        public PropMapping FileNameProps { get; set; }

        public WCRFileIOConfig() {
            
        }

        public WCRFileIOConfig(PropMapping props) {
            FileNameProps = props;
        }

        public void FillData(string xmlSource, string dirTarget, string name) {
            XmlSource = xmlSource;
            DirTarget = dirTarget;
            Name = name;
        }

        public string GetMappedFileName(WCRProjectConfig prjConfig) {
            // A throwaway entry carries Variant, Project and Document (taken from the project's
            // Name), so the template resolves them like wire properties. Any other key, including
            // the counter, resolves to empty. FileNameProps must be set first, which the
            // parameterless constructor does not do.
            var dummyRep = new ProjectCore.Report.BaseReportEntry();
            dummyRep.Properties.Add("Variant", new Core.Props.Property(Common.UNIT_CLASS.STRING, new Core.Props.ValueHolder(prjConfig.Variant)));
            dummyRep.Properties.Add("Project", new Core.Props.Property(Common.UNIT_CLASS.STRING, new Core.Props.ValueHolder(prjConfig.Project)));
            dummyRep.Properties.Add("Document", new Core.Props.Property(Common.UNIT_CLASS.STRING, new Core.Props.ValueHolder(prjConfig.Name)));
            return FileNameProps.GetValue(dummyRep);
        }
    }
}
