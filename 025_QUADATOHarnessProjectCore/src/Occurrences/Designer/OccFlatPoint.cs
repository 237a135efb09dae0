/*
 * Models an oriented control point on a flat cable. It stores an incoming and an outgoing
 * orientation pair plus a set of fold flags, and keeps its 3D renderable rotated to match them.
 * The owning cable is looked up each time as the first master occurrence of type OccFlatCable.
 * Fold changes set the flags, then let the cable resync (SyncFoldType, UpdatePointOrientations,
 * SyncFoldUp, SyncPointOrientation), and finish by recomputing the renderable rotation in
 * UpdateRndRotation. Unfolded points read their orientation back from the renderable transform,
 * and double-folded points rebuild it from that transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Represents oriented control point - a RampOfCable - for flats
	/// </summary>
	[Serializable]
	[CodeGenAttributes.ApiClass(ApiName = "OccWsRibbonControlPoint", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.Workspace)]
	[CodeGenAttributes.ApiClass(ApiName = "OccWdRibbonControlPoint", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
	[CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Selectable", "Supplier", "Manufacturer", "InBom", "P8Exportable", "Color" })]
	[SerializedClass("o3_fpt")]
	public class OccFlatPoint : OccOrientedControlPoint, ITypedGraphOcc<R3DFlatPoint>, IFlatPoint
	{
		// Stored incoming orientation. The getters overwrite it when the point is unfolded or
		// double folded, so the stored value is returned as-is only for simple folds.
		[Serialized("vIn")]
		protected Vector3Pair _vecIn;
		[Serialized("vOut")]
		protected Vector3Pair _vecOut;
		// Bit flags: Folded, DoubleFold and FoldDir are tested and combined bitwise throughout.
		[Serialized("ft")]
		protected FoldType _foldType;

		// While true, the FoldPointType setter and SetFoldAndOrientations do not raise
		// Occ_Fold_Property_Changed.
		[NonSerialized]
		public bool __constructing = false;

		// Registers the new occurrence with the workspace, gives it a fresh renderable at center,
		// marks graphics loaded and then attaches it under parent, in that order.
		public static OccFlatPoint CreateFlatPointOcc(FlexDesigner wsp, Point3 center, float width, float height, IRenderable parent)
		{
			var flatPointOcc = new OccFlatPoint(wsp);
			wsp.AddOccurrence(flatPointOcc);
			flatPointOcc.AddRenderable(CreateFlatPointRnd(wsp, center, width, height));
			flatPointOcc.GraphicLoaded = true;
			flatPointOcc.AttachGraphics(parent);

			return flatPointOcc;
		}

		// Reused holder for DBG_BendRadius; it starts at 0 in the default length unit and is
		// refreshed from the cable on each read.
		private ValueHolder _vh_rad = new ValueHolder(0.0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));

		public OccFlatPoint()
		{
			Init();
		}

		public OccFlatPoint(FlexBaseOrganizer workspace) :
			base(workspace)
		{
			Init();
		}

		// Shared by both constructors: scaling is disabled and the occurrence type is fixed.
		private void Init()
		{
			_disabledActions = GetDefaultDisabledActions();
			_type = OCC_TYPE.wFLAT_POINT;
		}

		// Returns the point itself so the fold-type editor can work on it; assigned values are
		// ignored.
		[Editable(Name = "pgnFoldType", Description = "pgdFoldType", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldType")]
		[ForceLoad]
		public OccFlatPoint EditType
		{
			get
			{
				return this;
			}
			set
			{
				//Empty setter, so this property can only be used required by editor
			}
		}

        // ButtonMask starts at 1 and becomes 7 when the cable allows folding here, so with no
        // cable it stays 1. FoldCount checks double fold first: 2, then 1 for a simple fold, else
        // 0.
        public FlatPointSettings FoldPointType
        {
            get
            {
                int buttonMask = 1;

                if (FlatCable != null && FlatCable.CanFoldAtPoint(this))
                    buttonMask += 6;

                return new FlatPointSettings { ButtonMask = buttonMask, FoldCount = IsDoubleFolded ? 2 : IsSimpleFolded ? 1 : 0 };
            }
            set
            {
                // Compared against the current count before the switch changes it; during
                // construction the && short-circuits and the getter is not read.
                bool bChanged = !__constructing && (value.FoldCount != FoldPointType.FoldCount);
                switch (value.FoldCount)
                {
                    // ToFoldType keeps the current FoldDir bit, so case 0 leaves only that bit or
                    // nothing. Counts outside 0 to 2 change nothing.
                    case 0: FoldAtPoint(ToFoldType(0)); break;
                    case 1: FoldAtPoint(ToFoldType(FoldType.Folded)); break;
                    case 2: FoldAtPoint(ToFoldType(FoldType.DoubleFold)); break;
                    default:
                        break;
                }

                if (bChanged)
                {
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Fold_Property_Changed, this, null, null);
                }
            }
        }

		[CodeGenAttributes.ApiProperty(ApiName = "IsFoldUp", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/IsFoldUp/*", PropertyType = "BooleanProperty", IsReadOnly = false, DataRequest = CodeGenAttributes.ApiDataReaderRequest.Read, Style = CodeGenAttributes.PropertyStyle.Default)]
		[Editable(Name = "pgnFoldUpDown", Description = "pgdFoldUpDown", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldUpDown")]
		public bool FoldUp
		{
			get
			{
				// True when the FoldDir bit of PointType is set.
				return Utils.TestFlag((int)this.PointType, (int)FoldType.FoldDir);
			}
			set
			{
				// Only the FoldDir bit is touched; the cable is then asked to sync the fold
				// direction.
				if (value)
					_foldType |= FoldType.FoldDir;
				else
					_foldType &= ~FoldType.FoldDir;
				if (FlatCable != null)
					FlatCable.SyncFoldUp(this);
			}
		}

		[CodeGenAttributes.ApiProperty(ApiName = "IsFoldLeft", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/IsFoldLeft/*", PropertyType = "BooleanProperty", IsReadOnly = false, DataRequest = CodeGenAttributes.ApiDataReaderRequest.Read, Style = CodeGenAttributes.PropertyStyle.Default)]
		[Editable(Name = "pgnFoldLeftRight", Description = "pgdFoldLeftRight", Category = "pgcGeneral", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FlatFoldLeftRight")]
		public bool FoldLeft
		{
			get
			{
				// True only for a double fold that curves left; a false assignment maps to Right,
				// which the DoubleFoldCurve setter ignores unless double folded.
				return DoubleFoldCurve == DFC.Left;
			}
			set
			{
				DoubleFoldCurve = value ? DFC.Left : DFC.Right;
			}
		}

		// Example: with PointType = Folded|FoldDir and baseType = DoubleFold, the result is
		// DoubleFold|FoldDir.
		private FoldType ToFoldType(FoldType baseType)
		{
			return baseType | (PointType & FoldType.FoldDir);
		}

		[Editable(Name = "pgnBendRadius", Description = "pgdBendRadius", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		[ForceRefresh]
		public ValueHolder DBG_BendRadius 
		{
			get 
			{
				// The radius lives on the cable; without a cable the getter returns the last value
				// held and the setter does nothing.
				var cable = FlatCable;
				if (cable != null)
					_vh_rad.NumVal = cable.GetPointBendRad(this);
				return _vh_rad;
			}
			set 
			{
				var cable = FlatCable;
				if (cable != null)
					cable.SetPointBendRad(this, (float)value.NumVal);
			}
		}

		// Null when the point is not attached to a flat cable, so most callers check it.
		private OccFlatCable FlatCable
		{
			get
			{
				return _organizer.GetMasterOccsFirstIs<OccFlatCable>(this) as OccFlatCable;
			}
		}

		private R3DFlatPoint FlatPointRnd 
		{
			get 
			{
				return ToTypedRenderable();
			}
		}

		// Cancels the renderable's scale so only rotation and translation act on orientations; for
		// example, scale (2,1,1) is paired with a factor of 0.5 on x.
		private Matrix4 RndTransform
		{
			get
			{
				var scale = FlatPointRnd.Scale;
				// revert scale transformation
				var invScaleMatrix = Matrix4.FromScale((new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z)));
				return FlatPointRnd.GetNetTransform(true) * invScaleMatrix;
			}
		}

		public Point3 PathPoint
		{
			get
			{
				return Center;
			}
		}

		public Vector3Pair BaseOrientation
		{
			get
			{
				return R3DFlatPoint.DEFAULT_ORIENTATION;
			}
		}
		
		// The default orientation carried through the unscaled renderable transform.
		public Vector3Pair OrientationRnd
		{
			get
			{
				return RndTransform * BaseOrientation;
			}
		}

		// Unfolded: refreshed from the renderable, so in and out are equal. Double folded: rebuilt
		// by UpdateInnerOrients. Simple fold: the stored value.
		public Vector3Pair OrientationIn
		{
			get
			{
				if (!IsFolded)
					_vecIn = OrientationRnd;
				else if (IsDoubleFolded)
					UpdateInnerOrients();
				return _vecIn;
			}
			// Goes through SetOrientations so the renderable rotation follows.
			set
			{
				SetOrientations(value, null);
			}
		}

		public Vector3Pair OrientationOut
		{
			get
			{
				if (!IsFolded)
					_vecOut = OrientationRnd;
				else if (IsDoubleFolded)
					UpdateInnerOrients();
				return _vecOut;
			}
			set
			{
				SetOrientations(null, value);
			}
		}
		private float PointWidth
		{
			get
			{
				return FlatPointRnd.Width;
			}
		}

		private float PointHeight
		{
			get
			{
				return FlatPointRnd.Height;
			}
		}

		private float PointDepth
		{
			get
			{
				return FlatPointRnd.Depth;
			}
		}

		// A single element made by the explicit conversion below.
		public IEnumerable<FlatPoint> FlatPoints
		{
			get
			{
				return new FlatPoint[] { (FlatPoint)this };
			}
		}

		// Which side a double fold turns to; None when not double folded or when the two
		// directions are nearly aligned.
		private enum DFC
		{
			None,
			Left,
			Right
		}

		private DFC DoubleFoldCurve
		{
			get
			{
				// Reads the fields, not the orientation getters, because those getters call
				// UpdateInnerOrients, which reads this property.
				if (!IsDoubleFolded)
					return DFC.None;
				return GetDoubleFoldCurve(_vecIn, _vecOut);
			}
			set
			{
				// Acts only when double folded and the requested side differs: the outgoing
				// direction is reversed, and then the cable resyncs the point orientation.
				DFC curve = DoubleFoldCurve;
				if (curve == DFC.None || value == DFC.None || curve == value)
					return;
				Vector3Pair outV = OrientationOut;
				outV.Direction *= -1;
				OrientationOut = outV;
				FlatCable.SyncPointOrientation(this);
			}
		}

		// The angle between the directions is signed by whether the rotation axis agrees with the
		// incoming normal. For example, a 90° turn with the axis along the normal is positive,
		// giving Left; a negative angle gives Right, and an angle near zero gives None.
		private DFC GetDoubleFoldCurve(Vector3Pair vin, Vector3Pair vout)
		{
			Vector3 axis = new Vector3();
			float angle = (float)Math3D.GetAngleAndAxis(vin.Direction, vout.Direction, out axis, vin.Normal);
			angle *= MathUtils.Sgn(axis.DotProduct(vin.Normal));
			return (angle.IsCloseToZero()) ? DFC.None : (angle < 0 ? DFC.Right : DFC.Left);
		}

		// Both orientations start from the default. For Left, the incoming direction is turned
		// -45° about Z and the outgoing +45°, which is reversed for Right, so the directions end
		// up 90° apart. Both are then carried through RndTransform. With None, both equal the
		// transformed default.
		private void UpdateInnerOrients()
		{
			DFC curve = DoubleFoldCurve;
			Matrix4 outTr = RndTransform;
			Vector3Pair orientIn = BaseOrientation;
			Vector3Pair orientOut = BaseOrientation;
			switch (curve)
			{
				case DFC.Left:
					orientIn.Direction = Matrix4.FromRotation(MathUtils.PI_DIV_4 * Vector3.NegativeUnitZ) * orientIn.Direction;
					orientOut.Direction = Matrix4.FromRotation(MathUtils.PI_DIV_4 * Vector3.UnitZ) * orientOut.Direction;
					break;
				case DFC.Right:
					orientIn.Direction = Matrix4.FromRotation(MathUtils.PI_DIV_4 * Vector3.UnitZ) * orientIn.Direction;
					orientOut.Direction = Matrix4.FromRotation(MathUtils.PI_DIV_4 * Vector3.NegativeUnitZ) * orientOut.Direction;
					break;
			}
			_vecIn = outTr * orientIn;
			_vecOut = outTr * orientOut;
		}


		// Raw access to the flags; unlike the other setters, it does no cable sync and no
		// renderable update.
		[CodeGenAttributes.ApiProperty(ApiName = "FoldType", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FoldType/*", PropertyType = "ApiFoldType", IsReadOnly = false, DataRequest = CodeGenAttributes.ApiDataReaderRequest.Read, Style = CodeGenAttributes.PropertyStyle.Default)]
		public FoldType PointType
		{
			get
			{
				return _foldType;
			}
			set
			{
				_foldType = value;
			}
		}

		public bool IsFolded
		{
			get
			{
				return IsSimpleFolded || IsDoubleFolded;
			}
		}

		public bool IsSimpleFolded
		{
			get
			{
				return Utils.TestFlag((int)PointType, (int)FoldType.Folded);
			}
		}

		public bool IsDoubleFolded
		{
			get
			{
				return Utils.TestFlag((int)PointType, (int)FoldType.DoubleFold);
			}
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return OccurrenceActionType.Scale;
		}

		// Uses a style matching the owning cable's color, or a null style when there is no cable.
		public override void UpdateStyle(bool tryKeepRndColor = true)
		{
			OccFlatCable cable = _organizer.GetMasterOccsIs<OccFlatCable, OccFlatCable>(this).FirstOrDefault();
			Style style = null;
			if (cable != null)
				style = Designer.LoadingContext.StyleCache.FindOrCreateStyle(cable.Color);
			UpdateStyle(style, tryKeepRndColor);
		}

		// Exportable3D is forced visible only under the designer's export-control-points setting;
		// otherwise it falls to the base class. EditType is hidden when the DoesPrint flag is set.
		// Reading the orientations here may refresh the stored vectors.
		public override bool ShowProperty(string name)
		{			
			if (name == "Exportable3D" && IsExportable && (_organizer as FlexDesigner)?.Settings.ExportControlPoints == true)
				return true;

			var cable = FlatCable;
			if (name == "BendRadius")
			{
				return this.IsFolded;
			}
			if (name == "EditType")
			{
				return !Utils.TestFlag((int)PointType, (int)FoldType.DoesPrint);
			}
			bool allowUserFoldUp = AllowUserFoldUp(this.OrientationIn, this.OrientationOut);
			if (name == "FoldUp")
			{
				return allowUserFoldUp;
			}
			if (name == "FoldLeft")
			{
				return this.IsDoubleFolded;
			}
			if(name == "Selectable")
			{
				return false;
			}

			return base.ShowProperty(name);
		}

		// On YouAreSelected, propagation stops here and offers GetPlatform only when the previous
		// invoker was a flat cable. Every other action goes to the base class.
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			outData = null;
			outAction = 0;
			outContinue = false;
			outForcedInvoker = null;
			List<DynamicCommandItem> res = new List<DynamicCommandItem>();
			if (action == RelationAction.YouAreSelected)
			{
				if (prevInvoker is OccFlatCable)
					res.Add(new DynamicCommandItem(this, DynamicCommands.GetPlatform, null));
				return res;
			}
			return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return FlatCable?.GetCableUnitRepresentative();
		}

		// Returns early without a cable or when the count is unchanged. Count 0 picks Bend when
		// the directions are less than 90° apart (positive dot product), else Angled. Count 1
		// picks Folded, and any other count, such as 3, picks DoubleFold.
		public void SetFoldAndOrientations(int foldCount, Vector3Pair orientationIn, Vector3Pair orientationOut, bool foldUp)
		{
			OccFlatCable cable = FlatCable;
			if (cable == null || foldCount == FoldPointType.FoldCount)
				return;
			FoldType foldType = foldCount == 1 ? FoldType.Folded :
								foldCount == 0 ? (orientationIn.Direction.DotProduct(orientationOut.Direction) > 0 ? FoldType.Bend : FoldType.Angled) :
								FoldType.DoubleFold;
			if (foldUp)
				foldType |= FoldType.FoldDir;
			_foldType = foldType;

			// Flags are set before syncing so the cable reads the new fold type, direction and
			// orientations.
			SetOrientations(orientationIn, orientationOut);
			cable.SyncFoldType(this, false);
			cable.SyncFoldUp(this);
			cable.SyncPointOrientation(this, true, false);
			if(!__constructing)
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Fold_Property_Changed, this, null, null);
		}

		// A null side keeps its stored value; the renderable rotation is updated in every case.
		public void SetOrientations(Vector3Pair? orientationIn, Vector3Pair? orientationOut)
		{
			if (orientationIn != null)
				_vecIn = (Vector3Pair)orientationIn;
			if(orientationOut != null)
				_vecOut = (Vector3Pair)orientationOut;
			UpdateRndRotation();
		}

		// Only the incoming orientation is carried into the control point.
		public static explicit operator FlatPoint(OccFlatPoint ofp)
		{
			return new FlatControlPoint(ofp.PointType, ofp.PathPoint, ofp.OrientationIn, ofp.PointWidth, ofp.PointHeight);
		}

		// For a simple fold the interpolator derives the vector. For a double fold it keeps the
		// incoming normal and uses the sum of the directions, which bisects them. Otherwise the
		// normals are averaged and the direction sum is projected into that plane. Finally the
		// result is normalized.
		private Vector3Pair GetOrientationForRnd(Vector3Pair orientIn, Vector3Pair orientOut)
		{
			Vector3Pair outV = new Vector3Pair();
			if (IsSimpleFolded)
			{
				Interpolator.ComputeKvector(orientIn, orientOut, FoldUp, out outV);
			}
			else if (IsDoubleFolded)
			{
				DFC dfc = GetDoubleFoldCurve(orientIn, orientOut);
				outV.Normal = orientIn.Normal;
				outV.Direction = orientIn.Direction + orientOut.Direction;
			}
			else
			{
				outV.Normal = orientIn.Normal + orientOut.Normal;
				outV.Normal.Normalize();
				outV.Direction = Math3D.ProjectVectorToPlane((orientIn.Direction + orientOut.Direction), outV.Normal);
			}
			outV.Normalize();
			return outV;
		}

		// When the user may not pick the fold direction, it is derived from the orientations
		// through the FoldUp setter, which also syncs the cable.
		private void UpdateRndRotation()
		{
			FlatPointRnd.Orientation_V3Pair = GetOrientationForRnd(_vecIn, _vecOut);
			if (!AllowUserFoldUp(_vecIn, _vecOut))
				FoldUp = FlatUtils.GetFoldUpFromOrientations(_vecIn, _vecOut);
		}

		// Without a cable nothing changes. The cable edit is bracketed by Begin/End, and the flags
		// are set before SyncFoldType so the cable sees the new type.
		private void FoldAtPoint(FoldType toFoldType)
		{
			OccFlatCable cable = FlatCable;
			if (cable == null)
				return;
			cable.BeginEditSpecialRenderables();

			_foldType = toFoldType;
			cable.SyncFoldType(this, false);
			cable.UpdatePointOrientations(this, Vector3.Invalid);

			cable.EndEditSpecialRenderables();
			UpdateRndRotation();
		}

		// True for a simple fold whose outgoing normal is opposite the incoming normal, or for any
		// double fold.
		private bool AllowUserFoldUp(Vector3Pair orientationIn, Vector3Pair orientationOut)
		{
			return ((IsSimpleFolded && Math3D.VectorEqual(orientationOut.Normal, -orientationIn.Normal)) || IsDoubleFolded);
		}

		// Built at the origin with the default orientation, then moved to center.
		private static R3DFlatPoint CreateFlatPointRnd(FlexDesigner wsp, Point3 center, float width, float height)
		{
			R3DFlatPoint pointRndOut = new R3DFlatPoint(Point3.Zero, width, height, R3DFlatPoint.DEFAULT_ORIENTATION, wsp.GetRenderableParams());
			pointRndOut.Center = center;
			return pointRndOut;
		}

		// Null when the special renderable is not an R3DFlatPoint.
		public R3DFlatPoint ToTypedRenderable()
		{
			return GetSpecialRenderable() as R3DFlatPoint;
		}
	}
}
