/*
 * Mirrors a tree of scene nodes, their geometries, styles and textures into graphics segments
 * through NodeHandlerImpl and GeometryHandlerImpl, and keeps each scene object's InternalId in
 * step with the segment key it was given. Create builds segments top-down under the parent's key,
 * and Update later replays the node's change flags in a fixed order: visibility, style, restored
 * and removed sub-nodes, geometry create or update, transform, then recursion into modified
 * children. Settings are sent to whatever segment is currently open, so most helpers depend on a
 * matching Open or OpenD and Close done by the caller. Shared styles become segments in the style
 * library and are linked to node segments, with the link keys kept in _styleConnections so they
 * can be removed later. The string helpers near the end turn style, font, pattern and texture
 * values into the option strings passed to the handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Hoops;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Graphics.Textures;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Utils;
using System.Text.RegularExpressions;
using Geometry = QUADATO.Harness.Graphics.Geometrics.Geometries.Base.Geometry1; // the kernel stand-in also holds a Geometry; the scene geometry (the kind scene nodes hold) is meant
using Texture = QUADATO.Harness.Graphics.Utils.Texture; // the kernel stand-in also holds a Texture; the scene's texture is meant

namespace QUADATO.Harness.Graphics.Hoops
{
	/// <summary>
	/// Keeps per-node style link state, so one instance should serve a given scene tree for the
	/// whole of its life.
	/// </summary>
	internal class NodeHandler
	{
		/// <summary>
		/// Holds the key returned by SetStyle for each node linked to a shared style, so
		/// UpdateStyle can delete the old link before making a new one; entries are dropped when a
		/// node is killed.
		/// </summary>
		private Dictionary<SceneNode, long> _styleConnections = new Dictionary<SceneNode, long>();
		private readonly NodeHandlerImpl _nodeHandler = new NodeHandlerImpl();
		private readonly GeometryHandlerImpl _geomHandler = new GeometryHandlerImpl();
		/// <summary>
		/// Matches each run of characters outside letters, digits, underscore and hyphen, so
		/// GetSegmentName can turn every run into a single dot.
		/// </summary>
		private static readonly Regex _segmentNameRegex = new Regex("[^A-Za-z0-9_-]+", RegexOptions.Compiled);

		/// <summary>
		/// Used as the node's DisposeImplementation. Only the root segment is deleted through the
		/// handler; the descendants get their ids and style links reset locally, and clearing
		/// DisposeImplementation keeps them from being disposed a second time.
		/// </summary>
		internal void KillNode(object sceneNode)
		{
			if (!(sceneNode is SceneNode knownNode))
				return;
			GeometryHandlerFactory instance = Singleton<GeometryHandlerFactory>.Instance;
			// The subtree is captured before DeleteItem, because DeleteItem zeroes the root's
			// InternalId.
			List<SceneNode> list = knownNode.AllSubNodesWithThis().ToList<SceneNode>();
			DeleteItem(knownNode);
			foreach (SceneNode subNode in list)
			{
				if (this._styleConnections.ContainsKey(subNode))
					this._styleConnections.Remove(subNode);
				// Deleted geometries get their ids reset as well, since they may still sit in
				// DeletedGeometries awaiting an Update that will now never run.
				foreach (BaseIdentifiable baseIdentifiable in subNode.Geometries.Concat<Geometry>(subNode.DeletedGeometries.EmptyIfNull<Geometry>()))
					baseIdentifiable.InternalId = 0L;
				subNode.InternalId = 0L;
				subNode.DisposeImplementation = null;
			}
		}

		/// <summary>
		/// Does not destroy the segment: it parks it in the zombie library and flags the node
		/// IsDeleted, so a later Update of a parent that still lists it in SubNodes can move it
		/// back.
		/// </summary>
		private void DeleteNode(SceneNode n, HoopsControl ctr, Hoops3d hoops3d)
		{
			if (!n.IsCreated)
				return;
			this._nodeHandler.Move(n.InternalId, hoops3d.ModelZombieLibrary.KeyId);
			n.IsDeleted = true;
			n.ClearGeometryChanges();
		}

		/// <summary>
		/// Both nodes must already have segments; otherwise nothing is moved.
		/// </summary>
		private void MoveNode(SceneNode n, SceneNode toParent)
		{
			if (!n.IsCreated || toParent == null || !toParent.IsCreated)
				return;
			this._nodeHandler.Move(n.InternalId, toParent.InternalId);
		}

		/// <summary>
		/// Used as DisposeImplementation for styles and texture images. It deletes the segment and
		/// then detaches the callback so it cannot run twice.
		/// </summary>
		private void DisposeImplementation(object obj)
		{
			BaseIdentifiable baseIdentifiable = obj as BaseIdentifiable;
			this.DeleteItem(baseIdentifiable);
			if (baseIdentifiable is IDisposeImplementation disposeImplementation)
				disposeImplementation.DisposeImplementation = null;
		}

		private void DeleteItem(BaseIdentifiable obj)
		{
			if (!obj.IsCreated)
				return;
			this._nodeHandler.Delete(obj.InternalId);
			obj.InternalId = 0L;
		}

		/// <summary>
		/// Shared textures are skipped here and are never undefined, because other controls may use
		/// them. Non-shared ones are undefined by name.
		/// </summary>
		private void DisposeTextureImplementation(object obj)
		{
			Texture texture = obj as Texture;
			if (texture == null || texture.IsSharedTexture)
				return;
			this._nodeHandler.UnDefineTexture(texture.Name);
			texture.InternalId = 0L;
			texture.DisposeImplementation = null;
		}

		/// <summary>
		/// Writes into the currently open segment. It first clears the old visibility, then adds
		/// lights-off, then either the node's content override or the distinct visibilities of its
		/// geometry handlers. A hidden node gets only everything=off.
		/// </summary>
		private void UpdateVisibility(SceneNode n)
		{
			if (n.IsVisible)
			{
				this._nodeHandler.SetVisibility(null);
				if (n.LightsOff)
					this._nodeHandler.SetVisibility("lights=off");
				if (n.ContentVisibilityOverride != GRAPH_TYPE.NONE)
				{
					this._nodeHandler.SetVisibility(GeometryHandlers.Base.BaseHandler.VisibilityHelper.Compose(n.ContentVisibilityOverride));
				}
				else
				{
					foreach (string visibility in this.GetHandlerValues<string>(n, gh => gh.Visibility))
						this._nodeHandler.SetVisibility(visibility);
				}
			}
			else
			{
				IEnumerable<string> strings = this.GetHandlerValues<string>(n, gh => gh.Visibility);

				this._nodeHandler.SetVisibility("everything=off");
			}
		}

		/// <summary>
		/// A node with both displacement flags sends both options, in back-then-front order,
		/// followed by any options its geometry handlers supply.
		/// </summary>
		private void SetRenderingOptions(SceneNode n)
		{
			if ((n.Flags & SceneNodeFlags.ScaleHolder) != 0)
				this._nodeHandler.SetRenderingOptions("mask transform = (camera = scale, model = scale)");
			if ((n.Flags & SceneNodeFlags.DisplaceBack) != 0)
				this._nodeHandler.SetRenderingOptions("general displacement=-8");
			if ((n.Flags & SceneNodeFlags.DisplaceFront) != 0)
				this._nodeHandler.SetRenderingOptions("general displacement=8");
			foreach (string renderingOption in this.GetHandlerValues<string>(n, gh => gh.RenderingOptions))
				this._nodeHandler.SetRenderingOptions(renderingOption);
		}

		private void SetHeuristics(SceneNode n)
		{
			foreach (string heuristic in this.GetHandlerValues<string>(n, gh => gh.Heuristics))
				this._nodeHandler.SetHeuristics(heuristic);
			// Marks a node as a static model only where a MODELING or VIRTUAL run begins, meaning
			// its parent has a different renderable type. Parent must not be null here.
			if (n.RenderableType == RENDERABLE_TYPE.MODELING && n.Parent.RenderableType != RENDERABLE_TYPE.MODELING || n.RenderableType == RENDERABLE_TYPE.VIRTUAL && n.Parent.RenderableType != RENDERABLE_TYPE.VIRTUAL)
				this._nodeHandler.SetHeuristics("static model");
		}

		/// <summary>
		/// Gathers one value per distinct handler of the node's geometries, drops nulls and removes
		/// duplicate values, so each option string is sent only once.
		/// </summary>
		private IEnumerable<T> GetHandlerValues<T>(SceneNode n, Func<IGeometryHandler, T> getVal)
		{
			return Enumerable.Distinct<T>(EnumerableExtension.WhereNotNull<T>(Enumerable.Select<IGeometryHandler, T>(this.GetHandlers(n), gh => getVal(gh))));
		}

		private IEnumerable<IGeometryHandler> GetHandlers(SceneNode n)
		{
			GeometryHandlerFactory ghf = Singleton<GeometryHandlerFactory>.Instance;
			return Enumerable.Distinct<IGeometryHandler>(EnumerableExtension.WhereNotNull<IGeometryHandler>(Enumerable.Select<Geometry, IGeometryHandler>(n.Geometries, g => ghf.GetGeometryHandler(g))));
		}

		/// <summary>
		/// The parent's segment must exist, because its key is where the new segment is created. A
		/// node that already exists is not changed, but its uncreated sub-nodes are still created
		/// recursively.
		/// </summary>
		public void Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, bool isPartOfScene)
		{
			if (!node.IsCreated)
			{
				lock (typeof(Hoops3d))
				{
					// Builds the segment name from the node's name, its renderable type and its
					// ID, for example "Part_MODELING_" followed by the first seven ID characters.
					node.InternalId = this._nodeHandler.Create(node.Parent.InternalId, NodeHandler.GetSegmentName(node.Name, node.RenderableType.ToString(), node.ID));
					node.DisposeImplementation = new Action<object>(this.KillNode);
					using (this._nodeHandler.OpenD(node.InternalId))
					{
						this.SetHeuristics(node);
						this.SetRenderingOptions(node);
						this.UpdateVisibility(node);
						// The control's default geometry style is linked only for nodes that
						// belong to the scene and carry at least one geometry.
						if (isPartOfScene && ctr.DefaultGeometryStyle != null && Enumerable.Any<Geometry>(node.Geometries))
							this._nodeHandler.SetStyle(ctr.DefaultGeometryStyle.InternalId);
						// A duplicate node includes the segment of the node it copies and returns
						// at once, so its own sub-nodes are never created here.
						if (node is SceneNodeDuplicate duplicate)
						{
							this._geomHandler.IncludeGeomPrimitive(duplicate.DuplicatedNode.InternalId);
							return;
						}
					}
				}
			}
			if (node.SubNodes.Count <= 0)
				return;
			foreach (SceneNode subNode in node.SubNodes.Where<SceneNode>(n => !n.IsCreated))
			{
				this.Create(ctr, hoops3d, subNode, isPartOfScene);
			}
		}

		/// <summary>
		/// Does nothing for a node that has no segment. The steps run in a set order: sub-nodes
		/// parked earlier are restored before deleted sub-nodes are moved away, segment attributes
		/// are reapplied before geometries are built, and the transform is set after geometry
		/// handlers have had a chance to return one.
		/// </summary>
		public void Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node)
		{
			GeometryHandlerFactory ghFactory = Singleton<GeometryHandlerFactory>.Instance;
			IGeometryHandlerImpl geometryHandlerImpl = ghFactory.GeometryHandlerImpl;
			if (node.IsDisposed && !node.IsCreated)
				return;
			// Captured before any change flags are cleared, because the geometry loop and
			// ClearGeometryChanges below reset them.
			bool isGeometryCountChanged = node.HasDeletedGeometries || node.IsGeometryCountChanged || node.IsStyleChanged || node.IsGeometryChanged;
			if (!node.IsCreated)
				return;

			lock (typeof(Hoops3d))
			{
				this._nodeHandler.Open(node.InternalId);

				if (node.IsVisibilityChanged)
					this.UpdateVisibility(node);
				if (node.IsStyleChanged)
				{
					this.UpdateStyle(ctr, hoops3d, node);
					// Geometries whose handler reacts to style changes are told through a "Style"
					// property change, so they can rebuild what they derive from the style.
					Enumerable.Where<Geometry>(node.Geometries, g => ghFactory.GetGeometryHandler(g).ReflectStyleChange).ForEach<Geometry>(g => g.RaisePropertyChanged("Style"));
				}
				// Undoes DeleteNode: a node parked in the zombie library that still appears in
				// SubNodes is moved back under this segment.
				foreach (SceneNode n in Enumerable.Where<SceneNode>(node.SubNodes, n => n.IsDeleted))
				{
					this._nodeHandler.Move(n.InternalId, node.InternalId);
					n.IsDeleted = false;
				}
				if (node.HasDeletedGeometries)
				{
					foreach (Geometry deletedGeometry in node.DeletedGeometries)
						ghFactory.GetGeometryHandler(deletedGeometry).Delete(ctr, hoops3d, node, deletedGeometry);
				}
				if (node.HasDeletedSubNodes)
				{
					// A removed sub-node that now has a different, non-null parent is moved under
					// that parent; otherwise it is parked through DeleteNode.
					foreach (SceneNode n in Enumerable.Where<SceneNode>(node.DeletedNodes, n => !n.IsDisposed))
					{
						if ((node != n.Parent) && (n.Parent != null))
							this.MoveNode(n, n.Parent);
						else
							this.DeleteNode(n, ctr, hoops3d);
					}
				}
				if (isGeometryCountChanged)
				{
					// Attributes are cleared before the segment style is rebuilt, so settings from
					// geometries that are gone do not linger.
					this.ClearSegmentStyle();
					this.UpdateSegmentStyle(ctr, node, node.Style, null, null);
					this.UpdateVisibility(node);
					this.SetRenderingOptions(node);
				}
				// Computed before the geometry loop, because creating geometries changes
				// IsCreated. It is true only when the count changed and every geometry is still
				// new, and in that case the style is applied again after the geometries exist.
				bool tintGroupSync = node.IsGeometryCountChanged && node.Geometries.Count > 0 && Enumerable.All<Geometry>(node.Geometries, g => !g.IsCreated);
				Matrix4? nullable = new Matrix4?();
				if (node.IsGeometryChanged || node.IsGeometryCountChanged)
				{
					foreach (Geometry geometry in (Collection<Geometry>)node.Geometries)
					{
						if (geometry.IsModified || !geometry.IsCreated)
						{
							IGeometryHandler geometryHandler = ghFactory.GetGeometryHandler(geometry);
							// A moved geometry is deleted first and then rebuilt, or updated if it
							// still reports being created.
							if (geometry.IsMoved)
								geometryHandler.Delete(ctr, hoops3d, node, geometry);
							if (!geometry.IsCreated)
								nullable = geometryHandler.Create(ctr, hoops3d, node, geometry);
							else
								nullable = geometryHandler.Update(ctr, hoops3d, node, geometry);
							geometry.RaiseAfterUpdate();
							geometry.ClearChanges();
						}
					}
				}
				if (tintGroupSync)
					this.UpdateStyle(ctr, hoops3d, node);
				if (node.IsMatrixChanged || nullable.HasValue)
				{
					NodeHandlerImpl nodeHandler = this._nodeHandler;
					Matrix4? nullable1 = nullable;
					// A handler-supplied matrix takes precedence over node.Matrix, which is used
					// only when no handler returned one.
					Matrix4 matrix4 = nullable1.HasValue ? nullable1.GetValueOrDefault() : node.Matrix;
					nodeHandler.SetTransform(matrix4);
				}
				if (node.IsSubnodesChanged)
				{
					foreach (SceneNode subNode in Enumerable.Where<SceneNode>(node.SubNodes, n => !n.IsDisposed))
					{
						// Only sub-nodes that are modified and already created are recursed into;
						// new ones are created through Create instead.
						if (subNode.IsModified && subNode.IsCreated)
						{
							if (subNode.IsMoved)
								this.MoveNode(subNode, node);
							this.Update(ctr, hoops3d, subNode);
						}
					}
				}
				node.ClearGeometryChanges();
				this._nodeHandler.Close();
				node.RaiseAfterUpdate();
			}
		}

		/// <summary>
		/// Resets the ids and style links of a whole subtree without calling the handler, for cases
		/// where the segments are already gone.
		/// </summary>
		private void OnDeleteNode(SceneNode node)
		{
			node.AllSubNodesWithThis().ForEach<SceneNode>(n =>
		   {
			   n.InternalId = 0L;
			   n.Geometries.ForEach<Geometry>(g => g.InternalId = 0L);
			   if (!this._styleConnections.ContainsKey(n))
				   return;
			   this._styleConnections.Remove(n);
		   });
		}

		/// <summary>
		/// Returns early when not forced and the style is already created and unmodified. Textures
		/// are created before the style segment because the color string refers to them by name.
		/// </summary>
		internal void UpdateSharedStyle(HoopsControl hoopsCtrl, Hoops3d hoops3d, SceneNode node, QUADATO.Harness.Graphics.Geometrics.Style style, string visibility = null, string renderingOptions = null, bool forceUpdate = false)
		{
			if (!forceUpdate && style != null && (!style.IsModified && style.IsCreated))
				return;
			style.Textures.ForEach<Texture>(t =>
		   {
			   if (t == null || t.IsCreated)
				   return;
			   this.CreateTexture(hoopsCtrl, hoops3d, t, style.DiffuseTexture == t);
		   });
			if (!style.IsCreated)
			{
				// Style segments live under the style library; the name uses an empty type part,
				// for example "Red__" followed by the first seven ID characters.
				style.InternalId = this._nodeHandler.CreateStyle(hoops3d.StyleLibrary.KeyId, 
					NodeHandler.GetSegmentName(style.Name, "", style.ID), null, null, null);
				style.DisposeImplementation = new Action<object>(this.DisposeImplementation);
			}
			this._nodeHandler.Open(style.InternalId);
			this.UpdateNodeStyle(hoopsCtrl, style);
			// Visibility and rendering options are written only if at least one is given, and the
			// old attributes are cleared before they are set.
			if (visibility != null || renderingOptions != null)
			{
				this.ClearSegmentStyle();
				this._nodeHandler.SetVisibility(visibility);
				this._nodeHandler.SetRenderingOptions(renderingOptions);
			}
			this._nodeHandler.Close();
			style.ClearChanges();
		}

		/// <summary>
		/// The color is cleared first, so a style whose color string comes out empty leaves no
		/// stale color behind. The face pattern is set only when bit 256 of Content is on and
		/// FillPattern has a value.
		/// </summary>
		private void UpdateNodeStyle(HoopsControl ctr, QUADATO.Harness.Graphics.Geometrics.Style styl)
		{
			string styleColor = this.GetStyleColor(ctr, styl);
			this._nodeHandler.SetColor(null);
			if (!styleColor.IsNullOrWhiteSpace())
			{
				this._nodeHandler.SetColor(styleColor);
			}
			if (!((int)styl.Content).TestFlag(256) || !styl.FillPattern.HasValue)
				return;
			this._nodeHandler.SetFacePattern(this.GetFillPattern(styl.FillPattern.Value));
		}

		/// <summary>
		/// Resets every attribute that UpdateSegmentStyle or UpdateSharedStyle may set on the open
		/// segment.
		/// </summary>
		private void ClearSegmentStyle()
		{
			this._nodeHandler.SetFont(null);
			this._nodeHandler.SetLineWeight(null);
			this._nodeHandler.SetLinePattern(null);
			this._nodeHandler.SetEdgeWeight(null);
			this._nodeHandler.SetEdgePattern(null);
			this._nodeHandler.SetRenderingOptions(null);
			this._nodeHandler.SetVisibility(null);
		}

		/// <summary>
		/// Writes into the currently open segment. Each block runs only when its Content bit is set
		/// (512 for fonts, 128 for line patterns, 65536 for edge patterns), and the block needs a
		/// node and a matching pattern or font value.
		/// </summary>
		internal void UpdateSegmentStyle(HoopsControl ctr, SceneNode node, QUADATO.Harness.Graphics.Geometrics.Style styl, string visibility = null, string renderingOpts = null)
		{
			if (styl != null)
			{
				if (((int)styl.Content).TestFlag(512))
				{
					if (styl.Font.HasValue && node != null)
					{
						bool? nullable = this.CheckGeomType<IZoomableTextGeometry, IWindowFixedTextGeometry>(node);
						if (Enumerable.Any<ITextGeometry>(Enumerable.OfType<ITextGeometry>(node.Geometries)))
						{
							IAlignedTextGeometry alignedTextGeometry = null;
							StringBuilder stringBuilder = new StringBuilder();
							foreach (ITextGeometry itextGeometry in Enumerable.OfType<ITextGeometry>(node.Geometries))
							{
								// All text on the node is joined and passed to FontMapper together
								// with the font; the first aligned text geometry found supplies
								// the text direction.
								stringBuilder.Append(itextGeometry.Text);
								if (alignedTextGeometry == null)
									alignedTextGeometry = itextGeometry as IAlignedTextGeometry;
							}
							FontMapper.MapFont(styl.Font.Value, stringBuilder.ToString());

							this._nodeHandler.SetFont(this.GetTextFont(styl.Font.Value, nullable, ctr.TextGreekingThreshold));
							this._nodeHandler.SetTextAlignment(this.GetTextAlignment(TxtHLocation.Left, TxtVLocation.Baseline));
							if (alignedTextGeometry != null)
							{
								float textDirection = alignedTextGeometry.TextDirection;
								// A direction within 1e-5 of zero keeps the default text path. Any
								// other angle becomes a unit vector from polar coordinates.
								if (!textDirection.IsCloseToZero(1E-05f))
									this._nodeHandler.SetTextPath((Vector3)Point3.FromPolarCoordinates(1f, textDirection));
							}
						}
					}
				}
				if (((int)styl.Content).TestFlag(128) && styl.LinePattern.HasValue && node != null)
				{
					// The first geometry that is either zoomable or window-fixed decides which
					// weight property is read. When neither kind is present, the line block sets
					// nothing.
					bool? isZoomable = this.CheckGeomType<IZoomableLineGeometry, IWindowFixedLineGeometry>(node);
					if (isZoomable.HasValue)
					{
						float lw = 0.0f;
						if (isZoomable.Value)
							lw = Enumerable.First<IZoomableLineGeometry>(Enumerable.OfType<IZoomableLineGeometry>(node.Geometries)).LineWeight;
						else
							lw = Enumerable.First<IWindowFixedLineGeometry>(Enumerable.OfType<IWindowFixedLineGeometry>(node.Geometries)).LineWidth;
						this.SetLineWeight(lw, isZoomable.Value);
						this._nodeHandler.SetLinePattern(this.GetLinePattern(styl.LinePattern.Value, LCap.None, LCap.None));
					}
				}
				if (((int)styl.Content).TestFlag(65536) && styl.EdgePattern.HasValue && node != null)
				{
					bool? isZoomable = this.CheckGeomType<IZoomableEdgeGeometry, IWindowFixedEdgeGeometry>(node);
					if (isZoomable.HasValue)
					{
						float edgeWeight = 0.0f;
						if (isZoomable.Value)
							edgeWeight = Enumerable.First<IZoomableEdgeGeometry>(Enumerable.OfType<IZoomableEdgeGeometry>(node.Geometries)).EdgeWeight;
						else
							edgeWeight = Enumerable.First<IWindowFixedEdgeGeometry>(Enumerable.OfType<IWindowFixedEdgeGeometry>(node.Geometries)).EdgeWidth;
						this._nodeHandler.SetEdgeWeight(this.GetLineWeight(edgeWeight, isZoomable.Value));
						this._nodeHandler.SetEdgePattern(this.GetEdgePattern(styl.EdgePattern.Value));
					}
				}
			}
			if (renderingOpts != null)
				this._nodeHandler.SetRenderingOptions(renderingOpts);
			if (visibility == null)
				return;
			this._nodeHandler.SetVisibility(visibility);
		}

		/// <summary>
		/// Non-shared textures go into the image library and are tagged with the control's Guid as
		/// 32 hex digits; shared ones go into the shared library. The image is inserted only once
		/// and is reused by later textures.
		/// </summary>
		private void CreateTexture(HoopsControl ctr, Hoops3d hoops3d, Texture t, bool diffuse)
		{
			if (!t.IsSharedTexture)
			{
				this._nodeHandler.Open(hoops3d.ImageLibrary.KeyId);
				t.Tag = "ctrl_" + ((Guid)ctr.Id).ToString("N");
			}
			else
			{
				this._nodeHandler.Open(hoops3d.SharedImageLibrary.KeyId);
				t.Tag = "shared";
			}
			string imageIdentifier = t.Image.GetImageIdentifier();
			if (!t.Image.IsCreated)
			{
				t.Image.InternalId = this._geomHandler.InsertTextureImage(0.0f, 0.0f, 0.0f, imageIdentifier, t.Image.Bitmap);
				t.Image.DisposeImplementation = new Action<object>(this.DisposeImplementation);
			}
			Log.WriteVerbose("Defined Texture, Name={0}, Tag={1}, with image {2}".FormatMe(t.Name, t.Tag, imageIdentifier));
			this._geomHandler.DefineTexture(t.Name, this.GetTextureOptions(t, imageIdentifier));
			t.DisposeImplementation = new Action<object>(this.DisposeTextureImplementation);
			this._nodeHandler.Close();
			// Set to 1 rather than to a returned key, so the texture carries a non-zero id once it
			// is defined.
			t.InternalId = 1L;
		}

		/// <summary>
		/// Without a node, the weight goes to whatever segment the caller has open. With a node,
		/// that node's segment is opened and closed around the call.
		/// </summary>
		internal void SetLineWeight(float lw, bool zoomable, SceneNode node = null)
		{
			if (node != null)
				this._nodeHandler.Open(node.InternalId);
			this._nodeHandler.SetLineWeight(this.GetLineWeight(lw, zoomable));
			if (node == null)
				return;
			this._nodeHandler.Close();
		}

		/// <summary>
		/// For shared styles, the previous link is deleted before the style is refreshed, and a new
		/// link is made and recorded only if the node has geometries. Other nodes get the style's
		/// colors written straight into their own segment.
		/// </summary>
		private void UpdateStyle(HoopsControl ctr, Hoops3d hoops3d, SceneNode node)
		{
			long styleLinkId;
			if (node.IsUsingSharedStyle)
			{
				if (this._styleConnections.TryGetValue(node, out styleLinkId))
				{
					this._nodeHandler.Delete(styleLinkId);
					this._styleConnections.Remove(node);
				}
				QUADATO.Harness.Graphics.Geometrics.Style style = node.Style;
				if (style == null)
					return;
				this.UpdateSharedStyle(ctr, hoops3d, node, style);
				if (!Enumerable.Any<Geometry>(node.Geometries))
					return;
				long segmentKey = this._nodeHandler.SetStyle(style.InternalId);
				this._styleConnections[node] = segmentKey;
			}
			else
			{
				if (node.Style == null)
					return;
				this.UpdateNodeStyle(ctr, node.Style);
			}
		}

		/// <summary>
		/// For example, BLEND with NEAREST min filter, default mag filter and REPEAT wrap gives
		/// "source=img, modulate, decimation filter=off, interpolation filter=bilinear,
		/// tiling=repeat".
		/// </summary>
		private string GetTextureOptions(Texture t, string imageName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("source=");
			stringBuilder.Append(imageName);
			if (t.Modulation == TextureModulation.BLEND)
				stringBuilder.Append(", modulate");
			switch (t.MinFilter)
			{
				case TextureMinFilter.NEAREST:
					stringBuilder.Append(", decimation filter=off");
					break;
				case TextureMinFilter.ANISOTROPIC:
					stringBuilder.Append(", decimation filter=anisotropic");
					break;
				default:
					stringBuilder.Append(", decimation filter=mipmap");
					break;
			}
			switch (t.MagFilter)
			{
				case TextureMagFilter.NEAREST:
					stringBuilder.Append(", interpolation filter=off");
					break;
				default:
					stringBuilder.Append(", interpolation filter=bilinear");
					break;
			}
			switch (t.Wrap)
			{
				case TextureWrap.REPEAT:
					stringBuilder.Append(", tiling=repeat");
					break;
				case TextureWrap.MIRRORED_REPEAT:
					stringBuilder.Append(", tiling=mirror");
					break;
				default:
					stringBuilder.Append(", tiling=clamp");
					break;
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds a comma-separated color list. The Faces group is opened only when the style has a
		/// main color, and the trailing separator is trimmed at the end, so a style with no colors
		/// gives an empty string.
		/// </summary>
		private string GetStyleColor(HoopsControl ctr, QUADATO.Harness.Graphics.Geometrics.Style s)
		{
			Color3 color3;
			StringBuilder stringBuilder = new StringBuilder();
			if (s.Ambient.HasValue)
				stringBuilder.AppendFormat("Ambient = {0},", s.Ambient.Value.ColorToString());
			if (s.HasMainColor)
			{
				stringBuilder.AppendFormat(" Faces = (", Array.Empty<object>());
				if (s.Diffuse.HasValue)
				{
					color3 = s.Diffuse.Value;
					stringBuilder.AppendFormat(" diffuse color = {0},", color3.ColorToString());
				}
				if (s.DiffuseTexture != null)
					stringBuilder.AppendFormat(" diffuse texture = {0},", s.DiffuseTexture.Name);
				else
					stringBuilder.Append(" diffuse texture = -,");

				if (s.Specular.HasValue)
					stringBuilder.AppendFormat(" specular= {0},", s.Specular.Value.ColorToString());
				if (s.BumpTexture != null)
					stringBuilder.AppendFormat(" bump= {0}, ", s.BumpTexture.Name);
				if (s.EnvTexture != null)
					stringBuilder.AppendFormat(" environment= {0}, ", s.EnvTexture.Name);
				if (s.Mirror.HasValue)
					stringBuilder.AppendFormat(" mirror=(r={0} g={0} b={0}), ", s.Mirror.Value.Real2Str());
				if (s.Emissive.HasValue)
					stringBuilder.AppendFormat(" emission= {0}, ", s.Emissive.Value.ColorToString());
				if (s.Gloss.HasValue && !RealExtension.EqualsWithEps(s.Gloss.Value, 0.0f))
				{
					// Gloss is scaled by 30 and clamped to between 1 and 30: 0.5 gives 15, 0.01
					// gives 1 and 2 gives 30. A gloss of zero within epsilon is left out.
					float gloss = s.Gloss.Value * 30f;
					if (gloss < 1.0)
						gloss = 1f;
					if (gloss > 30.0)
						gloss = 30f;
					stringBuilder.AppendFormat(" gloss= {0}, ", gloss.Real2Str());
				}
				if (s.Alpha.HasValue)
					stringBuilder.AppendFormat(" transmission= (r={0} g={0} b={0} ),", (1f - s.Alpha.Value).Real2Str());
				else
					stringBuilder.Append(" transmission= black, ");
				// Drops the last character appended inside the Faces group before the group is
				// closed.
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
				stringBuilder.Append(" ),");
				if (s.Color.HasValue)
					stringBuilder.AppendFormat(" markers = {0},", s.Color.Value.ColorToString());
			}
			if (s.LineColor.HasValue)
				stringBuilder.AppendFormat(" lines = {0},", s.LineColor.Value.ColorToString());
			if (s.EdgeColor.HasValue)
				stringBuilder.AppendFormat(" edges = {0},", s.EdgeColor.Value.ColorToString());
			if (s.FillColor.HasValue)
				stringBuilder.AppendFormat(" face contrast = {0},", s.FillColor.Value.ColorToString());
			if (s.FontColor.HasValue)
			{
				stringBuilder.AppendFormat(" text = {0},", s.FontColor.Value.ColorToString());
			}
			if (stringBuilder.Length > 0)
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// When zoomable is true, the size is written with the unit mapped from font.Unit, plus
		/// greeking and transform=on. When it is false, the size is in points with transform=off.
		/// When it is null, no size or transform is written at all.
		/// </summary>
		private string GetTextFont(FlexFont font, bool? zoomable = true, int greekLimit = 0)
		{
			StringBuilder stringBuilder = new StringBuilder("name=" + font.FamilyName);
			if (zoomable.HasValue)
			{
				if (zoomable.Value)
				{
					float size = font.Size;
					string str;
					switch (font.Unit)
					{
						case FontSizeUnit.Inch:
							str = "oru";
							break;
						case FontSizeUnit.Centimeter:
							str = "sru";
							break;
						case FontSizeUnit.Pixel:
							str = "wru";
							break;
						case FontSizeUnit.Millimeter:
							str = "wsu";
							break;
						case FontSizeUnit.Point:
							str = "pt";
							break;
						case FontSizeUnit.Millimeter3D:
							str = "px";
							break;
						default:
							str = "wsu";
							// An unlisted unit has its size converted through GraphUtil.ToOru with
							// 72 before being written as wsu.
							size = GraphUtil.ToOru(font.Size, 72f);
							break;
					}
					stringBuilder.AppendFormat(", size={0}{1}", size.Real2Str(), str);
					if (greekLimit > 0)
						stringBuilder.AppendFormat(", greeking limit={0}pt", greekLimit);
					else
						stringBuilder.Append(", no greeking limit");
					stringBuilder.Append(", transform=on");
				}
				else
				{
					stringBuilder.AppendFormat(", size={0}pt", font.Size.Real2Str());
					stringBuilder.Append(", transform=off");
				}
			}
			if (font.Bold)
				stringBuilder.Append(", bold=on");
			else
				stringBuilder.Append(", bold=off");
			if (font.Italic)
				stringBuilder.Append(", italic=on");
			else
				stringBuilder.Append(", italic=off");
			if (font.Underlined)
				stringBuilder.Append(", underline=on");
			else
				stringBuilder.Append(", underline=off");
			// Width scale is written only when it differs from 1 within epsilon.
			if (!RealExtension.EqualsWithEps(font.WidthFactor, 1f))
				stringBuilder.Append(", width scale={0}".FormatMe(font.WidthFactor.Real2Str()));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Produces the Real2Str form of the weight followed by oru for zoomable geometry, or by px
		/// for window-fixed geometry.
		/// </summary>
		private string GetLineWeight(float weight, bool zoomable)
		{
			return string.Format("{0}{1}", weight.Real2Str(), zoomable ? "oru" : "px");
		}

		/// <summary>
		/// The first geometry that matches either type decides: true for TRUE and false for FALSE,
		/// and null if none matches. A window-fixed line listed before a zoomable one therefore
		/// gives false.
		/// </summary>
		private bool? CheckGeomType<TRUE, FALSE>(SceneNode node)
		{
			foreach (Geometry geometry in (Collection<Geometry>)node.Geometries)
			{
				if (geometry is TRUE)
					return new bool?(true);
				if (geometry is FALSE)
					return new bool?(false);
			}
			return new bool?();
		}

		private string GetEdgePattern(EPattern pattern)
		{
			switch (pattern)
			{
				case EPattern.Solid:
					return "---";
				case EPattern.LongDash:
					return "- -";
				case EPattern.Dashes:
					return "---- ----";
				case EPattern.Dots:
					return "....";
				case EPattern.Hidden:
					return "-.-.";
				case EPattern.FineDashes:
					return "-..-..";
				case EPattern.ThinDashed:
					return "-...";
				case EPattern.Center:
					return "center";
				case EPattern.Phantom:
					return "phantom";
				default:
					return "---";
			}
		}

		/// <summary>
		/// The result is start cap, end cap, then pattern. With no caps, None and Solid both give
		/// "||---".
		/// </summary>
		private string GetLinePattern(LPattern pattern, LCap startCap, LCap endCap)
		{
			if (pattern == LPattern.None)
				pattern = LPattern.Solid;
			string str = "";
			switch (startCap)
			{
				case LCap.None:
					str = "|";
					break;
				case LCap.Square:
					str = "[";
					break;
				case LCap.Round:
					str = "(";
					break;
				case LCap.Mitre:
					str = "<";
					break;
				default:
					str = "";
					break;
			}
			switch (endCap)
			{
				case LCap.None:
					str += "|";
					break;
				case LCap.Square:
					str += "[";
					break;
				case LCap.Round:
					str += "(";
					break;
				case LCap.Mitre:
					str += "<";
					break;
				default:
					str = "";
					break;
			}
			switch (pattern)
			{
				case LPattern.Solid:
					str += "---";
					break;
				case LPattern.LongDash:
					str += "- -";
					break;
				case LPattern.Dashes:
					str += "-- --";
					break;
				case LPattern.Phantom:
					str += "phantom";
					break;
				case LPattern.Dots:
					str += "...";
					break;
				case LPattern.Hidden:
					str += "-.-.";
					break;
				case LPattern.FineDashes:
					str += "-..";
					break;
				case LPattern.ThinDashed:
					str += "-...";
					break;
				case LPattern.Center:
					str += "center";
					break;
				case LPattern.ArrowheadPatternMillimeters:
					str += "arrowhead";
					break;
				case LPattern.ArrowtailPatternMillimeters:
					str += "arrowtail";
					break;
				case LPattern.ArrowBothPatternMillimeters:
					str += "arrowboth";
					break;
				case LPattern.ArrowheadPatternPixels:
					str += "arrowhead_px";
					break;
				case LPattern.ArrowtailPatternPixels:
					str += "arrowtail_px";
					break;
				case LPattern.ArrowBothPatternPixels:
					str += "arrowboth_px";
					break;
				// Enum names that start with ACAD are passed through as they are; any other
				// unlisted pattern becomes "---" with no cap prefix.
				default:
					if (pattern.ToString().StartsWith("ACAD"))
					{
						str += pattern.ToString();
						break;
					}
					str = "---";
					break;
			}
			return str;
		}

		/// <summary>
		/// Unlisted patterns map to null.
		/// </summary>
		private string GetFillPattern(FPattern pattern)
		{
			switch (pattern)
			{
				case FPattern.Solid:
					return "solid";
				case FPattern.Diag45R:
					return "##";
				case FPattern.Diag45L:
					return "==";
				case FPattern.HatchVert:
					return "||";
				case FPattern.Diag135R:
					return "\\";
				case FPattern.Diag135L:
					return "//";
				case FPattern.Double:
					return "::";
				case FPattern.Dash:
					return "<><>";
				case FPattern.SquareDash:
					return "[][]";
				default:
					return null;
			}
		}

		/// <summary>
		/// Horizontal code followed by vertical code: Left with Baseline gives "*|*".
		/// </summary>
		private string GetTextAlignment(TxtHLocation horizontal, TxtVLocation vertical)
		{
			string str = "";
			switch (horizontal)
			{
				case TxtHLocation.Left:
					str = "*|";
					break;
				case TxtHLocation.Center:
					str = "<[";
					break;
				case TxtHLocation.Right:
					str = ">]";
					break;
				default:
					str = "*|";
					break;
			}
			switch (vertical)
			{
				case TxtVLocation.Baseline:
					str += "*";
					break;
				case TxtVLocation.Top:
					str += "^";
					break;
				case TxtVLocation.Bottom:
					str += "v";
					break;
				default:
					str = "*";
					break;
			}
			return str;
		}

		public void OnQualityChanged(SceneNode node)
		{
			foreach (Geometry geometry in (Collection<Geometry>)node.Geometries)
			{
				IGeometryHandler geometryHandler = Singleton<GeometryHandlerFactory>.Instance.GetGeometryHandler(geometry);
				if (geometryHandler.ReflectQualityChange)
					((BaseHandler)geometryHandler).OnQualityChanged(geometry);
			}
		}

		public void OnWindowSizeChanged(SceneNode node)
		{
			foreach (Geometry geometry in (Collection<Geometry>)node.Geometries)
			{
				IGeometryHandler geometryHandler = Singleton<GeometryHandlerFactory>.Instance.GetGeometryHandler(geometry);
				if (geometryHandler.ReflectWindowSizeChange)
					((BaseHandler)geometryHandler).OnWindowSizeChanged(geometry);
			}
		}

		private static 
			string GetSegmentName(string name, string type, Guid id)
		{
			return NodeHandler.GetSegmentName(name, type, id.ToString());
		}

		/// <summary>
		/// Null parts become empty strings, every run of characters that is not allowed becomes one
		/// dot, and the id is cut to at most seven characters. For example, "My Part!" with
		/// "MODELING" and "3f2a9c1e-..." gives "My.Part._MODELING_3f2a9c1".
		/// </summary>
		public static string GetSegmentName(string name, string type, string id)
		{
			string input1 = NodeHandler._segmentNameRegex.Replace(name ?? "", ".");
			string input2 = NodeHandler._segmentNameRegex.Replace(type ?? "", ".");
			string input3 = NodeHandler._segmentNameRegex.Replace(id ?? "", ".");
			return string.Format("{0}_{1}_{2}", input1, input2, input3.Substring(0, Math.Min(7, input3.Length)));
		}
	}
}
