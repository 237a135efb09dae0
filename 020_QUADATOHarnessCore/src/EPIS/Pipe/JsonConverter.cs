using QUADATO.Harness.Common.Interfaces;
using Newtonsoft.Json;

namespace QUADATO.Harness.Core.EPIS.Pipe
{
    /// <summary>
    /// <b>EPIS:</b> Json converter for sending pipe data
    /// </summary>
    public class JsonConverter : IPipeProvider
    {
        /// <summary>
        /// The JSON settings
        /// </summary>
        private JsonSerializerSettings _settings;

        /// <summary>
        /// Constructs JsonConverter and initializes JSON settings
        /// </summary>
        public JsonConverter()
        {
            // The settings are built once per converter and used for both directions.
            this.JsonSettings();
        }

        /// <summary>
        /// Initializes JSON settings
        /// </summary>
        private void JsonSettings()
        {
            this._settings = new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize
            };
        }

        /// <summary>
        /// Converts <see cref="BaseAction"/> to string
        /// </summary>
        /// <param name="structure">transfered structure</param>
        /// <returns>json serialized string</returns>
        public string ConvertDataToString(BaseAction structure)
        {
            return JsonConvert.SerializeObject(structure, this._settings);
        }

        /// <summary>
        /// Converts string to <see cref="BaseAction"/>
        /// </summary>
        /// <param name="stringData">string data</param>
        /// <returns>json deserialized <see cref="BaseAction"/> object</returns>
        public BaseAction ConvertDataFromString(string stringData)
        {
            // First pass reads only the name; the same text is then deserialized again as the
            // concrete action type. A null or empty string gives a null action here and the next
            // line throws.
            var action = JsonConvert.DeserializeObject<BaseAction>(stringData, this._settings);

            // Attach, Detach, ShowUserGroup and CreateChangeOrder share the file-path action;
            // names not listed fall back to the plain BaseAction.
            switch (EpisCommandEnumParser.Parse(action.ActionName))
            {
                case EpisCommandEnum.Message:
                    return JsonConvert.DeserializeObject<MessageAction>(stringData, this._settings);
                case EpisCommandEnum.Attach:
                case EpisCommandEnum.Detach:
                case EpisCommandEnum.ShowUserGroup:
                case EpisCommandEnum.CreateChangeOrder:
                    return JsonConvert.DeserializeObject<FilePathAction>(stringData, this._settings);
                case EpisCommandEnum.ExportDocuments:
                    return JsonConvert.DeserializeObject<ExportDocumentAction>(stringData, this._settings);
                default:
                    return action;
            }
        }


    }
}
