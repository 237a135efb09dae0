/*
 * Describes one document export: which output document types to produce, which drawing sources to
 * export in which formats, and whether a dialog is shown. The selection lives in
 * OutputDocumentSettings as per-type Output and Mandatory flags. The serialized "outTypes" list
 * and the legacy boolean fields are folded into these flags during deserialization. StructuredPDF
 * and StructuredPDFFull are kept mutually exclusive by the add and set methods. Values are
 * compared with IsEqualTo and copied with Clone rather than through Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.EPIS
{
    [Serializable]
    [SerializedClass(XMLId)]
    [XmlRoot(XMLId)]
    public class ExportDocumentsConfig : Input, ICloneable, IWithRemovedFields, ICustomSerializable
    {
        /// <summary>
        /// One identifier serves as both the custom serializer class id and the XML root name.
        /// </summary>
        public const string XMLId = "exportdocconfig";

        #region Attributes
        // export settings
        [Serialized("outTypes")]      protected OutputDocumentTypesList      _outputTypes;
        /// <summary>
        /// Carries no Serialized attribute. After deserialization it is rebuilt from _outputTypes
        /// in AfterDeserialize.
        /// </summary>
        private OutpuDocumentSettingsList _outputDocumentSettings;
        [Serialized("drawingSources")]protected DrawingSourcesToExport       _drawingSourceToExport;
        /// <summary>
        /// Holds the legacy field mappings registered in the constructor.
        /// </summary>
        private readonly RemovedFieldHandler _removedFieldHandler;

        #endregion Attributes

        public ExportDocumentsConfig()
        {
            _outputTypes = new OutputDocumentTypesList();
            _drawingSourceToExport = new DrawingSourcesToExport();
            _outputDocumentSettings = new OutpuDocumentSettingsList();

            // Defaults: the dialog is shown unless a stored "ShowDialog" turns it off.
            // ForceShowDialog starts off and is not serialized.
            ShowDialog = true;
            ForceShowDialog = false;

            _removedFieldHandler = new RemovedFieldHandler();
            // Older stored configurations with these boolean fields are routed into SetType, where
            // true selects the matching document type and false clears it. "mandOutTypes" is
            // registered without a callback.
            this.AddRemovedField("ExportProjectFile", typeof(bool), value => SetType(OutputDocumentTypes.Project, (bool)value));
            this.AddRemovedField("ExportMetadata", typeof(bool), value => SetType(OutputDocumentTypes.Metadata, (bool)value));
            this.AddRemovedField("ExportBom", typeof(bool), value => SetType(OutputDocumentTypes.BOM, (bool)value));
            this.AddRemovedField("ExportPdf", typeof(bool), value => SetType(OutputDocumentTypes.StructuredPDF, (bool)value));
            this.AddRemovedField("mandOutTypes", typeof(OutputDocumentTypesList));
        }

        #region Properties

        // save paths
        [Serialized("BomId")]
        public string BomId { get; set; }
        [Serialized("ExportActionName")]
        public string ExportActionName { get; set; }
        [Serialized("PdfId")]
        public string PdfId { get; set; }

        // settings
        [Serialized("ShowDialog")]  public bool ShowDialog { get; set; }
        public bool ForceShowDialog { get; set; }
        /// <summary>
        /// Yields a copy of each source's format set, so changing a returned set does not change
        /// this configuration.
        /// </summary>
        public IEnumerable<Tuple<DrawingId, HashSet<OutputDocumentTypes>>> DrawingSourcesToExport
        {
            get
            {
                foreach (var key in _drawingSourceToExport.Sources.Keys)
                {
                    yield return new Tuple<DrawingId, HashSet<OutputDocumentTypes>>(key, new HashSet<OutputDocumentTypes>(_drawingSourceToExport.Sources[key]));
                }
            }
        }

        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
        public IHpDExportActionLocal LocalExportAction { get; set; }
        public OutpuDocumentSettingsList OutputDocumentSettings
        {
            get
            {
                return _outputDocumentSettings;
            }
            set
            {
                _outputDocumentSettings = value;
            }
        }

        public OutputDocumentTypesList OutputTypes => _outputTypes;
        public EpisCommandEnum EpisCommnad { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Precedence runs ForceShowDialog, then LocalExportAction's value when it is specified,
        /// then ShowDialog. For example, ShowDialog true with a specified ShowOutputDocumentsDialog
        /// of false returns false.
        /// </summary>
        public bool DisplayDialog()
        {
            if (ForceShowDialog)
            {
                return true;
            }

            if (LocalExportAction != null)
            {
                if (LocalExportAction.ShowOutputDocumentsDialogSpecified)
                {
                    return LocalExportAction.ShowOutputDocumentsDialog;
                }
            }

            return ShowDialog;
        }

        /// <summary>
        /// Does nothing when the type is already Output, or when the other structured PDF variant
        /// is already Output. For example, with StructuredPDFFull selected, adding StructuredPDF
        /// changes nothing. SetType, by contrast, replaces the other variant.
        /// </summary>
        public void AddOutputType(OutputDocumentTypes type)
        {
            var isContaintType = OutputDocumentSettings.Contains(type, OutputDocumentSetting.Output);
            var hasIllegalSelect = (type == OutputDocumentTypes.StructuredPDF && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDFFull, OutputDocumentSetting.Output)) ||
                                   (type == OutputDocumentTypes.StructuredPDFFull && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDF, OutputDocumentSetting.Output));
            if (!isContaintType && !hasIllegalSelect)
            {
                OutputDocumentSettings.AddOrUpdateFlag(type, OutputDocumentSetting.Output);
            }
        }

        /// <summary>
        /// Mandatory entries keep their Output flag, because ClearFlag refuses to clear it.
        /// </summary>
        public void RemoveOutputType(OutputDocumentTypes type)
        {
            OutputDocumentSettings.ClearFlag(type, OutputDocumentSetting.Output);
        }

        /// <summary>
        /// Used by the legacy field callbacks. Selecting one structured PDF variant replaces the
        /// other unless the other is mandatory, in which case the request is ignored. For example,
        /// with StructuredPDFFull Output only, SetType(StructuredPDF, true) clears Full and selects
        /// StructuredPDF. A false value clears Output, except on mandatory entries.
        /// </summary>
        private void SetType(OutputDocumentTypes type, bool value)
        {
            if (value && !OutputDocumentSettings.Contains(type, OutputDocumentSetting.Output))
            {
                //Special case between Export PDF Full and Structured PDF Full, there is only a priority between selection
                //the document selected last have a priority.
                if (type == OutputDocumentTypes.StructuredPDF && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDFFull, OutputDocumentSetting.Output))
                {
                    if (!OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDFFull, OutputDocumentSetting.Mandatory))
                    {
                        OutputDocumentSettings.ClearFlag(OutputDocumentTypes.StructuredPDFFull, OutputDocumentSetting.Output);
                        OutputDocumentSettings.AddOrUpdateFlag(type, OutputDocumentSetting.Output);
                    }
                }
                else if(type == OutputDocumentTypes.StructuredPDFFull && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDF, OutputDocumentSetting.Output))
                {
                    if (!OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDF, OutputDocumentSetting.Mandatory))
                    {
                        OutputDocumentSettings.ClearFlag(OutputDocumentTypes.StructuredPDF, OutputDocumentSetting.Output);
                        OutputDocumentSettings.AddOrUpdateFlag(type, OutputDocumentSetting.Output);
                    }
                }
                else
                {
                    OutputDocumentSettings.AddOrUpdateFlag(type, OutputDocumentSetting.Output);
                }
            }
            else
            {
                OutputDocumentSettings.ClearFlag(type, OutputDocumentSetting.Output);
            }
        }

        /// <summary>
        /// Rejected when the type is already Mandatory or the other structured PDF variant is
        /// Mandatory. Because of that check, the other variant can only be Output, so the
        /// RemoveOutputType calls below always succeed in deselecting it.
        /// </summary>
        public void AddMandatoryType(OutputDocumentTypes type)
        {
            var isContaintType = OutputDocumentSettings.Contains(type, OutputDocumentSetting.Mandatory);
            var hasIllegalSelect = (type == OutputDocumentTypes.StructuredPDF && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDFFull, OutputDocumentSetting.Mandatory)) ||
                                   (type == OutputDocumentTypes.StructuredPDFFull && OutputDocumentSettings.Contains(OutputDocumentTypes.StructuredPDF, OutputDocumentSetting.Mandatory));
            if (!isContaintType && !hasIllegalSelect)
            {
                if (type == OutputDocumentTypes.StructuredPDF)
                {
                    // Keeps the pair exclusive. For example, making StructuredPDF mandatory while
                    // StructuredPDFFull is Output first deselects StructuredPDFFull.
                    RemoveOutputType(OutputDocumentTypes.StructuredPDFFull);
                }
                if (type == OutputDocumentTypes.StructuredPDFFull)
                {
                    RemoveOutputType(OutputDocumentTypes.StructuredPDF);
                }
                // A type not yet present gets a new entry with Mandatory and Output.
                OutputDocumentSettings.AddOrUpdateFlag(type, OutputDocumentSetting.Mandatory);
            }
        }

        /// <summary>
        /// Formats are merged into each id's existing set, so repeated calls accumulate formats
        /// rather than replace them. An empty id list changes nothing.
        /// </summary>
        public void AddDrawingSourceToExport(List<DrawingId> drawingSourceIDs, IEnumerable<OutputDocumentTypes> formatsOfExport)
        {
            foreach (var id in drawingSourceIDs)
            {
                if (!_drawingSourceToExport.Sources.ContainsKey(id))
                {
                    _drawingSourceToExport.Sources.Add(id, new HashSet<OutputDocumentTypes>());
                }

                _drawingSourceToExport.Sources[id].AddRange(formatsOfExport);
            }
        }

        public override bool Equals(object obj)
        {
            // A developer message flags any call before deferring to the base implementation,
            // since value comparison belongs in IsEqualTo.
            RedPillMod.ShowMessage("dev.user",
                                   "Equals called on ExportDocumentsConfig. Check that the code does not try to compare values of two objects!");
            return base.Equals(obj);
        }

        /// <summary>
        /// Compares only ShowDialog, the set of Output types, ignoring order, and the drawing
        /// sources. BomId, PdfId, Mandatory flags and the other properties do not affect the
        /// result.
        /// </summary>
        public bool IsEqualTo(ExportDocumentsConfig other)
        {
            if (other == null)
            {
                return false;
            }

            if (ShowDialog != other.ShowDialog)
            {
                return false;
            }

            var ownOutputTypes = OutputDocumentSettings.Output.ToHashSet();
            var otherOutputTypes = other.OutputDocumentSettings.Output.ToHashSet();
            if (!ownOutputTypes.SetEquals(otherOutputTypes))
            {
                return false;
            }

            if (!_drawingSourceToExport.IsEqualTo(other._drawingSourceToExport))
            {
                return false;
            }

            return true;
        }

        public object Clone()
        {
            // The constructor runs first, so the clone starts with the default flags and the
            // legacy field mappings before the copied values are applied.
            var result = new ExportDocumentsConfig()
            {
                BomId = BomId,
                PdfId = PdfId,
                OutputDocumentSettings = new OutpuDocumentSettingsList()
            };
            // Entries whose flags are None are dropped. The remaining entry objects are shared
            // with this instance rather than copied, so changing an entry's flags affects both.
            result.OutputDocumentSettings.AddRange(this.OutputDocumentSettings.Where(p => p.Settings != OutputDocumentSetting.None));

            result._outputTypes = new OutputDocumentTypesList(OutputTypes);
            result._drawingSourceToExport = new DrawingSourcesToExport(_drawingSourceToExport);
            result.LocalExportAction = LocalExportAction;
            result.EpisCommnad = EpisCommnad;
            result.ShowDialog = ShowDialog;
            return result;
        }

        public void BeforeSerialize()
        {
        }

        public void AfterSerialize()
        {
        }

        public void BeforeDeserialize()
        {
        }

        /// <summary>
        /// Each type in the deserialized "outTypes" list gains the Output flag, ORed into an
        /// existing entry or added as a new one.
        /// </summary>
        public void AfterDeserialize()
        {
            OutputDocumentSettings.AddOrUpdateFlagRange(OutputTypes, OutputDocumentSetting.Output);
        }

        /// <summary>
        /// Every field is serialized.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        #endregion Methods
    }
}
