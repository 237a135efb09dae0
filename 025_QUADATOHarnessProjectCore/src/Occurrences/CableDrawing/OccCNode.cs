/*
 * Models a node at the end of a wire, shield or twist in a cable drawing, which may carry a
 * coating that is drawn as an R2DCCoating beside the node's point. The coating's drawn length
 * follows two values: the length the user asked for, kept in _originalDisplayLength, and a stored
 * length clamped by GetGeometryInfo to 0.75 of the distance to the nearest bend or to the far end
 * of the segment. RenderLength draws the smaller of the two. CreateRenderable uses
 * GetSegmentForPoint, CalculateDirection and GetGeometryInfo to place and orient the coating, and
 * falls back to an empty root renderable when no coating should be shown. Property setters push
 * changes into the live renderable, and a RepaintViews relation signal queues an update command
 * whenever the coating is drawn.
 */
using QUADATO.Harness.Core.Utils;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common;
	using Common.Persistence;
	using Core;
	using Core.Attributes;
	using Core.Interfaces;
	using Core.LibEntities.Enums;
	using Core.Props;
	using Core.Props.Collections;
	using Core.Relations;
	using Core.Settings;
	using QUADATO.Harness.CodeGenAttributes;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
	using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
	using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using QUADATO.Harness.ProjectCore.Organization;
	using QUADATO.Harness.ProjectCore.Tools;
	using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
	using QUADATO.Harness.Graphics;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.CableDrawing;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Extensions;
	using QUADATO.Harness.Primitives;
	using QUADATO.Harness.ProjectCore;
	using MathLib.Styling;
	using QUADATO.Harness.PlatformCore;
	using QUADATO.Harness.Graphics.Renderables.Nailboard;
	using MathLib.Utils;

	using Common.LrsSystem;
	using QUADATO.Harness.Graphics.GraphicsControls;
using static QUADATO.Harness.ProjectCore.Extensions;

	/// <content>
	/// Basic functions.
	/// </content>
	[Serializable]
	[SerializedClass("occcnodeb")]

	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccCdWireEnd")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccCdInsulatorEnd")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccCdShieldEnd")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccCdTwistEnd")]

	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"LineW_VH",
		"Supplier",
		"Manufacturer",
		"WeightPerItem",
		"CostPerItem",
		"Temperature",
		"MinimumOrderQuantity",
		"ManufacturingColor",
		"LeadTime",
		"LibraryName",
		"ERPNumber",
		"CostPerUnit",
		"WeightPerUnit"
	})]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"AvoidApplyDisplayConfiguration"
	}, IgnoreOnlyInClassApiNames = new string[]
	{
		"OccCdShieldEnd",
		"OccCdTwistEnd"
	})]
	public abstract partial class OccCNode : OccCGraphDerrivedBase, IUVPCDCoating, IUpdatable, IOccWithTransformMaster
	{
		#region Fields
		

		/// <summary>
		/// The position.
		/// </summary>
		[Serialized("position")]
		protected Point2 _position;

		/// <summary>
		/// The coating
		/// Material.
		/// </summary>
		[Serialized("mater")]
		protected CoatingMaterial _coatingMaterial;

		/// <summary>
		/// The coating
		/// Length.
		/// </summary>
		[Serialized("length")]
		protected ValueHolder _coatingLength;

		/// <summary>
		/// The display
		/// Length.
		/// </summary>
		[Serialized("displen")]
		protected ValueHolder _displayLength;

		/// <summary>
		/// The display
		/// Width.
		/// </summary>
		[Serialized("dispwidth")]
		protected ValueHolder _displayWidth;

		/// <summary>
		/// The strip
		/// Length.
		/// </summary>
		[Serialized("striplen")]
		protected ValueHolder _stripLength;

		/// <summary>
		/// The _coating.
		/// </summary>
		[Serialized("coating")]
		protected bool _coating;

		// Whether an existing coating is drawn; it is independent of _coating, and every drawing
		// check needs both to be true.
		[Serialized("coatVis")]
		protected bool _coatingVisible;

		// Last length requested through the DisplayLength_UI setter (0.02 after Initialize);
		// _displayLength may hold a shorter, geometry-clamped value, and RenderLength draws the
		// smaller of the two.
		[Serialized("ordisplen")]
		protected float _originalDisplayLength;

		#endregion

		#region Ctor
		/// <summary>
		/// Initializes a new instance of the OccCNode class.
		/// Constructor.
		/// </summary>
		protected OccCNode()
		{
			// Both constructors run the same Initialize so that every field has a default before
			// it is used.
			Initialize();
		}

		protected OccCNode(FlexCableDrawing organizer) : base(organizer)
		{
			Initialize();
		}

		// Sets the defaults: no coating, display length 0.02 and width 0.002, strip and coating
		// lengths 0, all in the default length unit, with a black colour and manufacturer-specific
		// material.
		private void Initialize()
		{
			_coating = false;
			_position = Point2.Zero;
			_displayLength = new ValueHolder(0.02f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_displayWidth = new ValueHolder(0.002f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_stripLength = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_coatingLength = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_color = FlexColor.Black;
			_coatingMaterial = CoatingMaterial.ManufacturerSpecific;
			_coatingVisible = true;
			// Starting original and stored lengths equal means RenderLength draws 0.02 until the
			// user or a display configuration sets another length.
			_originalDisplayLength = (float) _displayLength.NumVal;
		}

		/// <summary>
		/// The copy coating.
		/// </summary>
		/// <param name="parentShieldNode">
		/// The parent shield node.
		/// </param>
		private void CopyCoating(OccNode parentShieldNode)
		{
			// Takes the coating flag, the material and clones of the coating and strip lengths
			// from the given node; display length, width and colour are left as they are.
			this._coating = parentShieldNode.Coating;
			this._coatingMaterial = parentShieldNode.CoatingMaterial;
			this._coatingLength = parentShieldNode.CoatingLength.Clone();
			this._stripLength = parentShieldNode.StripLength.Clone();
		}

		/// <summary>
		/// The is shield wire node.
		/// </summary>
		/// <param name="node3D">
		/// The s.
		/// </param>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		private bool IsShieldWireNode(BaseOccurrence node3D)
		{
			// True when any parent of the occurrence is an OccShieldWire.
			return node3D.Parents.OfType<OccShieldWire>().Any();
		}
		#endregion

		#region CoatingDecoration
		

		// On a shield's control path that has both a shield wire and a connected pin, a start node
		// (OccCNodeStart) stands for the shield wire's start node and any other node for its end
		// node; in every other case the base rule applies.
		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			if (this.ControlPath is OccCShield shield)
			{
				var shieldWire = shield.ShieldWire;
				var pin = this.ConnectedPin;
				if (shieldWire != null && pin != null)
				{
					var node = this is OccCNodeStart ? (IDerivedDrawingOccurrence) shieldWire.StartNode : shieldWire.EndNode;
					return node;
				}
			}
			return base.GetDerivedDrawingRepresentative();
		}

		/// <summary>
		/// Gets the segment for point.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>Returns the segment for point.</returns>
		protected OccCSegment GetSegmentForPoint(OccCPoint point)
		{
			// Resolves a pin to the point whose segments matter: a virtual pin recurses through
			// its super pin, super and connection pins use their own segments, a pin whose
			// connectable object sits at another point recurses to that point, and a pin with a
			// special component recurses to the component.
			OccCPin pin = point as OccCPin;
			if (pin != null)
			{
				if (pin.IsVirtualPin)
				{
					return GetSegmentForPoint(pin.SuperPin);
				}
				else if (pin.IsSuperPin || pin.IsVirtualPin || pin.IsConnectionPin)
				{
					// no operations needed.
				}
				else if (pin.ConnectableObject != null && pin.ConnectableObject?.Point?.ID != point.ID)
				{
					return GetSegmentForPoint(pin.ConnectableObject.Point);
				}
				else if (pin.SpecialComponent != null)
				{
					return GetSegmentForPoint(pin.SpecialComponent);
				}
			}

			// Keeps only segments whose top control paths include the connected wire directly, or
			// include a content control path that holds it somewhere in AllContent.
			OccCControlPath connectedWireAsCPath = ConnectedWire as OccCControlPath;
			foreach (OccCSegment segment in point.Segments)
			{
				List<OccCControlPath> topPaths = segment.TopControlPaths.ToList();
				if (!(topPaths.Contains(connectedWireAsCPath) || topPaths.Any(topPath => topPath.IsContentControlPath && topPath.AsControlPathWithContent.AllContent.Contains(connectedWireAsCPath))))
				{
					continue;
				}

				// A segment that has the wire itself among its top paths wins at once.
				if (topPaths.Contains(ConnectedWire as OccCControlPath))
				{
					return segment;
				}

				// Otherwise the segment counts only when the first top path lists the wire in its
				// DirectContent, so a wire nested deeper than one level inside that path does not
				// match here.
				if (topPaths[0].IsContentControlPath)
				{
					if (topPaths[0].AsControlPathWithContent.DirectContent.Contains((ConnectedWire as OccCControlPath)))
					{
						return segment;
					}
				}
			}

			// Null when no segment matches; GetGeometryInfo then reports invalid geometry, and
			// CreateRenderable leaves the coating side unset.
			return null;
		}

		#endregion


		#region renderable
		

		// Registers an empty R2DRootStatic and attaches it, so the node still owns a renderable
		// when no coating is drawn.
		protected IRenderable CreateNonCoatingRenderable(IRenderable parent = null)
		{
			R2DRootStatic renderable = new R2DRootStatic();			
			renderable.Register();

			AddRenderable(renderable, parent);
			this.AttachGraphics(null);

			return renderable;
		}

		// Acts only when the current renderable is a coating: it copies width, RenderLength and
		// colour into it and forces a full update.
		protected virtual void SyncValuesToRenderable()
		{
			R2DCCoating coatingRenderable = GetRenderable() as R2DCCoating;
			if (coatingRenderable != null)
			{
				coatingRenderable.Width = (float)this.DisplayWidth_UI.NumVal;
				coatingRenderable.Length = this.RenderLength;
				coatingRenderable.Color = this.Color;
				coatingRenderable._needUpdate = RenderableUpdateType.All;
				coatingRenderable.Update(true, true, true);
			}
		}

		// Null is ignored, and a value longer than the strip length is replaced by a clone of the
		// strip length. For example, with strip 0.01 a request of 0.015 stores 0.01; with the
		// default strip length of 0, any positive request stores 0.
		protected virtual void SetCoatingLength(ValueHolder value)
		{
			if (value == null)
			{
				return;
			}

			if (value.NumVal > this._stripLength.NumVal)
			{
				value = this._stripLength.Clone();
			}

			this._coatingLength = value;
		}

		protected virtual void SyncTransformationToRenderable()
		{
			// No-op until graphics are both loaded and attached.
			if (!GraphicLoaded || !_graphicsAttached)
			{
				return;
			}

			ITranslatable translatable = GetRenderable() as ITranslatable;
			if (translatable != null)
			{
				if (this._position.IsValid())
				{
					// Moves the renderable by the difference between the target position and its
					// current origin, which places its origin at _position; invalid positions are
					// skipped.
					translatable.TranslateBy(_position - translatable.Origin);
				}
			}
		}

		// Disposes the current renderable and clears both graphics flags, so that the next
		// CreateRenderable starts from nothing.
		protected override void RemoveOldRenderable()
		{
			IRenderable renderable = GetRenderable();
			if (renderable != null)
			{
				RemoveRenderable(renderable);
				renderable.Dispose();
			}

			this._graphicLoaded = false;
			this._graphicsAttached = false;
		}

		// Finds the position the coating points toward: the bend of the control path segment
		// nearest to the node's point if there are bends, otherwise the segment's other endpoint.
		protected Point2 GetOtherPosition(OccCPoint point, OccCControlPathSegment cPathSegment)
		{
			Point2 otherPosition = Point2.Invalid;

			CPathSegmentGeometry geometry = cPathSegment.GetPositionsForCPath();

			if (geometry.BendPositions.Count > 0)
			{
				Point2 myPosition = point.Translation.ToPoint2();
				// Sorts the bend list by distance to this point in ascending order, so index 0 is
				// the nearest bend.
				geometry.BendPositions.Sort((point1, point2) => QUADATO.Harness.MathLib.Utils.Math2D.GetPointPointDistance(point1, myPosition) <= QUADATO.Harness.MathLib.Utils.Math2D.GetPointPointDistance(point2, myPosition) ? -1 : 1);

				otherPosition = geometry.BendPositions[0];
			}
			else
			{
				//we need to process virtual and special pins
				OccCPoint controlPoint = point;
				OccCPin pin = point as OccCPin;
				if (pin != null)
				{
					// For a pin, the segment end is looked up from the connectable object's point
					// when the pin has one, otherwise from its special component, and from the pin
					// itself when that is null.
					controlPoint = (pin.HasConnectableObject ? pin.ConnectableObject?.Point : pin.SpecialComponent) ?? controlPoint;
				}

				otherPosition = cPathSegment.Segment.GetOtherPoint(controlPoint).Translation.ToPoint2();
			}

			return otherPosition;
		}
		#endregion

		#region public

		/// <summary>
		/// The set max display length.
		/// </summary>
		public void SetMaxDisplayLength()
		{
			// With invalid geometry the stored length stays unchanged. DisplayLength_UI.NumVal
			// here is the larger of the stored and original lengths. Example with original 0.02: a
			// max of 0.015 stores 0.015; a later max of 0.018 is still below 0.02 and stores
			// 0.018; a max of 0.03 or exactly 0.02 falls to the else branch and stores 0.02.
			GeometryInfo geometryInfo = GetGeometryInfo();

			if (geometryInfo.IsValid && geometryInfo.MaxLength.IsValid())
			{
				if (geometryInfo.MaxLength < this.DisplayLength_UI.NumVal)
				{
					_displayLength.NumVal = geometryInfo.MaxLength;
				}
				else if (geometryInfo.MaxLength > this.DisplayLength_UI.NumVal && geometryInfo.MaxLength <= _originalDisplayLength)
				{
					_displayLength.NumVal = geometryInfo.MaxLength;
				}
				else
				{
					_displayLength.NumVal = _originalDisplayLength;
				}
			}
		}

		public void Rerender()
		{
			// Rebuilds the renderable only when the current view is a 2D graphics control, using
			// its scene and z-order manager.
			if (ParentOrganizer.CurrentView is IGraphicsControl2D currentView)
			{
				CreateRenderable(ParentOrganizer.CurrentView.Scene, currentView.ZOrderMng);
			}

			// When the view is 2D this reads the renderable just created; if that is not a
			// coating, the decoration occurrence is disposed.
			var oldRenderable = GetRenderable();

			SetGraphics();
			EvaluateUVP();

			if (!(oldRenderable is R2DCCoating))
			{
				DecorationOccurrence?.Dispose();
			}
		}

		// Re-clamps the display length to the current geometry first, so the rebuilt renderable
		// draws the new length; it rebuilds only if a renderable already exists, under the same
		// parent.
		public virtual void Update()
		{
			this.SetMaxDisplayLength();

			var rndr = this.GetRenderable();
			if (rndr != null)
			{
				this.CreateRenderable(rndr.Parent, (this.ParentOrganizer.CurrentView as IGraphicsControl2D).ZOrderMng);
			}
		}

		protected GeometryInfo GetGeometryInfo()
		{
			// Result fields: MaxLength is 0.75 of the distance from the point to the nearest bend
			// or segment end, and AngleToHorizontal is the tilt of that line.
			OccCPoint point = this.Point;
			float lenght = 0;
			float angle = 0;

			// While loading, or with no wire or segment, the result has a length of 0 and is marked
			// invalid, so callers leave the display length as it is.
			if (!(this.ConnectedWire is OccCControlPath) || point == null || GetSegmentForPoint(point) == null)
			{
				//special component is not ready (we are probably loading bundled) or connected wire not found
				//do not set length in this case
				return new GeometryInfo() {IsValid = false, MaxLength = lenght, AngleToHorizontal = angle};
			}

			OccCControlPath cPath = this.ConnectedWire as OccCControlPath;
			OccCSegment segment = GetSegmentForPoint(point);
			// The control path segment links the wire to the found segment; without it no other
			// position can be computed.
			OccCControlPathSegment controlSegment = cPath.GetControlPathSegmentForSegment(segment);

			if (controlSegment == null || point == null)
			{
				// Returned with IsValid false and MaxLength and angle left at 0.
				return new GeometryInfo() {IsValid = false};
			}

			Point2 myPosition = point.Translation.ToPoint2();
			Point2 otherPosition = GetOtherPosition(point, controlSegment);

			// Example: a point 0.04 away from the nearest bend gives MaxLength 0.75 × 0.04 = 0.03.
			float dist = QUADATO.Harness.MathLib.Utils.Math2D.GetPointPointDistance(myPosition, otherPosition);
			lenght = MAX_LENGTH_RATIO * dist;

			//Calculate angle to horizontal
			var lineVec = new Vector2(myPosition, otherPosition);
			// Measures the minimal angle to both +X and -X, takes the one with the smaller
			// magnitude and negates it, so a line gets the same tilt whichever way it runs; a
			// degenerate vector leaves the angle at 0.
			if (lineVec.IsValid())
			{
				var angle1 = lineVec.GetMinimalAngleTo(Vector2.UnitX);
				var angle2 = lineVec.GetMinimalAngleTo(Vector2.NegativeUnitX);

				angle = Math.Abs(angle1) < Math.Abs(angle2) ? -1 * angle1 : -1 * angle2;
			}
			
			return new GeometryInfo() {MaxLength = lenght, AngleToHorizontal = angle};
		}
		#endregion

		#region Display style and Properties
		

		// Applies the cable drawing node settings through the property setters, so width and
		// length are ignored while Coating is false, the length is clamped by geometry, and each
		// setter refreshes the renderable.
		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			base.ApplyDisplayConfiguration(style);
			CableDrawingDisplayConfiguration cableDisplayConfiguration =
				style as CableDrawingDisplayConfiguration;

			if (cableDisplayConfiguration != null)
			{
				this.DisplayWidth_UI = cableDisplayConfiguration.Node.DisplayWidth.Clone();
				this.DisplayLength_UI = cableDisplayConfiguration.Node.DisplayLength.Clone();
				this.Color = cableDisplayConfiguration.Node.DisplayColor;
				this.CoatingVisible = cableDisplayConfiguration.Node.Place;

				if (this.ControlPath != null)
				{
					// The control path is rerendered as well, since its drawing may depend on the
					// coating's new size.
					this.ControlPath.Rerender();
				}
			}
		}

		public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
		{
			// The old renderable is always removed first, so each call leaves exactly one freshly
			// built renderable on the node.
			this.RemoveOldRenderable();

			OccCPoint nodePoint = this.Point;

			// A placeholder is used when there is no coating, no point, the coating is hidden, the
			// pin's wires are collapsed into an extended bundle, or the node sits on a special
			// component inside a bundle or twist.
			if (!this.Coating || nodePoint == null || !this.CoatingVisible || this.IsBundleExtended || this.OnBundleSpecialComponent)
			{
				var oldRndr = this.GetRenderable();
				oldRndr?.Dispose();
				return this.CreateNonCoatingRenderable(parent);
			}

			// Built from the same values that SyncValuesToRenderable later pushes: colour,
			// RenderLength and display width.
			R2DCCoating renderableObject = new R2DCCoating();			
			renderableObject.Register();
			renderableObject.Color = this.Color;
			renderableObject.Length = this.RenderLength;
			renderableObject.Width = (float)this.DisplayWidth_UI.NumVal;

			var segment = GetSegmentForPoint(nodePoint);
			// The drawing side is set only when a segment is found; otherwise OnLeftSide keeps
			// whatever default the renderable has.
			if (segment != null)
			{
				DirectionEnum direction = this.CalculateDirection();
				renderableObject.OnLeftSide = direction == DirectionEnum.Left;
			}

			var geometry = this.GetGeometryInfo();
			// For invalid geometry the angle is 0, so the coating is drawn horizontally.
			renderableObject.AngleToHorizontal= geometry.AngleToHorizontal;

			renderableObject.TranslateBy(nodePoint.Translation);
			this.AddRenderable(renderableObject, parent);
			this.AttachGraphics(null);

			this.AssignLayer(zorderMan);

			var wireOccurrence = this.ConnectedWire;

			// The coating follows the connected wire's visibility, both on this occurrence and on
			// the renderable.
			if (wireOccurrence != null)
			{
				Visible = wireOccurrence.Visible;
				SetRndrsVisibility(renderableObject, Visible);
			}

			return renderableObject;
		}

		protected DirectionEnum CalculateDirection()
		{
			// Uses the wire's control points to find the neighbour of this node: the second point
			// when this node is first, otherwise the second-to-last point.
			var myPoint = this.Point;
			var points = this.ConnectedWire?.GetPathControlPoints();

			if (points != null && points.Count > 1 && myPoint != null)
			{
                OccCPoint otherPoint = null;
                if (points[0].ID == myPoint.ID)
				{
					otherPoint = points[1];
				}
				else
				{
					otherPoint = points[points.Count - 2];
				}

				// Left when the node is at or left of its neighbour; for example, a node at x 10
				// with its neighbour at x 30 gives Left, which CreateRenderable maps to
				// OnLeftSide. Fewer than two points or no point gives Unset.
				if (myPoint.Translation.x <= otherPoint.Translation.x)
				{
					return DirectionEnum.Left;
				}
				else
				{
					return DirectionEnum.Right;
				}
			}

			return DirectionEnum.Unset;
		}

		protected override bool? IsMyLibraryProperty(string propertyName)
		{
			// Returns false for the listed library and export properties, returns Coating for
			// AvoidApplyDisplayConfiguration and Translation_VH, and returns null for every other
			// name.
			if (propertyName == "Supplier")
			{
				return false;
			}
			if (propertyName == "Manufacturer")
			{
				return false;
			}
			if (propertyName == nameof(IUVPLibProperties.WeightPerUnit))
			{
				return false;
			}

			if (propertyName == nameof(IUVPLibProperties.CostPerUnit))
			{
				return false;
			}

			// hide after renaming		
			if (propertyName == nameof(IUVPLibProperties.WeightPerItem) && Countable)
			{
				return false;
			}

			// hide after renaming
			if (propertyName == nameof(IUVPLibProperties.CostPerItem) && Countable)
			{
				return false;
			}
			if (propertyName == "ConstraintsRelations")
			{
				return false;
			}
			if (propertyName == "Temperature")
			{
				return false;
			}
			if (propertyName == nameof(IUVPLibProperties.MinimumOrderQuantity))
			{
				return false;
			}
			if (propertyName == "LeadTime")
			{
				return false;
			}
			if (propertyName == "FullDt")
			{
				return false;
			}
			if (propertyName == "P8Exportable")
			{
				return false;
			}
			if (propertyName == "AvoidApplyDisplayConfiguration")
			{
				return Coating;
			}
			if (propertyName == "Translation_VH")
			{
				return Coating;
			}
			return null;
		}

		/// <summary>
		/// The show property.
		/// </summary>
		/// <param name="propertyName">
		/// The property name.
		/// </param>
		/// <returns>
		/// The bool.
		/// </returns>
		public override bool ShowProperty(string propertyName)
		{
			// Checks run in order and the first matching name returns: coating data needs Coating,
			// appearance values also need CoatingVisible, and library and part-related entries are
			// hidden.
			if (propertyName == nameof(StripLength))
			{
				return this.Coating;
			}
			if (propertyName == nameof(this.DisplayLength_UI))
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == nameof(this.DisplayWidth_UI))
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == nameof(this.CoatingMaterial))
			{
				return this.Coating;
			}
			if (propertyName == nameof(this.CoatingLength))
			{
				return this.Coating;
			}
			if (propertyName == nameof(this.CoatingVisible))
			{
				return this.Coating;
			}
			if (propertyName == nameof(this.AvoidApplyDisplayConfiguration))
			{
				return this.Point != null;
			}
			if (propertyName == nameof(this.Color))
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == nameof(this.ManufacturingColor))
			{
				return false;
			}
			if (propertyName == nameof(this.LibraryName))
			{
				return false;
			}
			if (propertyName == nameof(this.LibraryVariant))
			{
				return false;
			}
			if (propertyName == nameof(this.ERPNumber))
			{
				return false;
			}
			if (propertyName == nameof(this.CoatingMaterial))
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == nameof(this.CoatingLength))
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == "CoatingWidth")
			{
				return this.Coating && this.CoatingVisible;
			}
			if (propertyName == nameof(this.AvoidApplyDisplayConfiguration))
			{
				return this.Point != null;
			}
			if (propertyName == nameof(this.PG_AlternativeParts))
			{
				return false;
			}
			if (propertyName == nameof(this.ElOptions))
			{
				return false;
			}
			return base.ShowProperty(propertyName);
		}

		/// <summary>
		/// The copy properties.
		/// </summary>
		/// <param name="sourceOccurrence">
		/// The source occurrence.
		/// </param>
		public override void CopyProperties(BaseOccurrence sourceOccurrence)
		{
			// Copies the P8 properties through the base class, then the coating data; other types
			// of source get only the base part.
			base.CopyP8Properties(sourceOccurrence);
			OccNode source = sourceOccurrence as OccNode;
			if (source != null)
			{
				// A source under a shield takes its coating from the parent shield node, so the
				// node mirrors the shield's coating rather than its own node's.
				OccNode parentShieldNode = source.ParentShieldNode;
				if (parentShieldNode != null)
				{
					this.CopyCoating(parentShieldNode);
				}
				else
				{
					this.CopyCoating(source);
				}
			}
		}
		#endregion

		#region AllowedActions
		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// Adds delete, transform, visibility, zoom-to and copy to the base set of disabled
			// actions for nodes.
			return base.GetDefaultDisabledActions() | OccurrenceActionType.Delete | OccurrenceActionType.Transform |
			       OccurrenceActionType.Visibility | OccurrenceActionType.ZoomTo | OccurrenceActionType.Copy;
		}
		#endregion

		#region ApiMethods
		/// <summary>
		/// Gets a value indicating whether avoid decoration creation.
		/// </summary>
		public override bool AvoidDecorationCreation => !_coating;

		#endregion

		#region Relation functions
		/// <summary>
		/// The internal snaphot create.
		/// </summary>
		/// <param name="origInvoker">
		/// The orig invoker.
		/// </param>
		/// <param name="forcedInvoker">
		/// The forced invoker.
		/// </param>
		/// <param name="prevInvoker">
		/// The prev invoker.
		/// </param>
		/// <param name="action">
		/// The action.
		/// </param>
		/// <param name="relHolder">
		/// The rel holder.
		/// </param>
		/// <param name="data">
		/// The data.
		/// </param>
		/// <param name="outForcedInvoker">
		/// The out forced invoker.
		/// </param>
		/// <param name="outContinue">
		/// The out continue.
		/// </param>
		/// <param name="outAction">
		/// The out action.
		/// </param>
		/// <param name="outData">
		/// The out data.
		/// </param>
		public override void InternalSnaphotCreate(
			object origInvoker,
			object forcedInvoker,
			object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder,
			object data,
			out object outForcedInvoker,
			out bool outContinue,
			out RelationAction outAction,
			out object outData)
		{
			// Passes data and action through unchanged, sets no forced invoker and stops
			// propagation.
			outData = data;
			outAction = action;
			outForcedInvoker = null;
			outContinue = false;
		}

		/// <summary>
		/// The send signal.
		/// </summary>
		/// <param name="origInvoker">
		/// The orig invoker.
		/// </param>
		/// <param name="forcedInvoker">
		/// The forced invoker.
		/// </param>
		/// <param name="prevInvoker">
		/// The prev invoker.
		/// </param>
		/// <param name="action">
		/// The action.
		/// </param>
		/// <param name="relHolder">
		/// The rel holder.
		/// </param>
		/// <param name="data">
		/// The data.
		/// </param>
		/// <param name="outForcedInvoker">
		/// The out forced invoker.
		/// </param>
		/// <param name="outContinue">
		/// The out continue.
		/// </param>
		/// <param name="outAction">
		/// The out action.
		/// </param>
		/// <param name="outData">
		/// The out data.
		/// </param>
		/// <param name="useSnapshot">
		/// The use snapshot.
		/// </param>
		/// <returns>
		/// The <see cref="List{DynamicCommandItem}"/>.
		/// </returns>
		public override List<DynamicCommandItem> SendSignal(
			object origInvoker,
			object forcedInvoker,
			object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder,
			object data,
			out object outForcedInvoker,
			out bool outContinue,
			out RelationAction outAction,
			out object outData,
			bool useSnapshot)
		{
			// Only RepaintViews produces a command, and only when the coating would actually be
			// drawn, using the same checks as CreateRenderable apart from the missing point; every
			// call ends propagation.
			List<DynamicCommandItem> itemList = new List<DynamicCommandItem>();
			outData = data;
			outAction = action;
			outForcedInvoker = null;
			outContinue = false;

			if (action == RelationAction.RepaintViews)
			{
				if (!Coating || !CoatingVisible || IsBundleExtended || OnBundleSpecialComponent)
				{
					return itemList;
				}

				itemList.Add(new DynamicCommandItem(this, DynamicCommands.UpdateOccurrence, DoUpdateOn.D3_REP_PRODUCT_SYMBOL_2D));
			}
			return itemList;
		}
		#endregion

		#region Misc properties
		public override string TreeViewName
		{
			get
			{
				// Without a connected wire the node falls back to its plain Name.
				if (ConnectedWire ==null)
				{
					return Name;
				}

				return base.TreeViewName;
			}
		}

		protected virtual float RenderLength
		{
			get
			{
				// Draws the smaller of the stored and original lengths: stored 0.015 with original
				// 0.02 gives 0.015, and stored 0.03 gives 0.02.
				float displayLength = (float) this._displayLength.NumVal;

				if (displayLength < _originalDisplayLength)
				{
					return displayLength;
				}

				return this._originalDisplayLength;
			}
		}
		#endregion


		#region Extended Properties
		
		public Point2 Position
		{
			get
			{
				return this._position;
			}

			set
			{
				// Invalid positions are ignored; a valid one moves the live renderable at once.
				if (!value.IsValid())
				{
					return;
				}

				this._position = value;
				this.SyncTransformationToRenderable();
			}
		}

		public string WireName
		{
			get
			{
				var wire = ControlPath;
				return wire == null ? string.Empty : wire.Name;
			}
		}

		public string ConnectedPinName
		{
			get
			{
				var pin = ConnectedPin;
				return pin == null ? string.Empty : pin.Name;
			}
		}

		/// <summary>
		/// Core size of connected wire.		
		/// </summary>
		public ValueHolder ConnectedWireCoreSize
		{
			get
			{
				return ConnectedWire?.CoreSize_VH;
			}
		}

		/// <summary>
		/// Outside diameter of connected wire.
		/// </summary>
		public ValueHolder ConnectedWireOutsideDiameter
		{
			get
			{
				return ConnectedWire?.OutsideDiameter_VH;
			}
		}

		public IOccCWire ConnectedWire
		{
			get
			{
				// Looked up through CableDrawingUtilities on every access; the node keeps no
				// reference of its own.
				return CableDrawingUtilities.CnodeGetConnectedWire(this);
			}
		}

		public IUVPNBWireOccurrence WireForUvp
		{
			get
			{
				return ConnectedWire as IUVPNBWireOccurrence;
			}
		}

		public OccCPin ConnectedPin
		{
			get
			{
				return CableDrawingUtilities.CnodeGetConnectedPin(this);
			}
		}

		public OccCControlPath ControlPath
		{
			get
			{
				return CableDrawingUtilities.CnodeGetControlPath(this);
			}
		}

		public OccCPoint Point
		{
			get
			{
				// Point priority: the connected pin, then a coating point, then the generic node
				// point.
				if (ConnectedPin != null)
				{
					return ConnectedPin;
				}

				OccCCoatingPoint coatingPoint = CableDrawingUtilities.NodeGetCoatingPoint(this);
				if (coatingPoint != null)
				{
					return coatingPoint;
				}

				return CableDrawingUtilities.NodeGetPoint(this);
			}
		}

		public float TrulyDisplayedLength
		{
			get
			{
				// 0 when there is no coating or it is hidden; the bundle conditions that
				// CreateRenderable also checks are not applied here.
				if (!Coating || !CoatingVisible)
				{
					return 0;
				}

				return RenderLength;
			}
		}

		protected bool IsBundleExtended
		{
			get
			{
				OccCPin pin = this.Point as OccCPin;
				// True when the pin's connectable object hides its wires and is allowed to change
				// their visibility.
				return pin?.ConnectableObject != null && !pin.ConnectableObject.ShowWires && pin.ConnectableObject.CanChangeWiresVisibility;
			}
		}

		protected bool OnBundleSpecialComponent
		{
			get
			{
				OccCPin pin = this.ConnectedPin;
				if (pin?.SpecialComponent != null)
				{
					OccCSpecialComponentBase specialComponent = pin.SpecialComponent;
					// The special component's segment that carries this node's control path; the
					// node counts as inside a bundle when a top path of that segment is a bundle
					// or twist.
					OccCSegment segment = specialComponent.Segments.Where(seg => seg.ControlPaths.Contains(ControlPath)).SingleOrDefaultSafe();

					if (segment!=null)
					{
						if (segment.TopControlPaths.Any(topCpath => topCpath is OccCBundle || topCpath is OccCTwistAH)) 
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		public BaseOccurrence TransformMaster
		{
			// Transforms of this node are driven by its connected pin.
			get { return ConnectedPin; }
		}




		[Editable(Name = "pgnCoating", Description = "pgdCoatingLength", Category = "pgcGeneral"), ForceLoad]
		public bool CoatingVisible
		{
			get { return _coatingVisible; }
			// Each assignment rerenders this node and the connected wire, even when the value is
			// unchanged.
			set {
				_coatingVisible = value;
				Rerender();

				if (ConnectedWire != null)
				{
					ConnectedWire.Rerender();
				}
			}
		}

		[Editable(Name = "pgnCoatingLength", Description = "pgdCoatingLength", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
		[ForceRefresh]
		public ValueHolder DisplayLength_UI
		{
			get
			{
				// Shows the larger of the stored and original lengths, so the user sees the
				// requested length rather than the clamped one; when a clone is returned, the
				// stored holder is left untouched.
				if (this._displayLength.NumVal >= this._originalDisplayLength)
				{
					return this._displayLength;
				}

				var result = this._displayLength.Clone();
				result.NumVal = _originalDisplayLength;

				return result;
			}

			set
			{
				// Ignored without a coating, and negative lengths are ignored.
				if (!Coating)
				{
					return;
				}

				if (value.NumVal >= 0)
				{
					// Example: setting 0.05 with a geometry max of 0.03 records 0.05 as the
					// original and stores 0.03; the getter shows 0.05, and RenderLength draws
					// 0.03.
					_originalDisplayLength = (float) value.NumVal;

					GeometryInfo geometryInfo = GetGeometryInfo();
					if (geometryInfo.IsValid && geometryInfo.MaxLength.IsValid())
					{
						if (geometryInfo.MaxLength < value.NumVal)
						{
							// The clamp is written into the passed ValueHolder itself before it is
							// cloned into _displayLength.
							value.NumVal = geometryInfo.MaxLength;
						}
					}

					this._displayLength = value.Clone();
					this.SyncValuesToRenderable();
					ControlPath?.Rerender();
				}
			}
		}


		[Editable(Name = "pgnCoatingWidth", Description = "pgdCoatingWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder DisplayWidth_UI
		{
			get
			{
				return this._displayWidth;
			}

			set
			{
				if (!Coating)
				{
					return;
				}

				// Only positive widths are accepted, and only while a coating exists.
				if (value.NumVal > 0)
				{
					this._displayWidth = value.Clone();
					this.SyncValuesToRenderable();
				}
			}
		}

		[Editable(Name = "pgnTranslation2", Description = "pgdTranslation2", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public override ValueHolderList Translation_VH
		{
			get
			{
				// With a point, it reports two zero values in the default length unit; without
				// one, a ValueHolderList(2) with no entries assigned. Assignments are ignored.
				if (this.Point != null)
				{
					var result = new ValueHolderList(2);
					result[0] = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
					result[1] = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
					return result;
				}
				return new ValueHolderList(2);
			}
			set
			{
			}
		}


		public bool Coating
		{
			get
			{
				return this._coating;
			}

			// Sets only the flag; no renderable is rebuilt, so callers must rerender for the
			// change to show.
			set
			{
				this._coating = value;
			}
		}

		// Fraction of the distance to the nearest bend or segment end that a coating may occupy.
		public static readonly float MAX_LENGTH_RATIO = 0.75f;

		/// <summary>
		/// Gets or sets the coating material.
		/// </summary>
		[Editable(Name = "pgnCoatingMaterial", Description = "pgdCoatingMaterial", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public CoatingMaterial CoatingMaterial
		{
			get
			{
				return this._coatingMaterial;
			}

			set
			{
				// Marks the document dirty and refreshes the tree view name, which may show the
				// material.
				this._coatingMaterial = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		public string CoatingMaterialStr
		{
			get
			{
				// The material enum value is translated through the localization system's
				// "PropGrid" group.
				return LRS.Instance.GetEnum("PropGrid", CoatingMaterial);
			}
		}

		public string CoatingMaterialAndLength
		{
			get
			{
				string matStr = CoatingMaterialStr;
				string lenStr = (CoatingLength).StrVal;

				// Combines the material text with the coating length text in parentheses.
				return $"{matStr} ({lenStr})";
			}
		}

		/// <summary>
		/// Gets or sets the coating length.
		/// </summary>
		[Editable(Name = "pgnCoatingLength", Description = "pgdCoatingLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder CoatingLength
		{
			get
			{
				return this._coatingLength;
			}

			set
			{
				// Clamped to the strip length by SetCoatingLength before the document is marked
				// dirty.
				SetCoatingLength(value);
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}


		[Editable(Name = "pgnStripLength", Description = "pgdStripLength", Category = "pgcGeneral",
			UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder StripLength
		{
			get
			{
				return this._stripLength;
			}

			set
			{
				// The document is not marked dirty, and CoatingLength is not re-clamped here, so
				// an existing longer coating length stays until it is set again.
				this._stripLength = value;
				ResetTreeViewName();
			}
		}

		[Editable(Name = "pgnCoatingColor", Description = "pgdCoatingColor", Category = "pgcAppearance")]
		public override FlexColor Color
		{
			get
			{
				return this._color;
			}

			set
			{
				// Pushes the new colour into a live coating renderable straight away.
				this._color = value;
				SyncValuesToRenderable();
			}
		}
		
		#endregion
	}
}
