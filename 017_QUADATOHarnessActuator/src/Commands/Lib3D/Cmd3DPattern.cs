/*
 * Builds a grid pattern of copies of the selected top-level scene item. Execute creates the
 * settings view model, seeds the distances from the item's bounding box, then attaches an
 * Op3DRotate manipulator to a helper renderable. Every view-model change or manipulator move
 * rebuilds temporary preview nodes under that helper's node. The OK button runs OnFinish, which
 * copies the previews into the scene as real nodes, renames and rotates the original, and records
 * its transforms and names for undo and redo. Selection and highlight settings are pushed when the
 * UI is prepared and popped in CancelOps, which runs on both Finish and Break.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Lib3D.Transform;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Primitives.ActionControls;
using ActionControlBase = QUADATO.Harness.Core.Common.ActionControlBase;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
	public class Cmd3DPattern : BaseActionCmd
	{
		/// <summary>
		/// Events shared by every label-plus-text-box pair that CreateAndAddLabelWithTextBox
		/// builds.
		/// </summary>
		private static TextBoxEvents tBoxEvents = TextBoxEvents.Enter | TextBoxEvents.Leave |
		                                          TextBoxEvents.TextChanged;

		/// <summary>
		/// Built once by CreateExposedActionList and returned unchanged on later calls.
		/// </summary>
		protected List<ActionControlBase> _actionControls = null;
		private List<ActionControlBase> _actionControlsAdditional = null;

		/// <summary>
		/// Preview nodes that currently hang under the helper's node; each Actualize3D disposes and
		/// rebuilds them, and CleanCreatedItems empties the list.
		/// </summary>
		private readonly List<SceneNode> _constructionNodes = null;
		/// <summary>
		/// Final nodes that FinalizeScene adds to the scene; OnUndo removes them, OnRedo adds them
		/// back, and Dispose frees them only after an undo.
		/// </summary>
		private readonly List<SceneNode> _createdNodes = null;

		private List<SceneNode> _selectedNodes = null;
		/// <summary>
		/// Captured once in the constructor, so later selection changes do not affect the command;
		/// it stays null when the selected item is not a BaseRenderable_New.
		/// </summary>
		private readonly BaseRenderable_New _selected;
		private Op3DRotate _operator = null;
		internal PatternSettingsViewModel _viewModel = null;
		/// <summary>
		/// Helper whose node parents all previews and which the operator rotates; FinalizeScene
		/// applies its Rotation about its ManipulatorOrigin to the copies and to the original.
		/// </summary>
		protected R3DBaseTransformRenderableImpl _rotationalRnd = null;

		/// <summary>
		/// Two-element arrays: index 0 holds the first selected node's translation and index 1 its
		/// orientation, before and after FinalizeScene rotates it.
		/// </summary>
		private Vector3[] _origMatrix;
		private Vector3[] _newMatrix;

		/// <summary>
		/// Names the original carries before the pattern and afterwards; _newName is the generated
		/// name of grid cell (0,0,0).
		/// </summary>
		private string _origName;
		private string _newName;

		/// <summary>
		/// When true, the editable distances are overwritten with the bounding-box sizes and not
		/// only the DistanceXBB, DistanceYBB and DistanceZBB reference fields.
		/// </summary>
		protected bool _setDistanceFromBB = true;

		protected Action
			acLblX,
			acLblY,
			acLblZ,
			acLblCX,
			acLblCY,
			acLblCZ,
			acDistX,
			acDistY,
			acDistZ,
			acCountX,
			acCountY,
			acCountZ,
			aclblSep,
			aclblPrefix,
			aclblStart,
			acSep,
			acPrefix,
			acStart,
			acOffset, acLblOffset,
			actOK;

		protected ActionControlTextBox
			textBoxDx,
			textBoxDy,
			textBoxDz,
			textBoxOffset,
			textBoxSeparator,
			textBoxStartIndex,
			textBoxPrefix;

		protected ActionControlNUD textBoxCx, textBoxCy, textBoxCz;

		public Cmd3DPattern(IGraphicsControl view) : base(view, view.Scene, CmdRunEnv.COMMAND_SPACE_3D)
		{
			_constructionNodes = new List<SceneNode>();
			_createdNodes = new List<SceneNode>();
			_selectedNodes = new List<SceneNode>();
			_selected = (_graphicsControl.SelectSet.SelectedItem as BaseRenderable_New);
		}

		internal virtual PatternSettingsViewModel CreateViewModel()
		{
			return new PatternSettingsViewModel();
		}

		/// <summary>
		/// Walks up to the ancestor that is a direct child of the view's root scene node, so the
		/// whole top-level item is patterned even when a sub-part was picked. Returns an empty
		/// array when nothing usable is selected; First throws if no such ancestor exists.
		/// </summary>
		internal virtual IEnumerable<SceneNode> GetSelectedNodes()
		{
			if (_selected is null)
				return Array.Empty<SceneNode>();
			var ctrl = _graphicsControl as GraphicsControl_New;
			return new []
			{
				_selected.Node.Parent == ctrl.SceneNode ? _selected.Node : _selected.Node.Parents.First(p => p.Parent == ctrl.SceneNode),
			};
		}

		/// <summary>
		/// An invalid box, such as when nothing is selected or nothing has geometry, is replaced by
		/// Box.Zero, so every distance becomes 0 instead of an invalid size.
		/// </summary>
		protected virtual void SetDistancesFromBoundingBox()
		{
			Box box = ComputeBoundingBox();
			var u = Settings.GetUnits().Length;
			if (!box.IsValid())
				box = Box.Zero;
			_viewModel.DistanceXBB = new ValueHolderLight(box.Width, u);
			_viewModel.DistanceYBB = new ValueHolderLight(box.Height, u);
			_viewModel.DistanceZBB = new ValueHolderLight(box.Depth, u);
			if(_setDistanceFromBB)
				{
					_viewModel.DistanceX = new ValueHolderLight(box.Width, u);
					_viewModel.DistanceY = new ValueHolderLight(box.Height, u);
					_viewModel.DistanceZ = new ValueHolderLight(box.Depth, u);
				} 
		}

		/// <summary>
		/// Measures each node's local box with its translation and orientation temporarily zeroed,
		/// so the box sizes follow the item's own axes rather than a world-aligned box around a
		/// rotated item.
		/// </summary>
		protected virtual Box ComputeBoundingBox()
		{
			Box box = Box.Invalid;
			var ctrl = _graphicsControl as GraphicsControl_New;
			ctrl.UpdateScene(true);

			foreach (SceneNode sceneNode in GetSelectedNodes())
			{
				BaseRenderable_New renderable = sceneNode.Renderable;
				if (renderable != null && renderable.ComputeBoundingBox(isLocal: true).IsValid())
				{
					Vector3 translation = sceneNode.Translation;
					Vector3 rotation = sceneNode.Orientation;
					sceneNode.Translation = Vector3.Zero;
					sceneNode.Orientation = Vector3.Zero;
					// Needed so the renderable's box reflects the zeroed transform before it is
					// measured.
					ctrl.UpdateScene(true);
					box.Add(renderable.ComputeBoundingBox(isLocal: true));
					// The saved transform is restored right after measuring; the final UpdateScene
					// below then pushes the restored values back into the scene.
					sceneNode.Translation = translation;
					sceneNode.Orientation = rotation;
				}
			}
			ctrl.UpdateScene(true);
			return box;
		}

		/// <summary>
		/// Creates the helper node through the same factory as the unit-scale previews, named
		/// forRot, with zero translation and orientation. It therefore needs _selectedNodes to be
		/// filled first. The node is added under the construction volume so it is drawn but is not
		/// part of the model.
		/// </summary>
		private void PrepareSelectedRenderable()
		{
			var n = GetSelectedNodes().FirstOrDefault();
			if (n is null)
				return;
			var fr = CreateSceneNodeNonScaled("forRot", Vector3.Zero, Vector3.Zero);
			_rotationalRnd = fr.Renderable as R3DBaseTransformRenderableImpl;
			// Setting the pivot to the item's origin makes the manipulator rotate the whole
			// preview around the original item.
			_rotationalRnd.ManipulatorOrigin = GetOrigin(n);
			var ctrl = _graphicsControl as GraphicsControl_New;
			ctrl.ConstructionVolWYSIWYGNode.SubNodes.Add(fr);
			ctrl.UpdateScene(true);
		}

		protected virtual Vector3 GetOrigin(SceneNode n)
		{
			// Imported geometry keeps its own manipulator origin; every other node uses the
			// translation of its net matrix.
			return n.Renderable is IR3DImportedGeometry ? (n.Renderable as IR3DImportedGeometry).ManipulatorOrigin : n.NetMatrix.Translation;
		}

		/// <summary>
		/// The order matters: _selectedNodes feeds the node factories, the operator must exist
		/// before SetHlSs reads its manipulator node, and the helper must exist before Actualize3D
		/// reads _rotationalRnd.Node.
		/// </summary>
		protected virtual void PrepareUIForExecute()
		{
			_selectedNodes.AddRange(GetSelectedNodes());

			_operator = new Op3DRotate(_graphicsControl, null)
			{
				OrbitOnShift = IsInEnvironment(CmdRunEnv.COMMAND_SPACE_2D),
				LCS = true,
				AllowMouseSelection = false,
				DisableNoneOption = true,
			};

			_operator.ObjectTransform += (sender, args) => Actualize3D();
			// The third axis is switched off while the pattern is edited; Suspend and CancelOps
			// turn it back on outside the 2D space.
			_operator.Manipulator.SetAxisUsability(true, true, false);

			SetHlSs();
			_viewModel.ResolvePrefix(_selectedNodes, (_graphicsControl as GraphicsControl_New).SceneNode);

			// Subscribed after ResolvePrefix, so setting the prefix there does not trigger a
			// rebuild before the helper exists.
			_viewModel.PropertyChanged += (sender, args) => Actualize3D();

			PrepareSelectedRenderable();

			Actualize3D();

			// Only the helper is manipulated; because the previews are its children, rotating it
			// rotates the whole preview.
			_operator.SelectedObjects = new List<ITransformRenderable>() { _rotationalRnd };
		}

		/// <summary>
		/// The scale of the first selected node decides the path: unit scale uses lightweight
		/// duplicates that point to the originals, any other scale uses full copies.
		/// </summary>
		private SceneNode CreateSceneNode(string name, Vector3 translation, Vector3 rotation)
		{
			if (_selectedNodes[0].Scale.EqualsWithEps(Vector3.Ones))
				return CreateSceneNodeNonScaled(name, translation, rotation);
			return CreateSceneNodeScaled(name, translation, rotation);
		}

		/// <summary>
		/// One selected node yields a single SceneNodeDuplicate. Several yield an assembly node
		/// holding one duplicate per node, each named name_childName.
		/// </summary>
		private SceneNode CreateSceneNodeNonScaled(string name, Vector3 translation, Vector3 rotation)
		{
			SceneNode r;
			if (_selectedNodes.Count == 1)
			{
				r = new SceneNodeDuplicate(_selectedNodes[0].LoadingContext)
				{
					RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_ASSEMBLY,
					DuplicatedNode = _selectedNodes[0],
					Name = name,
					Translation = translation,
					Orientation = rotation
				};
			}
			else
			{
				r = SceneNode.CreateNewNode(_selectedNodes[0].LoadingContext);
				r.Name = name;
				r.RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_ASSEMBLY;
				r.Translation = translation;
				r.Orientation = rotation;
				r.SubNodes.AddRange(_selectedNodes.Select(n => new SceneNodeDuplicate(n.LoadingContext)
				{
					RenderableType = RENDERABLE_TYPE.RENDERABLE_TYPE_ASSEMBLY,
					DuplicatedNode = n,
					Name = name + "_" + n.Name
				}));
			}

			return r;
		}

		/// <summary>
		/// Only a single selected node is supported; for several it returns null, and Actualize3D
		/// skips null results, so no previews appear.
		/// </summary>
		private SceneNode CreateSceneNodeScaled(string name, Vector3 translation, Vector3 rotation)
		{
			SceneNode sceneNode = null;
			if (_selectedNodes.Count == 1)
			{
				var selectedNode = _selectedNodes[0];
				if (selectedNode.RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_CUSTOM)
				{
					sceneNode = selectedNode.Copy();
					sceneNode.Renderable.Name = name;
				}
				else
				{
					sceneNode = selectedNode.Copy();
				}

				sceneNode.Translation = translation;
				sceneNode.Orientation = rotation;
				sceneNode.Name = name;
			}
			else // _selectedNodes.Count != 1
			{
				return null;
			}

			return sceneNode;
		}

		/// <summary>
		/// The view model is created first because the bounding-box seeding writes into it and the
		/// exposed-control builders bind to it. PrepareUIForExecute runs last, after base.Execute.
		/// </summary>
		public override void Execute()
		{
			_viewModel = CreateViewModel();
			SetDistancesFromBoundingBox();
			base.Execute();
			PrepareUIForExecute();
		}

		/// <summary>
		/// Pushes settings that CancelOps pops, then limits selection and highlighting to the
		/// selected items plus the manipulator's nodes, so clicks during the command cannot pick
		/// other objects.
		/// </summary>
		private void SetHlSs()
		{
			_graphicsControl.SelectSet.PushSettings();
			_graphicsControl.HighLightSet.PushSettings();
			_graphicsControl.SelectSet.FilterType = _graphicsControl.HighLightSet.FilterType = SelectionFilterType.Instance;
			var scNode = _operator.Manipulator.Node;
			_graphicsControl.SelectSet.FilterInstanceList =
				_graphicsControl.HighLightSet.FilterInstanceList = 
					GetSelectedNodes().Select(n => (IRenderable)n.Renderable).Union(scNode.AllSubNodesWithThis().Select(n => n.Renderable)).ToList();
		}

		protected override string GetLrsKeyForDesc(int stage)
		{
			return "pattern_create";
		}

		public override void Undo()
		{
			base.Undo();

			OnUndo();
			_graphicsControl.Render();
		}

		public override void Redo()
		{
			base.Redo();

			OnRedo();
			_graphicsControl.Render();
		}

		/// <summary>
		/// Tree-view updates are suspended around the bulk removal. The original's transform and
		/// name are reset from the values FinalizeScene stored, including the pin info name for
		/// pins.
		/// </summary>
		protected virtual void OnUndo()
		{
			IRenderable root = _graphicsControl.Scene;
			DisableTreeViewUpdate();
			_createdNodes.ForEach(n => root.Remove(n.Renderable));
			EnableTreeViewUpdate();
			var n = _selectedNodes.First();
			n.Translation = _origMatrix[0];
			n.Orientation = _origMatrix[1];
			if (n.RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_XPIN)
				(n.Renderable as R3DPin).PinInfo.Name = _origName;
			n.Renderable.Name = _origName;
		}

		/// <summary>
		/// Mirror of OnUndo: adds the created nodes back and reapplies the post-pattern transform
		/// and name to the original.
		/// </summary>
		protected virtual void OnRedo()
		{
			IRenderable root = _graphicsControl.Scene;
			DisableTreeViewUpdate();
			_createdNodes.ForEach(n => root.Add(n.Renderable));
			EnableTreeViewUpdate();
			var n = _selectedNodes.First();
			n.Translation = _newMatrix[0];
			n.Orientation = _newMatrix[1];
			if (n.RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_XPIN)
				(n.Renderable as R3DPin).PinInfo.Name = _newName;
			n.Renderable.Name = _newName;
		}

		/// <summary>
		/// FinalizeScene must run before CleanCreatedItems because it reads the previews and the
		/// helper's rotation that the cleanup then disposes.
		/// </summary>
		protected void OnFinish()
		{
			FinalizeScene();
			CleanCreatedItems();
			Finish();
		}

		/// <summary>
		/// Turns each preview into a real scene node. Unit-scale previews are duplicates, so the
		/// duplicated original is copied, shifted by the preview's grid translation, given the
		/// original's scale, and rotated by the helper's rotation about its pivot. Scaled previews
		/// are already full copies and only need that rotation.
		/// </summary>
		protected virtual void FinalizeScene()
		{
			GraphicsControl_New view = _graphicsControl as GraphicsControl_New;

			BaseRenderable_New renderable = _selectedNodes.First().Renderable;

			if (Math3D.VectorEqual(renderable.Scale, Vector3.Ones))
			{
				foreach (var tmpNode in _constructionNodes.OfType<SceneNodeDuplicate>())
				{
					SceneNode node = tmpNode.DuplicatedNode.Copy();

					node.TranslateBy(tmpNode.Translation);
					node.Scale = tmpNode.DuplicatedNode.Scale;
					node.RotateBy(_rotationalRnd.Rotation, _rotationalRnd.ManipulatorOrigin);
					node.Name = tmpNode.Name;
					// Each copy is registered before it is added to the scene.
					node.Renderable.Register();
					if (node.RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_XPIN)
					{
						// Every pin copy gets its own cloned PinInfo renamed to the copy's name,
						// so copies do not share one pin info object with the original.
						var newPinInfo = (renderable as R3DPin).PinInfo.Clone(true);
						newPinInfo.Name = node.Name;
						(node.Renderable as R3DPin).PinInfo = newPinInfo;
					}

					view.Scene.Add(node.Renderable);

					_createdNodes.Add(node);
				}
			}
			else
			{
				// Only previews whose type matches the original's node type are copied.
				foreach (SceneNode node in _constructionNodes.Where(n => n.RenderableType == _selectedNodes.First().Renderable.Node.RenderableType))
				{
					SceneNode sceneNode = node.Copy();
					sceneNode.RotateBy(_rotationalRnd.Rotation, _rotationalRnd.ManipulatorOrigin);
					sceneNode.Name = node.Name;
					sceneNode.Renderable.Register();
					if (sceneNode.RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_XPIN)
					{
						var newPinInfo = (renderable as R3DPin).PinInfo.Clone(true);
						newPinInfo.Name = sceneNode.Name;
						(sceneNode.Renderable as R3DPin).PinInfo = newPinInfo;
					}

					view.Scene.Add(sceneNode.Renderable);

					_createdNodes.Add(sceneNode);
				}
			}

			// The original becomes cell (0,0,0) of the pattern. Its transform and name are saved,
			// then it is renamed and rotated like the copies, and the result is saved as the redo
			// state.
			_origMatrix = new[]
			{
				renderable.Node.Translation,
				renderable.Node.Orientation
			};
			_origName = renderable.Name;

			if (renderable is R3DPin rnd)
			{
				rnd.PinInfo.Name = _newName;
				// For pins, the name that undo restores is the pin designation, not the renderable
				// name read above.
				_origName = rnd.PinDesignation;
			}

			renderable.Name = _newName;
			renderable.RotateBy(_rotationalRnd.Rotation, _rotationalRnd.ManipulatorOrigin);

			_newMatrix = new[]
			{
				renderable.Node.Translation,
				renderable.Node.Orientation
			};
		}

		/// <summary>
		/// The position comes from the parent's net translation and the rotation from the node's
		/// own net rotation, so the grid axes follow the item's orientation.
		/// </summary>
		protected virtual void GetInitialTransform(out Vector3 pos, out Vector3 rot)
		{
			var n = GetSelectedNodes().First();
			pos = n.Parent.NetMatrix.Translation;
			rot = n.NetMatrix.Rotation;
		}

		private void Actualize3D()
		{
			GraphicsControl_New view = _graphicsControl as GraphicsControl_New;

			SceneNode fakeRootForRotationalRnd = _rotationalRnd.Node;

			if (!Math3D.VectorEqual(GetSelectedNodes().First().Scale, Vector3.Ones))
			{
				Actualize3DScaled();
				return;
			}
				
			_constructionNodes.ForEach(x => x.Dispose());
			_constructionNodes.Clear();
			GetInitialTransform(out var pos, out var rot);
			// Each grid offset is combined with this base transform, and only the resulting
			// translation is kept for the preview, whose orientation stays zero.
			Matrix4 mtrx = Matrix4.FromTranslation(pos) * Matrix4.FromRotation(rot);
			// Loops run over absolute counts while the sign of each count flips the direction. For
			// example, CountX = -3 with DistanceX = 10 gives x offsets 0, -10 and -20. A count of
			// 0 gives no previews and leaves _newName unchanged.
			for (var x = 0; x < Math.Abs(_viewModel.CountX); x++)
			{
				for (var y = 0; y < Math.Abs(_viewModel.CountY); y++)
				{
					for (int z = 0; z < Math.Abs(_viewModel.CountZ); z++)
					{
						// Cell (0,0,0) is the original itself, so it gets no preview; only its
						// name is kept for FinalizeScene.
						if (x == 0 && y == 0 && z == 0)
						{
							_newName = GenerateName(x, y, z);
							continue;
						}
						// Odd y rows are shifted along x by OddRowOffset. For example, with y = 1,
						// x = 2, DistanceX = 10 and offset 5, the x offset is 25.
						Matrix4 tmpTransl = mtrx *
											 Matrix4.FromTranslation(new(x * _viewModel.DistanceX.SIValue * Math.Sign(_viewModel.CountX) + (y % 2 != 1 ? 0 : _viewModel.OddRowOffset.SIValue),
																	 y * _viewModel.DistanceY.SIValue * Math.Sign(_viewModel.CountY),
																	 z * _viewModel.DistanceZ.SIValue * Math.Sign(_viewModel.CountZ)));
						string name = GenerateName(x, y, z);
						SceneNode node = CreateSceneNode(name, tmpTransl.Translation, Vector3.Zero);
						if (node != null)
						{
							fakeRootForRotationalRnd.SubNodes.Add(node);

							_constructionNodes.Add(node);
						}
					}
				}
			}

			view.Render();
		}

		/// <summary>
		/// Used for scaled items. Each full copy starts at the selected node's own translation and
		/// orientation and is then shifted by the grid offset rotated by the node's orientation.
		/// </summary>
		private void Actualize3DScaled()
		{
			GraphicsControl_New view = _graphicsControl as GraphicsControl_New;

			SceneNode fakeRootForRotationalRnd = _rotationalRnd.Node;

			SceneNode selectedNode = GetSelectedNodes().First();

			_constructionNodes.ForEach(x => x.Dispose());
			_constructionNodes.Clear();
			Matrix4 mtrx = Matrix4.FromRotation(selectedNode.Orientation);
			for (var x = 0; x < Math.Abs(_viewModel.CountX); x++)
			{
				for (var y = 0; y < Math.Abs(_viewModel.CountY); y++)
				{
					for (int z = 0; z < Math.Abs(_viewModel.CountZ); z++)
					{
						if (x == 0 && y == 0 && z == 0)
						{
							_newName = GenerateName(x, y, z);
							continue;
						}
						Matrix4 tmpTransl = mtrx *
											 Matrix4.FromTranslation(new(x * _viewModel.DistanceX.SIValue * Math.Sign(_viewModel.CountX) + (y % 2 != 1 ? 0 : _viewModel.OddRowOffset.SIValue),
																	 y * _viewModel.DistanceY.SIValue * Math.Sign(_viewModel.CountY),
																	 z * _viewModel.DistanceZ.SIValue * Math.Sign(_viewModel.CountZ)));
						string name = GenerateName(x, y, z);
						SceneNode node = CreateSceneNode(name, selectedNode.Translation, selectedNode.Orientation);
						if (node != null)
						{
							node.TranslateBy(tmpTransl.Translation);
							fakeRootForRotationalRnd.SubNodes.Add(node);

							_constructionNodes.Add(node);
						}
					}
				}
			}
			view.Render();
		}

		/// <summary>
		/// The index is StartIndex plus a linear cell index in which the axis named first varies
		/// fastest. For example, with XYZ, counts 3×2×2 and start 1, cell (2,1,1) gives 1 + 1·6 +
		/// 1·3 + 2 = 12. The result is prefix + separator + index. An unlisted direction leaves the
		/// index equal to the start.
		/// </summary>
		public static string GenerateName(int x, int y, int z, int startIndex, string prefix, PatternSettings settings)
		{
			var index = startIndex;
			var countAbsX = Math.Abs(settings.CountX);
			var countAbsY = Math.Abs(settings.CountY);
			var countAbsZ = Math.Abs(settings.CountZ);
			switch (settings.NamingDirection)
			{
				case PatternNamingGenerationDirection.XYZ:
					index += z * (countAbsY * countAbsX) + y * countAbsX + x;
					break;
				case PatternNamingGenerationDirection.YXZ:
					index += z * (countAbsX * countAbsY) + x * countAbsY + y;
					break;
				case PatternNamingGenerationDirection.ZXY:
					index += y * (countAbsX * countAbsZ) + x * countAbsZ + z;
					break;
				case PatternNamingGenerationDirection.ZYX:
					index += x * (countAbsY * countAbsZ) + y * countAbsZ + z;
					break;
			}

			return "{0}{1}{2}".FormatMe(prefix, settings.Separator, index);
		}

		/// <summary>
		/// Same numbering as the static overload, but it reads the live view-model values so the
		/// preview names match the settings being edited.
		/// </summary>
		private string GenerateName(int x, int y, int z)
		{
			var index = _viewModel.StartIndex;
			var countAbsX = Math.Abs(_viewModel.CountX);
			var countAbsY = Math.Abs(_viewModel.CountY);
			var countAbsZ = Math.Abs(_viewModel.CountZ);
			switch (_viewModel.NamingGenerationDirection)
			{
				case PatternNamingGenerationDirection.XYZ:
					index += z * (countAbsY * countAbsX) + y * countAbsX + x;
					break;
				case PatternNamingGenerationDirection.YXZ:
					index += z * (countAbsX * countAbsY) + x * countAbsY + y;
					break;
				case PatternNamingGenerationDirection.ZXY:
					index += y * (countAbsX * countAbsZ) + x * countAbsZ + z;
					break;
				case PatternNamingGenerationDirection.ZYX:
					index += x * (countAbsY * countAbsZ) + y * countAbsZ + z;
					break;
			}

			return "{0}{1}{2}".FormatMe(_viewModel.Prefix, _viewModel.Separator, index);
		}

		#region CREATE_AND_ADD_ACTION_CONTROLS

		/// <summary>
		/// The actions are created only once, guarded by acLblX, so repeated setup reuses the same
		/// objects while still registering them with the provider each time.
		/// </summary>
		protected override void SetUpActions()
		{
			base.SetUpActions();
			if (acLblX is null)
			{
				acLblX = new Action() { Text = "X:", Name = "Xcoord" };
				acLblY = new Action() { Text = "Y:", Name = "Ycoord" };
				acLblZ = new Action() { Text = "Z:", Name = "Zcoord" };
				acLblOffset = new Action() { Text = "Odd row offset:", Name = "OddOffset" };
				acLblCX = new Action() { Text = "X:", Name = "Xcoord" };
				acLblCY = new Action() { Text = "Y:", Name = "Ycoord" };
				acLblCZ = new Action() { Text = "Z:", Name = "Zcoord" };

				acDistX = new Action() { LRSable = false, Name = "acDistX" };
				acDistY = new Action() { LRSable = false, Name = "acDistY" };
				acDistZ = new Action() { LRSable = false, Name = "acDistZ" };
				acOffset = new Action() { LRSable = false, Name = "acOfs" };

				acCountX = new Action() { LRSable = false, Name = "acCountX" };
				acCountY = new Action() { LRSable = false, Name = "acCountY" };
				acCountZ = new Action() { LRSable = false, Name = "acCountZ" };

				aclblPrefix = new Action() { Text = "Prefix:", Name = "aclblPrefix" };
				aclblSep = new Action() { Text = "Separator:", Name = "aclblSep" };
				aclblStart = new Action() { Text = "Starting index:", Name = "aclblStart" };
				acPrefix = new Action() { LRSable = false, Name = "acPrefix" };
				acSep = new Action() { LRSable = false, Name = "acSep" };
				acStart = new Action() { LRSable = false, Name = "acStart" };

				actOK = new Action() { Name = "EnterVals", Text = "@OK" };
				
			}
			_actionListProvider.AddActions(acLblX, acLblY, acLblZ, acLblCX, acLblCY, acLblCZ, acDistX, acDistY, acDistZ, acCountX, acCountY, acCountZ,
										   aclblPrefix, aclblSep, aclblStart, acPrefix, acSep, acStart, acOffset, acLblOffset, actOK);
		}

		protected virtual IEnumerable<ActionControlBase> AddExposeActionsToEnd()
		{
			return Enumerable.Empty<ActionControlBase>();
		}

		/// <summary>
		/// Bind must follow the two Add calls because they create the text boxes it wires to the
		/// view model; subclasses can append controls through AddExposeActionsToEnd.
		/// </summary>
		protected override List<ActionControlBase> CreateExposedActionList()
		{
			if (_actionControls is null)
			{
				_actionControls = new List<ActionControlBase>();
				AddDistanceAndCountExposedActions(_actionControls);
				AddNamingPatternExposedActions(_actionControls);
				_actionControls.AddRange(AddExposeActionsToEnd());
				_viewModel.Bind(textBoxDx, textBoxDy, textBoxDz, textBoxOffset, textBoxCx, textBoxCy, textBoxCz, textBoxPrefix, textBoxSeparator, textBoxStartIndex);
			}

			return _actionControls;
		}

		/// <summary>
		/// Cached after the first call; the OK button's click handler is bound through the view
		/// model and runs OnFinish.
		/// </summary>
		protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
		{
			if (!(_actionControlsAdditional is null))
				return _actionControlsAdditional;
			ActionControl_OK_Button btnOk;
			_actionControlsAdditional = base.GetAditionalExposedActions().Append(btnOk = new(actOK, ACTION_GROUP_COMMAND, "OK")).ToList();
			_viewModel.BindButton(btnOk, (sender, args) =>
			{
				OnFinish();
			});
			return _actionControlsAdditional;
		}

		protected void AddDistanceAndCountExposedActions(List<ActionControlBase> actionControls)
		{
			// Only the three distance boxes get the default-from-bounds button; the odd-row offset
			// box does not. The count controls receive a range of 1 to 100.
			textBoxDx = CreateAndAddLabelWithTextBox(actionControls, acLblX, acDistX, "pgcDistance", "dX", "Xval", true);
			textBoxDy = CreateAndAddLabelWithTextBox(actionControls, acLblY, acDistY, "pgcDistance", "dY", "Yval", true);
			textBoxDz = CreateAndAddLabelWithTextBox(actionControls, acLblZ, acDistZ, "pgcDistance", "dZ", "Zval", true);
			textBoxOffset = CreateAndAddLabelWithTextBox(actionControls, acLblOffset, acOffset, "pgcDistance", "dof", "OddOff", false);

			textBoxCx = CreateAndAddLabelAndNumberTextbox(actionControls, acLblCX, acCountX, "count", "cX", "Xcount", 1, 100);
			textBoxCy = CreateAndAddLabelAndNumberTextbox(actionControls, acLblCY, acCountY, "count", "cY", "Ycount", 1, 100);
			textBoxCz = CreateAndAddLabelAndNumberTextbox(actionControls, acLblCZ, acCountZ, "count", "cZ", "Zcount", 1, 100);
		}

		protected void AddNamingPatternExposedActions(List<ActionControlBase> actionControls)
		{
			textBoxPrefix = CreateAndAddLabelWithTextBox(actionControls, aclblPrefix, acPrefix, "naming", "lp", "prefix");
			textBoxSeparator = CreateAndAddLabelWithTextBox(actionControls, aclblSep, acSep, "naming", "lsep", "sep");
			textBoxStartIndex = CreateAndAddLabelWithTextBox(actionControls, aclblStart, acStart, "naming", "lstart", "startindex");
		}

		protected ActionControlTextBox CreateAndAddLabelWithTextBox(List<ActionControlBase> list, Action lbl, Action txt,
			string category, string lblId, string txtId, bool enableDef = false)
		{
			list.Add(CreateLabel(lbl, category, lblId));
			var control = ActHelper.CreateTBox(txt, category, txtId, tBoxEvents, 64);
			list.Add(control);
			if (enableDef)
			{
				// The box is widened by 25 to make room for the special button.
				control.Width += 25;
				control.SpecialButtonEnabled = true;
				control.SpecialButtonImage = Actuator.Properties.Resources.defaults;
				control.SpecialButtonToolTip = LRS.Instance["Commands", "default_from_bounds", "Compute value from bounds"];
			}

			return control;
		}

		protected ActionControlNUD CreateAndAddLabelAndNumberTextbox(List<ActionControlBase> list, Action lbl, Action txt, string category,
			string lblId, string txtId, int min, int max)
		{
			list.Add(CreateLabel(lbl, category, lblId));
			var control = new ActionControlNUD(txt, category, txtId, 64, min, max);
			list.Add(control);
			return control;
		}

		#endregion

		/// <summary>
		/// Finish and Break both tear down the previews, the helper and the operator first, whether
		/// the pattern was confirmed or cancelled.
		/// </summary>
		public override void Finish()
		{
			CancelOps();
			
			base.Finish();
		}

		public override void Break()
		{
			CancelOps();
			
			base.Break();
		}

		public override string UndoName { get; set; }
		public override string UndoDescription { get; set; }

		/// <summary>
		/// Hides the controls, restores the third axis except in the 2D space, and detaches the
		/// operator; Awake reverses each step.
		/// </summary>
		public override void Suspend()
		{
			DoHideActions();

			_operator.Manipulator.SetAxisUsability(true, true, !(RuntimeEnvironment == CmdRunEnv.COMMAND_SPACE_2D));
			_operator.Detach();
			_cmdStatus = CommandStatus.SUSPENDED;
		}

		public override void Awake()
		{
			DoShowActions();

			_operator.Manipulator.SetAxisUsability(true, true, false);
			_operator.Attach();
			_cmdStatus = CommandStatus.WORKING;
		}

		/// <summary>
		/// Disposes the previews and the helper, then re-renders so they disappear from the view.
		/// </summary>
		private void CleanCreatedItems()
		{
			if (_constructionNodes != null)
			{
				_constructionNodes.ForEach(x => x.Dispose());
				_constructionNodes.Clear();
			}
			
			_rotationalRnd?.Dispose();

			_graphicsControl?.Render();
		}

		public override void Dispose()
		{
			// Created nodes are disposed only after an undo; otherwise they remain in the scene.
			if (_unDone)
				_createdNodes.ForEach(n => n.Dispose());

			if (_operator != null)
			{
				_operator.Dispose();
				_operator = null;
			}

			_viewModel.Dispose();

			base.Dispose();
		}

		/// <summary>
		/// The null check makes repeated calls skip the operator teardown, and the selection
		/// settings are popped only here, matching the push in SetHlSs that happened after the
		/// operator was created.
		/// </summary>
		protected virtual void CancelOps()
		{
			CleanCreatedItems();

			if (_operator is null)
				return;
			
			_operator.Manipulator.SetAxisUsability(true, true, !(RuntimeEnvironment == CmdRunEnv.COMMAND_SPACE_2D));
			_operator.Detach();
			_operator.Dispose();
			_graphicsControl.SelectSet.PopSettings();
			_graphicsControl.HighLightSet.PopSettings();
			_operator = null;
		}
	}
}
