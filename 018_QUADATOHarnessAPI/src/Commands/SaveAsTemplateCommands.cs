// The save-as-template commands the API's documents
// return from GetSaveTemplateCommand (RevisionableDocument.SaveAsTemplate runs them with a preset path, so no
// dialog opens). Each saves through the template class of its document kind in ProjectCore; the designer one
// runs 021's QUADATO.Harness.Designer.Commands.CmdD3DSaveAsTemplate.SaveTemplate, which holds the workspace/workdesk
// branch.
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Saves a workspace or workdesk as a template at the given path (false for other designers).
    /// </summary>
    public class CmdD3DSaveAsTemplate : BaseSaveDocAsTemplateCmd
    {
        private readonly FlexDesigner _designer;

        public CmdD3DSaveAsTemplate(FlexDesigner designer, string filePath)
        {
            _designer = designer;
            _filePath = filePath;
        }

        public override object Clone()
        {
            return new CmdD3DSaveAsTemplate(_designer, _filePath);
        }

        protected override string GetSaveFileDialogFilter()
        {
            return Singleton<LRS>.Instance[_designer.LrsKeyTemplateFilt, _designer.LrsKeyTemplateFilt];
        }

        protected override bool SaveTemplate()
        {
            return QUADATO.Harness.Designer.Commands.CmdD3DSaveAsTemplate.SaveTemplate(_designer, _filePath);
        }
    }
}

namespace QUADATO.Harness.Nailboard.Commands
{
    /// <summary>
    /// Saves a nailboard as a nailboard template at the given path.
    /// </summary>
    public class CmdN2DSaveAsTemplate : BaseSaveDocAsTemplateCmd
    {
        private readonly FlexNailboard _nailboard;

        public CmdN2DSaveAsTemplate(FlexNailboard nailboard, string filePath)
        {
            _nailboard = nailboard;
            _filePath = filePath;
        }

        public override object Clone()
        {
            return new CmdN2DSaveAsTemplate(_nailboard, _filePath);
        }

        protected override string GetSaveFileDialogFilter()
        {
            return Singleton<LRS>.Instance[FlexNailboard.LrsKeyTemplateFilter, FlexNailboard.LrsKeyTemplateFilter];
        }

        protected override bool SaveTemplate()
        {
            return FlexNailboardTemplate.SaveNailboardTemplate(_nailboard, _filePath);
        }
    }
}

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    /// <summary>
    /// Saves a cable drawing as a cable drawing template at the given path.
    /// </summary>
    public class CmdC2DSaveAsTemplate : BaseSaveDocAsTemplateCmd
    {
        private readonly FlexCableDrawing _cableDrawing;

        public CmdC2DSaveAsTemplate(FlexCableDrawing cableDrawing, string filePath)
        {
            _cableDrawing = cableDrawing;
            _filePath = filePath;
        }

        public override object Clone()
        {
            return new CmdC2DSaveAsTemplate(_cableDrawing, _filePath);
        }

        protected override string GetSaveFileDialogFilter()
        {
            return Singleton<LRS>.Instance[FlexCableDrawing.LrsKeyTemplateFilter, FlexCableDrawing.LrsKeyTemplateFilter];
        }

        protected override bool SaveTemplate()
        {
            return FlexCableDrawingTemplate.SaveCableDrawingTemplate(_cableDrawing, _filePath);
        }
    }
}

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Saves a report as a report template at the given path: the template keeps the report's
    /// reporter, whose formatter new reports made from the template take (FlexReport.CreateReporter).
    /// </summary>
    public class CmdRepSaveAsTemplate : BaseSaveDocAsTemplateCmd
    {
        private readonly FlexReport _report;

        public CmdRepSaveAsTemplate(FlexReport report, string filePath)
        {
            _report = report;
            _filePath = filePath;
        }

        public override object Clone()
        {
            return new CmdRepSaveAsTemplate(_report, _filePath);
        }

        protected override string GetSaveFileDialogFilter()
        {
            return "*." + FlexReportTemplate.EXTENSION_REPORT_TEMPLATE + "|*." + FlexReportTemplate.EXTENSION_REPORT_TEMPLATE;
        }

        protected override bool SaveTemplate()
        {
            var template = new FlexReportTemplate(_filePath, _report.Project);
            template.Reporter = _report.Reporter;
            return template.Write();
        }
    }
}
