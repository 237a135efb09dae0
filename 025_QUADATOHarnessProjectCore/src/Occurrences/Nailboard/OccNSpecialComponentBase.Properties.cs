/*
 * Exposes the special component's properties to the property grid and the API, mostly by
 * forwarding to other members of the class. ShowSplices reads and writes DisplayAsNativePoint,
 * which lives on the renderable, and raises a display change after each write. PinCount and
 * CavitySize come from the SpecialComponentBase library entity, with fallbacks when there is none
 * or when in rapid prototype mode. Several read-only properties keep empty setters so the grid
 * still lists them; writes to them are dropped.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using Lib = QUADATO.Harness.Core.LibEntities.Entities;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	public abstract partial class OccNSpecialComponentBase
	{
		#region IStyleableOccurrence

		[EditableAttribute(Name = "pgnShowDrawing", Description = "pgdShowDrawing", Category = "pgcAppearance"), ForceLoad()]
		[ApiProperty(
			ApiName = "ShowDrawing",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/ShowDrawingNB/*",
			PropertyType = "BooleanProperty",
			DataRequest = ApiDataReaderRequest.None)]
		public bool ShowSplices
		{
			// Reads the renderable's splice view flag, so this is false until Create2DRenderable
			// has made a renderable.
			get { return DisplayAsNativePoint; }
			set
			{
				// The flag is set first so the display change raised next already sees the new
				// value; the write is lost when there is no renderable yet.
				DisplayAsNativePoint = value;
				OnDisplayChanged();
			}
		}

		#endregion IStyleableOccurrence

		#region IGraphicalOccurrence

		[EditableAttribute(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
		public override bool Selectable
		{
			get { return base.Selectable; }
			set { base.Selectable = value; }
		}

		#endregion IGraphicalOccurrence

		#region INailboardOccurrence

		[EditableAttribute(Name = "pgnPinCount", Description = "pgdPinCount", Category = "pgcGeneral", ReadOnly = true)]
		[ApiProperty(
			ApiName = "NumberOfPins",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/NumberOfPins/*",
			PropertyType = "IntegerProperty",
			IsReadOnly = true,
			DataRequest = ApiDataReaderRequest.None)]
		public int PinCount
		{
			get
			{
				// Outside rapid prototype mode the library entity's pin list is counted, giving 0
				// when the entity is missing or is not a SpecialComponentBase.
				if (!RapidPrototype)
				{
					return (GetLibEntity() as SpecialComponentBase)?.Pins.Count ?? 0;
				}
				// Rapid prototype mode uses the count captured by GetRapidPinCountNr at
				// construction, which is -1 when no designer occurrence was given.
				return _pinCountNr;
			}
			set { }// Intentionally empty
		}

		[EditableAttribute(Name = "pgnCavitySize", Description = "pgdCavitySize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		[ApiProperty(
			ApiName = "CavitySize",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/CavitySize/*",
			PropertyType = "LengthProperty",
			IsReadOnly = true,
			DataRequest = ApiDataReaderRequest.None)]
		public ValueHolder CavitySize
		{
			get
			{
				var libEntity = GetLibEntity() as SpecialComponentBase;
				// Gives ValueHolder.Invalid rather than null when no SpecialComponentBase library
				// entity is found.
				return libEntity != null ? libEntity.CavitySize.ValueHolder : ValueHolder.Invalid;
			}
			set { }//empty setter property does not show at all in HarnessPRO data grid
		}

		[EditableAttribute(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		[ApiProperty(
			ApiName = "SpecialComponentSize",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/SpliceSize/*",
			PropertyType = "LengthProperty",
			IsReadOnly = true,
			DataRequest = ApiDataReaderRequest.None)]
		public ValueHolder SpliceSize_VH
		{
			// Shows the same value as Size_VH; ShowProperty lists this one only in splice view and
			// Size_VH only outside it.
			get { return Size_VH; }
			set { }//empty setter property does not show at all in HarnessPRO data grid
		}

		[EditableAttribute(Name = "pgnREFDES", Description = "pgdREFDES", Category = "pgcGeneral", ReadOnly = true)]
		[ApiProperty(
			ApiName = "RefDes",
			DocumentationFile = "../../Documentation/docsOccProperties.xml",
			DocumentationPath = "docs/members[@name='Properties']/RefDes/*",
			PropertyType = "TextProperty",
			IsReadOnly = true,
			DataRequest = ApiDataReaderRequest.None)]
		public string RefDes
		{
			get { return Name; }
		}

		#endregion

		#region IRapidPrototypeable

		[EditableAttribute(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance", ReadOnly = true)]
		public FlexColor SpliceColor
		{
			// Mirrors Color and is switched against it in ShowProperty, the same way SpliceSize_VH
			// is switched against Size_VH.
			get { return Color; }
			set { } //Dummy but needed for properties to be displayed
		}

		#endregion IRapidPrototypeable
	}
}
