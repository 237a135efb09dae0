/*
 * A drawing occurrence of a library part, shared by nailboard and cable-drawing documents and used
 * as the base of the housing and back-shell occurrences. It is built from a library Part, whose
 * GUID, version and user-defined properties it copies, and it keeps that link for property display
 * and BOM annotations. Relation snapshots and signals for the two rotate actions go to dedicated
 * handlers, and all other actions go to the base symbol. The hook-up position comes from the
 * renderable when it supports one.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiClass(ApiName = "OccNbPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	[SerializedClass("o2_part")]
	[UvpClass("OccNPart", "OCC_TYPE.nPART", "OCC_TYPE.nPART", "Studio", UVPEnvironment.NonStudio)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"Supplier",
		"Manufacturer",
		"CostPerUnit",
		"WeightPerUnit",
		"Width_VH",
		"Color"
	})]
	[Serializable]
	public class OccNPart : OccBaseNailSymbol, IDrawingFreeObject, IDrawingOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDrawingLibraryPart, ILibraryPart, IDecorableOccurrence, IStyleableOccurrence, IGraphicalOccurrence, IDecorable, IUVPNBPart, IUVPNBPartBase, IUVPNBLibOccurrence, IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties, ICableDrawingOccurrence
	{
		public OccNPart()
		{
		}
		// Copies the library identity and a property list built from the part's user-defined
		// properties. Subclasses overwrite _type after this constructor returns.
		public OccNPart(Flex2DDrawing drawing, Part libEntity) : base(drawing)
		{
			_libID = libEntity.GUID;
			_libVersion = libEntity.GuidVer.Version;
			_properties = libEntity.PropertiesUserDefined.ToPropertyList();
			_type = OCC_TYPE.nPART;
		}
		// Returning false means scaling is not disabled for parts.
		protected override bool DisabledScale
		{
			get
			{
				return false;
			}
		}
		// Routes the same two rotate actions as SendSignal, so snapshots and live signals go
		// through matching handlers. Every other action is handled by the base class.
		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			if (action == RelationAction.RotateRotation)
			{
				InternalSnaphotRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
				return;
			}
			if (action == RelationAction.RotateTranslation)
			{
				InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
				return;
			}
			base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
		}
		// The dispatch mirrors InternalSnaphotCreate, and useSnapshot is passed through to
		// whichever handler is chosen.
		public override System.Collections.Generic.List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			System.Collections.Generic.List<DynamicCommandItem> result;
			if (action == RelationAction.RotateRotation)
			{
				result = this.SendSignalRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			else if (action == RelationAction.RotateTranslation)
			{
				result = this.SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			else
			{
				result = base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			}
			return result;
		}
		public override Point3 GetHookUpDefaultPosition()
		{
			// Only renderables of this transform type can compute an optimal hook-up point. Any
			// other renderable, or none at all, falls back to the base default position.
			BaseTransform2DVHSyncRenderable baseTransform2DVHSyncRenderable = this.GetRenderable() as BaseTransform2DVHSyncRenderable;
			Point3 result;
			if (baseTransform2DVHSyncRenderable != null)
			{
				result = baseTransform2DVHSyncRenderable.GetOptimalHookUpPoint(HookUpOption.None);
			}
			else
			{
				result = base.GetHookUpDefaultPosition();
			}
			return result;
		}
		public override bool ShowProperty(string name)
		{
			bool result;
			// Properties that belong to the linked library part are always shown, whatever the
			// base class decides for that name.
			if (this.IsMyLibraryProperty(name, false, true))
			{
				result = true;
			}
			else
			{
				result = base.ShowProperty(name);
			}
			return result;
		}
		// A part is its own master occurrence for BOM annotations.
		public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
		{
			return this;
		}
		// Overridden as empty, so a change of background colour leaves this part's colours as they
		// are.
		public override void UpdateColors(FlexColor backgroundColor)
		{
		}
		// Joins library ID, version and supplier ID with '#'. For example, ID "abc", version 3 and
		// supplier "s1" give "abc#3#s1".
		public string GetLibKey()
		{
			return this._libID + "#" + this._libVersion.ToString() + "#" + this._supplierID;
		}
		// Returns a one-element list holding only this occurrence.
		public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
		{
			return new System.Collections.Generic.List<IDrawingGraphicalOccurrence>
			{
				this
			};
		}
	}
}
