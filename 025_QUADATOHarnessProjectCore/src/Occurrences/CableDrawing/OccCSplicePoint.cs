/*
 * Represents a splice as a special component in the cable drawing. It fixes the component type,
 * takes its display settings from the configuration's splice item and draws itself with a
 * splice-point renderable. The drawn size is derived from the renderable, and the hook-up point
 * sits on the renderable's bounding sphere. Each rotation change re-fits any shrink-tube overlap
 * to the splice.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using System;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

[Serializable]
[SerializedClass("occcsplice")]
[ApiClass(ApiName = "OccCdSplice", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
[ApiIgnoreProperties(
	IgnoredPropertiesHpdNames = new String[]
	{
		nameof(OccCSpecialComponentBase.RefDes),
		nameof(OccCSpecialComponentBase.ShowDrawing),
		nameof(OccCSpecialComponentBase.ShowSymbol),
		nameof(OccCSpecialComponentBase.PinCount),
		nameof(OccCSpecialComponentBase.CavitySize),
		nameof(OccCSpecialComponentBase.SpliceSize_VH),
		nameof(OccCSpecialComponentBase.AvoidApplyDisplayConfiguration),
		nameof(OccCSpecialComponentBase.Supplier),
		nameof(OccCSpecialComponentBase.Manufacturer),
		nameof(OccCSpecialComponentBase.WeightPerItem),
		nameof(OccCSpecialComponentBase.CostPerItem),
		nameof(OccCSpecialComponentBase.Temperature),
		nameof(OccCSpecialComponentBase.MinimumOrderQuantity),
		nameof(OccCSpecialComponentBase.ManufacturingColor),
		nameof(OccCSpecialComponentBase.LeadTime),
		nameof(OccCSpecialComponentBase.Selectable),
		nameof(OccCSpecialComponentBase.LibraryName),
		nameof(OccCSpecialComponentBase.ERPNumber)
	}
	)]
public class OccCSplicePoint: OccCSpecialComponentBase, ISpecialComponentTableSource, ILibraryPart, IOccurrence, Core.Relations.IRelationTarget, ICloneable, Core.Interfaces.ISelectableHl<BaseOccurrence>, Core.Interfaces.ISelectable<BaseOccurrence>, Core.Interfaces.ITreeEntityDescriptor<BaseOccurrence>, Common.Interfaces.ITreeEntity<BaseOccurrence>, Common.Interfaces.IIDentifiable, Core.Interfaces.IParentOf<BaseOccurrence>, Core.Interfaces.IChildOf<BaseOccurrence>, Common.Interfaces.INameable, Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, PlatformCore.Interfaces.IPlatformIdentifiable, PlatformCore.Interfaces.IIndentifiableByHarnessProDGuid, IUVPNBSplice, IUVPNBConnectorBase, IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable, IUVPPlatformFunctionProperties, IDecorableOccurrence, IStyleableOccurrence, IGraphicalOccurrence, IDecorable
{
	#region Constructor
	public OccCSplicePoint()
	{
		Initialize();
	}

	public OccCSplicePoint(Organization.FlexCableDrawing organizer)
		: base(organizer)
	{
		Initialize();
	}

	// Sets the splice type, marks the component independent and leaves its side unset; the pin
	// count starts at -1 rather than a count.
	private void Initialize()
	{
		_type = OCC_TYPE.cSPLICE_POINT;

		_pinCountNr = -1;

		_independent = true;
		_side = DirectionEnum.Unset;
	}
	#endregion

	#region Properties

	public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Splice;

	protected override bool IsSizeSet
	{
		get
		{
			// A size holder exists only when its numeric value is valid; a holder with an invalid
			// number counts as unset.
			return _size != null && _size.NumVal.IsValid();
		}
	}

	public override Vector3 Rotation
	{
		get => base.Rotation;
		set
		{
			// The base rotation is applied first, so the shrink-tube overlap is re-fitted to the
			// new orientation.
			base.Rotation = value;
			AdjustShrinkTubingOverlap();
		}
	}

	[Editable(Name = "pgnSpliceType", Description = "pgdSpliceType", Category = "pgcAdvanced")]
	public string SpliceType
	{
		get
		{
			// The text comes from the LRS enum lookup, using the library resource name and the
			// entity's numeric splice type cast to SpliceType. It is empty when the library entity
			// is not a Splice.
			var spliceLibEntity = GetLibEntity() as Splice;
			if (spliceLibEntity != null)
			{
				return Common.Singleton<Common.LrsSystem.LRS>.Instance.GetEnum<SpliceType>(
					LibraryObject.LibRessourceName,
					(SpliceType)spliceLibEntity.SpliceType.ValueHolder.NumVal
				);
			}
			return string.Empty;
		}
	}

	#endregion

	protected override DecorablePathControlPointSettingItem ExtractDisplayConfigItem(CableDrawingDisplayConfiguration displayConfiguration)
	{
		// Null when no configuration is given.
		return displayConfiguration?.Splice;
	}
	protected override Graphics.Renderables.CableDrawing.R2DCBaseLinePoint CreateDrawingRenderable()
	{
		return new Graphics.Renderables.CableDrawing.ControlPathPoints.R2DSplicePoint();
	}

	protected override float RecalculateSizeFromRenderable(float size)
	{
		// A non-positive size falls back to four times the top rendered obesity; any other size is
		// doubled, so 1.5 becomes 3.0.
		if (size <= 0.0)
		{
			size = 4 * GetTopRenderedObesity();
		}
		else
		{
			size = 2 * size;
		}

		return size;
	}

	public override Point3 GetHookUpDefaultPosition()
	{
		return base.GetHookUpDefaultPosition();
	}

	protected override Point3 GetDrawingHookUpPosition()
	{
		// The hook-up point is derived from the bounding sphere's centre and radius at an angle of
		// π/4 (45 degrees).
		Sphere drawingSphere = GetRenderable().BoundingSphere;
		return Math2D.GetRelativePoint(drawingSphere.center, drawingSphere.radius, (float)(Math.PI / 4));
	}

	public void AdjustShrinkTubingOverlap()
	{
		// Does nothing when the splice has no shrink-tube overlap.
		ShrinkTubeOverlap?.AdjustToWrapAroundMaster();
	}
}
