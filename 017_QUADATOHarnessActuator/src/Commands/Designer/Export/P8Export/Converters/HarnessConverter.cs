/*
 * Exports a harness occurrence as a platform device that uses the harness point function
 * definition. The harness name attribute is written from the occurrence name, and the occurrence's
 * part number is placed on the article built by the base class.
 */
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class HarnessConverter : DeviceConverterBase<OccHarness>
    {
        public HarnessConverter(BaseOccurrence occurrence) : base(occurrence)
        {
            ArticleCount = 1000;
        }

        protected override FunctionDefinition GetDefaultFunctionDefinition() => StandardFunctionDefinitions.HarnessDefinitionPoint;

        protected override void FillHarnessName(PxfItemBase pxfItem) =>
            pxfItem.AddAttribute(P8PropertyIds.HarnessName, Occurrence.Name);

        protected override Article GetMainArticle()
        {
            var article = base.GetMainArticle();
            // Only the part number is overwritten here; every other article field comes from the
            // base implementation.
            article.PartNumber = Occurrence.PartNumber;
            return article;
        }

    }
}
