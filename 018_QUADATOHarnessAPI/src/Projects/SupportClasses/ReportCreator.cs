/*
 * Creates a report document in a project from harness or cable unit sources: arguments are
 * checked, each source becomes a ReportSource tied to its designer and the optional electrical
 * configuration, the requested ApiReportType is matched to a report type by name, and the project
 * creates the report. The new document comes back through ApiObjectFactory. A template is
 * optional, but when given it must exist and carry the report template extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Projects.SupportClasses
{
    internal class ReportCreator
    {
        public Documents.Report CreateReportInternal(FlexVariant variant, string name, IEnumerable<DerivationSource> sources,
            ApiReportType type, string templatePath, ElectricalConfigurationInfo electricalConfiguration)
        {
            ValidateArguments(variant, name, sources, templatePath);
            if (variant.Project.IsOpenAsReadOnly)
            {
                throw new FileOpenedAsReadOnlyException("Project is open as read-only.");
            }
            List<ReportSource> reportSources = GetReportSources(sources, electricalConfiguration);
            // The enum name is matched against the names from Report.GetReportTypes; when none
            // matches, the null-conditional chain yields a null reporter name, which is passed on
            // unchanged.
            string reporterName = GetReporterName(type)?.InnerType?.ToString();

            // A null template path becomes an empty string for the project call.
            var result = variant.Project.CreateReport(
                name,
                variant,
                reportSources,
                templatePath ?? string.Empty,
                true,
                reporterName);
            // The structure update event is raised before the null check, so it fires even when
            // the project returned no report.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
            if (result == null)
            {
                throw new OperationFailedException();
            }
            // The as cast gives null if the factory's document is not a Report.
            return ApiObjectFactory.GetApiDocument(result) as Documents.Report;
        }

        private void ValidateArguments(FlexVariant variant, string name, IEnumerable<DerivationSource> sources, string templatePath)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => name);
            Validations.ValidateNonNullArgumentsWithCollections(() => sources);

            if (variant.Project.IsOpenAsReadOnly)
            {
                throw new FileOpenedAsReadOnlyException("Project is open as read-only");
            }

            // Duplicate names are detected by asking the project, not by looking for a file on
            // disk.
            if (variant.Project.ReportExists(name))
            {
                throw new DuplicateNameException($"Report with name '{name}' already exists in this project.");
            }

            // Only null skips the template checks; an empty string still goes through them.
            if(templatePath != null)
            {
                CheckValidTemplatePath(templatePath);
            }
        }

        private void CheckValidTemplatePath(string templatePath)
        {
            try
            {
                // The full path is discarded; the call serves only to reject malformed paths, its
                // System.ArgumentException being rewrapped with the original as inner exception.
                System.IO.Path.GetFullPath(templatePath);
            }
            catch(System.ArgumentException e)
            {
                throw new API.Exceptions.ArgumentException(e.Message, e);
            }
            if (!IO.FlexIOBase.IsValidPath(templatePath))
            {
                throw new API.Exceptions.ArgumentException("Template path not valid.");
            }
            if (!IO.FlexIOBase.FileExists(templatePath))
            {
                throw new API.Exceptions.FileNotFoundException("No file was found in location: " + templatePath);
            }
            if (IO.FlexIOBase.GetExtension(templatePath) != GetTemplateExtension())
            {
                throw new API.Exceptions.FileExtensionException("Report template should have '" + GetTemplateExtension() + "' extension.");
            }
        }

        private List<ReportSource> GetReportSources(IEnumerable<DerivationSource> sources, ElectricalConfigurationInfo electricalConfiguration)
        {
            // Each source maps to a harness or cable unit plus its designer; both use the source
            // name as their display name.
            return sources.Select(n => new ReportSource(
                n.Id,
                n.Name,
                DerivationSourceDataType.HarnessOrCableUnit,
                n.DocumentId,
                n.Name,
                DerivationSourceDataType.Designer,
                electricalConfiguration?.Id)).ToList();
        }

        private Documents.ReportType GetReporterName(ApiReportType type)
        {
            return Documents.Report.GetReportTypes().FirstOrDefault(t => t.Name == type.ToString());
        }

        private string GetTemplateExtension()
        {
            return "hxrt";
        }
    }
}
