using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// The occurrence of the node of a wire
	/// </summary>
	[Serializable]
    [SerializedClass("o2_pinconn")]
	public class OccNWireNode:OccBaseNailWorkBunch,IParentDependent,IStyleableOccurrence, IOccRapidPrototypeable
    {

		#region members

		//initialize members
		/// <summary>
		/// The initial center of the node
		/// </summary>
		[NonSerialized]
        private Point3 _initCenter;

		/// <summary>
		/// The initial fan center
		/// </summary>
		[NonSerialized]
		private Point3 _initFanCenter;

		/// <summary>
		/// Controls whether the pin name is visible or not
		/// </summary>
		[NonSerialized]
		private bool _initShowNote;

		/// <summary>
		/// Controls whether the pin inner note is visible or not
		/// </summary>
		[NonSerialized]
		private bool _initShowInner;

		/// <summary>
		/// Controls the pin note
		/// </summary>
		[NonSerialized]
		private string _initNoteText;

		/// <summary>
		/// Controls the pin inner note
		/// </summary>
		[NonSerialized]
		private string _initInnerText;

		/// <summary>
		/// Controls the pin text font
		/// </summary>
		[NonSerialized]
		private FlexFont _initNoteFont;

		/// <summary>
		/// Controls whether the text is aligned or not
		/// </summary>
		[NonSerialized]
		private bool _initAlignText;

        [NonSerialized]
        protected Vector3 _lastPos;

        [NonSerialized]
        protected Vector3 _lastRot;

        [NonSerialized]
        protected Vector3 _lastScal;

		/// <summary>
		/// Controls the vertical alignment
		/// </summary>
		[NonSerialized]
		private VAlignEnum _initVAlign;

		#endregion


		#region Serialized Members

		/// <summary>
		/// The pin text position offset
		/// </summary>
		[SerializedAttribute("valignOffset")] 
		private ValueHolder _valignOffset;

        /// <summary>
        /// The pin stripping length
        /// </summary>
        [SerializedAttribute("strippingLength")]
        private ValueHolder _strippingLength;

        /// <summary>
        /// Info about the pin - is coating enabled
        /// </summary>
        [SerializedAttribute("isCoatingEnabled")]
        private bool _isCoatingEnabled;

        /// <summary>
        /// The pin length
        /// </summary>
        [SerializedAttribute("coatingLength")]
        private ValueHolder _coatingLength;

        /// <summary>
        /// The material of the pin coating
        /// </summary>
         [SerializedAttribute("coatingMaterial")] 
        private CoatingMaterial _coatingMaterial;
		#endregion

		#region constructor
		/// <summary>
		/// Needed for serialization only !!
		/// </summary>
		public OccNWireNode()
		{
			_independent = false;
			_initVAlign = VAlignEnum.Top;
            _valignOffset = new ValueHolderLight(0f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_treeNodeVisible = false;

            _isCoatingEnabled = false;
            _strippingLength = new ValueHolder(0, Settings.GetUnits().Length);
            _coatingLength = new ValueHolder(0, Settings.GetUnits().Length);
            _coatingMaterial = CoatingMaterial.NotSet;
			Init();

		}

        /// <summary>
        /// Creates the wirenode
        /// </summary>
        public OccNWireNode(FlexNailboard nailboard, OccNPin occNPin, OccNWireBase occNWire)
            : base(nailboard, occNPin.IDW + "_" + occNWire.IDW, occNPin.Name)
		{
            _initCenter = occNPin.Center;

            _initNoteText = occNPin.NoteText;
			_initInnerText = "";
			_initAlignText = false;
			_independent = false;
			_treeNodeVisible = false;
			_type = OCC_TYPE.nPIN;

            _isCoatingEnabled = false;
            _strippingLength = new ValueHolder(0, Settings.GetUnits().Length);
            _coatingLength = new ValueHolder(0, Settings.GetUnits().Length);
            _coatingMaterial = CoatingMaterial.NotSet;
		    Init();
		}

		#endregion

		#region properties

        /// <summary>
        /// We need to disable show/hide shown functionality on these occurrences
        /// </summary>
        public override bool ShowHideShowAllButMeAvailable
        {
            get
            {
                return false;
            }
        }

		/// <summary>
		/// Gets flag whether the object is visible or not
		/// <remarks>
		/// Wires can (should) be shown only if they are not in fanches
		/// So as we want to allow users to hide fanches for sure, we need to
		/// allow its children-nodes to change its visibility, which results in
		/// exactly what we want - hide all nodes, the fanche can always show all its
		/// children
		/// </remarks>
		/// </summary>
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
                // Hiding is always allowed, but showing is honoured only for fan-out nodes; a node
                // in fan-in mode ignores a request to become visible.
                if (!value || IsFanOut())
				{
					base.Visible = value;		
				}
			}
		}

		/// <summary>
		/// Gets flag whether the object is visible or not
		/// <remarks>
		/// Wires can (should) be shown only if they are not in fanches
		/// So as we want to allow users to hide fanches for sure, we need to
		/// allow its children-nodes to change its visibility, which results in
		/// exactly what we want - hide all nodes, the fanche can always show all its
		/// children
		/// </remarks>
		/// </summary>
		public override bool VisibleByUser
		{
			get
			{
				return base.VisibleByUser;
			}
			set
			{
                // Same rule as Visible: false always passes, true passes only when IsFanOut holds.
                if (!value || IsFanOut())
				{
					base.VisibleByUser = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the center location
		/// </summary>
		public Point3 Center
		{
			get
			{
				R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.Center;
				else
					return _initCenter;
			}
			set
			{
				R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.Center = value;
				else
					_initCenter = value;
			}
		}

		/// <summary>
		/// Gets or sets the fan center
		/// </summary>
		public Point3 FanCenter
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.FanCenter;
				else
					return _initFanCenter;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.FanCenter = value;
				else
					_initFanCenter = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag whether the node uses the default settings
		/// </summary>
		public bool Default
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				// Without a renderable the node counts as using default settings.
				return rndr == null || rndr.Default;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.Default = value;
			}
		}

		/// <summary>
		/// Gets or sets the value controling whether the note is visible or not
		/// </summary>
		public bool ShowNote
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.ShowNote;
				else
					return _initShowNote;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.ShowNote = value;
				else
					_initShowNote = value;
			}
		}

		/// <summary>
		/// Gets or sets the value controlling whether the inner note is visible or not
		/// </summary>
		public bool ShowInnerNote
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.ShowInnerNote;
				else
					return _initShowInner;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.ShowInnerNote = value;
				else
					_initShowInner = value;
			}
		}

		/// <summary>
		/// Gets or sets the value holding the note text
		/// </summary>
		public string NoteText
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.NoteText;
				else
					return _initNoteText;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.NoteText = value;
				else
					_initNoteText = value;
			}
		}

		/// <summary>
		/// Gets or sets the value holding the inner note text
		/// </summary>
		public string InnerText
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.InnerText;
				else
					return _initInnerText;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.InnerText = value;

				// Unlike the other setters, the inner text is also kept in the init field when a
				// renderable exists, so it survives the renderable being created again.
				_initInnerText = value;
			}
		}

		/// <summary>
		/// Gets or sets the value holding the node text font
		/// </summary>
		public FlexFont NoteFont
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.NoteFont;
				else
					return _initNoteFont;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.NoteFont = value;
				else
					_initNoteFont = value;
			}
		}

		/// <summary>
		/// Gets or sets the value controlling text aligning 
		/// </summary>
		public bool AlignText
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.AlignText;
				else
					return _initAlignText;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.AlignText = value;
				else
					_initAlignText = value;
			}
		}

		/// <summary>
		/// Gets or sets the wire size
		/// </summary>
		public float Size
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.Size;
				return 0;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.Size = value;
			}
		}

		/// <summary>
		/// Gets or sets the note ratio
		/// </summary>
		public float NoteRatio
		{
			get
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.NoteRatio;
				// NaN marks that no ratio is known yet because the graphics have not been created.
				return float.NaN;
			}
			set
			{
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.NoteRatio = value;
			}
		}

        /// <summary>
        /// Gets or sets the inner note ratio
        /// </summary>
        public float InnerNoteRatio
        {
            get
            {
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
                if (rndr != null)
                    return rndr.InnerNoteRatio;
                return 0.5f;
            }
            set
            {
                R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
                if (rndr != null)
                    rndr.InnerNoteRatio = value;
            }
        }

		/// <summary>
		/// Gets the node length
		/// </summary>
		public float Length
		{
			get
			{
                R2DWireNode node = GetRenderable() as R2DWireNode;
				// This throws a NullReferenceException before the renderable exists, unlike the
				// other properties, which fall back to init fields.
				return node.Lenght;
			}
		}

		/// <summary>
		/// Gets or sets the note vertical align
		/// </summary>
        public VAlignEnum VAlign
		{
			get
			{
				R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					return rndr.VAlign;
				return _initVAlign;
			}
			set
			{
				R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
				if (rndr != null)
					rndr.VAlign = value;
				else
					_initVAlign = value; 
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment offset
		/// </summary>
		public ValueHolder VAlignOffset
		{
			get
			{
				return _valignOffset;
			}
			set
			{
				var rndr = this.GetRenderable() as R2DWireNode;
				// A null value is stored but not pushed to the renderable, which keeps its
				// previous offset.
				if (rndr != null && value != null)
                    rndr.VAlignOffset = (float)value.NumVal;

				_valignOffset = value;
			}
		}

        /// <summary>
        /// Gets or sets the pin stripping length
        /// </summary>
        public ValueHolder StrippingLength
        {
            get
            {
                return _strippingLength;
            }
            set
            {
                _strippingLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag whether the pin has coating or not
        /// </summary>
        public bool IsCoatingEnabled
        {
            get
            {
                return _isCoatingEnabled;
            }
            set
            {
                _isCoatingEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the pin coating length
        /// </summary>
        public ValueHolder CoatingLength
        {
            get
            {
                return _coatingLength;
            }
            set
            {
                _coatingLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the pin coating material
        /// </summary>
        public CoatingMaterial CoatingMaterial
        {
            get
            {
                return _coatingMaterial;
            }
            set
            {
                _coatingMaterial = value;
            }
        }




		/// <summary>
		/// Gets the fan support
		/// </summary>
		public FanSupport FanSupport
		{
			get
			{
				var fanout = GetFanPoint();
				if (fanout != null && fanout.FanSupp != null)
					return fanout.FanSupp;

				return null;
			}
		}

		/// <summary>
		/// Gets the wire terminal
		/// </summary>
		public OccNWireTerminal WireTerminal
		{
			get
			{
				var pin = Nailboard?.GetMasterOccsFirstIs<OccNPin>(this) as OccNPin;
				return pin?.WireTerminal;
			}
		}

		/// <summary>
		/// Gets the occurrence assigned to pin
		/// </summary>
		public OccNPin Pin
		{
			get
			{
				OccNPin master = (Nailboard?.GetMasterOccsFirstIs<OccNPin>(this)) as OccNPin;
				return master;
			}
		}

		/// <summary>
		/// Gets whether the wire terminal is visible on this wire node
		/// </summary>
		public bool WireTerminalVisible
		{
			get
			{
				var rndr = this.GetRenderable() as R2DWireNode;
				return rndr != null && rndr.HasWireTerminalSymbol;
			}
		}

		/// <summary>
		/// Gets the parenting wires
		/// </summary>
		public IEnumerable<OccNWireBase> Wires
		{
			get
			{
				return this.Parents.OfType<OccNWireBase>();
			}
		}

		/// <summary>
		/// Gets or sets the flag whether the occurrence is selectable
		/// </summary>
		public override bool Selectable
		{
			get
			{
				return base.Selectable;
			}
			set
			{
				base.Selectable = value;
			}
		}
        #endregion



		#region IOcc

		/// <summary>
		/// Creates the graphics for the data
		/// </summary>
		/// <param name="parentRndr">The parent renderable</param>
		/// <param name="zorderMan">The Z  order manager</param>
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			//We want to keep current state, or Renderable.Visible might be
			//incorrectly inited later in AssignLayer method.
			bool originalVisibility = _visible;
			
			var valignOffset = 0f;
			if (_valignOffset != null)
				valignOffset = (float)_valignOffset.NumVal;

			// The obesity of the master wire is passed to the graphics; with no master wire it
			// stays 0.
			var wireObesity = 0f;
			var wire = this.Nailboard.GetMasterOccsFirstIs<OccNWireBase>(this) as OccNWireBase;
			if (wire != null)
				wireObesity = wire.Obesity;

			//Renderable
			var rndr = new R2DWireNode(_initCenter, _initFanCenter,_initShowNote, _initShowInner, _initNoteText, _initInnerText, 
				_initAlignText, _initNoteFont, (float)_organizer.Project.Settings.PinSize.NumVal, true, _initVAlign, valignOffset, wireObesity);

			rndr.Visible = _visible;

			parentRndr.Add(rndr);
			AddRenderable(rndr);
			AssignLayer(zorderMan);

			//Restore the original flag, and set the same value in the added renderable.
			_visible &= originalVisibility;
			rndr.Visible = _visible;
		}

		/// <summary>
		/// Updates me by other occurrence object
		/// </summary>
		/// <param name="occ">The occurrence</param>
		/// <param name="data">The additional data</param>
        public override void UpdateMeByOcc(OccBaseNailWorkBunch occ, UpdateMeByOccData data)
		{
			var node = occ as OccNWireNode;
			if (node != null)
			{
				Default = node.Default;
				ShowNote = node.ShowNote;
				ShowInnerNote = node.ShowInnerNote;
				NoteFont = node.NoteFont;
				AlignText = node.AlignText;
				Size = node.Size;
				NoteRatio = node.NoteRatio;
				InnerNoteRatio = node.InnerNoteRatio;
				VAlign = node.VAlign;

				if (node.VAlignOffset != null)
					VAlignOffset = node.VAlignOffset.Clone();

				ShowInnerNote = node.ShowInnerNote;
			}

			OccNWireNode occWNode;
			// When the source is not a wire node, the matching node is looked up by WireNodeCode,
			// so two nodes with equal codes resolve to the same entry.
			node = node != null ? node :
				(data.WireNodes.TryGetValue(WireNodeCode(), out occWNode) ? occWNode : null);

			//Only wires are links, update only if we found the wirenode
			if (node != null && node.Pin != null)
			{
				// The terminal state is copied from the source node: hidden there means removed
				// here, visible there turns the terminal on for this node's pin.
				if (!node.WireTerminalVisible)
				{
					this.HideWireTerminalSymbol();
				}
				else if (Pin != null)
				{
					// This uses this node's Pin, not the source's; nothing is set if this node has
					// no master pin even though the source has one.
					Pin.ShowWireTerminal = true;
				}
			}

			base.UpdateMeByOcc(occ, data);
		}

		/// <summary>
		/// Resets the rotation
		/// </summary>
		/// <param name="centerAnchor">The objects are being rotated around this point</param>
		public override void ResetBeforeRotating(Point3 centerAnchor)
		{
			ResetBeforeMoving(centerAnchor);
		}

		/// <summary>
		/// Rotates the objects around a point
		/// </summary>
		/// <param name="centerAnchor">The objects are being rotated around this point</param>
		/// <param name="angle">The angle to rotate by</param>
		public override void RotateByAnchor(Point3 centerAnchor, float angle)
		{
			MoveByAnchor(centerAnchor, angle);
		}

		/// <summary>
		/// Resets the shrink
		/// </summary>
		/// <param name="centerAnchor">The objects are being shrinked around this point</param>
		public override void ResetBeforeShrinking(Point3 centerAnchor)
		{
			ResetBeforeMoving(centerAnchor);
		}

		/// <summary>
		/// Shrinks the occurrence by the anchor - which basically means moving the position
		/// according to the specified value
		/// </summary>
		/// <param name="centerAnchor">The object is being shrinked  by this point</param>
		public override void ShrinkByAnchor(Point3 centerAnchor)
		{
			MoveByAnchor(centerAnchor, 0);
		}

		/// <summary>
		/// Resets the operation
		/// </summary>
		private void ResetBeforeMoving(Point3 centerAnchor)
		{
            R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
				// The polar position of the center relative to the anchor is stored, and
				// MoveByAnchor rebuilds the center from it. A Reset call must come first;
				// otherwise stale values are used.
				_imoveAngle = Math2D.GetAngleFromXAxis(centerAnchor, rndr.Center);
				_imoveDistance = (rndr.Center - centerAnchor).ToVector3().Length;
			}
		}

		/// <summary>
		/// Moves the node
		/// </summary>
		/// <param name="centerAnchor">The objects are being rotated around this point</param>
		/// <param name="angle">The angle to rotate by</param>
		private void MoveByAnchor(Point3 centerAnchor, float angle)
		{
			R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
			if (rndr != null)
				rndr.Center = Math2D.GetRelativePoint(centerAnchor, _imoveDistance, _imoveAngle + angle);
		}


		/// <summary>
		/// Scales around a point
		/// </summary>
		/// <param name="center">The center</param>
		/// <param name="scale">The scale</param>
		public override void ScaleAroundCenter(Point3 center, float scale)
		{
			base.ScaleAroundCenter(center, scale);
		}

        #endregion

		#region IStyleableOccurrence

		/// <summary>
		/// Applies the display configuration
		/// </summary>
		/// <param name="style">The display configuration</param>
		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			base.ApplyDisplayConfiguration(style);

			var nstyle = style.AsNailboardDisplayConfiguration;
            // Default nodes take fan point styling unless their fan control point opts out;
            // customised nodes take fan-out pin styling, including pattern, color and size.
            if (this.Default)
            {
                var fop = this.GetFanPoint() as OccNFanControlPoint;
                if (fop == null || !fop.AvoidApplyDisplayConfiguration)
                {
                    this.NoteFont = nstyle.FanPoint.Font.ChangeSize(nstyle.FanPoint.Font.Size);
                    this.AlignText = nstyle.FanPoint.AlignText;
                    this.ShowInnerNote = nstyle.FanPoint.InnerPinNotes;
                    this.ShowNote = nstyle.FanPoint.PinNotes;
                    this.VAlign = nstyle.FanPoint.VAlign;
                    this.VAlignOffset = nstyle.FanPoint.VAlignOffset;
                }
            }
            else
            {
                this.NoteFont = nstyle.FanOutPin.NoteFont.ChangeSize(nstyle.FanOutPin.NoteFont.Size);
                this.AlignText = nstyle.FanOutPin.NoteAlignText;
                this.ShowInnerNote = nstyle.FanOutPin.InnerPinNotes;
                this.ShowNote = nstyle.FanOutPin.PinNotes;
                this.LinePattern = nstyle.FanOutPin.Pattern;
                this.Color = nstyle.FanOutPin.Color;
                this.Size = (float)nstyle.FanOutPin.Size.NumVal;
                this.VAlign = nstyle.FanOutPin.VAlign;
                this.VAlignOffset = nstyle.FanOutPin.VAlignOffset;
            }

			// The wire terminal flag is applied whatever the Default branch above chose; this
			// throws if the node has no master pin.
			if (nstyle.FanOutPin.ShowWireTerminal)
			{
				Pin.ShowWireTerminal = true;
			}
			else
			{
				Pin.ShowWireTerminal = false;
			}
		}
		#endregion

		#region volatile private methods

		/// <summary>
		/// Gets the data for signal modify
		/// </summary>
		/// <param name="init">inits the data</param>
		/// <param name="data">Additional data passed by the calling renderable</param>
		/// <returns>The node graphic</returns>
		public override object GetModifySignalData(bool init, object data)
		{
            Dictionary<string, ChangedItem> changedValues = new Dictionary<string, ChangedItem>();

			if (init)
			{
				Init();
			}

			R2DWireNode node = GetRenderable() as R2DWireNode;
			if (node != null)
			{
				// A change item is produced only when both the previous and the current value are
				// valid; the first call after Init only records the baseline values.
				if (_lastPos.IsValid())
				{
					if (node.Translation.IsValid())
					{
						changedValues["Translate"] = new ChangedItem(this, "Translation", _lastPos, node.Translation, false);							
					}
				}

				if (_lastRot.IsValid())
				{
					if (node.Rotation.IsValid())
					{
						changedValues["Rotate"] = new ChangedItem(this, "Rotation", _lastRot, node.Rotation, false);
					}
				}

				if (_lastScal.IsValid())
				{
					if (node.Scale.IsValid())
					{
						changedValues["Scale"] = new ChangedItem(this, "Scale", _lastScal, node.Scale, false);
					}
				}

				// Baselines are updated after comparing, so each call reports the change since the
				// previous call.
				_lastPos = node.Translation;
				_lastRot = node.Rotation;
				_lastScal = node.Scale;

				// Origin is always reported, with no old value, whenever the renderable exists.
				changedValues["Origin"] = new ChangedItem(this, "Origin", null, node.Origin, false);
			}

			return changedValues;
		}


		/// <summary>
		/// Inits the serialized objects when deserializing
		/// </summary>
		private void Init()
		{
			// Invalid vectors mark that no baseline has been recorded; GetModifySignalData relies
			// on this to skip the first comparison.
			_lastPos = Vector3.Invalid;
			_lastRot = Vector3.Invalid;
			_lastScal = Vector3.Invalid;
		}

		/// <summary>
		/// Propagates (inits) fan properties
		/// </summary>
		/// <param name="fanCenter">The fan center</param>
		/// <param name="showNote">Whether the note is shown or not</param>
		/// <param name="showInner">Whether the inner note is shown or not</param>
		/// <param name="noteFont">The note font</param>
		/// <param name="alignText">Whether the notes are aligned or not</param>
		public void PropagateFanProps(Point3 fanCenter, bool showNote, bool showInner,FlexFont noteFont, bool alignText)
		{
			R2DWireNode rndr = this.GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
				// This overload always resets vertical alignment to Top with a zero offset,
				// whether or not a renderable exists yet.
				rndr.PropageteFanProps(fanCenter, showNote, showInner, noteFont, alignText, VAlignEnum.Top, 0);
			}
			else			
			{
				_initFanCenter = fanCenter;
				_initShowNote = showNote;
				_initShowInner = showInner;
				_initNoteFont = noteFont;
				_initAlignText = alignText;
			    _initVAlign = VAlignEnum.Top;
				// Without a renderable the stored offset is replaced by a fresh zero in the
				// default length unit, matching the Top reset above.
				_valignOffset = new ValueHolderLight(0f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			}
		}

		/// <summary>
		/// Propagates (inits) fan properties
		/// </summary>
		/// <param name="fanCenter">The fan center</param>
		/// <param name="showNote">Whether the note is shown or not</param>
		/// <param name="showInner">Whether the inner note is shown or not</param>
		/// <param name="noteFont">The note font</param>
		/// <param name="alignText">Whether the notes are aligned or not</param>
		/// <param name="vAlign">The vertical alignment</param>
		/// <param name="vAlignOffset">The vertical alignment offset</param>
        public void PropagateFanProps(Point3 fanCenter, bool showNote, bool showInner, FlexFont noteFont, bool alignText, 
            VAlignEnum vAlign, ValueHolder vAlignOffset)
		{
			R2DWireNode rndr = GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
				float offset = 0f;
				// The given offset is applied and stored only for nodes on default settings;
				// otherwise the renderable receives an offset of 0 and _valignOffset is left
				// unchanged.
				if (Default)
				{
					if (vAlignOffset != null)
						offset = (float)vAlignOffset.NumVal;

					// The reference is stored as given, not cloned, so later changes to the
					// caller's holder show through; null is stored as null.
					_valignOffset = vAlignOffset;
				}

				rndr.PropageteFanProps(fanCenter, showNote, showInner, noteFont, alignText, vAlign, offset);
			}
			else
			{
				_initFanCenter = fanCenter;
				_initShowNote = showNote;
				_initShowInner = showInner;
				_initNoteFont = noteFont;
				_initAlignText = alignText;
				_initVAlign = vAlign;
				_valignOffset = vAlignOffset;
			}
		}
		
		/// <summary>
		/// Propagates pin positions if the corresponding properties are not set on -1
		/// </summary>
		/// <param name="center">New graphical center value</param>
		/// <param name="noteRatio">Note ratio</param>
        /// <param name="innerNoteRatio">Inner note ratio</param>
        public void PropagatePinPositions(Point3 center, float noteRatio, float innerNoteRatio)
		{
			R2DWireNode rndr = GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
                rndr.PropagatePinPositions(center, noteRatio, innerNoteRatio);
			}
			else
			{
				_initCenter = center;
			}
		}

		/// <summary>
		/// Gets the node code
		/// </summary>
		/// <returns>The code of the node</returns>
		public string WireNodeCode()
		{ 
			string asm = Pin?.GetOccConnector()?.Assembly?.Name??string.Empty;
			// Example: assembly "A", connector "X1", pin "3", wire "W5" gives "A.X1.3 x W5"; with
			// no assembly the leading "A." is left out.
			return asm + (asm.Length > 0 ? "." : "") + 
				Pin?.ConnectorName + "." + Pin?.Name + " x " + Wires?.FirstOrDefault()?.Name;
		}

		/// <summary>
		/// Sets the inner and note text during generation
		/// </summary>
		/// <param name="noteType">The note type</param>
		/// <param name="innerNoteType">The inner note type</param>
		/// <param name="innerNotePrefix">The inner note prefix</param>
		/// <param name="length">The additional length</param>
		/// <param name="showUnits">Controlls whether the units are shown or not</param>
		/// <param name="wireName">The wire name occ</param>
		public void SetNoteInnerText(FanOutPinNote noteType, FanOutInnerPinNote innerNoteType, string innerNotePrefix,
                            float length, bool showUnits, string wireName)
		{
			OccNPin occPin = GetOccPin();
			if (occPin != null)
			{
                string lenStr = GetRoundedLengthStr(length, showUnits);
                
				// A null or empty prefix adds nothing; otherwise one space separates the prefix
				// from the value.
				string prefixStr = !innerNotePrefix.IsNullOrEmpty() ? innerNotePrefix + " " : "";
				// Unlisted note types leave NoteText unchanged, and unlisted inner note types
				// below leave InnerText unchanged.
				switch (noteType)
				{
					case FanOutPinNote.fopPin:
						NoteText = occPin.PinName;
						break;
					case FanOutPinNote.fopConn:
						NoteText = occPin.ConnectorName;
						break;
					case FanOutPinNote.fopPinConn:
						NoteText = occPin.PinName + " (" + occPin.ConnectorName + ")";
						break;
					case FanOutPinNote.fopPinLength:
						NoteText = occPin.PinName + " (" + lenStr + ")";
						break;
					case FanOutPinNote.fopConnLength:
						NoteText = occPin.ConnectorName + " (" + lenStr + ")";
						break;
					case FanOutPinNote.fopWireName:
						NoteText = wireName;
						break;
				}

                // A user translation of the coating material overrides the standard localized enum
                // name when one exists.
                string coatingMaterial = LRS.Instance.GetEnum("PropGrid", _coatingMaterial);
                if (UserTranslation.Instance.ContainsString("PropGrid", LRS.Instance.GetEnumLRSKey(_coatingMaterial)))
                {
                    coatingMaterial = UserTranslation.Instance["PropGrid", LRS.Instance.GetEnumLRSKey(_coatingMaterial)];
                }

				switch (innerNoteType)
				{
					case FanOutInnerPinNote.Length:
						InnerText = prefixStr + lenStr;
						break;
                    case FanOutInnerPinNote.StrippingLength:
                        InnerText = prefixStr + GetRoundedLengthStr((float)_strippingLength.NumVal, showUnits);
						break;
                    case FanOutInnerPinNote.CoatingLength:
                        InnerText = prefixStr + GetRoundedLengthStr((float)_coatingLength.NumVal, showUnits);
						break;
                    case FanOutInnerPinNote.CoatingLengthWithMaterial:
                        InnerText = prefixStr + GetRoundedLengthStr((float)_coatingLength.NumVal, showUnits) + " (" + coatingMaterial + ")";
						break;
					case FanOutInnerPinNote.WireName:
						InnerText = prefixStr + wireName;
						break;
				}
			}
		}

		/// <summary>
		/// Gets flag whether we should avoid applying a display configuration on the occurrance during the (re)connect action
		/// </summary>
		public override bool AvoidApplyDisplayConfiguration
		{
			get
			{
				// This is read from the master pin, not from the base value the setter writes, and
				// it throws if no pin is attached.
				return this.GetOccPin().AvoidApplyDisplayConfiguration;
			}
			set
			{
				base.AvoidApplyDisplayConfiguration = value;
			}
		}

		/// <summary>
		/// Gets the occurrence object of the pin
		/// </summary>
		/// <returns>The occurrence of pin</returns>
		public OccNPin GetOccPin()
		{
			OccNPin pin = this.Nailboard.GetMasterOccsFirstIs<OccNPin>(this) as OccNPin;
			if (pin != null)
				return pin;

			return null;
		}

		/// <summary>
		/// Gets the parent pin ID
		/// </summary>
		/// <returns>The pin ID</returns>
		public String GetPinId()
		{
            var pin = this.Nailboard.GetMasterOccsFirstIs<OccNPin>(this) as OccNPin;
			if (pin != null)
				return pin.ID;

			return null;
		}
		
		/// <summary>
        /// Gets the fan point object that owns this occurrence
		/// </summary>
		/// <returns>Fan point object</returns>
		public IFanPoint GetFanPoint()
		{
			var wire = this.Nailboard.GetMasterOccsFirstIs<OccNWireBase>(this) as OccNWireBase;
			if (wire != null)
			{
                var fanpts = this.Nailboard.GetSlavedOccsIs<IFanPoint,IFanPoint>(wire);
				foreach (var fanPt in fanpts)
				{
					// The first fan point of the master wire whose fan support holds this node's
					// ID wins; later matches are ignored.
					if (fanPt.FanSupp.ContainsPinItem(_ID))
						return fanPt;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets flag whether the node is assigned to fan out - so there is no, or manual fanout
		/// </summary>
		/// <returns>true when the node is assigned to fan out</returns>
		public bool IsFanOut()
		{
			var fanPoint = this.GetFanPoint();
			// A node with no fan point counts as fan-out, so it can be shown and styled as a
			// fan-out pin.
			return fanPoint == null || !fanPoint.FanSupp.FanInMode;
		}
		#endregion

		#region wire terminal
		/// <summary>
		/// Shows a wire terminal symbol
		/// </summary>
		/// <param name="wireTerminal">The wire terminal symbol</param>
		protected void SetWireTerminalSymbol(R2DWireTerminal wireTerminal)
		{
            R2DWireNode rndr = GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
				var fanc = this.FanCenter;
				var cntr = this.Center;

				// Terminal placement uses both centers only when both are valid; otherwise the
				// renderable places the symbol by its own rules.
				if (fanc.IsValid() && cntr.IsValid())
				{
					rndr.SetWireTerminalSymbol(wireTerminal, fanc, cntr);
				}
				else
				{
					rndr.SetWireTerminalSymbol(wireTerminal);
				}
			}
		}

		/// <summary>
		/// Hides the wire terminal symbol
		/// </summary>
		public void HideWireTerminalSymbol()
		{
            R2DWireNode rndr = GetRenderable() as R2DWireNode;
			if (rndr != null)
			{
				rndr.RemoveWireTerminalSymbol();
				// The tree view entry of the terminal is reloaded so it reflects the removed
				// symbol.
				WireTerminal?.ReloadInTreeView(true);
			}
		}
		
		/// <summary>
		/// Shows the terminal symbol. This method assumes that all three objects are correctly set
		///	<remarks>
		/// as for now - we cannot say whether the occurrences are set correctly as we are
		/// loading the nailboard occurrences before bundlemarks during normal load, but in reconnect
		/// we are updating nailboard by new content, so we cannot use this only for now
		/// </remarks>
		/// </summary>
		public void ShowTerminalSymbol()
		{
            // The symbol is shown only when a fan support exists and is not in fan-in mode; with
            // no fan point, FanSupport is null, the comparison with false fails and nothing is
            // shown.
            if (this.FanSupport?.FanInMode == false && this.Pin.ShowWireTerminal)
			{
				R2DWireTerminal symbol = LoadWireTerminalSymbol();
				SetWireTerminalSymbol(symbol);
				WireTerminal?.ReloadInTreeView(true);
			}
		}

		/// <summary>
		/// Loads terminal symbol from the library
		/// </summary>
		/// <returns>The renderable terminal symbol</returns>
		private R2DWireTerminal LoadWireTerminalSymbol()
		{
            var terminal = this.WireTerminal;
			if (terminal != null)
			{
				R2DWireTerminal graph = terminal.GetLibraryGraphics();
				if (graph != null)
				{
					// Connection points, dimension points and symbol pins are stripped from the
					// library graphics, so only the drawn shape of the terminal is placed on the
					// node.
					var all = graph.ChildrenFlat().Where((IRenderable child) =>
					{
						return child is R2DConnectPoint ||
										( child is R2DDimensionPoint) ||
										( child is R2DSymbolPin);
					}).ToList();

					// Children are removed from the graphics and disposed back to front; ToList
					// above takes a snapshot first, so removal does not change the sequence being
					// walked.
					for (int i = all.Count - 1; i >= 0; i--)
					{
						graph.Remove(all[i]);
						all[i].Dispose();
					}

					return graph;
				}
			}

            // With no terminal or no library graphics, an empty terminal renderable is returned,
            // so callers never get null.
            return new R2DWireTerminal();
		}
		#endregion

		#region ISign_2D
		/// <summary>
		/// Notifies that the changes in positioning has been already made and are applied to the graphics
		/// </summary>
		public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
		{

		}

		/// <summary>
		/// Function defines the responsibility for the changing the property Visibility
		/// </summary>
		/// <param name="parent"></param>
		public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			// Only visibility changes from the pin are followed, and they still go through the
			// fan-out rule in Visible.
			if (parent is OccNPin)
				Visible = newValue;
		}

		/// <summary>
		/// Function defines the responsibility for the changing the property VisibilityByUser
		/// </summary>
		/// <param name="parent"></param>
		public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
		{
			if (parent is OccNPin)
				VisibleByUser = newValue;
		}
		#endregion

	}
}
