/*
 * Represents a wire loop on the nailboard. It copies the loop count, diameter and length from the
 * designer OccLoop. It builds the read-only Diameter and Length value holders only on their first
 * read. All drawing changes go through a new LoopRenderableProcessor that wraps the current
 * renderable. That processor is given arc point counts, which are read lazily from the library
 * Loop entity. Two sentinels mark lazy state: -1 for the arc point counts and null for the UI
 * value holders. Changes to position or visual diameter are pushed to the renderable, if one
 * exists, and the decorations are then refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
	/// <summary>
	/// Supplier and Manufacturer are kept out of the API by the attribute below and out of the
	/// property grid by ShowProperty.
	/// </summary>
	[Serializable]
	[ApiClass(ApiName = "OccNbLoop", DocumentSelection = ApiAttribute.DocumentSelectionFlags.NewPlatform)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer" })]
	[SerializedClass("occnloop")]
	public class OccNLoop : OccNGrommetBase, IDecorableOccurrence, IUVPLibProperties, IUVPNBCDLoop {
		[SerializedAttribute("loops")]
		protected Int32 _loopsCount;
		[SerializedAttribute("diameter")]
		protected float _diameter;
		[SerializedAttribute("length")]
		protected float _length;
		[SerializedAttribute("looppos")]
		protected LoopPosition _loopPosition;
		[SerializedAttribute("visdiam")]
		protected ValueHolder _visualDiameter;

		// Set to -1 by Initialize, meaning not yet read from the library entity. These fields are
		// not persisted.
		protected int _outerArcPoints;
		protected int _innerArcPoints;

		// Caches created by PrepareUIProps on the first read of Diameter or Length. Because they
		// are not persisted, they are rebuilt after each load.
		private ValueHolder _diameter_VH;
		private ValueHolder _length_VH;

		public OccNLoop() { Initialize(); }

		// Initialize runs after the base constructor and before the copy, so the defaults (one
		// loop, NaN length) are overwritten by the designer values.
		public OccNLoop(FlexNailboard nailboard, OccLoop occLoop) : base(nailboard, occLoop) {
			Initialize();
			_loopsCount = occLoop.LoopCount;
			_diameter = (float)occLoop.Diameter_VH.NumVal;
			_length = (float)occLoop.Length_VH.NumVal;
		}

		#region UI
		[ApiProperty(ApiName = "Diameter", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Diameter/*")]
		[EditableAttribute(Name = "pgnDiameter", Description = "pgnDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder Diameter {
			// The first read builds both value holders at once. Later reads return the same cached
			// object.
			get {
				if (!AreUIPropsSet)
					PrepareUIProps();
				return _diameter_VH;
			}
		}

		[ApiProperty(ApiName = "Length", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read, IsReadOnly = true, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]
		[EditableAttribute(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder Length {
			get {
				if (!AreUIPropsSet)
					PrepareUIProps();
				return _length_VH;
			}
		}

		[ApiProperty(ApiName = "NumberOfLoops", PropertyType = "UnsignedIntegerProperty", DataRequest = ApiDataReaderRequest.Read, IsReadOnly = true, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/NumberOfLoops/*")]
		[EditableAttribute(Name = "pgdLoops", Description = "pgdLoops", Category = "pgcGeneral", ReadOnly = true)]
		public int LoopsCountCount => _loopsCount;

		public ValueHolder VisualDiameter_VH {
			// The getter and setter both clone, so callers never share the stored holder.
			get { return _visualDiameter.Clone(); }
			set {
				_visualDiameter = value.Clone();
				var rndr = GetRenderable();
				if (rndr != null) {
					var myCpaths = GetRoutedPaths();
					// The renderable is resized only when exactly one control path is routed,
					// because the wall thickness comes from that path. Example: visual diameter 10
					// and Obesity 1.5 give outer 10 and inner 10 − 3 = 7.
					if (myCpaths.Count == 1) {
						var rndrProc = new LoopRenderableProcessor(rndr, LoopDrawingType.Bundle, LayerManager.DrawingEnvironment.Nailboard, OuterArcPoints, InnerArcPoints);
						var od = (float)(_visualDiameter.NumVal);
						var id = od - 2.0f * myCpaths[0].Obesity;
						rndrProc.SetDiameters(od, id);
					}
				}
				// Decorations are refreshed even when there is no renderable to resize.
				UpdateDecorations();
			}
		}

		[EditableAttribute(Name = "pgnRelativePosition", Description = "pgdPosition", Category = "pgcAppearance")]
		public LoopPosition LoopPosition {
			get { return _loopPosition; }
			// The new position is stored first, so the processor reads it back through the getter.
			set {
				_loopPosition = value;
				var rndr = GetRenderable();
				if (rndr != null) {
					var rndrProc = new LoopRenderableProcessor(rndr, LoopDrawingType.Bundle, LayerManager.DrawingEnvironment.Nailboard, OuterArcPoints, InnerArcPoints);
					rndrProc.SetPosition(this.LoopPosition);
				}
				UpdateDecorations();
			}
		}

		public string Loops => _loopsCount.ToString();        
        #endregion


        // Returns -1 while the library entity is not a Loop; each read then retries SetArcPoints.
        public int InnerArcPoints {
			get {
				if(!AreArcPointsSet)
					SetArcPoints();
				return _innerArcPoints;
			}
		}

		public int OuterArcPoints {
			get {
				if (!AreArcPointsSet)
					SetArcPoints();
				return _outerArcPoints;
			}
		}

		private bool AreArcPointsSet => _innerArcPoints != -1 && _outerArcPoints != -1;

		protected bool AreUIPropsSet => _diameter_VH != null && _length_VH != null;


		// Changes only the drawing. Unlike the VisualDiameter_VH setter, it stores nothing and
		// does not refresh decorations, and it does nothing when there is no renderable.
		public void ChangeDiameters(float outerDiameter, float innerDiameter) {
			var rndr = GetRenderable();
			if (rndr != null) {
				var rndrProc = new LoopRenderableProcessor(rndr, LoopDrawingType.Bundle, LayerManager.DrawingEnvironment.Nailboard, OuterArcPoints, InnerArcPoints);
				rndrProc.SetDiameters(outerDiameter, innerDiameter);
			}
		}

		public void SetFill(FlexFill fill) {
			var rndr = GetRenderable();
			if (rndr != null) {
				var rndrProc = new LoopRenderableProcessor(rndr, LoopDrawingType.Bundle, LayerManager.DrawingEnvironment.Nailboard, OuterArcPoints, InnerArcPoints);
				rndrProc.SetFill(fill);
			}
		}

		// Goes through the LoopPosition setter, so the renderable and decorations follow the
		// configured position.
		protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration) {
			base.ApplyDisplayConfiguration(displayConfiguration);
			var loopSettings = displayConfiguration.Loop;
			if (loopSettings != null)
				LoopPosition = loopSettings.LoopPosition;
		}

		public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data) {
			base.UpdateMeByOcc(occ, data);
			// Copies the position from another loop. Any other occurrence type resets it to Above.
			LoopPosition = (occ as OccNLoop)?.LoopPosition ?? LoopPosition.Above;
		}

		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan) {
			base.Create2DRenderable(parentRndr, zorderMan);
			var bunchRndr = this.GetRenderable();
			if (bunchRndr == null) 
				return;
			// The base method creates the renderable, so it is fetched again here and styling is
			// skipped when none was made.
			var rndrProc = new LoopRenderableProcessor(bunchRndr, LoopDrawingType.Bundle, LayerManager.DrawingEnvironment.Nailboard, OuterArcPoints, InnerArcPoints);
			rndrProc.SetPosition(this.LoopPosition);
			var myCpaths = GetRoutedPaths();
			if (myCpaths.Count == 1) {
				// A wire fills the ring solidly in its colour. Any other path leaves it unfilled
				// and outlines it in the path colour.
				if (myCpaths[0] is OccNWireBase) 
					rndrProc.SetFill(new FlexFill(true, FPattern.Solid, myCpaths[0].Color, myCpaths[0].Color));
				 else {
					rndrProc.SetFill(new FlexFill(false));
					rndrProc.SetPolygonColor(myCpaths[0].Color);
				 }
				rndrProc.SetPolygonWidth(myCpaths[0].Width_VH);
				// Here _diameter is the inner diameter, and the path thickness is added on both
				// sides. Example: _diameter 8 and Obesity 1 give outer 10 and inner 8.
				rndrProc.SetDiameters(_diameter + 2 * myCpaths[0].Obesity, _diameter); 
			}
		}

		public override bool ShowProperty(string name) {
			// The base class can hide a property first. After that, this method hides eleven
			// library and procurement properties.
			if(!base.ShowProperty(name)) 
				return false;
			if ("ERPNumber" == name) 
				return false;
			if ("LibraryName" == name) 
				return false;
			if ("LibraryVariant" == name)
				return false;
			if ("Supplier" == name)
				return false;
			if ("Manufacturer" == name)
				return false;
			if ("Temperature" == name)
				return false;
			if ("LeadTime" == name)
				return false;
			if ("MinimumOrderQuantity" == name)
				return false;
			if ("WeightPerItem" == name)
				return false;
			if ("CostPerItem" == name)
				return false;
			if ("ManufacturingColor" == name)
				return false;
			return true;
		}

		private void Initialize() {
			_type = OCC_TYPE.nLOOP;
			_loopsCount = 1;
			_diameter = 0.0f;
			// NaN marks that no length was supplied; PrepareUIProps then derives one.
			_length = float.NaN;
			_innerArcPoints = _outerArcPoints = -1;
		}

		// One DIAMETER property object is reused for both values. Each ValueHolder is cloned
		// before the next Set, so the diameter holder keeps its own value.
		private void PrepareUIProps() {
			var x = new Property(PropDefArray.Instance[FLEX_PROPERTY.DIAMETER]);
			x.Set(_diameter);
			x.SetUpStrVal();
			_diameter_VH = x.ValueHolder.Clone();
			if (_length.IsValid())
				x.Set(_length);
			else
				x.Set(_diameter * (float)Math.PI * _loopsCount);
			_length_VH = x.ValueHolder.Clone();
		}

		private List<OccNControlPath> GetRoutedPaths() {
			// When no single leading path is found, an empty list is returned, so the Count == 1
			// checks skip path-based styling.
			var routedPath = LeadingPaths.SingleOrDefaultSafe();
			return routedPath == null ? new List<OccNControlPath>() : GetControlPathsForLeadingPath(routedPath).ToList();
		}

		private void SetArcPoints() {
			// If the entity is missing or is not a Loop, both counts stay at -1.
			if(GetLibEntity() is Loop loop) {
				_innerArcPoints = loop.ArcPoints.InnerArcPointsNB;
				_outerArcPoints = loop.ArcPoints.OuterArcPointsNB;
			}
		}
	}
}
