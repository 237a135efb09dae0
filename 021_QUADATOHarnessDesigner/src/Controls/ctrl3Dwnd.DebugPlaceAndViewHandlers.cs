/*
 * Provides the action handlers of the 3D designer control, in three groups. Debug handlers draw
 * meta geometries or bounding boxes over the selection, or open diagnostic windows. Placement and
 * transform handlers build a command and pass it to RunCommand together with the action's control
 * from _actionControlsDict. View handlers set a standard camera view. The debug overlays stay in
 * _mgRendVisualizers and _boundingBoxVisualizers between calls, so each run removes and disposes
 * what the previous run added. Every place handler receives _bookmarks.ItemList, which
 * acAdd2Bmk_Execute fills from the selection.
 */
namespace QUADATO.Harness.Designer.Controls
{
    using QUADATO.Harness.Actuator;
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Actuator.Commands.Designer;
    using QUADATO.Harness.Actuator.Commands.Designer.Place_Commands;
    using QUADATO.Harness.Actuator.Commands.Designer.Support;
    using QUADATO.Harness.AppCore.Controls;
    using QUADATO.Harness.AppCore.FormsDebug;
    using QUADATO.Harness.AppCore.FormsDebug.RelationGrapher;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Events;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Core.Graphicals;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Settings;
    using QUADATO.Harness.Graphics;
    using QUADATO.Harness.Graphics.Geometrics;
    using QUADATO.Harness.Graphics.Geometrics.MetaGeometries;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib3D;
    using QUADATO.Harness.Graphics.Selection;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.MathLib.Styling;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class ctrl3Dwnd : BaseStudioControl
    {
        #region Methods

        /// <summary>
        /// Draws the meta geometries of the selected parts as overlays, one per providing
        /// renderable. Selected sub-parts are lifted to their parent part, and Distinct keeps a
        /// part that was reached twice from being drawn twice.
        /// </summary>
        private void acDBGMetaGeoms_Execute(object sender, EventArgs e)
        {
            // remove previous viz
            _mgRendVisualizers.ForEach(mgr =>
            {
                // The overlay is removed from the control before it is disposed, so the next
                // Render does not reach a disposed object.
                this.GraphicsControl.MetaGeometries.Remove(mgr);
                mgr.Dispose();
            });
            // Clearing keeps the list equal to what the control shows; without it the next run
            // would remove and dispose these overlays a second time.
            _mgRendVisualizers.Clear();

            // The as cast gives null when a sub-part's parent is not a BaseGraphOcc, and
            // WhereNotNull drops those before Distinct.
            List<BaseGraphOcc> bgos = _organizer.SelectSet.OfType<BaseGraphOcc>().Select(bgo => bgo is OccSubPart osp ? osp.GetParentPart() as BaseGraphOcc : bgo).WhereNotNull().Distinct().ToList();
            // The parts are copied into bgos before the selection is cleared, and the rest of the
            // handler works only from bgos.
            _organizer.SelectSet.Clear();
            (from t in (from p in bgos.Select(o => o.GetRenderable()).SelectMany(r => r.ChildrenFlat().Prepend(r)).OfType<IMetaGeometryProvider>().ToList() select new Tuple<IRenderable, IMetaGeometryData>(p as IRenderable, p.MetaGeometry)).Where(t => t.Item2 != null).ToList()
                select new Tuple<IRenderable, List<IMetaGeometry>>(t.Item1, t.Item2.Geometries.Values.SelectMany(l => l).ToList())).ToList().ForEach(t =>
            {
                // The query above takes each part's renderable plus all its descendants and keeps
                // those that provide meta geometry. It drops providers whose MetaGeometry is null
                // and flattens the lists in each Geometries dictionary into one list. A part whose
                // root and one child both provide data therefore yields two overlays.
                MetaGeometryRenderable mgRendViz = new MetaGeometryRenderable(this.GraphicsControl, Plane.Invalid);
                _mgRendVisualizers.Add(mgRendViz);
                mgRendViz.AddMetageometries(t.Item2);
                // The provider's net transform is copied in, so the overlay is placed where that
                // provider is drawn rather than at the part's root.
                mgRendViz.Transform = new Matrix4Transform(t.Item1.GetNetTransform());
                // The direct cast requires GraphicsControl to be a GraphicsControl_New; any other
                // type throws InvalidCastException.
                mgRendViz.Style = ((GraphicsControl_New)this.GraphicsControl).GetMetaGeometryStyle();

                this.GraphicsControl.MetaGeometries.Add(mgRendViz);
            });
            // A single Render runs after all overlays are added, rather than one per overlay.
            this.GraphicsControl.Render();
        }

        /// <summary>
        /// Surrounds each selected renderable with a translucent dark red box and replaces the
        /// boxes of the previous run.
        /// </summary>
        private void acDBGBoundingBox_Execute(object sender, EventArgs e)
        {
            GraphicsControl_New graphicsControl = this.GraphicsControl as GraphicsControl_New;

            _boundingBoxVisualizers.ForEach(bb =>
            {
                graphicsControl.EnvironmentObjects.Remove(bb);
                bb.Dispose();
            });
            _boundingBoxVisualizers.Clear();

            var sr = _organizer.SelectSet.GetSelectedRenderablesFromSelectedOccurrences().ToList();

            // UpdateScene(true) runs before any ComputeBoundingBox call, so the boxes are taken
            // from the updated scene.
            graphicsControl.UpdateScene(true);

            foreach (BaseRenderable_New br in sr.OfType<BaseRenderable_New>())
            {
                Box box = br.ComputeBoundingBox();

                if (!box.IsValid())
                {
                    return;
                }

                // R3DBox is given a corner and extents. A box with Width 2, Height 1 and Depth 3
                // gives whd (2, 1, 3), anchored at box.min.
                Vector3 whd = new Vector3(box.Width, box.Height, box.Depth);
                R3DBox renderableBox = new R3DBox(box.min, whd, Vector3.Zero, _organizer.CurrentView);
                renderableBox.Style = new Style("bestStyle") { Color = FlexColor.DarkRed, Alpha = 0.3f };
                graphicsControl.EnvironmentObjects.Add(renderableBox);
                // The box is tracked so the next run can take it out of EnvironmentObjects and
                // dispose it.
                _boundingBoxVisualizers.Add(renderableBox);
            }

            graphicsControl.Render();
        }

        /// <summary>
        /// Opens the bundle inner organization form without blocking. Designer is set through an as
        /// cast, so it is null when the organizer is not a FlexDesigner.
        /// </summary>
        private void acDBGBundleDiam_Execute(object sender, EventArgs e)
        {
            BundleInnerOrganization frmBDI = new BundleInnerOrganization
            {
                Designer = _organizer as FlexDesigner
            };
            frmBDI.Show();
        }

        /// <summary>
        /// Shows each renderable enumerated by the renderable cache as "name, ID" in a text window;
        /// ShowDialog blocks until the window is closed.
        /// </summary>
        private void acDBGRendHAsh_Execute(object sender, EventArgs e)
        {
            Form frmRendHash = new Form();
            frmRendHash.Tag = "DBG_RendHash";
            RichTextBox rtb = new RichTextBox();
            rtb.Dock = DockStyle.Fill;
            frmRendHash.Controls.Add(rtb);

            StringBuilder sb = new StringBuilder();
            foreach (IRenderable rend in RenderableConfig.RenderableCache.Enumerator())
            {
                sb.AppendLine(rend.Name + ", " + rend.ID);
            }
            rtb.Text = sb.ToString();

            frmRendHash.ShowDialog();
        }

        private void acDBGhoosStats_Execute(object sender, EventArgs e)
        {
            // Flips the statistics display; Refresh repaints so the change shows at once.
            this.GraphicsControl.DisplayStatistics = !this.GraphicsControl.DisplayStatistics;
            this.GraphicsControl.Refresh();
        }

        private void acDBGIsolateCmd_Execute(object sender, EventArgs e)
        {
            this.RunCommand(new CmdD3DIsolateOccurrences(_organizer as FlexDesigner, _organizer.SelectSet, null));
        }

        private void acDBGFps_Execute(object sender, EventArgs e)
        {
            // FPS is read once, so the log and the message box report the same value.
            float fps = this.GraphicsControl.FPS;
            Log.Write("FPS: " + fps);
            MessageBox.Show("FPS : " + fps);
        }

        private void acDBGRelGraph_Execute(object sender, EventArgs e)
        {
            // Show followed by Activate brings the grapher to the front even when its window is
            // already open.
            RelationGrapher rGrapher = RelationGrapher.GetInstance(_organizer);
            rGrapher.Show();
            rGrapher.Activate();
        }

        /// <summary>
        /// Lists the ending infos of the selected control paths (each end point with its type and ID) in a modal
        /// window, like the renderable cache list above. The designer file wires the action to
        /// this handler.
        /// </summary>
        private void acDBGEndingInfo_Execute(object sender, EventArgs e)
        {
            Form frmEndingInfos = new Form();
            frmEndingInfos.Tag = "DBG_EndingInfos";
            RichTextBox rtb = new RichTextBox();
            rtb.Dock = DockStyle.Fill;
            frmEndingInfos.Controls.Add(rtb);

            StringBuilder sb = new StringBuilder();
            foreach (BaseOccurrence occ in _organizer.SelectSet.OfType<BaseOccurrence>())
            {
                // Occurrences that are not IControlPath are skipped, so they add no lines to the
                // list.
                if (!(occ is IControlPath path))
                    continue;
                sb.AppendLine(occ.Name + ", " + occ.ID);
                foreach (var info in path.GetEndingInfos())
                {
                    // The null-conditional access writes an empty name and ID for an ending
                    // without an end point, giving a line that ends in ": , ".
                    sb.AppendLine("    " + info.GetType().Name + ": " + info.EndPoint?.Name + ", " + info.EndPoint?.ID);
                }
            }
            rtb.Text = sb.ToString();

            frmEndingInfos.ShowDialog();
        }

        /// <summary>
        /// Bookmarks the library part behind each selected occurrence. Cable subparts map to their
        /// top cable, items with a master assembly to that assembly, pins to their parent part,
        /// leading-part points to their leading part and sub-parts to their parent part. The first
        /// matching case wins, and the item itself is used when no case maps it.
        /// </summary>
        private void acAdd2Bmk_Execute(object sender, EventArgs e)
        {
            foreach (BaseOccurrence item in _organizer.SelectSet)
            {
                BaseOccurrence temp = null;
                if (item is IOccCablesSubpart)
                {
                    temp = (item as IOccCablesSubpart).GetTopCable() as BaseOccurrence;
                }
                else if (item.GetMasterAssembly() != null)
                {
                    BaseOccurrence masterAssembly = item.GetMasterAssembly();
                    if (masterAssembly != null)
                    {
                        temp = masterAssembly;
                    }
                    else
                    {
                        temp = item;
                    }
                }
                else if (item is OccPin)
                {
                    temp = (item as OccPin).PinParentPart;
                }
                else if (item is OccPointLeadingPart)
                {
                    temp = (item as OccPointLeadingPart).LeadingPart;
                }
                else if (item is OccEndPointLeadingPart)
                {
                    temp = (item as OccEndPointLeadingPart).LeadingPart;
                }
                else if (item is OccSubPart)
                {
                    temp = (item as OccSubPart).GetParentPart();
                }
                // This fallback also covers the case where a matching mapping returned null.
                if (temp == null)
                {
                    temp = item;
                }
                // Occurrences without a LibID are not bookmarked.
                if (!string.IsNullOrEmpty(temp.LibID))
                {
                    _bookmarks.ItemList.Add(new BookmarkItem(temp.GetLibEntity().ExportGenericPart(), String.Empty, true));
                }
            }
        }

        /// <summary>
        /// Runs the invoker's default command directly rather than through RunCommand.
        /// </summary>
        private void action1_Execute(object sender, EventArgs e) => _commandInvoker.ExecuteCommand(_commandInvoker.DefaultCommand);

        private void acCmdPlacePart_Execute(object sender, EventArgs e)
        {
            Command cmd = new CmdD3DPlacePartR(_organizer, _bookmarks.ItemList);
            this.RunCommand(cmd, _actionControlsDict[acCmdPlacePart]);
            this.GraphicsControl.Focus();
        }

        private void actCmdPlaceConnector_Execute(object sender, EventArgs e)
        {
            // With exactly one selected item that is a terminal strip, a terminal is placed into
            // that strip; otherwise a connector is placed. Both branches report to the
            // acCmdPlaceConnector control.
            if (_organizer.SelectSet.Count == 1 && _organizer.SelectSet.SelectedItem is OccTerminalStrip parentPart)
            {
                CmdD3DPlaceTerminalR cmd1 = new CmdD3DPlaceTerminalR(_organizer, _bookmarks.ItemList, parentPart);
                this.RunCommand(cmd1, _actionControlsDict[acCmdPlaceConnector]);
            }
            else
            {
                CmdD3DPlaceConnectorR cmd2 = new CmdD3DPlaceConnectorR(_organizer, _bookmarks.ItemList);
                this.RunCommand(cmd2, _actionControlsDict[acCmdPlaceConnector]);
            }

        }
        private void act3DTranslate_Execute(object sender, EventArgs e)
        {
            // The three transform handlers differ only in TransformTypeDesigner. Each casts the
            // organizer directly to FlexDesigner and shares propEditGrp1 and _cmdEnvironment.
            BaseActionCmdSimple cmd = new CmdD3DTransform((FlexDesigner)_organizer, TransformTypeDesigner.Translation, propEditGrp1, _cmdEnvironment);
            this.RunCommand(cmd, _actionControlsDict[acCmd3DTranslate]);
        }

        private void actCmd3DRotate_Execute(object sender, EventArgs e)
        {
            BaseActionCmdSimple cmd = new CmdD3DTransform((FlexDesigner)_organizer, TransformTypeDesigner.Rotation, propEditGrp1, _cmdEnvironment);
            this.RunCommand(cmd, _actionControlsDict[acCmd3DRotate]);
        }

        private void actCmd3DScale_Execute(object sender, EventArgs e)
        {
            BaseActionCmdSimple cmd = new CmdD3DTransform((FlexDesigner)_organizer, TransformTypeDesigner.Scale, propEditGrp1, _cmdEnvironment);
            this.RunCommand(cmd, _actionControlsDict[acCmd3DScale]);
        }

        private void acCmdPlaceWire_Execute(object sender, EventArgs e)
        {
            // Wire placement is the only place command here that also receives the scene and
            // _cmdEnvironment.
            BaseActionCmd cmd = new CmdD3DPlaceWire(_organizer, GraphicsControl.Scene, _bookmarks.ItemList, _cmdEnvironment);
            this.RunCommand(cmd, _actionControlsDict[acCmdPlaceWire]);
        }

        private void acPlaceSplice_Execute(object sender, EventArgs e)
        {
            // Splice, fuse, light, capacitor and resistor placement each start from the shared
            // bookmark list with GUIDVer.Empty as the last argument.
            BaseActionCmd cmd = new CmdD3DPlaceSplice((FlexDesigner)_organizer, _bookmarks.ItemList, GUIDVer.Empty);
            this.RunCommand(cmd, _actionControlsDict[acPlaceSplice]);
        }

        private void acPlaceFuse_Execute(object sender, EventArgs e)
        {
            BaseActionCmd cmd = new CmdD3DPlaceFuse((FlexDesigner)_organizer, _bookmarks.ItemList, GUIDVer.Empty);
            this.RunCommand(cmd, _actionControlsDict[acPlaceFuse]);
        }

        private void acPlaceLight_Execute(object sender, EventArgs e)
        {
            BaseActionCmd cmd = new CmdD3DPlaceLight((FlexDesigner)_organizer, _bookmarks.ItemList, GUIDVer.Empty);
            this.RunCommand(cmd, _actionControlsDict[acPlaceLight]);
        }

        private void acPlaceCapacitor_Execute(object sender, EventArgs e)
        {
            BaseActionCmd cmd = new CmdD3DPlaceCapacitor((FlexDesigner)_organizer, _bookmarks.ItemList, GUIDVer.Empty);
            this.RunCommand(cmd, _actionControlsDict[acPlaceCapacitor]);
        }

        private void acPlaceResistor_Execute(object sender, EventArgs e)
        {
            BaseActionCmd cmd = new CmdD3DPlaceResistor((FlexDesigner)_organizer, _bookmarks.ItemList, GUIDVer.Empty);
            this.RunCommand(cmd, _actionControlsDict[acPlaceResistor]);
        }

        /// <summary>
        /// Each view handler sets the standard view and updates the camera before it stores the
        /// view and raises the event, so Settings_Changed handlers run after the camera has moved.
        /// </summary>
        private void actViewISO_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Iso);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.ISO;
            // The event carries Settings.Common as its argument, not the chosen view mode.
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }

        private void actViewLeft_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Left);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.LEFT;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }

        private void actViewTop_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Top);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.TOP;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }

        private void actViewFront_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Front);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.RIGHT;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }

        private void actViewBottom_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Bottom);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.BOTTOM;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }

        private void actViewRear_Execute(object sender, EventArgs e)
        {
            this.GraphicsControl.Camera.SetUpSTDView(ViewMode.Back);
            this.GraphicsControl.Camera.Update(true, true);
            Settings.ViewModeUI = VIEWMODE_UI.BACK;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Settings_Changed, Settings.Common);
        }
        #endregion
    }
}
