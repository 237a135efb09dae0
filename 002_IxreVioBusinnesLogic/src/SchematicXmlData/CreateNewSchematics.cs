/*
 * Holds the template path and target folder for an optional new project. ShouldNewProjectCreated
 * is true only when both paths are non-blank, so NoNewProject, built from two empty strings,
 * always yields false.
 */
namespace IxreVio.BusinnesLogic.SchematicXmlData
{

    public class CreateNewSchematics
    {
        public const string FileExtension = ".elk";

        public static CreateNewSchematics NoNewProject
        {
            get { return new CreateNewSchematics(string.Empty, string.Empty); }
        }
        
        public CreateNewSchematics(string templatePath, string projectPath)
        {
            TemplatePath = templatePath;
            ProjectPath = projectPath;
        }
        
        public string TemplatePath { get; set; }
        public string ProjectPath { get; set; }
        
        public bool ShouldNewProjectCreated
        {
            get { return !string.IsNullOrWhiteSpace(ProjectPath) && !string.IsNullOrWhiteSpace(TemplatePath); }
        }
    }
}
