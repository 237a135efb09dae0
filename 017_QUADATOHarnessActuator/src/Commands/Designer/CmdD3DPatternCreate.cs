/*
 * Base for commands that build a 3D pattern from one selected designer occurrence. The constructor
 * swaps the picked item for the assembly, part, connector or leading part that owns it. The
 * overrides then take the origin, rotation, bounding box and scene nodes from that item and its
 * graphical accessories. Subclasses call FinalizeSceneWithPatternSettings to run the create and
 * update commands through one multi-command handler, and that handler also serves undo and redo.
 * The static TestOcc decides whether an occurrence may start the command.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
   public abstract class CmdD3DPatternCreate : Cmd3DPattern
   {
      protected BaseOccurrence _selectedOccurrence;

      private FlexDesigner _designer;
      private CmdOccMultiCmdHandler _multiCmd;

      /// <summary>
      /// Pattern created by the command.
      /// </summary>
      public OccSupportPattern CreatedPattern { get; private set; }

      public CmdD3DPatternCreate(FlexDesigner designer, CmdRunEnv environment, BaseOccurrence selectedOcc)
          : base(designer.CurrentView)
      {
         // Unsupported selections give null here; the geometry overrides then fall back to zero
         // vectors or an empty node set.
         this._selectedOccurrence = GetItemFromSeleSet(selectedOcc);
         this._designer = designer;
         // This handler receives and runs the command batch built in
         // FinalizeSceneWithPatternSettings, and OnUndo/OnRedo go through it.
         this._multiCmd = new CmdOccMultiCmdHandler(this._designer, false, true, false) { HandleTreeviewUpdate = true };
         // Keeping this true makes SetDistancesFromBoundingBox also write DistanceX, not only
         // DistanceXBB.
         this._setDistanceFromBB = true;
         this._runEnv = environment;
      }

      /// <summary>
      /// The node argument is ignored. The assembly test runs second, so if both casts succeed the
      /// assembly translation wins; with neither, the origin is zero.
      /// </summary>
      protected override Vector3 GetOrigin(SceneNode n)
      {
         BaseGraphOccWsp baseGraphOccWsp = this._selectedOccurrence as BaseGraphOccWsp;
         BaseAssemblyOcc baseRefOcc = this._selectedOccurrence as BaseAssemblyOcc;
         Vector3 origin = Vector3.Zero;

         if (baseGraphOccWsp != null)
         {
            SceneNode sceneNode = (baseGraphOccWsp.GetRenderable() as BaseRenderable_New).Node;
            origin = sceneNode.Translation;
         }
         if (baseRefOcc != null)
         {
            origin = baseRefOcc.Translation();
         }

         return origin;
      }

      /// <summary>
      /// Only the rotation is taken from the occurrence; pos always stays zero.
      /// </summary>
      protected override void GetInitialTransform(out Vector3 pos, out Vector3 rot)
      {
         BaseGraphOccWsp baseGraphOccWsp = this._selectedOccurrence as BaseGraphOccWsp;
         BaseAssemblyOcc baseRefOcc = this._selectedOccurrence as BaseAssemblyOcc;

         pos = Vector3.Zero;
         rot = Vector3.Zero;

         if (baseGraphOccWsp != null)
         {
            SceneNode sceneNode = (baseGraphOccWsp.GetRenderable() as BaseRenderable_New).Node;
            rot = sceneNode.Orientation;
         }
         if (baseRefOcc != null)
         {
            rot = baseRefOcc.Rotation();
         }
      }

      /// <summary>
      /// The item is rotated to zero before the base measurement and restored afterwards, so the
      /// distances come from the unrotated geometry. An assembly is turned through its first
      /// graphical sub-object.
      /// </summary>
      protected override void SetDistancesFromBoundingBox()
      {
         Vector3 origRot = Vector3.Zero;
         BaseGraphOccWsp item = _selectedOccurrence as BaseGraphOccWsp ?? (_selectedOccurrence as BaseAssemblyOcc)?.GetFirstGraphicalSuborderedObject();
         if (item != null)
         {
            origRot = item.Rotation;
            new CmdD3DTransform(_designer, item, Vector3.Zero, TransformTypeDesigner.Rotation, false, false, false).Execute();
         }
         base.SetDistancesFromBoundingBox();
         if (item != null)
         {
            new CmdD3DTransform(_designer, item, origRot, TransformTypeDesigner.Rotation, false, false, false).Execute();
         }

         var handles = _designer.GetSlavedOccs(_selectedOccurrence).OfType<OccHandle>().ToList();
         var centerHandle = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.MiddleCenter));
         var centerLeftHandle = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.MiddleLeft));
         var leftHandle = handles.Find(handle => handle.Name == R3DHandleBase.GetHandleName(HandleGridPosition.TopLeft));

         // Prefers MiddleLeft minus MiddleCenter and falls back to MiddleLeft minus TopLeft, for
         // example -5 - 0 gives -5, made 5 by Math.Abs. With neither pair present, the method
         // returns and keeps the base values.
         float distDir = 0.0f;
         if (centerLeftHandle != null && centerHandle != null)
         {
            distDir = centerLeftHandle.Translation.X - centerHandle.Translation.X;
         }
         else
         {
            if (leftHandle != null && centerLeftHandle != null)
            {
               distDir = centerLeftHandle.Translation.X - leftHandle.Translation.X;
            }
            else
            {
               return;
            }
         }
         distDir = Math.Abs(distDir);
         var unitsIndex = Settings.GetUnits().Length;
         _viewModel.DistanceXBB = new ValueHolderLight(distDir, unitsIndex);
         if (this._setDistanceFromBB)
         {
            // DistanceXBB is always refreshed, but the editable DistanceX only while
            // _setDistanceFromBB is set.
            _viewModel.DistanceX = new ValueHolderLight(distDir, unitsIndex);
         }
      }

      /// <summary>
      /// The scene is updated first so renderables report current geometry. Boxes that are not
      /// valid are skipped, and with no valid box the result stays Box.Invalid.
      /// </summary>
      protected override Box ComputeBoundingBox()
      {
         Box box = Box.Invalid;
         (this._graphicsControl as GraphicsControl_New)?.UpdateScene(true);
         var nodes = GetSelectedNodes();
         foreach (var sceneNode in nodes)
         {
            BaseRenderable_New renderable = sceneNode.Renderable;
            if (renderable != null)
            {
               Box bb = renderable.ComputeBoundingBox(true);
               if (bb.IsValid()) box.Add(bb);
            }
         }

         return box;
      }

      internal override IEnumerable<SceneNode> GetSelectedNodes()
      {
         return GetRecursiveAccessoryNodes(_selectedOccurrence);
      }

      /// <summary>
      /// Undo and redo delegate to the handler that executed the batch from
      /// FinalizeSceneWithPatternSettings.
      /// </summary>
      protected override void OnUndo()
      {
         _multiCmd.Undo();
      }

      protected override void OnRedo()
      {
         _multiCmd.Redo();
      }

      /// <summary>
      /// The handler is disposed before base.Dispose, and references are cleared so the designer
      /// and occurrence are no longer held.
      /// </summary>
      public override void Dispose()
      {
         _designer = null;
         _selectedOccurrence = null;
         _multiCmd?.Dispose();
         _multiCmd = null;
         base.Dispose();
      }

      /// <summary>
      /// Accessories related by RelationType.GraphicalAccessories are collected first, recursing
      /// into their own accessories. The case order matters: leading parts and connectors must
      /// match before the general BaseAssemblyOcc and BaseGraphOcc cases. Types matching no case
      /// return null.
      /// </summary>
      private IEnumerable<SceneNode> GetRecursiveAccessoryNodes(BaseOccurrence occurrence)
      {
         if (occurrence == null)
            return Enumerable.Empty<SceneNode>();

         var accessoryNodes = new List<SceneNode>();
         _designer.GetSlavedOccs(occurrence, RelationType.GraphicalAccessories).ForEach(occ => accessoryNodes.AddRange(GetRecursiveAccessoryNodes(occ)));

         switch (occurrence)
         {
            // Coordinate-system objects are left out. The cast assumes these two types implement
            // IOccGroupMaster. The occurrence's own node is added, and Union removes duplicate
            // nodes.
            case OccLeadingPart _:
            case OccConnector _:
               return
                  ((IOccGroupMaster)occurrence).GetAllGraphicalSuborderedObjects()
                  .WhereNotIsType(typeof(OccCoordinateSystemBase))
                  .OfType<BaseGraphOcc>()
                  .Select(o => o.GetRenderable())
                  .OfType<BaseRenderable_New>()
                  .Select(r => r.Node)
                  .Union(accessoryNodes)
                  .Union((occurrence as BaseGraphOcc).GetRenderable().ToOneItemArray().OfType<BaseRenderable_New>().Select(r => r.Node).Union(accessoryNodes));
            // Gathers the nodes of each workspace sub-object, the pins hanging off each contained
            // connector, and, through recursion, each workspace sub-object's accessory nodes.
            case BaseAssemblyOcc refOcc:
               return
                  refOcc.GetAllGraphicalSuborderedObjects()
                  .OfType<BaseGraphOccWsp>()
                  .Select(p => p.GetRenderable())
                  .OfType<BaseRenderable_New>()
                  .Select(r => r.Node)
                  .Union(refOcc.GetAllGraphicalSuborderedObjects()
                  .OfType<OccConnector>()
                  .SelectMany(c => c.GetSlaveOccs().OfType<OccPin>().Select(p => p.GetRenderable()).OfType<BaseRenderable_New>().Select(r => r.Node)))
                  .Union(refOcc.GetAllGraphicalSuborderedObjects()
                  .OfType<BaseGraphOccWsp>()
                  .SelectMany(GetRecursiveAccessoryNodes));
            // A plain graphical occurrence contributes its own node plus its accessories.
            case BaseGraphOcc gop:
               return
                  gop.GetRenderable().ToOneItemArray().OfType<BaseRenderable_New>().Select(r => r.Node)
                  .Union(accessoryNodes);
         }

         return null;
      }

      /// <summary>
      /// Builds the batch create, then update. The update gets the pattern through a lambda because
      /// the created occurrence exists only after the create command runs.
      /// </summary>
      protected void FinalizeSceneWithPatternSettings(PatternSettingsOcc patternSettings)
      {
         List<Command> commands = new List<Command>(4);

         var createCommand = new CmdD3DCreatePatternDynamic(_designer, _selectedOccurrence, patternSettings);
         commands.Add(createCommand);
         var updatePatternComm = new CmdD3DPatternUpdateDynamic(_designer, () => createCommand.Occurrence as OccSupportPattern);
         commands.Add(updatePatternComm);

         // A connector inside a terminal strip is taken out first and added back last, giving the
         // order remove, create, update, add.
         if (_selectedOccurrence is OccConnector occConnector && occConnector.GetParentTerminalStrip() is OccTerminalStrip occTerminalStrip)
         {
            commands.Insert(0, new CmdD3DRemoveFromTerminalStripR(_designer)
                                       .WithInput((OccurrenceInput)_selectedOccurrence)
                                       .WithInput((OccurrenceInput)occTerminalStrip));
            commands.Add(new CmdD3DAddToTerminalStripR(_designer, true)
                                       .WithInput((OccurrenceInput)_selectedOccurrence)
                                       .WithInput((OccurrenceInput)occTerminalStrip));
         }
         _multiCmd.AddCommands(commands);
         _multiCmd.Execute();
         // CreatedPattern stays null unless the whole batch finished successfully.
         if (_multiCmd.Status == CommandStatus.FINISHED_SUCCESSFUL)
            CreatedPattern = createCommand.CreatedOccurrence as OccSupportPattern;
      }

      /// <summary>
      /// A master assembly takes precedence over every other rule. Otherwise a sub-part maps to its
      /// parent part, a pin to its connector, and point or endpoint leading parts to their leading
      /// part. Parts, connectors and leading parts map to themselves, and anything else gives null.
      /// </summary>
      protected BaseOccurrence GetItemFromSeleSet(BaseOccurrence occ)
      {
         BaseAssemblyOcc aOcc = occ.GetMasterAssembly() ?? occ as BaseAssemblyOcc;
         if (aOcc != null)
            return aOcc;
         else if (occ is OccSubPart)
            return (occ as OccSubPart).GetParentPart() as BaseGraphOccWsp;
         else if (occ is OccPin)
            return (occ as OccPin).Connector;
         else if (occ is OccEndPointLeadingPart)
            return (occ as OccEndPointLeadingPart).LeadingPart;
         else if (occ is OccPointLeadingPart)
            return (occ as OccPointLeadingPart).LeadingPart;
         else if (occ is OccPart || occ is OccConnector || occ is OccLeadingPart)
            return occ as BaseGraphOccWsp;

         return null;
      }

      /// <summary>
      /// Loops, loop endpoints and graphical accessories are rejected before the assembly check, so
      /// membership in an assembly cannot override those rules. Connection pins and dummy pins
      /// outside an assembly are rejected as well.
      /// </summary>
      public static bool TestOcc(BaseOccurrence occ)
      {
         if (occ is OccLoop || (occ is OccEndPointLeadingPart && (occ as OccEndPointLeadingPart).LeadingPart is OccLoop))
            return false;

         if ((occ as BaseGraphOcc)?.IsGraphicalAccessory() == true)
            return false;

         if (occ.GetMasterAssembly() != null)
            return true;

         if (occ is OccPart || occ is OccSubPart || occ is OccConnector ||
            (occ is OccPin && !(occ is OccConnectionPin || occ is OccDummyPin)) ||
            occ is OccLeadingPart || occ is OccEndPointLeadingPart || occ is OccPointLeadingPart ||
            occ is BaseAssemblyOcc)
            return true;
         return false;
      }
   }
}
