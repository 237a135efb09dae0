using System.Collections.Generic;
using Connector;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// The sheet that shows the project's properties (implemented by PropertiesWorksheet).
    /// </summary>
    public interface IPropertiesWorksheet
    {
        bool Existed { get; }

        List<ProjectProperty> GetProjectProperties();

        void DisplayProperties(List<ProjectProperty> properties);

        void Activate();
    }
}
