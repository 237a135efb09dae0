/*
 * Places a library part chosen from the part browser into the 3D scene at a point the user enters.
 * Execute picks the part once, creates an Op3DAssembly operator and listens for its ObjectCreated
 * event, while each point input moves the operator's Center. When the operator creates an object,
 * the handler calls CreateASM to load the part's stored scene into that renderable. It then
 * rebuilds the renderable's transform from the center and the clip plane. CreateASM is static and
 * can also be called with setPO true, which writes the given translation and rotation directly
 * instead of aligning to the main handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.StdProviders.MasterData;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Assembles a part at a point, while the part orientation is set either to the one of the hosting entity,
    /// or to the direction perpendicular to the rotating plane.
    ///
    /// The rotating plane is such that the normal vector points to the pointer position
    /// from the specified point and is rotated 90° in the direction of the hosting entity.
    /// </summary>
    public class Cmd3DAssembly : Base3DConstructCommand
    {
        /// <summary>
        /// Categories that are turned into the query filter for the part browser.
        /// </summary>
        private CategoryType[] _cat;
        /// <summary>
        /// The chosen part; null until the browser returns one, and copied by Clone so a cloned
        /// command skips the browser.
        /// </summary>
        private GenericPart _p;

        public Cmd3DAssembly(IGraphicsControl graphicsControl, IRenderable parent, Base3DConstructWithHelpers.HelperTypes helperType,
            CategoryType[] cat)
            : base(graphicsControl, parent, helperType)
        {
            _cat = cat;
        }

        public override void Execute()
        {
            base.Execute();
            // The browser only opens when no part is held yet, so a command produced by Clone
            // reuses the earlier choice.
            if (_p == null)
            {
                _p = LibrarySystem.PartBrowser.GetPart(_cat.ToQueryFilter(),
                    _graphicsControl.FindForm().Text, null, true, false, false);

                // The browser is disposed right after the call, whether or not a part was chosen.
                LibrarySystem.DisposePartBrowser();

                // No part means the pick was cancelled, so the command ends here without creating
                // an operator or subscribing.
                if (_p == null)
                {
                    Break();
                    return;
                }
            }
            // A new operator replaces _opConstruct on every Execute, so the subscription below is
            // made on the current operator.
            CreateOp();

            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
        }

        /// <summary>
        /// The same description key is returned for every stage.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdOccPlaceBase";
        }

        protected void CreateOp()
        {
            _opConstruct = new Op3DAssembly(_graphicsControl, _parentNode, HelperType);
        }

        public static void CreateASM(IGraphicsControl graphicsControl, ITransformRenderable renderable, GenericPart part, Point3 transl, Vector3 ori, bool setPO, SceneLoaderStd stdLoader = null)
        {
            // The result picks the storage: without stored geometry the read-write storage is used
            // and the entity is saved back to it before loading; otherwise the caller's stdLoader
            // is reused or a read-only loader is built.
            var hasStagredGeometry = PartHasGeometry(part);

            var loader = !hasStagredGeometry
                             ? new SceneLoaderStd(
                                 LibrarySystem.ProviderWrite.GetStorageReadWrite(), "MainStruct", true, true,
                                 part.GuidVer)
                             : stdLoader ?? new SceneLoaderStd(
                                 LibrarySystem.Provider.StorageRead, "MainStruct", true,
                                 part.GuidVer);

            // With renumbering on, RndRenumberDict maps each original ID to its renumbered
            // renderable ID, and the pin handling below relies on that map.
            loader.ForceRenumber = true;

            int fid = loader.FID;
            var libEntity = LibEntityFactory.CreateInstance(part);

            // The factory may return null, and then every entity step is skipped.
            libEntity?.Load(fid, LibrarySystem.Provider.StorageRead);

            if (libEntity is ILibEntityWithQuadatoImport libEntityWithQuadatoImport)
            {
                // Imported graphics are saved only when the import status is GeometryImported or
                // FallbackGeometryCreated.
                if (libEntityWithQuadatoImport.GeometryImportStatus == GeometryImportStatus.GeometryImported ||
                    libEntityWithQuadatoImport.GeometryImportStatus == GeometryImportStatus.FallbackGeometryCreated)
                {
                    QuadatoImportedGraphicsSaver.Save3DScene(libEntityWithQuadatoImport,
                        LibrarySystem.ProviderWrite, fid);
                }
            }

            if (!hasStagredGeometry)
                libEntity?.Save(fid, LibrarySystem.ProviderWrite.GetStorageReadWrite());

            loader.LoadData(SerializerLifetime.TEMPORARY, true, graphicsControl.LoadingContext);

            loader.AddToScene(renderable, out var overrideLentityDefaultStyle, graphicsControl);

            var rndrlistOrig = loader.RndRenumberDict;

            var rl = new List<IRenderable>();
            var pinsToDelete = new List<R3DPin>();
            // Each visited node is hidden from the tree view and passes selection on, and groups
            // get the control as owner.
            renderable.ForEachExcl(root =>
            {
                root.TreeNodeVisible = false;
                root.TransferSelection = true;
                if (root is IRenderableGroup rg)
                    rg.Owner = graphicsControl;
            });
            if (libEntity is ConnectorBase conn)
            {
                renderable.ForEachExcl(root =>
                {
                    // This is a reverse lookup of the original pin key whose renumbered ID equals
                    // this node's ID, falling back to an empty string when there is none.
                    var pinNmb = rndrlistOrig.FirstOrDefault(kv => kv.Value == root.ID).Key ?? "";
                    var pin = conn?.Pins[pinNmb];
                    // Rendered pins whose PinInfo is disabled are marked for removal.
                    if (root is R3DPin rndPin && libEntity != null && pin != null && !pin.Enabled)
                        pinsToDelete.Add(rndPin);

                    // Invisible nodes that are not being removed are collected and later handed to
                    // the assembly member through AddInvisible.
                    if (!root.Visible && !pinsToDelete.Contains(root))
                        rl.Add(root);

                    if (root is R3DSuperPin rndSuperPin)
                    {
                        // Dirty processing is paused while the super pin receives only the enabled
                        // pins, then switched back on.
                        RenderableConfig.Process_Dirty = false;
                        rndSuperPin.SetPins(conn.Superpin.Pins.Where(p => p.Enabled));
                        RenderableConfig.Process_Dirty = true;
                    }
                });

                // Each PinInfo is attached to the rendered pin whose ID it was renumbered to, and
                // pins missing from the map are skipped.
                var rndPins = renderable.GetUngroupedChildren().OfType<R3DPin>().ToList();
                foreach (PinInfo pinInfo in conn.Pins)
                {
                    if (!rndrlistOrig.TryGetValue(pinInfo.ID, out var newGuidR3DPin))
                        continue;

                    var r3dPin = rndPins.FirstOrDefault(rndr => rndr.ID == newGuidR3DPin);
                    if (r3dPin != null)
                        r3dPin.PinInfo = pinInfo;
                }
            }
            // Disabled pins are detached and disposed after the traversal rather than inside it.
            foreach (var rnd in pinsToDelete)
            {
                rnd.Parent.Remove(rnd);
                rnd.Dispose();
            }

            if (renderable is IRenderableGroup rndrbl)
            {
                rndrbl.Owner = graphicsControl;
            }

            if (renderable is R3DAssemblyMember der3)
            {
                der3.Part = part;
                der3.AddInvisible(rl);
            }

            // The renderable joins the scene before its placement is adjusted below.
            graphicsControl.Scene.Add(renderable);

            // set center and the part rotation in the transform
            if (setPO)
            {
                renderable.Translation = (Vector3)transl;
                renderable.Rotation = ori;
                return;
            }

            // Without a main handle, the renderable keeps the transform it had after loading.
            var rtmove = renderable.ChildrenFlat<IRenderable>().FirstOrDefault(chi => chi.GetType() == typeof(R3DMainHandle));


            if (rtmove == null) return;

            // If a direct R3DGroup child holds the handle, that group's rotation is first undone
            // about its translation, and the renderable is shifted by the group's negative
            // translation.
            var grp = renderable.Children
                .FirstOrDefault(ch => ch.GetType() == typeof(R3DGroup) && ch.Children.Any(child => child.GetType() == typeof(R3DMainHandle))) as R3DGroup;
            if (grp != null)
            {
                var grpTransform = grp.Transform;
                var matInv = Matrix4.FromRotation(grpTransform.Rotation).Inverse();
                var Orientation = matInv.Rotation;
                var Origin = -1 * grp.Translation;
                var rotpoint = grp.Translation;
                renderable.RotateBy(Orientation, (Point3)rotpoint);
                renderable.TranslateBy((Vector3)Origin.ToPoint3());

            }

            // Finally the handle's rotation is undone about its position and the renderable is
            // shifted by minus that position. For example, a handle at (10,0,0) with no rotation
            // moves the part by (-10,0,0).
            var mat = Matrix4.FromRotation(rtmove.Transform.Rotation);

            Matrix4 mat4 = mat.Inverse();
            Vector3 Origin2 = mat4.Rotation;
            var rotpoint2 = rtmove.Translation;

            renderable.RotateBy(Origin2, (Point3)rotpoint2);
            renderable.TranslateBy((Vector3)(-1 * rotpoint2.ToPoint3()));

        }

        /// <summary>
        /// Checks if the part already contains 3D geometry.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        static bool PartHasGeometry(GenericPart part)
        {
            // if not a MasterDataProvider (e.g. PartStorage), assume geometry
            if (!(LibrarySystem.Provider is MasterDataProvider))
                return true;

            // The storage for the part's GuidVer is opened, and a negative id means it could not
            // be opened, which gives false.
            var fid = LibrarySystem.Provider.StorageRead.StorageOpenRead(part.GuidVer);
            if (fid >= 0)
            {
                var provider = LibrarySystem.ProviderWrite;
                // Only a read-write storage that supports geometry import and reports the geometry
                // as imported gives true.
                if (provider?.GetStorageReadWrite() is IStorageWithGeometryImport storage)
                {
                    if (storage.StorageIs3DGeometryImported(fid))
                        return true;
                }
            }
            return false;
        }

        protected override void CmdConstruct_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // CreateASM runs with setPO false, so the part is first aligned to its main handle.
            var rndr = e.CreatedObject as ITransformRenderable;
            CreateASM(_graphicsControl, rndr, _p, ((Op3DAssembly)_opConstruct).Center, rndr.Rotation, false);

            if (e.CreatedObject is IAssemblyMember prt)
                prt.CompositionVisible = true;

            // The transform starts from the matrix left by CreateASM. With ccoords1 at the default
            // point, the shift equals Center; for example, a center of (5,2,0) moves the part by
            // (5,2,0).
            Transform transl2 = new Transform(rndr.Transform.Matrix);

            Plane SPlane = Plane.PlaneXY;
            Plane RPlane = _opConstruct.ClipPlane;
            Point3 ccoords1 = default(Point3);
            Point3 ccoords = ((Op3DAssembly)_opConstruct).Center;

            transl2.TranslateBy(ccoords - ccoords1);
            // It then rotates about the center by the rotation that takes the XY plane normal onto
            // the clip plane normal.
            transl2.RotateBy(Matrix4.FromRotation(SPlane.Normal, RPlane.Normal).Rotation, ccoords);

            rndr.Transform = transl2;

            // The base handler runs only after the final transform is assigned.
            base.CmdConstruct_ObjectCreated(sender, e);
        }

        public override object Clone()
        {
            // The clone carries the chosen part, so its Execute does not reopen the browser.
            return new Cmd3DAssembly(_graphicsControl, _parentNode, HelperType, _cat) { _p = _p };
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var al = base.CreateExposedActionList();

            al.AddRange(CreateExposedActions_InputPoint());

            return al;
        }

        protected override void SetUpActions()
        {
            // Point input actions are set up before the standard set.
            SetUpActions_InputPoint();

            base.SetUpActionsStandardSet();
        }

        protected override void HandlePointInput(Point3 point)
        {
            // Points that arrive before an operator exists are ignored.
            if (_opConstruct != null) ((Op3DAssembly) _opConstruct).Center = point;
        }
    }
}
