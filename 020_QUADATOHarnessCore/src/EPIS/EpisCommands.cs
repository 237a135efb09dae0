/*
 * Defines the JSON shapes of incoming action messages. Each class opts in to serialization, so
 * only the private fields marked JsonProperty are read or written. The read-only properties expose
 * those fields and replace missing or invalid values with defaults.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QUADATO.Harness.Core.EPIS
{
    // basic
    [JsonObject(MemberSerialization.OptIn)]
    public class BaseAction
    {
        /// <summary>
        /// Only this field is serialized under "ActionName". The ActionName property is not
        /// serialized because the class opts in per member.
        /// </summary>
        [JsonProperty("ActionName")]
        string _actionName;
        public string ActionName => _actionName;

        public BaseAction(string action)
        {
            _actionName = action;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    // {"ActionName":"ExportDocument","ExportType":"Export_Error","Filter":[],"PartGroup":"ElInstallationSpace","ShowDialog":true}
    public class ExportDocumentAction : BaseAction
    {
        [JsonProperty("ExportType")]
        string _exportType;
        public string ExportType => _exportType;

        [JsonProperty("Filter")]
        List<string> _filter;
        /// <summary>
        /// When "Filter" is absent, each read returns a new empty list, so items added to that
        /// returned list are not kept.
        /// </summary>
        public List<string> Filter => _filter ?? new List<string>();

        [JsonProperty("PartGroup")]
        string _partGroup;
        /// <summary>
        /// Parsed on every read without regard to case. A null or unrecognized "PartGroup" text
        /// yields PartGroupType.NotDefined.
        /// </summary>
        public PartGroupType PartGroup =>
               Enum.TryParse(_partGroup, ignoreCase: true, out PartGroupType partGroup)
                       ? partGroup
                       : PartGroupType.NotDefined;

        [JsonProperty("ShowDialog")]
        bool _showDialog;
        public bool ShowDialog => _showDialog;

        public ExportDocumentAction(string actionName, string exportType, List<string> filter, string partGroup, bool showDialog)
            :base(actionName)
        {
            _exportType = exportType;
            _partGroup = partGroup;
            _filter = filter;
            _showDialog = showDialog;
        }
    }

    // {"ActionName":"DisplayMessage", "Level":3}
    [JsonObject(MemberSerialization.OptIn)]
    public class MessageAction : BaseAction
    {
        [JsonProperty("Level")]
        int _level;
        /// <summary>
        /// Only values from 0 to 3 pass through. For example, 2 stays 2, while 5 or -1 become 0.
        /// </summary>
        public int Level => _level < 0 || _level > 3 ? 0 : _level;

        public MessageAction(string actionName, int level)
            : base(actionName)
        {
            _level = level;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    // { "ActionName": "GetProject", "FilePath": "<path to json file>"}
    public class FilePathAction : BaseAction
    {
        [JsonProperty("FilePath")]
        string _filePath;
        public string FilePath => _filePath;

        public FilePathAction(string actionName, string filePath) :
            base(actionName)
        {
            _filePath = filePath;
        }
    }
}
