/*
 * Moves project properties between a project file and a properties worksheet through an
 * IQuadatoService. The constructor fixes the file path and the service for later calls.
 * ReadAndWriteToPropertiesWorksheet reads properties from the file and shows them on the
 * worksheet, using ReadProjectPropertiesEx when the worksheet already exists and
 * ReadProjectProperties otherwise. Write sends the worksheet's properties back to the file. Any
 * failure the service reports is raised as an ApplicationException that carries the service's
 * message.
 */
using Connector;
using IxreVio.Common;
using System;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic.ManageProjectProperties
{
    public class ProjectProperties
    {
        private readonly IQuadatoService _easyOneService;
        private readonly string _projectFilePath;

        public ProjectProperties(string projectFilePath, IQuadatoService service)
        {
            // An empty path is rejected the same way as a null one, with ArgumentNullException.
            if (string.IsNullOrEmpty(projectFilePath))
            {
                throw new ArgumentNullException("projectFilePath");
            }
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            _projectFilePath = projectFilePath;
            _easyOneService = service;
        }

        public void ReadAndWriteToPropertiesWorksheet(IPropertiesWorksheet propertiesWorksheet)
        {
            List<ProjectProperty> properties = new List<ProjectProperty>();
            string message;

            if (propertiesWorksheet.Existed)
            {
                List<ProjectProperty> worksheetProperties = propertiesWorksheet.GetProjectProperties();
                if (!_easyOneService.ReadProjectPropertiesEx(_projectFilePath, out worksheetProperties, out properties, out message))
                {
                    throw new ApplicationException(message);
                }
            }
            else if (!_easyOneService.ReadProjectProperties(_projectFilePath, out properties, out message))
            {
                throw new ApplicationException(message);
            }

            // Display and activation happen only after a successful read, because both failure
            // paths throw first.
            propertiesWorksheet.DisplayProperties(properties);
            propertiesWorksheet.Activate();
        }
        public void Write(IPropertiesWorksheet propertiesWorksheet)
        {
            if (propertiesWorksheet == null)
            {
                throw new ArgumentNullException("propertiesWorksheet");
            }

            List<ProjectProperty> properties = propertiesWorksheet.GetProjectProperties();
            // An empty list from the worksheet skips the service call, so the project file is not
            // written at all.
            if (properties.Count > 0)
            {
                string message = string.Empty;
                if (!_easyOneService.WriteProjectProperties(_projectFilePath, properties, out message))
                {
                    throw new ApplicationException(message);
                }
            }
        }
    }
}
