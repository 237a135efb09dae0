/*
 * Represents a symbol occurrence created from a library Symbol2D and shown on nailboards and cable
 * drawings. The library-based constructor links the occurrence to its library entity by copying
 * the entity's GUID and version. It also converts the entity's user-defined properties into the
 * occurrence's property list and tags the instance with the library-symbol type. Drawing behaviour
 * comes from the OccNSymbol base.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Library symbol for OccNbSymbol
	/// </summary>
	/// <depends on="ProjectCore.Occurrences.Nailboard.OccNSymbol"/>
	[Serializable]
	[SerializedClass("o2_symlib")]
	[UvpClass("OccNSymbolLib", "OCC_TYPE.nSYMBOL_LIB", "OCC_TYPE.nSYMBOL_LIB", "Studio", UVPEnvironment.CableDrawing|UVPEnvironment.Graphics)]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Nailboard, "OccNbSymbol")]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.CableDrawing, "OccCdSymbol")]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] {
		"Supplier",
		"Manufacturer",
		"Color",
		"Width_VH"})]
	[QUADATO.Harness.CodeGenAttributes.ApiPropertyRedefine(ApiName = "AvoidDisplayConfiguration", HpdName = "AvoidApplyDisplayConfiguration", PropertyType = "BooleanProperty", DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Redefinition, IsReadOnly = false, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Optional, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read | QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Write, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*" )]
	[QUADATO.Harness.CodeGenAttributes.ApiPropertyRedefine(ApiName = "Rotation", HpdName = "Rotation_VH", PropertyType = "AngleProperty", DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Redefinition, IsReadOnly = false, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Optional, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read | QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Write, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Rotation2D/*" )]
	[QUADATO.Harness.CodeGenAttributes.ApiPropertyRedefine(ApiName = "Scale", HpdName = "Scale_VH", PropertyType = "DecimalProperty", DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Redefinition, IsReadOnly = false, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Optional, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read | QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Write, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Scale/*" )]
	[QUADATO.Harness.CodeGenAttributes.ApiPropertyRedefine(ApiName = "Selectable", HpdName = "Selectable", PropertyType = "BooleanProperty", DerivationCase = QUADATO.Harness.CodeGenAttributes.MemberDerivationCase.Redefinition, IsReadOnly = false, Style = QUADATO.Harness.CodeGenAttributes.PropertyStyle.Optional, DataRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Read | QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest.Write, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Selectable/*" )]
	public class OccNSymbolLib : OccNSymbol, QUADATO.Harness.ProjectCore.IDecorable
	{
		#region Constructor/destructor
		// Performs no setup of its own, so the library link, properties and type keep whatever
		// values the base class gives them.
		public OccNSymbolLib() {}

        // Ties the occurrence to the drawing through the base constructor before copying the
        // library data, and reads libEntity without a null check.
        public OccNSymbolLib(Flex2DDrawing drawing, QUADATO.Harness.Core.LibEntities.Symbol2D libEntity) : base(drawing)
		{
			// The GUID and version together record which library entity, and which revision of it,
			// this occurrence was made from.
			_libID = libEntity.GUID;
			_libVersion = libEntity.GuidVer.Version;
			// Only the user-defined properties of the library entity are copied, converted into
			// the occurrence's property list format.
			_properties = libEntity.PropertiesUserDefined.ToPropertyList();
			// Set after the base constructor runs, so this type value replaces any that the base
			// constructor assigned.
			_type = OCC_TYPE.nSYMBOL_LIB;
		}
		#endregion //Constructor/destructor
	}
}
