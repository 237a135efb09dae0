/*
 * Runs an interactive 3D move, rotate or scale drag driven by the left mouse button. On press, the
 * cursor is projected onto a ray or plane through the manipulator origin, chosen from the active
 * manipulator option. Each move re-projects the cursor onto that same ray or plane and reports the
 * selected objects' current values. Release reports the net change over the whole drag. Pending
 * and net changes live in two dictionaries keyed by object ID plus "T", "R" or "S". With nothing
 * selected, mouse events go to a detached rectangle-selection operator instead. The manipulator
 * comes from the abstract FindManipulatorRenderable at construction and on every settings change,
 * and UpdateManipulator shows or hides it.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D.Transform
{
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Common;
	using QUADATO.Harness.Core.Events;
	using QUADATO.Harness.Core.Graphicals;
	using QUADATO.Harness.Core.Interfaces;
	using QUADATO.Harness.Graphics;
	using QUADATO.Harness.Graphics.Geometrics;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib3D;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Geometries;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// Derived classes override FindManipulatorRenderable to supply the manipulator renderable; the base constructor calls it and caches the result
	/// in the member _manip. After having found out the manipulator renderable, it will set its rotation to 0 but sets itself its position according 
	/// to what is selected. For example, an orange cube in 3D view, upon setting the manipulator overload, a manipulator will be displayed next to the cube.
	/// </summary>
	public abstract class Op3DBaseTransform : Base3DOper
	{
		/// <summary>
		/// Passed negated as the last argument of View.SelectByMouse when a press picks objects.
		/// </summary>
		private bool _TransferSelection = true;

		/// <summary>
		/// Set once per press from the active option and reused on every move, so the drag stays on
		/// the same line or plane.
		/// </summary>
		private Ray _clipRay;
		private Plane _clipPlane;
		/// <summary>
		/// World point under the cursor, projected onto _clipRay or _clipPlane; BeginTransform
		/// copies it into _ptLastAccepted.
		/// </summary>
		protected Point3 _clipPoint;
		protected R3DManipulator _manip;
		/// <summary>
		/// When true, the visible manipulator takes the selected item's net rotation instead of
		/// zero rotation.
		/// </summary>
		private bool _LCS = false;

		/// <summary>
		/// Set by DoTransform and checked by EndTransform, so a press and release without any move
		/// raises no ObjectTransformed.
		/// </summary>
		private bool _moved;
		protected Vector3 _oldValue;
		/// <summary>
		/// _UndoList holds old values from BeginTransform and new values from EndTransform, which
		/// is the net change of the drag. _MoveList is rebased after every DoTransform, so each
		/// ObjectTransform carries only the change since the previous step.
		/// </summary>
		protected Dictionary<string, PropChange<ITransformRenderable, Vector3>> _UndoList;
		protected Dictionary<string, PropChange<ITransformRenderable, Vector3>> _MoveList;
		/// <summary>
		/// Detached right after creation, so it only receives the mouse events this class forwards
		/// when the selection is empty.
		/// </summary>
		private OpSelectByRect3D _opSelectByRect;

		/// <summary>
		/// While true, assigning SelectedObjects does not refresh the manipulator; OnLMouseDown
		/// sets it around View.SelectByMouse.
		/// </summary>
		private bool _blockSelectChangeUpdate;

		// events
		public event Op3DTransformObjectEventHandler ObjectBeginTransform;
		public event Op3DTransformObjectEventHandler ObjectTransform;
		public event Op3DTransformObjectEventHandler ObjectTransformed;
		private List<ITransformRenderable> _selectedObjects = new List<ITransformRenderable>();
		private List<ITransformRenderable> _manipulatorOriginObjects = new List<ITransformRenderable>();
		/// <summary>
		/// _ptLastCached is the point TransformationCanceled restores into _ptLast. _ptLastAccepted
		/// is the reference point for DeltaPx, set when a transform begins and by
		/// AcceptCurrentPosition.
		/// </summary>
		protected Point3 _ptLastCached;
		protected Point3 _ptLastAccepted;
		/// <summary>
		/// True only between a handled press and its release; OnLMouseMove and OnLMouseUp ignore
		/// events while it is false.
		/// </summary>
		private bool _mouseCaptured;

		protected Op3DBaseTransform(IGraphicsControl graphicsControl, IPropertyReflectionEditor propertyEditor)
			: base(graphicsControl, true, propertyEditor)
		{
			AllowMouseSelection = true;

			_opSelectByRect = new OpSelectByRect3D(graphicsControl);
			_opSelectByRect.Detach();
			// The callback re-creates the manipulator on settings changes; Dispose deregisters it.
			Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, OnSettingsChanged);
			// Runs the abstract FindManipulatorRenderable before any derived constructor body, so
			// overrides must not depend on fields that the derived constructor sets.
			InitiliazeManipulatorRenderable();
		}

		/// <summary>
		/// The setter applies at once to a visible manipulator. With a selected item, true gives
		/// GetRotation(selected) and false gives Vector3.Zero.
		/// </summary>
		public bool LCS
		{
			get
			{
				return _LCS;
			}
			set
			{
				_LCS = value;

				ITransformRenderable selected = View.SelectSet.SelectedItem as ITransformRenderable;
				if (selected != null && _manip != null && _manip.Visible)
					_manip.Rotation = value ? GetRotation(selected) : Vector3.Zero;
			}
		}

		public bool AllowMouseSelection { get; set; }

		/// <summary>
		/// The getter re-creates the list if it is null, for example after Dispose. The setter
		/// refreshes the manipulator unless BlockSelectChangeUpdate is set.
		/// </summary>
		public List<ITransformRenderable> SelectedObjects
		{
			get
			{
				if (_selectedObjects == null)
				{
					_selectedObjects = new List<ITransformRenderable>();
				}
				return _selectedObjects;
			}
			set
			{
				_selectedObjects = value;
				if (!_blockSelectChangeUpdate)
				{
					UpdateManipulator();
				}
			}
		}

		/// <summary>
		/// Gets or sets the objects used to set the initial position and rotation for the manipulator.  For example, when the first connection point
		/// is selected, the manipulator is placed at that location so the second point can be selected relative to the first (this allowing orthogonal lines).
		/// </summary>
		/// <value>The ManipulatorOriginObjects.</value>
		public List<ITransformRenderable> ManipulatorOriginObjects
		{
			get
			{
				return _manipulatorOriginObjects;
			}
			set
			{
				_manipulatorOriginObjects = value;
			}
		}

		public bool BlockSelectChangeUpdate
		{
			get
			{
				return _blockSelectChangeUpdate;
			}
			set
			{
				_blockSelectChangeUpdate = value;
			}
		}

		public bool TransferSelection
		{
			get
			{
				return _TransferSelection;
			}
			set
			{
				_TransferSelection = value;
			}
		}

		public R3DManipulator Manipulator
		{
			get
			{
				return _manip;
			}
		}

		public Point3 Origin
		{
			get
			{
				return ComputeOrigin();
			}
		}

		/// <summary>
		/// Pixel distance between the last accepted point and _ptNew. For example, points
		/// projecting to pixels (100,100) and (103,104) give 5.
		/// </summary>
		public double DeltaPx
		{
			get
			{
				Vector2 vector = new Vector2(_View.WorldToPixel(_ptLastAccepted).ToPoint2(),
												_View.WorldToPixel(_ptNew).ToPoint2());
				return vector.Length;
			}
		}

		/// <summary>
		/// Checks if the Alt-key is pressed at the moment.
		/// </summary>
		/// <value>True, if Alt-Key is pressed, otherwise false.</value>
		public bool AltDown
		{
			get
			{
				return Control.ModifierKeys.HasFlag(Keys.Alt);
			}
		}

		/// <summary>
		/// Snapshots each selected object's translation, rotation and scale as OldValue in both
		/// dictionaries. ObjectBeginTransform therefore receives entries whose NewValue is still
		/// Vector3.Zero.
		/// </summary>
		protected virtual void BeginTransform(FMouseEventArgs E)
		{
			_UndoList = new Dictionary<string, PropChange<ITransformRenderable, Vector3>>();
			_MoveList = new Dictionary<string, PropChange<ITransformRenderable, Vector3>>();
			_moved = false;
			_ptLastAccepted = _clipPoint;
			InitPropChList(_UndoList);
			InitPropChList(_MoveList);

			if (ObjectBeginTransform != null)
			{
				var changes = new List<PropChange<ITransformRenderable, Vector3>>();
				changes.AddRange(_MoveList.Values);

				ObjectBeginTransform(this, new OpPropChangeEventArgs<Vector3>(changes));
			}
		}

		/// <summary>
		/// Writes the current translation, rotation and scale into _MoveList and raises
		/// ObjectTransform. It then rebases _MoveList so the current values become the next step's
		/// old values.
		/// </summary>
		protected virtual void DoTransform(FMouseEventArgs E)
		{
			_moved = true;

			foreach (ITransformRenderable renderable in SelectedObjects.WhereNotNull())
			{
				if (_MoveList.ContainsKey(renderable.ID + "T"))
					_MoveList[renderable.ID + "T"].NewValue = renderable.Translation;
				if (_MoveList.ContainsKey(renderable.ID + "R"))
					_MoveList[renderable.ID + "R"].NewValue = renderable.Rotation;
				if (_MoveList.ContainsKey(renderable.ID + "S"))
					_MoveList[renderable.ID + "S"].NewValue = renderable.Scale;
			}
			var changes = new List<PropChange<ITransformRenderable, Vector3>>();
			changes.AddRange(_MoveList.Values);

			if (ObjectTransform != null)
			{
				ObjectTransform(this, new OpPropChangeEventArgs<Vector3>(changes));
			}
			InitPropChList(_MoveList);
		}

		/// <summary>
		/// Must follow BeginTransform, because it reads _UndoList and afterwards sets it to null.
		/// </summary>
		protected virtual void EndTransform(FMouseEventArgs E)
		{
			if (_moved)
			{
				foreach (IRenderable rend in SelectedObjects)
				{
					ITransformRenderable tr = rend as ITransformRenderable;
					if (tr != null)
					{
						if (_UndoList.ContainsKey(tr.ID + "T"))
							_UndoList[tr.ID + "T"].NewValue = tr.Translation;
						if (_UndoList.ContainsKey(tr.ID + "R"))
							_UndoList[tr.ID + "R"].NewValue = tr.Rotation;
						if (_UndoList.ContainsKey(tr.ID + "S"))
							_UndoList[tr.ID + "S"].NewValue = tr.Scale;
					}
				}
				var changes = new List<PropChange<ITransformRenderable, Vector3>>();
				changes.AddRange(_UndoList.Values);

				if (ObjectTransformed != null)
				{
					ObjectTransformed(this, new OpPropChangeEventArgs<Vector3>(changes));
				}
			}
			_UndoList = null;
			_moved = false;
		}

		/// <summary>
		/// Restores _ptLast and rebases _MoveList on the objects' current values; the objects' own
		/// values are not reset here.
		/// </summary>
		public void TransformationCanceled()
		{
			_ptLast = _ptLastCached;
			InitPropChList(_MoveList);
			_moved = false;
		}

		public void AcceptCurrentPosition()
		{
			_ptLastAccepted = _ptNew;
		}

		/// <summary>
		/// Left mouse button has been pressed down, start pick operation
		/// </summary>
		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			if (SelectedObjects == null)
			{
				SelectedObjects = new List<ITransformRenderable>();
			}
			_mouseCaptured = true;
			// Picks by mouse only in the All3DOptions state. An invalid pick point clears the
			// selection, so the press falls through to rectangle selection. Blocking keeps the
			// pick from refreshing the manipulator halfway through.
			if (_manip.Options == Manipulator3DOptions.All3DOptions && AllowMouseSelection)
			{
				_blockSelectChangeUpdate = true;
				_ptFirst = View.SelectByMouse(E.WindowLoc, E.CTRL, true, !_TransferSelection);
				if (!_ptFirst.IsValid())
				{
					SelectedObjects.Clear();
				}
				_blockSelectChangeUpdate = false;
			}

			// Stops before any transform starts if the operator was disposed by this point.
			if (_Disposed)
				return EventResult.CANCEL;

			if (SelectedObjects.Count != 0)
			{
				// The constraint passes through ComputeOrigin and uses the manipulator's rotated
				// axes. Single-axis and Scale options use a ray, with Scale running along the
				// rotated (1,1,1) diagonal. Two- and three-axis options use a plane.
				Point3 clipPoint = ComputeOrigin();
				Matrix4 m = Matrix4.FromRotation(_manip.Rotation);

				switch (_manip.Options)
				{
					case Manipulator3DOptions.TranslateX:
					case Manipulator3DOptions.RotateX:
						_clipRay = new Ray(clipPoint, m * Vector3.UnitX);
						break;
					case Manipulator3DOptions.TranslateY:
					case Manipulator3DOptions.RotateY:
						_clipRay = new Ray(clipPoint, m * Vector3.UnitY);
						break;
					case Manipulator3DOptions.TranslateZ:
					case Manipulator3DOptions.RotateZ:
						_clipRay = new Ray(clipPoint, m * Vector3.UnitZ);
						break;
					case Manipulator3DOptions.Scale:
						_clipRay = new Ray(clipPoint, m * Vector3.Ones);
						break;
					case Manipulator3DOptions.TranslateYZ:
					case Manipulator3DOptions.TranslateXYZ:
						// These planar translate modes use the plane through the origin whose normal
						// is the manipulator's X axis; TranslateXY uses the Z axis below.
						_clipPlane = new Plane(clipPoint, m * Vector3.UnitX);
						break;
					case Manipulator3DOptions.RotateXY:
					case Manipulator3DOptions.RotateYZ:
					case Manipulator3DOptions.RotateXYZ:
						_clipPlane = new Plane(clipPoint, m * Vector3.UnitY);
						break;
					case Manipulator3DOptions.TranslateXY:
					case Manipulator3DOptions.RotateXZ:
					case Manipulator3DOptions.RotateU:
					case Manipulator3DOptions.RotateV:
						_clipPlane = new Plane(clipPoint, m * Vector3.UnitZ);
						break;
					default:
						// Any other option uses a plane through the origin whose normal is built
						// from the camera position and target.
						_clipPlane = new Plane(clipPoint, new Vector3(View.Camera.Position, View.Camera.Target));
						break;
				}

				// Ray options project onto _clipRay and every other option projects onto
				// _clipPlane; this mapping must match the move handler.
				switch (_manip.Options)
				{
					case Manipulator3DOptions.TranslateX:
					case Manipulator3DOptions.TranslateY:
					case Manipulator3DOptions.TranslateZ:
					case Manipulator3DOptions.RotateX:
					case Manipulator3DOptions.RotateY:
					case Manipulator3DOptions.RotateZ:
					case Manipulator3DOptions.Scale:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipRay);
						break;
					case Manipulator3DOptions.TranslateXY:
					case Manipulator3DOptions.TranslateYZ:
					case Manipulator3DOptions.RotateXY:
					case Manipulator3DOptions.RotateXZ:
					case Manipulator3DOptions.RotateYZ:
					case Manipulator3DOptions.RotateU:
					case Manipulator3DOptions.RotateV:
					case Manipulator3DOptions.TranslateXYZ:
					case Manipulator3DOptions.RotateXYZ:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipPlane);
						break;
					default:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipPlane);
						break;
				}
				// Runs after _clipPoint is set, so _ptLastAccepted starts at the projected press
				// point.
				BeginTransform(E);
			}
			else
			{
				_opSelectByRect.OnLMouseDown(sender, E);
			}

			// In the All3DOptions state the manipulator is hidden during the press; otherwise it
			// is repositioned.
			if (_manip.Options == Manipulator3DOptions.All3DOptions)
			{
				HideManipulator();
			}
			else
			{
				UpdateManipulator();
			}
			return EventResult.OK;
		}

		public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
		{
			if (!_mouseCaptured)
			{
				return EventResult.OK;
			}

			// Same projection as on press, using the ray or plane fixed at that time.
			if (SelectedObjects.Count != 0)
			{
				switch (_manip.Options)
				{
					case Manipulator3DOptions.TranslateX:
					case Manipulator3DOptions.TranslateY:
					case Manipulator3DOptions.TranslateZ:
					case Manipulator3DOptions.RotateX:
					case Manipulator3DOptions.RotateY:
					case Manipulator3DOptions.RotateZ:
					case Manipulator3DOptions.Scale:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipRay);
						break;
					case Manipulator3DOptions.TranslateXY:
					case Manipulator3DOptions.TranslateYZ:
					case Manipulator3DOptions.RotateXY:
					case Manipulator3DOptions.RotateXZ:
					case Manipulator3DOptions.RotateYZ:
					case Manipulator3DOptions.RotateU:
					case Manipulator3DOptions.RotateV:
					case Manipulator3DOptions.TranslateXYZ:
					case Manipulator3DOptions.RotateXYZ:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipPlane);
						break;
					default:
						_clipPoint = _View.PixelToWorld(E.PixelLoc, _clipPlane);
						break;
				}
				DoTransform(E);
			}
			else
			{
				_opSelectByRect.OnLMouseMove(sender, E);
			}

			// The Scale3DManipulator stays visible while dragging, even in the All3DOptions state.
			if (_manip.Options == Manipulator3DOptions.All3DOptions &&
				!(ReferenceEquals(_manip, View3D.Scale3DManipulator)))
			{
				HideManipulator();
			}
			else
			{
				UpdateManipulator();
			}

			// Refreshes the property editor on every move so it shows the live values.
			if (_propertyEditor != null)
			{
				_propertyEditor.UpdateValues();
			}

			return EventResult.OK;
		}

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
		{
			if (!_mouseCaptured)
			{
				return EventResult.OK;
			}
			_mouseCaptured = false;

			// With a selection the drag is finished; otherwise the rectangle selection completes.
			if (SelectedObjects.Count != 0)
			{
				EndTransform(E);
			}
			else
			{
				_opSelectByRect.OnLMouseUp(sender, E);
			}

			if (!_Disposed)
			{
				UpdateManipulator();
			}
			return EventResult.OK;
		}

		/// <returns>the result of the action, for example, when an input is aborted, then the Op must also be aborted.</returns>
		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			// Highlights under the cursor only while the left button is up, so dragging does not
			// change highlights.
			if (!E.LButton)
			{
				View.HighLightByMouse(E.WindowLoc);
			}

			return EventResult.OK;
		}

		/// <summary>
		/// Subscribes to editor value changes so typed edits move the manipulator; Detach
		/// unsubscribes and hides it.
		/// </summary>
		public override void Attach()
		{
			if (_propertyEditor != null)
			{
				_propertyEditor.ValueChanged += PropertyChanged;
			}

			if (_manip != null)
			{
				UpdateManipulator();
			}

			base.Attach();
		}

		public override void Detach()
		{
			if (_propertyEditor != null)
			{
				_propertyEditor.ValueChanged -= PropertyChanged;
			}
			HideManipulator();
			base.Detach();
		}

		/// <summary>
		/// Clears the lists and the event subscribers, then deregisters the settings callback after
		/// base disposal.
		/// </summary>
		public override void Dispose()
		{
			if (_opSelectByRect != null)
			{
				_opSelectByRect.Dispose();
				_opSelectByRect = null;
			}
			_selectedObjects = null;
			_manipulatorOriginObjects = null;
			ObjectBeginTransform = null;
			ObjectTransform = null;
			ObjectTransformed = null;
			base.Dispose();
			Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, OnSettingsChanged);
		}

		public override string GetName()
		{
			return "OpBaseTransform";
		}

		private void PropertyChanged(object sender, ValueChangedEventArgs e)
		{
			UpdateManipulator();
		}

		/// <summary>
		/// Shows the manipulator exactly where it should be.
		/// </summary>
		private void ShowManipulator()
		{
			if (_manip != null)
			{
				Point3 origin = ComputeOrigin();
				if (origin.IsValid())
				{
					View.ShowManipulator(_manip, (Vector3)origin);
					// Assigning the property to itself re-runs the LCS setter, which re-applies
					// the rotation rule after the manipulator is shown.
					LCS = LCS;
					View.Render();
				}
			}
		}

		/// <summary>
		/// Hides the manipulator.
		/// </summary>
		private void HideManipulator()
		{
			if (_manip != null)
			{
				View.HideManipulator(_manip);
				// Removes every manipulator node from the highlight set so no highlight is left
				// behind once it is hidden.
				_manip.Node.AllSubNodesWithThis().ForEach(n => View.HighLightSet.Remove(n.Renderable));
				View.Render();
			}
		}

		/// <summary>
		/// The manipulator is shown only with a non-empty selection while the operator state is
		/// Ready; otherwise it is hidden.
		/// </summary>
		public void UpdateManipulator()
		{
			if (SelectedObjects.Count != 0 && _State == OperatorState.Ready)
			{
				ShowManipulator();
			}
			else
			{
				HideManipulator();
			}
		}

		/// <summary>
		/// Updates the scene first so net origins and bounding spheres are current. The checks run
		/// in order: a single origin object's NetOrigin; a single selected object's NetOrigin, or
		/// the ManipulatorOrigin of imported geometry; the center of the combined valid bounding
		/// spheres of the origin objects; and otherwise those of the selected objects.
		/// ShowManipulator ignores an invalid result.
		/// </summary>
		public Point3 ComputeOrigin()
		{
			((GraphicsControl_New)_View).UpdateScene(true);

			if (_manipulatorOriginObjects != null && _manipulatorOriginObjects.Count == 1)
			{
				return _manipulatorOriginObjects[0].NetOrigin;
			}

			if (SelectedObjects.Count == 1)
			{
				IR3DImportedGeometry iigCandidate = SelectedObjects[0] as IR3DImportedGeometry;
				if (iigCandidate == null)
				{
					return SelectedObjects[0].NetOrigin;
				}

				return (Point3)iigCandidate.ManipulatorOrigin;
			}

			Sphere origin = Sphere.Invalid;
			if (_manipulatorOriginObjects != null && _manipulatorOriginObjects.Count > 0)
			{
				foreach (var v in ManipulatorOriginObjects)
				{
					if (v.BoundingSphere.IsValid())
					{
						origin.Add(v.BoundingSphere);
					}
				}
			}
			if (!origin.IsValid())
			{
				foreach (IRenderable v in SelectedObjects)
				{
					if (v.BoundingSphere.IsValid())
					{
						origin.Add(v.BoundingSphere);
					}
				}
			}
			return origin.center;
		}

		/// <summary>
		/// Computes the rotation of the given ITransformable.
		/// </summary>
		private Vector3 GetRotation(ITransformRenderable tr)
		{
			// Composes the parent's net rotation with the object's local rotation to give its
			// world rotation.
			Matrix4 parentNM = Matrix4.FromRotation(tr.Parent.GetNetTransform(true).Rotation);
			Matrix4 matrix = Matrix4.FromRotation(tr.Rotation);
			return (parentNM * matrix).Rotation;
		}

		/// <summary>
		/// Computes the transformation that a collection of objects should have given the world position they should have and the parent's net matrix.
		/// F.e. Use this function to moved an object by a given worldOffset. For this, use iter.WorldTransform and worldOffset to compute the worldTrans and use the
		/// parents net transformation for parentNetMatrix.
		/// This function is useful for example when one wants to select a point in 3d space for some reason and then wants to reparent a lets say 3d cube to the 
		/// point which has just been chosen.
		/// </summary>
		public static Matrix4 ComputeLocalTransformation(Matrix4 worldTrans, Matrix4 parentNetMatrix)
		{
			// Computes P⁻¹·W·P from the parent net matrix P and world transform W. With an
			// identity parent the result is worldTrans itself.
			return parentNetMatrix.Inverse() * worldTrans * parentNetMatrix;
		}

		/// <summary>
		/// Adds three entries per object, keyed ID+"T", ID+"R" and ID+"S", with the current value
		/// as OldValue. Dictionary.Add throws if an object, or a shared ID, appears twice in the
		/// selection.
		/// </summary>
		protected void InitPropChList(Dictionary<string, PropChange<ITransformRenderable, Vector3>> list)
		{
			list.Clear();
			foreach (ITransformRenderable tr in SelectedObjects)
			{
				list.Add(tr.ID + "T", new PropChange<ITransformRenderable, Vector3>(tr, nameof(tr.Translation), tr.Translation, Vector3.Zero));
				list.Add(tr.ID + "R", new PropChange<ITransformRenderable, Vector3>(tr, nameof(tr.Rotation), tr.Rotation, Vector3.Zero));
				list.Add(tr.ID + "S", new PropChange<ITransformRenderable, Vector3>(tr, nameof(tr.Scale), tr.Scale, Vector3.Zero));
			}
		}

		private void OnSettingsChanged(object sender, EPEventArg e)
		{
			InitiliazeManipulatorRenderable();
		}

		/// <summary>
		/// Re-fetches the manipulator, resets its rotation to zero and then shows or hides it for
		/// the current selection.
		/// </summary>
		private void InitiliazeManipulatorRenderable()
		{
			_manip = FindManipulatorRenderable();
			_manip.Rotation = Vector3.Zero;
			UpdateManipulator();
		}

		protected abstract R3DManipulator FindManipulatorRenderable();
	}
}
