using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Property list class for CONNECTIONDEFINITIONPOINT (CDP) properties.
    /// </summary>
    /// <remarks>
    /// Either properties at module level or include properties for query. 
    /// Properties at placement level cannot be changed and are prefixed with virtual due to internal use.
    /// Only a few properties can be changed. The writable ones are located at the end of list. 
    /// Other properties are often dynamically calculated from other object information.
    /// </remarks>
	public class ConnectionDefinitionPointPropertyList : FunctionPropertyList
	{
		public ConnectionDefinitionPointPropertyList(StorableObject obj) : base(obj)
		{
		}

		public ConnectionDefinitionPointPropertyList()
		{
		}

		#region Terminal size
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection (MillimeterSquared)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue CDP_CABLE_CROSSSECTION_VALUE { set { this.setProp(AnyPropertyId.CDP_CABLE_CROSSSECTION_VALUE, value); } }
        /// <summary>
        /// [Write] CONNECTION, VALUE: Wire crosssection (MillimeterSquared)
        /// </summary>
		public void set_CDP_CABLE_CROSSSECTION_VALUE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CABLE_CROSSSECTION_VALUE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, UNIT: Wire crosssection (MillimeterSquared)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue CDP_CABLE_CROSSSECTION_UNIT { set { this.setProp(AnyPropertyId.CDP_CABLE_CROSSSECTION_UNIT, value); } }
        /// <summary>
        /// [Write] CONNECTION, UNIT: Wire crosssection (MillimeterSquared)
        /// </summary>
		public void set_CDP_CABLE_CROSSSECTION_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CABLE_CROSSSECTION_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire length (Meter)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue CDP_CABLE_LENGTH_VALUE { set { this.setProp(AnyPropertyId.CDP_CABLE_LENGTH_VALUE, value); } }
        /// <summary>
        /// [Write] CONNECTION, VALUE: Wire length (Meter)
        /// </summary>
		public void set_CDP_CABLE_LENGTH_VALUE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CABLE_LENGTH_VALUE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, UNIT: Wire length (Meter)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is for internal use only.")]
		public PropertyValue CDP_CABLE_LENGTH_UNIT { set { this.setProp(AnyPropertyId.CDP_CABLE_LENGTH_UNIT, value); } }
        /// <summary>
        /// [Write] CONNECTION, UNIT: Wire length (Meter)
        /// </summary>
		public void set_CDP_CABLE_LENGTH_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CABLE_LENGTH_UNIT, index, pv); }
		#endregion
		#region Article/function assignment

		/// <summary>
		/// [Write] Material: Material type (text)
		/// </summary>
		public PropertyValue ARTICLE_MATERIAL { set { this.setProp(AnyPropertyId.ARTICLE_MATERIAL, value); } }
		/// <summary>
		/// [Write] Material: Material type (text)
		/// </summary>
		public void set_ARTICLE_MATERIAL(int index, PropertyValue pv) { this.setProp(AnyPropertyId.ARTICLE_MATERIAL, index, pv); }
		/// <summary>
		/// [Write] Piping class: Piping class (text)
		/// </summary>
		public PropertyValue ARTICLE_PIPECLASS { set { this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, value); } }
		/// <summary>
		/// [Write] Piping class: Piping class (text)
		/// </summary>
		public void set_ARTICLE_PIPECLASS(int index, PropertyValue pv) { this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, index, pv); }

		/// <summary>
		/// [Write] Width rating: Width rating (double [meter])
		/// </summary>
		public PropertyValue ARTICLE_WIDTHRATING { set { this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, value); } }
		/// <summary>
		/// [Write] Width rating: Width rating (double [meter])
		/// </summary>
		public void set_ARTICLE_WIDTHRATING(int index, PropertyValue pv) { this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, index, pv); }
		#endregion

		/// <summary>
		/// [Write] Pressure level: Pressure level (string[bar])
		/// </summary>
		public PropertyValue ARTICLE_PRESSURELEVEL { set { this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, value); } }
		/// <summary>
		/// [Write] Pressure level: Pressure level (string[bar])
		/// </summary>
		public void set_ARTICLE_PRESSURELEVEL(int index, PropertyValue pv) { this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, index, pv); }

		/// <summary>
		/// [Write] Norm: Norm (text)
		/// </summary>
		public PropertyValue ARTICLE_NORM { set { this.setProp(AnyPropertyId.ARTICLE_NORM, value); } }
		/// <summary>
		/// [Write] Norm: Norm (text)
		/// </summary>
		public void set_ARTICLE_NORM(int index, PropertyValue pv) { this.setProp(AnyPropertyId.ARTICLE_NORM, index, pv); }

		#region Topology

        /// <summary>
        /// [Write] CONNECTION, VALUE: Wire length
        /// </summary>
		public PropertyValue CONNECTION_WIRELENGTH_VALUE { set { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_VALUE, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire length
		/// </summary>
		public void set_CONNECTION_WIRELENGTH_VALUE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_VALUE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, UNIT: Wire length (Meter)
		/// </summary>
		public PropertyValue CONNECTION_WIRELENGTH_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, UNIT: Wire length (Meter)
		/// </summary>
		public void set_CONNECTION_WIRELENGTH_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_WIRECROSSSECTION_WITH_UNIT for setting the wire crosssection.
		/// As soon a value is saved in CONNECTION_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public PropertyValue CONNECTION_WIRECROSSSECTION { set { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_WIRECROSSSECTION_WITH_UNIT for setting the wire crosssection.
		/// As soon a value is saved in CONNECTION_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public void set_CONNECTION_WIRECROSSSECTION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION, index, pv); }
		/// <summary>
		/// [Write] Length module: Wire length
		/// </summary>
		/// <remarks>This property is a calculated property and cannot be set via API.</remarks>
		public PropertyValue CONNECTION_WIRELENGTH { set { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH, value); } }
		/// <summary>
		/// [Write] Length module: Wire length
		/// </summary>
		/// <remarks>This property is a calculated property and cannot be set via API.</remarks>
		public void set_CONNECTION_WIRELENGTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH, index, pv); }

		/// <summary>
		/// [Write] Wire numbering module: Wire number
		/// </summary>
		public PropertyValue CONNECTION_WIRENUMBER { set { this.setProp(AnyPropertyId.CONNECTION_WIRENUMBER, value); } }
		/// <summary>
		/// [Write] Wire numbering module: Wire number
		/// </summary>
		public void set_CONNECTION_WIRENUMBER(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRENUMBER, index, pv); }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Color name (name of color in ACL config file)
		/// </summary>
		public PropertyValue CONNECTION_ACL_COLOR { set { this.setProp(AnyPropertyId.CONNECTION_ACL_COLOR, value); } }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Color name (name of color in ACL config file)
		/// </summary>
		public void set_CONNECTION_ACL_COLOR(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ACL_COLOR, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_WIRECROSSSECTION_WITH_UNIT for setting the wire crosssection.
		/// As soon a value is saved in CONNECTION_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public PropertyValue CONNECTION_WIRECROSSSECTION_WITH_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION_WITH_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_WIRECROSSSECTION_WITH_UNIT for setting the wire crosssection.
		/// As soon a value is saved in CONNECTION_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public void set_CONNECTION_WIRECROSSSECTION_WITH_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION_WITH_UNIT, index, pv); }
		/// <summary>
		/// [Write] Cable and wire description module: Wire description
		/// </summary>
		public PropertyValue CONNECTION_DESCRIPTION { set { this.setProp(AnyPropertyId.CONNECTION_DESCRIPTION, value); } }
		/// <summary>
		/// [Write] Cable and wire description module: Wire description
		/// </summary>
		public void set_CONNECTION_DESCRIPTION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_DESCRIPTION, index, pv); }
		/// <summary>
		/// [Write] Wire numbering module: Wire numbering designation
		/// </summary>
		public PropertyValue CONNECTION_DESIGNATION { set { this.setProp(AnyPropertyId.CONNECTION_DESIGNATION, value); } }
		/// <summary>
		/// [Write] Wire numbering module: Wire numbering designation
		/// </summary>
		public void set_CONNECTION_DESIGNATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_DESIGNATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire swap source and destination flag
		/// </summary>
		public PropertyValue CONNECTION_SWAP_SRC_DEST { set { this.setProp(AnyPropertyId.CONNECTION_SWAP_SRC_DEST, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire swap source and destination flag
		/// </summary>
		public void set_CONNECTION_SWAP_SRC_DEST(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_SWAP_SRC_DEST, index, pv); }
		/// <summary>
		/// [Write] Manually assigned ACL properties: ACL style
		/// </summary>
		public PropertyValue CONNECTION_ACL_STYLE { set { this.setProp(AnyPropertyId.CONNECTION_ACL_STYLE, value); } }
		/// <summary>
		/// [Write] Manually assigned ACL properties: ACL style
		/// </summary>
		public void set_CONNECTION_ACL_STYLE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ACL_STYLE, index, pv); }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Line width factor (0..1)
		/// </summary>
		public PropertyValue CONNECTION_ACL_WIDTH { set { this.setProp(AnyPropertyId.CONNECTION_ACL_WIDTH, value); } }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Line width factor (0..1)
		/// </summary>
		public void set_CONNECTION_ACL_WIDTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ACL_WIDTH, index, pv); }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Layer name
		/// </summary>
		public PropertyValue CONNECTION_ACL_LAYER { set { this.setProp(AnyPropertyId.CONNECTION_ACL_LAYER, value); } }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Layer name
		/// </summary>
		public void set_CONNECTION_ACL_LAYER(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ACL_LAYER, index, pv); }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Line style factor (0..1)
		/// </summary>
		public PropertyValue CONNECTION_ACL_FACTOR { set { this.setProp(AnyPropertyId.CONNECTION_ACL_FACTOR, value); } }
		/// <summary>
		/// [Write] Manually assigned ACL properties: Line style factor (0..1)
		/// </summary>
		public void set_CONNECTION_ACL_FACTOR(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ACL_FACTOR, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Alternate wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_ALTERNATE_WIRECROSSSECTION_WITH_UNIT for setting the alternate wire crosssection.
		/// As soon a value is saved in CONNECTION_ALTERNATE_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION { set { this.setProp(AnyPropertyId.CONNECTION_ALTERNATE_WIRECROSSSECTION, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Alternate wire crosssection
		/// </summary>
		/// <remarks>
		/// Use CONNECTION_ALTERNATE_WIRECROSSSECTION_WITH_UNIT for setting the alternate wire crosssection.
		/// As soon a value is saved in CONNECTION_ALTERNATE_WIRECROSSSECTION_WITH_UNIT the crosssection is no more calculated automatically.
		/// </remarks>
		public void set_CONNECTION_ALTERNATE_WIRECROSSSECTION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ALTERNATE_WIRECROSSSECTION, index, pv); }

		#endregion

		/// <summary>
		/// [Write] Page module: Page name
		/// </summary>
		public PropertyValue CONNECTION_PAGENAME { set { this.setProp(AnyPropertyId.CONNECTION_PAGENAME, value); } }
		/// <summary>
		/// [Write] Page module: Page name
		/// </summary>
		public void set_CONNECTION_PAGENAME(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_PAGENAME, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager function DT
		/// </summary>
		public PropertyValue CDP_CON_DT { set { this.setProp(AnyPropertyId.CDP_CON_DT, value); } }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager function DT
		/// </summary>
		public void set_CDP_CON_DT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_DT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager function designation
		/// </summary>
		public PropertyValue CDP_CON_DESIGNATION { set { this.setProp(AnyPropertyId.CDP_CON_DESIGNATION, value); } }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager function designation
		/// </summary>
		public void set_CDP_CON_DESIGNATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_DESIGNATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire crosssection
		/// </summary>
		public PropertyValue CDP_CON_WIRECROSSSECTION { set { this.setProp(AnyPropertyId.CDP_CON_WIRECROSSSECTION, value); } }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire crosssection
		/// </summary>
		public void set_CDP_CON_WIRECROSSSECTION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_WIRECROSSSECTION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire number
		/// </summary>
		public PropertyValue CDP_CON_WIRENUMBER { set { this.setProp(AnyPropertyId.CDP_CON_WIRENUMBER, value); } }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire number
		/// </summary>
		public void set_CDP_CON_WIRENUMBER(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_WIRENUMBER, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire description
		/// </summary>
		public PropertyValue CDP_CON_DESCRIPTION { set { this.setProp(AnyPropertyId.CDP_CON_DESCRIPTION, value); } }
		/// <summary>
		/// [Write] CONNECTION, PDM DATA: Part Data Manager wire description
		/// </summary>
		public void set_CDP_CON_DESCRIPTION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_DESCRIPTION, index, pv); }
		/// <summary>
		/// [Write] Part data manager: Length
		/// </summary>
		public PropertyValue CDP_CON_WIRELENGTH { set { this.setProp(AnyPropertyId.CDP_CON_WIRELENGTH, value); } }
		/// <summary>
		/// [Write] Part data manager: Length
		/// </summary>
		public void set_CDP_CON_WIRELENGTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_WIRELENGTH, index, pv); }

        /// <summary>
        /// [Write] Part data manager: Wire note
        /// </summary>
        public PropertyValue CDP_CON_NOTE { set { this.setProp(AnyPropertyId.CDP_CON_NOTE, value); } }

        /// <summary>
        /// [Write] Part data manager: Wire note
        /// </summary>
        public void set_CDP_CON_NOTE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_NOTE, index, pv); }

        /// <summary>
        /// [Write] Part data manager: Wire type
        /// </summary>
        public PropertyValue CDP_CON_TYPE { set { this.setProp(AnyPropertyId.CDP_CON_TYPE, value); } }

        /// <summary>
        /// [Write] Part data manager: Wire type
        /// </summary>
        public void set_CDP_CON_TYPE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_TYPE, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager src/dest swap flag
		/// </summary>
		public PropertyValue CDP_CON_SWAP_SRC_DEST { set { this.setProp(AnyPropertyId.CDP_CON_SWAP_SRC_DEST, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager src/dest swap flag
		/// </summary>
		public void set_CDP_CON_SWAP_SRC_DEST(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_SWAP_SRC_DEST, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager width factor of ACL
		/// </summary>
		public PropertyValue CDP_CON_ACL_WIDTH { set { this.setProp(AnyPropertyId.CDP_CON_ACL_WIDTH, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager width factor of ACL
		/// </summary>
		public void set_CDP_CON_ACL_WIDTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_ACL_WIDTH, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager color of ACL
		/// </summary>
		public PropertyValue CDP_CON_ACL_COLOR { set { this.setProp(AnyPropertyId.CDP_CON_ACL_COLOR, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager color of ACL
		/// </summary>
		public void set_CDP_CON_ACL_COLOR(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_ACL_COLOR, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager style of ACL symbols
		/// </summary>
		public PropertyValue CDP_CON_ACL_STYLE { set { this.setProp(AnyPropertyId.CDP_CON_ACL_STYLE, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager style of ACL symbols
		/// </summary>
		public void set_CDP_CON_ACL_STYLE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_ACL_STYLE, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager line style factor of ACL
		/// </summary>
		public PropertyValue CDP_CON_ACL_FACTOR { set { this.setProp(AnyPropertyId.CDP_CON_ACL_FACTOR, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager line style factor of ACL
		/// </summary>
		public void set_CDP_CON_ACL_FACTOR(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_ACL_FACTOR, index, pv); }

		/// <summary>
		/// [Write] PDM Data: Part Data Manager layer of ACL
		/// </summary>
		public PropertyValue CDP_CON_ACL_LAYER { set { this.setProp(AnyPropertyId.CDP_CON_ACL_LAYER, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager layer of ACL
		/// </summary>
		public void set_CDP_CON_ACL_LAYER(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_ACL_LAYER, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager common wire properties
		/// </summary>
		public PropertyValue CDP_ALLOWED_DATA { set { this.setProp(AnyPropertyId.CDP_ALLOWED_DATA, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager common wire properties
		/// </summary>
		public void set_CDP_ALLOWED_DATA(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_ALLOWED_DATA, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Symbolic editing flag
		/// </summary>
		public PropertyValue CDP_SET_AS_MANUAL { set { this.setProp(AnyPropertyId.CDP_SET_AS_MANUAL, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Symbolic editing flag
		/// </summary>
		public void set_CDP_SET_AS_MANUAL(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_SET_AS_MANUAL, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Line type/cable type (single/multiple wire)
		/// </summary>
		public PropertyValue CONNECTION_WIRETYPE { set { this.setProp(AnyPropertyId.CONNECTION_WIRETYPE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Line type/cable type (single/multiple wire)
		/// </summary>
		public void set_CONNECTION_WIRETYPE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRETYPE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Wire pair /core ID
		/// </summary>
		public PropertyValue CONNECTION_CABLEWIRE_PAIRINDEX { set { this.setProp(AnyPropertyId.CONNECTION_CABLEWIRE_PAIRINDEX, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Wire pair /core ID
		/// </summary>
		public void set_CONNECTION_CABLEWIRE_PAIRINDEX(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_CABLEWIRE_PAIRINDEX, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Type of end stop
		/// </summary>
		public PropertyValue CONNECTION_TYPEOFENDSTOP_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_TYPEOFENDSTOP_SOURCE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Type of end stop
		/// </summary>
		public void set_CONNECTION_TYPEOFENDSTOP_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_TYPEOFENDSTOP_SOURCE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Type of end stop
		/// </summary>
		public PropertyValue CONNECTION_TYPEOFENDSTOP_DESTINATION { set { this.setProp(AnyPropertyId.CONNECTION_TYPEOFENDSTOP_DESTINATION, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Type of end stop
		/// </summary>
		public void set_CONNECTION_TYPEOFENDSTOP_DESTINATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_TYPEOFENDSTOP_DESTINATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Cable lug crosssection
		/// </summary>
		public PropertyValue CONNECTION_SLEEVECROSSSECTION_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_SLEEVECROSSSECTION_SOURCE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Cable lug crosssection
		/// </summary>
		public void set_CONNECTION_SLEEVECROSSSECTION_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_SLEEVECROSSSECTION_SOURCE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Cable lug crosssection
		/// </summary>
		public PropertyValue CONNECTION_SLEEVECROSSSECTION_DESTINATION { set { this.setProp(AnyPropertyId.CONNECTION_SLEEVECROSSSECTION_DESTINATION, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Cable lug crosssection
		/// </summary>
		public void set_CONNECTION_SLEEVECROSSSECTION_DESTINATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_SLEEVECROSSSECTION_DESTINATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Stripping length
		/// </summary>
		public PropertyValue CONNECTION_STRIPPINGLENGTH_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_STRIPPINGLENGTH_SOURCE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Stripping length
		/// </summary>
		public void set_CONNECTION_STRIPPINGLENGTH_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_STRIPPINGLENGTH_SOURCE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Stripping length
		/// </summary>
		public PropertyValue CONNECTION_STRIPPINGLENGTH_DESIGNATION { set { this.setProp(AnyPropertyId.CONNECTION_STRIPPINGLENGTH_DESIGNATION, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Stripping length
		/// </summary>
		public void set_CONNECTION_STRIPPINGLENGTH_DESIGNATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_STRIPPINGLENGTH_DESIGNATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Working line display in cross table
		/// </summary>
		public PropertyValue CONNECTION_WORKING_CONTROL_LINE { set { this.setProp(AnyPropertyId.CONNECTION_WORKING_CONTROL_LINE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Working line display in cross table
		/// </summary>
		public void set_CONNECTION_WORKING_CONTROL_LINE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WORKING_CONTROL_LINE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: IsCable Flag
		/// </summary>
		public PropertyValue CONNECTION_IS_CABLE { set { this.setProp(AnyPropertyId.CONNECTION_IS_CABLE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: IsCable Flag
		/// </summary>
		public void set_CONNECTION_IS_CABLE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_IS_CABLE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection IsCable Unit
		/// </summary>
		public PropertyValue CONNECTION_WIRECROSSSECTION_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire crosssection IsCable Unit
		/// </summary>
		public void set_CONNECTION_WIRECROSSSECTION_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRECROSSSECTION_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Unit for automatically assigned wire crosssection
		/// </summary>
		public PropertyValue CONNECTION_AUTO_WIRECROSSSECTION_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_AUTO_WIRECROSSSECTION_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Unit for automatically assigned wire crosssection
		/// </summary>
		public void set_CONNECTION_AUTO_WIRECROSSSECTION_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_AUTO_WIRECROSSSECTION_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Numbering core
		/// </summary>
		public PropertyValue CONNECTION_MLWIRENUMBER { set { this.setProp(AnyPropertyId.CONNECTION_MLWIRENUMBER, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Numbering core
		/// </summary>
		public void set_CONNECTION_MLWIRENUMBER(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_MLWIRENUMBER, index, pv); }
		/// <summary>
		/// [Write] COMPONENT, PDM DATA: Part Data Manager potential type
		/// </summary>
		public PropertyValue CDP_CON_POTENTIAL_TYPE { set { this.setProp(AnyPropertyId.CDP_CON_POTENTIAL_TYPE, value); } }
		/// <summary>
		/// [Write] COMPONENT, PDM DATA: Part Data Manager potential type
		/// </summary>
		public void set_CDP_CON_POTENTIAL_TYPE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_POTENTIAL_TYPE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Unit for part data wire crosssection
		/// </summary>
		public PropertyValue CDP_CON_AUTO_WIRECROSSSECTION_UNIT { set { this.setProp(AnyPropertyId.CDP_CON_AUTO_WIRECROSSSECTION_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Unit for part data wire crosssection
		/// </summary>
		public void set_CDP_CON_AUTO_WIRECROSSSECTION_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_AUTO_WIRECROSSSECTION_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire alternate crosssection unit
		/// </summary>
		public PropertyValue CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire alternate crosssection unit
		/// </summary>
		public void set_CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_AUTO_ALTERNATE_WIRECROSSSECTION_WITH_UNIT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire alternate crosssection IsCable Unit
		/// </summary>
		public PropertyValue CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT { set { this.setProp(AnyPropertyId.CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT, value); } }
		/// <summary>
		/// [Write] CONNECTION, VALUE: Wire alternate crosssection IsCable Unit
		/// </summary>
		public void set_CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ALTERNATE_WIRECROSSSECTION_UNIT, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager for characteristic Craft
		/// </summary>
		public PropertyValue CDP_CON_CRAFT { set { this.setProp(AnyPropertyId.CDP_CON_CRAFT, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager for characteristic Craft
		/// </summary>
		public void set_CDP_CON_CRAFT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_CRAFT, index, pv); }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager for characteristic SubCraft
		/// </summary>
		public PropertyValue CDP_CON_SUBCRAFT { set { this.setProp(AnyPropertyId.CDP_CON_SUBCRAFT, value); } }
		/// <summary>
		/// [Write] PDM Data: Part Data Manager for characteristic SubCraft
		/// </summary>
		public void set_CDP_CON_SUBCRAFT(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CDP_CON_SUBCRAFT, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Media assignment for wires
		/// </summary>
		/// <remarks>Use Revolution variant 2 for converting media names as needed in this property.</remarks>
		public PropertyValue CONNECTION_MEDIUM { set { this.setProp(AnyPropertyId.CONNECTION_MEDIUM, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Media assignment for wires
		/// </summary>
		/// <remarks>Use Revolution variant 2 for converting media names as needed in this property.</remarks>
		public void set_CONNECTION_MEDIUM(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_MEDIUM, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Grouping of wires with same properties
		/// </summary>
		public PropertyValue CONNECTION_GROUPING { set { this.setProp(AnyPropertyId.CONNECTION_GROUPING, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC: Grouping of wires with same properties
		/// </summary>
		public void set_CONNECTION_GROUPING(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_GROUPING, index, pv); }

		#region Jumps
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Platform information for source connection symbols
		/// </summary>
		public PropertyValue CONNECTION_SOURCE_CP_LENGTH { set { this.setProp(AnyPropertyId.CONNECTION_SOURCE_CP_LENGTH, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Platform information for source connection symbols
		/// </summary>
		public void set_CONNECTION_SOURCE_CP_LENGTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_SOURCE_CP_LENGTH, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Platform information for destination connection symbols
		/// </summary>
		public PropertyValue CONNECTION_DEST_CP_LENGTH { set { this.setProp(AnyPropertyId.CONNECTION_DEST_CP_LENGTH, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Platform information for destination connection symbols
		/// </summary>
		public void set_CONNECTION_DEST_CP_LENGTH(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_DEST_CP_LENGTH, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Is a diversion multipole, if true
		/// </summary>
		public PropertyValue CONNECTION_IS_PACKET { set { this.setProp(AnyPropertyId.CONNECTION_IS_PACKET, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Is a diversion multipole, if true
		/// </summary>
		public void set_CONNECTION_IS_PACKET(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_IS_PACKET, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Length of wire symbol in symbological style
		/// </summary>
		public PropertyValue CONNECTION_WIRELENGTH_FULL { set { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_FULL, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Length of wire symbol in symbological style
		/// </summary>
		public void set_CONNECTION_WIRELENGTH_FULL(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRELENGTH_FULL, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Wire bundling
		/// </summary>
		public PropertyValue CONNECTION_WIRE_BUNDLE { set { this.setProp(AnyPropertyId.CONNECTION_WIRE_BUNDLE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Wire bundling
		/// </summary>
		public void set_CONNECTION_WIRE_BUNDLE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_WIRE_BUNDLE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Contribution of this wire to the bundle
		/// </summary>
		public PropertyValue CONNECTION_BUNDLE_GROUP { set { this.setProp(AnyPropertyId.CONNECTION_BUNDLE_GROUP, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Contribution of this wire to the bundle
		/// </summary>
		public void set_CONNECTION_BUNDLE_GROUP(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_BUNDLE_GROUP, index, pv); }

		#region Pontooons

		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: Terminal size of component for source terminal
		/// </summary>
		public PropertyValue CONNECTION_TERMINALSIZE_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_TERMINALSIZE_SOURCE, value); } }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: Terminal size of component for source terminal
		/// </summary>
		public void set_CONNECTION_TERMINALSIZE_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_TERMINALSIZE_SOURCE, index, pv); }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: Terminal size of component for destination terminal
		/// </summary>
		public PropertyValue CONNECTION_TERMINALSIZE_DESTINATION { set { this.setProp(AnyPropertyId.CONNECTION_TERMINALSIZE_DESTINATION, value); } }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: Terminal size of component for destination terminal
		/// </summary>
		public void set_CONNECTION_TERMINALSIZE_DESTINATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_TERMINALSIZE_DESTINATION, index, pv); }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: A flag that influences the display of sleeve symbol if cabel lug crosssection is provided
		/// </summary>
		public PropertyValue CONNECTION_DOUBLE_SLEEVES_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_DOUBLE_SLEEVES_SOURCE, value); } }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: A flag that influences the display of sleeve symbol if cabel lug crosssection is provided
		/// </summary>
		public void set_CONNECTION_DOUBLE_SLEEVES_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_DOUBLE_SLEEVES_SOURCE, index, pv); }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: A flag that influences the display of sleeve symbol if cabel lug crosssection is provided
		/// </summary>
		public PropertyValue CONNECTION_DOUBLE_SLEEVES_DESTINATION { set { this.setProp(AnyPropertyId.CONNECTION_DOUBLE_SLEEVES_DESTINATION, value); } }
		/// <summary>
		/// [Write] TERMINAL, SYMBOLIC, VALUE: A flag that influences the display of sleeve symbol if cabel lug crosssection is provided
		/// </summary>
		public void set_CONNECTION_DOUBLE_SLEEVES_DESTINATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_DOUBLE_SLEEVES_DESTINATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Routing text description
		/// </summary>
		public PropertyValue CONNECTION_ROUTING_DIRECTION_SOURCE { set { this.setProp(AnyPropertyId.CONNECTION_ROUTING_DIRECTION_SOURCE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Routing text description
		/// </summary>
		public void set_CONNECTION_ROUTING_DIRECTION_SOURCE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ROUTING_DIRECTION_SOURCE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Routing text description
		/// </summary>
		public PropertyValue CONNECTION_ROUTING_DIRECTION_DESTINATION { set { this.setProp(AnyPropertyId.CONNECTION_ROUTING_DIRECTION_DESTINATION, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Routing text description
		/// </summary>
		public void set_CONNECTION_ROUTING_DIRECTION_DESTINATION(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_ROUTING_DIRECTION_DESTINATION, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Phasebar flag
		/// </summary>
		public PropertyValue CONNECTION_IS_PHASEBAR { set { this.setProp(AnyPropertyId.CONNECTION_IS_PHASEBAR, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: Phasebar flag
		/// </summary>
		public void set_CONNECTION_IS_PHASEBAR(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_IS_PHASEBAR, index, pv); }
        /// <summary>
        /// [Write] Connection, Symbolic: Kind of wire for on/off page connector symbols
        /// </summary>
        public PropertyValue CONNECTION_KINDOFWIRE { set { this.setProp(AnyPropertyId.CONNECTION_KINDOFWIRE, value); } }
        /// <summary>
        /// [Write] Connection, Symbolic: Kind of wire for on/off page connector symbols
        /// </summary>
        public void set_CONNECTION_KINDOFWIRE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_KINDOFWIRE, index, pv); }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: This is a tube/hose
		/// </summary>
		public PropertyValue CONNECTION_IS_PIPE { set { this.setProp(AnyPropertyId.CONNECTION_IS_PIPE, value); } }
		/// <summary>
		/// [Write] CONNECTION, SYMBOLIC, VALUE: This is a tube/hose
		/// </summary>
		public void set_CONNECTION_IS_PIPE(int index, PropertyValue pv) { this.setProp(AnyPropertyId.CONNECTION_IS_PIPE, index, pv); }

		#endregion
		#region IDispose

		/// <summary>
		/// Called only from the disposing branch of Dispose, before base.Dispose(true). Anything
		/// released here may touch other managed objects, because that branch does not run during
		/// finalization.
		/// </summary>
		private void ReleaseManaged()
		{
		}

		/// <summary>
		/// Called only from the non-disposing branch of Dispose, before base.Dispose(false). Code
		/// placed here must not touch other managed objects, since they may already be finalized on
		/// that path.
		/// </summary>
		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// The attribute lets corrupted-state exceptions, such as access violations, reach the
		/// try/finally blocks of this method on .NET Framework 4 and later. Without it the runtime
		/// would skip these handlers for such exceptions, and base.Dispose would not be reached.
		/// The MarshalAs(U1) on the flag fixes the bool as a one-byte value wherever this signature
		/// is marshalled, so it must match the base class override exactly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The flag splits two exclusive paths. True means the call came from an explicit
			// Dispose, so managed members may still be touched. False means the call came from
			// finalization, where only unmanaged state may be released. Each path calls
			// base.Dispose exactly once, with the same flag it received.
			if (disposing)
			{
				// This try/finally makes base.Dispose(true) run even if ReleaseManaged throws, so
				// the base class still releases its own resources. The exception then keeps
				// propagating to the caller after the base call.
				try
				{
					// Managed members are released before the base class is disposed. This way
					// they can still rely on base state while they tear down.
					this.ReleaseManaged();
					// The return leaves the method before the unmanaged branch below, so a
					// disposing call never runs ReleaseUnmanaged or base.Dispose(false). The
					// finally block still runs on this return. Removing the return would make the
					// disposing path fall through and call base.Dispose a second time, with false.
					return;
				}
				finally
				{
					// Passing true hands the disposing case on to the base class. It runs after
					// ReleaseManaged on both normal exit and exception.
					base.Dispose(true);
				}
			}
			// This is reached only when disposing is false. The try/finally makes
			// base.Dispose(false) run even if ReleaseUnmanaged throws.
			try
			{
				// Only unmanaged state is released on this path. Managed members may already have
				// been finalized at this point, so they must not be used here.
				this.ReleaseUnmanaged();
			}
			finally
			{
				// Passing false tells the base class to release only its unmanaged state. It runs
				// after ReleaseUnmanaged, whether that call returns or throws.
				base.Dispose(false);
			}
			
		}
		#endregion
	}
}
#endregion
