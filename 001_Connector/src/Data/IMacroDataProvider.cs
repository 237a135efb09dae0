/*
 * Describes one macro to callers through its representation types, variables, representation type
 * names, placeholders and a text description; of these, only RepresentationTypes carries
 * DataMember.
 */
namespace Connector.Data
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public interface IMacroDataProvider
    {
        [DataMember]
        List<MacroRepresentationType> RepresentationTypes { get; set; }

        List<MacroVariable> GetVariables();
        List<string> GetRepresentationTypeNames();
        List<PlaceholderData> GetAllPlaceholders();

        /// <summary>
        /// Returns description of current macro as string
        /// </summary>
        string Description { get; }
    }
}
