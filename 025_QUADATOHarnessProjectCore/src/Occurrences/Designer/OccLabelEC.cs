using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Occurrence of a label. Label is a name tag for wire end. Normally it is a text displayed on the wire intended to be mounted on wrire to identyfy its wire endings.
	/// </summary>
	[Serializable, SerializedClass("o3_labelEC"), ApiClass(ApiName = "OccWsLabelAccessory",  DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer), ApiClass(ApiName = "OccWdLabelAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
	public class OccLabelEC : BaseEncapsulatedOcc, IOccLabel, IOccurrence, IRelationTarget, ICloneable,
							   ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>,
							   ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable,
							   IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader,
                               IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid

	{
		/// <summary>
		/// Persistance key „lbl3dtext“ for variable <c>_text</c>
		/// </summary>
		[Serialized("lbl3dtext")]
		protected String _text;

		/// <summary>
		/// Persistance key „lbltxtcust“ for variable <c>_customizedText</c>
		/// </summary>
		[Serialized("lbltxtcust")]
		protected bool _customizedText;

        /// <summary>
        /// constructor
        /// </summary>
        public OccLabelEC() : this(null) { }
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="organizer">organizer</param>
		public OccLabelEC(FlexBaseOrganizer organizer) : this(organizer, String.Empty, 0) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="OccLabelEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib identifier.</param>
        /// <param name="libVersion">The lib version.</param>
		public OccLabelEC(FlexBaseOrganizer organizer, String libID, int libVersion)
			: base(organizer, libID, libVersion)
		{
			// Set after the base constructor, which assigns the generic "other" type.
			_type = OCC_TYPE.wLABEL;
		}

        /// <summary>
        /// Library entity of a LabelEC
        /// </summary>
        protected Label LibEntityLabel
		{
			get { return GetLibEntity() as Label; }
		}

		#region properties

        /// <summary>
        /// Accessor for the properties grid to display the value as a custom editor.
        /// </summary>
        /// <value>
        /// The plugin.
        /// </value>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlLabelText, QUADATO.Harness.Designer",
            Name = "pgnLabelText", Description = "pgdLabelText", Category = "pgcGeneral")]
		public OccLabelEC LabelTextPG
		{
			// Returns the occurrence itself so the custom label-text editor gets the whole object;
			// assignments are ignored because the editor writes through the occurrence.
			get { return this; }
			set {}
		}

		/// <summary>
		/// Gets or sets the label text.
		/// </summary>
		/// <value>
		/// The label text.
		/// </value>
		public String LabelText
		{
			get
			{
				// A customized label keeps its stored text; otherwise the text is regenerated on
				// each read and the stored copy is overwritten.
				if (_customizedText)
				{
					return _text;
				}
				// This read also replaces _text, so text set while CustomizedText is false is lost
				// on the next read.
				_text = OccLabel.GenerateLabelText(this);
				return _text;
			}
			set
			{
				// Setting the text does not turn on CustomizedText; the value survives reads only
				// while that flag is true.
				_text = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether [customized text].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [customized text]; otherwise, <c>false</c>.
        /// </value>
        [ApiProperty(ApiName = "Customized", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Customized/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ReadOnly)]
        public bool CustomizedText
		{
			get { return _customizedText; }
			set
			{
				// The tree name depends on the label text, which switches between stored and
				// generated text with this flag, so it is reset.
				_customizedText = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		/// <summary>
		/// Gets the color.
		/// </summary>
		/// <value>
		/// The color.
		/// </value>
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral", ReadOnly = true)]
		public virtual FlexColor Color
		{
			get
			{
				// Throws if the library entity is missing or is not a Label.
				return LibEntityLabel.Color;
			}
		}
		#endregion // end props 

		/// <summary>
		/// A property will be shown if it's name is defined as visible. If nothing of this is found the call
		/// is forewarded so that the base class may examine the property name.
		/// </summary>
		/// <param name="name">Property name</param>
		/// <returns>true if the property is visible</returns>
		public override bool ShowProperty(string name)
		{
			// A label is counted per piece: item cost and weight are shown, per-length-unit values
			// are hidden.
			if (name == "CostPerItem") return true;
			if (name == "WeightPerItem") return true;
			if (name == "CostPerUnit") return false;
			if (name == "WeightPerUnit") return false;
			return base.ShowProperty(name);
		}

    }
}
