using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using static QUADATO.Harness.MathLib.Utils.Math2D;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Base class for nailboard symbols representing nailboard entities, i.e. nailboard symbols, nailboard label symbols and cable tie symbols.
	/// </summary>
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable" })]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Pins2DVisible", "WireSymbolsVisible" }, IgnoreOnlyInClassApiNames = new string[] { "BaseNbSymbol", "BaseCdSymbol", "OccNbLabelSymbol", "OccCdLabelSymbol", "OccNbCableTieSymbol", "OccCdCableTieSymbol", "OccNbSymbol", "OccCdSymbol" })]
	public abstract class OccNEntitySymbol : OccBaseNailWorkSymbol
	{
		#region Persistency

		/// <summary>
		/// Pins visibility flag.
		/// </summary>
		[Serialized("phvis1")]
		protected bool _pins2DVisible = false;

		/// <summary>
		/// Wire symbols visibility flag.
		/// </summary>
		[Serialized("wsvis1")]
		protected bool _wireSymbolsVisible = true;

		/// <summary>
		/// Pin wire symbol placing info. This flag is possible to set from command and from wire symbol presence in display configuration.
		/// </summary>
		[Serialized("pws0")]
		protected bool _placeWireSymbol = true;

		/// <summary>
		/// Wire symbol library ID.
		/// </summary>
		protected GUIDVer _wireSymbolId;

		#endregion

		#region Cache

		/// <summary>
		/// Wire connection map of library pins and wires connected to it.
		/// </summary>
		protected Dictionary<IDrawingPin, List<IDrawingWireOccurrence>> _pinConnectionInfo = null;

		/// <summary>
		/// Library pins and wires connected with the created wire symbol renderables.
		/// </summary>
		protected Dictionary<R2DSymbolPin, Dictionary<IDrawingWireOccurrence, R2DWireSymbolRoot>> _wireSymbolTopRenderables = null;

		/// <summary>
		/// If true, assertations are not stopping execution with red barrier.
		/// </summary>
		protected bool _skipAsserts = false;
		#endregion

        #region API

		/// <summary>
		/// Gets or sets pins visibility state.
		/// </summary>
		/// <exception cref="System.NullReferenceException"/>
		[ApiProperty(ApiName = "Pins2DVisible", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Pins2DVisible/*")]
		[Editable(Name = "pgn2DPinVisible", Description = "pgd2DPinVisible", Category = "pgcAdvanced")]
		public bool Pins2DVisible
		{
			get { return _pins2DVisible; }
			set
			{
				_pins2DVisible = value;
				SetPins2DVisibility(value);
			}
		}
		
		/// <summary>
		/// Gets or sets wire symbols visibility state.
		/// </summary>
		/// <exception cref="System.NullReferenceException"/>
		[ApiProperty(ApiName = "WireSymbol", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Ui, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/WireSymbol/*")]
		[Editable(Name = "pgnWireSymbol", Description = "pgdWireSymbol", Category = "pgcAdvanced")]
		public bool WireSymbolsVisible
		{
			get { return _wireSymbolsVisible; }
			set
			{
				// Showing or hiding wire symbols also sets the placing flag. The ID is reloaded
				// from the current display configuration, when it has one, before the graphics
				// are rebuilt.
				_placeWireSymbol = _wireSymbolsVisible = value;
				var wireSymbolGuidVer = this.Drawing?.CurrentDisplayConfiguration?.WireSymbol?.WireSymbolGuidVer;
				if (wireSymbolGuidVer != null)
				{
					_wireSymbolId = (GUIDVer)wireSymbolGuidVer;
				}
				// The previous assert setting is saved and restored, so a nested change keeps the
				// outer caller's setting. Asserts are skipped while the graphics are rebuilt.
				var _preventAssert = _skipAsserts;
				_skipAsserts = true;
				SetGraphics();
				EvaluateUVP();
				AsDecorable.OnShapePositionChanged();
				_skipAsserts = _preventAssert;
			}
		}
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
				// Hiding the symbol also turns off wire symbol placing. The rebuild then removes
				// the old copies and creates none.
				_placeWireSymbol = value;
				var wireSymbolGuidVer = this.Drawing?.CurrentDisplayConfiguration?.WireSymbol?.WireSymbolGuidVer;
				if (wireSymbolGuidVer != null)
				{
					_wireSymbolId = (GUIDVer)wireSymbolGuidVer;
				}
				var _preventAssert = _skipAsserts;
				_skipAsserts = true;
				SetGraphics();
				EvaluateUVP();
				AsDecorable.OnShapePositionChanged();
				_skipAsserts = _preventAssert;
			}
		}
		#endregion
		#region C'tor

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <exception cref="System.NullReferenceException"/>
		public OccNEntitySymbol()
			: base()
		{ }

		public OccNEntitySymbol(Flex2DDrawing drawing, string uidW, string nameW)
			: base(drawing, uidW, nameW)
		{ }

		#endregion

		#region Visibility

		/// <summary>
		/// Sets visibility of the renderable, pins follow their own visibility flag and wire symbols are skipped.
		/// </summary>
		/// <param name="rndr"></param>
		/// <param name="visible"></param>
		/// <exception cref="System.NullReferenceException"/>
		protected override void SetRndrsVisibility(IRenderable rndr, bool visible)
		{
			#region Visibility switch

			// Pins are shown only when both their own flag and the requested visibility are set.
			var isPin2D = _pins2DVisible && visible;
			if (rndr is R2DSymbolPin)
			{
				base.SetRndrsVisibility(rndr, isPin2D);
				return;
			}
			// Wire symbol copies are left untouched here. Their presence is governed by
			// SetGraphics, which disposes and recreates them.
			if (rndr is R2DWireSymbolRoot)
			{
				return;
			}
			base.SetRndrsVisibility(rndr, visible);
			return;

			#endregion
		}
		#endregion

		#region From ADrawingOccurrenceObsolete

		public abstract IEnumerable<IDrawingPin> GetConnectedPins();

		#endregion

		#region Style

		protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
		{
			var ds = style;
			// Any missing wire symbol setting, or a symbol with no 2D pins, turns wire symbols off
			// and permanently suppresses asserts for this object.
			if (ds == null
				|| ds.WireSymbol == null
				|| ds.WireSymbol.WireSymbolGuidVer == null 
				|| ds.WireSymbol.WireSymbolGuidVer.IsEmpty()
				|| ds.WireSymbol.Place == false 
				|| GetPins2D().Any() == false)
			{
				base.ApplyDisplayConfiguration(style);
				_skipAsserts = true;
				_wireSymbolsVisible = _placeWireSymbol = false;
				return;
			}

			_wireSymbolsVisible = _placeWireSymbol = ds.WireSymbol.Place;
			_wireSymbolId = (GUIDVer)ds.WireSymbol.WireSymbolGuidVer;
			base.ApplyDisplayConfiguration(style);
		}
		#endregion

		#region Layout logic

		protected override void SetGraphics()
		{
			base.SetGraphics();

			#region Wire symbols removal from renderable

			//Disposing the previous graphics of wire symbols (the graphics could have changed).
			var previousWireSymbols = GetRenderable()?.
				Children?.
				OfType<R2DWireSymbolRoot>().
				EmptyIfNull().
				ToList();

			//Without renderable or its children there is nothing to do.
			if (previousWireSymbols == null)
			{
				return;
			}

			previousWireSymbols.ForEach(r => r.Dispose());
			_wireSymbolTopRenderables?.Clear();

			#endregion

			#region Wire symbols placing checks

			//Do we want to place wire symbol for wires?
			if (!_placeWireSymbol)
			{//If not, abort.
				return;
			}

			//If we want to place wire symbols, keep doing.

			//Are the wire symbols visible?
			if (!_wireSymbolsVisible)
			{//If not, abort. Will be done next time, when we will set them visible.
				return;
			}
			//If they are visible, keep doing.

			//Is the symbol visible? Only then we will draw the wire symbols (for optimization purposes).
			if (_visible == false)
			{//If it is not, abort.
				return;
			}

			//If they are visible, keep doing.

			#region If invalid, load new ID form display configuration style to be used when updating after an object input configuration has been changed

			//If wire symbol ID invalid
			if (!_wireSymbolId.isValid()
				//We have a valid style
				&& this.Drawing != null
				&& this.Drawing.CurrentDisplayConfiguration != null
				&& this.Drawing.CurrentDisplayConfiguration.WireSymbol != null
				//And wire symbol ID from style is valid
				&& (this.Drawing.CurrentDisplayConfiguration.WireSymbol.WireSymbolGuidVer != null)
				)
			{//Update current ID from valid style.
				_wireSymbolId = (GUIDVer)this.Drawing.CurrentDisplayConfiguration.WireSymbol.WireSymbolGuidVer;
			}

			#endregion

			//Is the ID valid?
			if (!_wireSymbolId.isValid())
			{//If not, abort.
				return;
			}
			//WireSymbol is valid. Going to create corresponding renderables.

			InitializeInternalInformations();

			#endregion
		}

		/// <summary>
		/// Function updates placement of N-symbol part secondary graphics including pins, wires and their symbols.
		/// </summary>
		/// <param name="context"></param>
		/// <exception cref="System.NullReferenceException"/>
		public override void EvaluateUVP(object context = null)
		{
			#region Wire symbols repositioning

			//Is the tracker not initialized?
			if (_pinConnectionInfo == null
				|| _wireSymbolTopRenderables == null)
			{//Try initialize and if not abort.
				InitializeInternalInformations();

				// Initialization can fail because the library entity, its 2D view, connected pins
				// or a matching library pin is missing. In that case only the base evaluation
				// runs.
				if (_pinConnectionInfo == null
					|| _wireSymbolTopRenderables == null)
				{
					_wireSymbolId.isEmpty();
					base.EvaluateUVP(context);
					return;
				}
			}

			// A null wire or null container in any pin ends the whole pass. In that case
			// base.EvaluateUVP is not reached.
			foreach (var pinWires in _wireSymbolTopRenderables)
			{//Go through library pins.
				foreach (var pin2DWireRenderable in pinWires.Value)
				{//Go through wires assigned to the pin.

					//Get renderable representing wire symbol and wire occurrence representing the wire for uvp evaluation.
					var wire = pin2DWireRenderable.Key;
					var r2DWire = (BaseTransform2DVHSyncRenderable)pin2DWireRenderable.Value;

					//If the wire occurrence or render container is invalid, abort.
					if (r2DWire == null
						|| wire == null)
					{
						return;
					}

					// Only children whose type carries a UVC class attribute are evaluated, each
					// against the wire this copy belongs to.
					r2DWire.ChildrenFlat().OfType<IUvcManaged>().
						Where(t => UvcClassAttribute.GetUvcClassAttribute(t.GetType()) != null).
						ForEach(r => r.UvcManager.EvaluateUvp(r, wire));
				}
			}

			#endregion

			base.EvaluateUVP(context);
		}

		protected override void SetLayout()
		{
			if (_pinConnectionInfo == null
				|| _wireSymbolTopRenderables == null)
			{
				InitializeInternalInformations();

				if(_pinConnectionInfo == null
					|| _wireSymbolTopRenderables == null)
				{
					_wireSymbolId.isEmpty();
					base.SetLayout();
					return;
				}
			}
			
			#region Wire symbols transformation

			//Go through library pins with existing wire symbol renderables.
			foreach (var pinWires in _wireSymbolTopRenderables)
			{
				//Get library pin.
				var _libPin2D = pinWires.Key;
				var wireCnt = 0;

				foreach (var pin2DWireRenderable in pinWires.Value)
				{
					var wire = pin2DWireRenderable.Key;
					var r2DWire = pin2DWireRenderable.Value;

					if(r2DWire == null)
					{
						break;
					}

					if (wire == null)
					{
						break;
					}

					//Try prioritize symbol over pin.
					if (ParentOrganizer.CurrentView is IGraphicsControl2D graphicsControl && graphicsControl.ZOrderMng != null)
					{
						// The copy is drawn above the pin it decorates. This only happens when the
						// current view is a 2D graphics control with a Z-order manager.
						graphicsControl.ZOrderMng.SetRenderPriorityHigherThenReference(r2DWire, _libPin2D);
					}

					//Get values from symbol root container.
					var center = r2DWire.BoundingBoxLocal.Center;

					//Calculate scaling for symbol set.
					float extent;
					IArray array;
					// Circular pins lay the copies out on a circle sized by the copy's bounding
					// sphere diameter. Other shapes use a rectangular array sized by the larger
					// side of the bounding box. Both are rescaled to fit the pin size, for example
					// a pin of size 2 holding four copies.
					if (_libPin2D.Shape == Pin2DShape.Round)
					{
						extent = 2 * r2DWire.BoundingSphereLocal.radius;
						array = new MathLib.Utils.Math2D.CircularArray(pinWires.Value.Count, extent, Point3.Zero);
						array.RescaleVerticesToFitGivenExtent((float)_libPin2D.Size.NumVal);
					}
					else
					{
						extent = r2DWire.BoundingBoxLocal.Width > r2DWire.BoundingBoxLocal.Height ? r2DWire.BoundingBoxLocal.Width : r2DWire.BoundingBoxLocal.Height;
						array = new MathLib.Utils.Math2D.RectangularArray(pinWires.Value.Count, extent, Point3.Zero);
						array.RescaleVerticesToFitGivenExtent((float)_libPin2D.Size.NumVal * Vector3.Ones);
					}

					//Process every wire symbol.
					//Calculate globalMatrix as LibraryPin2DRenderable's globalMatrix with changed scale and translation.
					var globalMatrix =
						Matrix4.FromTranslation(_libPin2D.Origin.ToVector3()) *
						Matrix4.FromRotation((float)_libPin2D.Rotation_VH.NumVal * Vector3.UnitZ) *
						Matrix4.FromScale((float)_libPin2D.Scale_VH.NumVal * Vector3.Ones);

					// An inconsistent array or a near-zero scale stops the remaining copies of
					// this pin. Those copies keep their previous transform, and the other pins are
					// still processed.
					if (!array.Consistent)
					{
						break;
					}

					// The 1e-5 tolerance keeps a vanishing scale factor from collapsing the copy
					// to a point.
					if (RealExtension.IsCloseToZero(array.DesiredScale, 1e-5f))
					{
						break;
					}
					// Each copy is moved so its local bounding-box center sits at the origin,
					// scaled by the array's common factor, shifted to its own array vertex, then
					// placed with the pin's translation, rotation and scale. wireCnt picks the
					// vertex, so the n-th wire on a pin takes the n-th slot.
					r2DWire.TransformBy(
						globalMatrix *
						Matrix4.FromTranslation(array.ScaledVertices[wireCnt++].ToVector3()) *
						Matrix4.FromScale(array.DesiredScale * Vector3.Ones) *
						Matrix4.FromTranslation(-center.ToVector3()));
				}
			}

			#endregion

			base.SetLayout();
		}
		#endregion

		#region Pin-wire info

		/// <summary>
		/// Gets all 2D symbol pins of the symbol renderable.
		/// </summary>
		/// <returns></returns>
		protected IEnumerable<R2DSymbolPin> GetPins2D()
		{
			var root = GetRenderable();
			if (root == null || root.Children == null)
			{
				// An empty list is returned rather than null, so callers can use Any() directly.
				return new List<R2DSymbolPin>();
			}

			return root.ChildrenFlat().OfType<R2DSymbolPin>();
		}
		/// <summary>
		/// Initializes pin-wire info.
		/// </summary>
		protected bool InitializePinConnectionInfo()
		{
			// The map is rebuilt on every call. It is set back to null when no pin reports wires,
			// so callers can tell "not initialized" apart from a filled map.
			_pinConnectionInfo = new Dictionary<IDrawingPin, List<IDrawingWireOccurrence>>();

			//Get pins connected to the object.
			var connectedPins = GetConnectedPins().EmptyIfNull().ToList();

			//If not, skip.
			if (connectedPins.Count == 0)
			{
				return false;
			}

			//Go through assembly members with drawing symbols.
			foreach (var pin in connectedPins.WhereNot(pin => pin.GetConnectedWires() == null))
			{
				//Get wires connected with the pin.
				var wires = pin.GetConnectedWires().ToList();

				// Two entries for the same pin would overwrite each other here. The assert only
				// reports the duplicate and does not stop the code.
				RedPillMod.Assert(!_pinConnectionInfo.ContainsKey(pin), "dev.reviewer", "Key duplicity warning: Using pin as key again during initializing pin connection info.", false, true, false);
				//Map pin and wires connected to it into the service array.
				_pinConnectionInfo[pin] = wires;
			}

			if (_pinConnectionInfo.Count == 0)
			{
				_pinConnectionInfo = null;
				return false;
			}

			return true;
		}
		#endregion

		#region Wire symbol creation

		protected bool InitializeInternalInformations()
		{
			var ent = LibraryPool.GetEntity(_wireSymbolId) as Core.LibEntities.WireSymbol2D;

			if (ent == null)
			{
				return false;
			}

			// When no storage reader exists the handle is -1. Every return path after opening
			// closes the handle.
			var handle = LibraryPool.LibraryProvider.StorageRead?.StorageOpenRead(_wireSymbolId) ?? -1;
			ent.LoadPreview(handle, LibraryPool.LibraryProvider);

			//We want some valid view with same product code as the host (host may be single 3D view).
			if(ent.Views == null)
			{
				LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);
				return false;
			}

			//Find 2D views.
			Func<Core.LibEntities.View, bool> is2DFunc = view => view.Is2D;
			var viewId = (ent.Views.EmptyIfNull().WhereNotNull().FirstOrDefault(is2DFunc))?.ID;

			if(viewId == null)
			{
				LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);
				return false;
			}

			// The map is replaced before pin info is built. An early return after this point
			// leaves it empty but non-null, while a failed pin lookup leaves _pinConnectionInfo
			// null, and both cases send callers back to re-initialize.
			_wireSymbolTopRenderables = new Dictionary<R2DSymbolPin, Dictionary<IDrawingWireOccurrence, R2DWireSymbolRoot>>();

			if (!InitializePinConnectionInfo())
			{
				LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);
				return false;
			}

			#region Create renderables for wire symbols

			ControlSceneManager scnMng = null;

			if (this.Drawing.CurrentView != null && this.Drawing.CurrentView.SceneManager != null)
			{
				scnMng = this.Drawing.CurrentView.SceneManager;
			}

			UndoGuiHandler undoGuiHandler;

			bool bTrInitialized = UndoRedoGuiHandler.Instance.IsTransactionInitialized();

			// When no transaction exists, one is initialized so that the renderable changes below
			// run inside it.
			if (bTrInitialized == false)
			{//System must run from UI and therefore it must provide transaction. Otherwise potentialy data corruption.
				UndoRedoGuiHandler.Instance.Init(typeof(SetPinLocationCommand));
			}

			if (scnMng != null)
			{
				undoGuiHandler = scnMng.UndoHandler;
			}
			else
			{//Supposedly (for coreplugins) we are working without a control.
				undoGuiHandler = UndoRedoGuiHandler.Instance;
			}

			// All copies are created inside one undoable global command tied to this object's
			// path. Every exit after this point ends the command.
			undoGuiHandler?.BeginUndoableGlobalCommand(new UndoableGlobalCommandBase(signatures: new HPath[] { this.GetPath() }));

			//If we want pin handler wire symbols and they are visible:
			if (_wireSymbolsVisible && _placeWireSymbol)
			{
				//Go through assembly members with drawing symbols.
				foreach (var pinWires in _pinConnectionInfo)
				{
					//Get parent of the pin representing assembly member/connector. If it is assembled connector, get the connector as host.
					var connAssemblyMember = (pinWires.Key as BaseOccurrence).Parents.OfType<IAssemblyMemberOccurrence>().FirstOrDefault();
					var assembledConnector = connAssemblyMember as OccCConnectableObject;
					string connAssemblyMemberID;
					if (assembledConnector != null
						&& assembledConnector.IsAssembly)
					{
						// For an assembled connector, the assembly member ID comes from the
						// connector itself rather than from the assembly.
						var connector = (pinWires.Key as BaseOccurrence).Parents.OfType<OccCNonGraphConnectableObject>().SingleOrDefaultSafe();
						connAssemblyMemberID = connector?.AssemblyMemberID;
					}
					else connAssemblyMemberID = connAssemblyMember?.AssemblyMemberID;

					//Get library pin(s) corresponding to the assembly member.
					//Find of the pins with the same lib Id as the one on the currently investigated occurrence.
					var libPins = GetPins2D().Where(c => c.PinId == pinWires.Key.LibPinID).ToList();

					#region Pick the correct renderable if it was more than one
					
					R2DSymbolPin libPin;

					// When several library pins share the library pin ID, the assembly member ID
					// tells them apart. Zero matches also reach this branch and yield null.
					if (libPins.Count != 1)
					{
						libPin = libPins.OfType<R2DAssemblySymbolPin>().FirstOrDefault(pin => pin.AssemblyMemberID == connAssemblyMemberID);
					}
					else
					{//Do not try to pick it in such case.
						libPin = libPins[0];
					}
					#endregion

					// A single unresolved pin aborts the whole initialization. Copies already
					// added to the renderable for earlier pins remain.
					if (libPin == null)
					{
						undoGuiHandler?.EndUndoableGlobalCommand();
						LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);
						return false;
					}

					//Save pin of the connector with respect to wire symbol renderables.
					_wireSymbolTopRenderables.Add(libPin, new Dictionary<IDrawingWireOccurrence, R2DWireSymbolRoot>());

					//Add wire symbol renderables into local array and the final renderable as well.
					foreach (var wire in pinWires.Value)
					{
						Dictionary<string, string> addInfo;

						IRenderable wireSymbolRenderable = new R2DWireSymbolRoot();
						LibPartLoader.LoadEntityGraphics2D(scnMng, handle, LibraryPool.LibraryProvider.StorageRead, wireSymbolRenderable, true, out addInfo, _wireSymbolId.GUID, viewId);

						// Selection on any part of a copy, including its root, is passed on to the
						// owning symbol.
						wireSymbolRenderable.ChildrenFlat().Prepend(wireSymbolRenderable).ForEach(r =>
						{
							r.TransferSelection = true;
						});

						this.GetRenderable().Add(wireSymbolRenderable);

						_wireSymbolTopRenderables[libPin].Add(wire, wireSymbolRenderable as R2DWireSymbolRoot);
					}
				}
			}

			undoGuiHandler?.EndUndoableGlobalCommand();
			LibraryPool.LibraryProvider.StorageRead?.StorageClose(handle, false);


			#endregion
			return true;
		}
		/// <summary>
		/// The undo path of the symbol: its drawing's ID, then its own.
		/// </summary>
		public HPath GetPath()
		{
			return new HPath(Drawing?.ID, ID);
		}
		#endregion
	}
}
