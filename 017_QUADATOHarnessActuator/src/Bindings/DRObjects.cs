using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Bindings
{
    public class OutputDocument
    {
        /// <summary>
        /// Absolute target path and filename of the output document.
        /// </summary>
        public string Output;

        /// <summary>
        /// Schema used for the output generation.
        /// </summary>
        public string Schema;

        /// <summary>
        /// Schema language used for the output generation.
        /// </summary>
        public string Language;

        /// <summary>
        /// Determines whether to generate an output immedeatly.
        /// This way the schema can be fest but the output may be created later.
        /// </summary>
        public bool DoOutput;

        /// <summary>
        /// The <see cref="OutputDocumentTypes"/> of the output document.
        /// </summary>
        public OutputDocumentTypes DocumentType;

        /// <summary>
        /// Name of the source entity.
        /// </summary>
        public string SourceEntityName;

        /// <summary>
        /// GUID of the source entity.
        /// </summary>
        public string SourceEntityID;

        /// <summary>
        /// Name of the designer of the source entity.
        /// </summary>
        public string DesignerID;

        /// <summary>
        /// Type of the source entity
        /// </summary>
        public DrawingSourceType SourceType;

        /// <summary>
        /// Source name and ID start empty, so IsSourceEntityExport is false until both are set.
        /// </summary>
        public OutputDocument()
        {
            SourceEntityID = string.Empty;
            SourceEntityName = string.Empty;
        }

        /// <summary>
        /// Creates a <see cref="IDrawingSourceInfo"/> from the property <see cref="SourceType"/>.
        /// </summary>
        public IDrawingSourceInfo CreateDrawingSourceInfo()
        {
            // Any source type other than Harness produces a cable unit.
            return SourceType == DrawingSourceType.Harness
                       ? new WHarness(SourceEntityName, SourceEntityID, string.Empty, DesignerID, ArrangeType.Layout, true)
                       : new WCableUnit(SourceEntityName, SourceEntityID, string.Empty, DesignerID, ArrangeType.Layout, true, true);
        }

        /// <summary>
        /// Gets whether this output document is a stand alone document for a wire or cable.
        /// </summary>
        public bool IsSourceEntityExport =>
            SourceEntityName.IsNotNullOrEmpty() &&
            SourceEntityID.IsNotNullOrEmpty();
    }

    public class OutputDocumentList : List<OutputDocument>, IReportable<OutputDocument>
    {
        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> to iterate over the <see cref="ICollection{T}"/>.
        /// </summary>
        public IEnumerable<OutputDocument> Iterator => this;

        /// <summary>
        /// The event is excluded from serialization. Listeners are only notified through
        /// OnDataChange and are not notified automatically when the list changes.
        /// </summary>
        [NonSerializedEvent]
        #pragma warning disable 67
        public event EventHandler DataChanged;
        #pragma warning restore 67

        /// <summary>
        /// Must be called explicitly after adding, removing or editing entries. Inherited List
        /// methods do not raise DataChanged.
        /// </summary>
        public void OnDataChange()
        {
            this.DataChanged?.Invoke(this, new EventArgs());
        }
    }
}
