/*
 * Adds the property-mapping keys for the project name and the translated directions of both wire
 * ends to CommonProps.
 */
namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Schleuniger
{
    public class SchleunigerProps : CommonProps
    {
        public const string ProjectName = "Project_name";
        public const string DirectionTranslatedA = "Direction_translatedA";
        public const string DirectionTranslatedB = "Direction_translatedB";
    }
}
