/*
 * Builds a designer organizer from deserialized complex entities by cloning their occurrences,
 * relations and scene nodes into a new FlexComplexEntity. The public CreateOrganizer seeds the
 * organizer from the first entity and merges each further one into it. Each merge skips
 * occurrences already in the organizer, clones and renumbers the rest, copies their
 * occurrence-occurrence and occurrence-renderable relations, then copies the matching scene nodes
 * under the designer's root node. One RenumberDictionary is shared by every merge, so IDs mapped
 * while merging one entity are seen by later steps and later entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities
{
	/// <summary>
	/// Contains utility methods regarding creation, manipulation and other functions for <see cref="FlexComplexEntity"/>-s.
	/// </summary>
	public static class ComplexEntityUtils
	{

		/// <summary>
		/// Returns null for a null entity or one without a parent organizer. The empty control
		/// gives the new organizer a CurrentView before merging, because GetRootNode falls back to
		/// CurrentView.Scene when no RenderableRoot is set.
		/// </summary>
		static FlexComplexEntity CreateOrganizer(OccComplexEntity ce, FlexContainer container, RenumberDictionary renumDict)
		{
			if (ce == null || ce.ParentOrganizer == null) return null;

			var ret = new FlexComplexEntity(container, ce.ParentOrganizer.GetRuntimeEnvironment());

			using (SelfControler<BaseOccurrence>.BlockRegistration_AfterDeserialize_Using(true))
			{
				ret.CurrentView = CreateDummyControl();
				MergeComplexEntityToOrg(ret, ce, renumDict);
			}
			
			return ret;
		}

		/// <summary>
		/// Creates a new <see cref="FlexComplexEntity"/> and adds recursively the content of all deserialized <see cref="OccComplexEntity"/>-s into this designer org.
		/// </summary>
		public static FlexComplexEntity CreateOrganizer(IEnumerable<OccComplexEntity> ces, FlexContainer container, RenumberDictionary renumDict)
		{
			FlexComplexEntity ret;

			using (SelfControler<BaseOccurrence>.BlockRegistration_AfterDeserialize_Using(true))
			{
				// ces is enumerated twice, by FirstOrDefault and by Skip(1), so it has to yield
				// the same sequence both times. If the first entity is null or has no parent
				// organizer, null is returned and the remaining entities are ignored.
				ret = CreateOrganizer(ces.FirstOrDefault(), container, renumDict);

				if (ret == null) return null;

				foreach (var ce in ces.Skip(1))
				{
					MergeComplexEntityToOrg(ret, ce, renumDict);
				}
			}

			return ret;
		}

		static void MergeComplexEntityToOrg(FlexComplexEntity designer, OccComplexEntity ce, RenumberDictionary renumDict)
		{
			var ceOrg = ce.ParentOrganizer;

			using (SelfControler<BaseOccurrence>.BlockRegistration_Using(true))
			{
				// The entity itself is appended to its occurrences so it is cloned and related
				// like any member.
				var occs = ce.GetAllOccurrences().Append(ce).ToArray();
				//assuming the complex entity is already deserialized and new BaseOccurrences are created, lets just put them in the new organizer, which belongs to the designer
				var clones = GetOccsNotInOrg(occs, designer, renumDict)
					.CloneAllInMemory()
					.ToList();

				//for occurrence-renderable relation cloning, we need occurrence and renderable IDs in the source org
				var cloneOccIDs = clones.Select(occ => occ.ID).ToList();


				//adding new occurrenes + occurrence-occurrence relations into designer type organizer
				RelationHolder2 mergedRelations;

				// Each clone is renumbered before Register and AddOccurrence, so it joins the
				// designer under its new ID, while cloneOccIDs, captured earlier, still holds the
				// source IDs needed for lookups in ceOrg.
				foreach (var clone in clones)
				{
					renumDict.RenumberItem(clone);
					clone.Register();
					designer.AddOccurrence(clone, false);//this is where all registred IHost_Occurrences connect to the organizer
					clone.ParentOrganizer = designer;
				}
				var orgData = ceOrg.GetOrganizerData();
				// All of occs, not only the clones, is passed with the slave check on, so only
				// relations whose master and slave both belong to this entity are copied;
				// relations reaching outside it are dropped.
				mergedRelations = GetAllRelations(orgData.RelOcc_Occ, occs.Select(occ => occ.ID), true);
				mergedRelations.ReNumber(renumDict.ToStringDict());
				designer.GetOrganizerData().RelOcc_Occ.AddRelations(mergedRelations);


				//adding new occurrence-renderable relations into designer type organizer
				mergedRelations = GetAllRelations(orgData.RelOcc_Rend, cloneOccIDs, false);

				//for newly loaded FlexBaseGraphOccs, enable loading
				clones.OfType<BaseGraphOcc>().ForEach(bo => { bo.GraphicLoaded = true; bo._graphicsAttached = true; } );

				// At this point renumDict holds only occurrence mappings, so renderable IDs on the
				// slave side are not yet renumbered.
				mergedRelations.ReNumber(renumDict.ToStringDict());

				designer.GetOrganizerData().RelOcc_Rend.AddRelations(mergedRelations);

				//adding new renderables to the designer org
				//this is where Occ-Rend connections are established but the renderables still remain unlinked from the scene tree
				SceneNode rndTreeRootNode = null;
				// GetNodeTree adds the new node GUID mappings to renumDict, which is why the
				// string dictionary is rebuilt below and RelOcc_Rend is renumbered a second time.
				GetNodeTree(clones, cloneOccIDs, ceOrg, ref rndTreeRootNode, renumDict);

				var renumDictStr = renumDict.ToStringDict();

				designer.GetOrganizerData().RelOcc_Rend.ReNumber(renumDictStr);
				designer.AddRenderablesToDict(rndTreeRootNode.AllSubNodes().Select(n => n.Renderable));

				//finally, attach nodes to the scene tree
				var designerRootNode = GetRootNode(designer);
				// Only the top-level copied nodes are moved under the designer's root; their
				// subtrees come along through SubNodes.
				rndTreeRootNode.SubNodes.ForEach(n => designerRootNode.SubNodes.Add(n));

				// AfterRenumber runs last so each clone sees the dictionary including the node
				// mappings.
				clones.ForEach(bo => bo.AfterRenumber(renumDictStr));
			}
		}

		/// <summary>
		/// Prefers the explicit RenderableRoot and falls back to the current view's scene; null
		/// when neither is set.
		/// </summary>
		internal static IRenderable GetRenderableRoot(FlexBaseOrganizer org) => org.RenderableRoot ?? org.CurrentView?.Scene;

		/// <summary>
		/// Null unless the root renderable is a BaseRenderable_New.
		/// </summary>
		internal static SceneNode GetRootNode(FlexBaseOrganizer org) => GetRenderableRoot(org) is BaseRenderable_New brnd ? brnd.Node : null;

		static IGraphicsControl CreateDummyControl()
		{
			return new EmptyGraphicsControl();
		}

		/// <summary>
		/// Each requested GUID maps to the first node with that ID, or null when none matches, in
		/// the order of guids; the result is lazy.
		/// </summary>
		public static IEnumerable<SceneNode> FindNodes(IEnumerable<Guid> guids, SceneNode root)
		{
			var allNodes = root.SubNodesFlat;

			var nPool = allNodes.ToLookup(n => n.ID);

			return FindNodes(guids, nPool);
		}


		static IEnumerable<SceneNode> FindNodes(IEnumerable<Guid> guids, ILookup<Guid, SceneNode> nPool) => guids.Select(nid => nPool[nid].FirstOrDefault());
		static IEnumerable<IRenderable> FindRenderables(IEnumerable<string> rndIDs, IRenderable root)
		{
			var rndPool = GetIDLookup(root.ChildrenFlat());

			return FindRenderables(rndIDs, rndPool);
		}
		static IEnumerable<IRenderable> FindRenderables(IEnumerable<string> rndIDs, ILookup<string, IRenderable> rndPool) => rndIDs.Select(rid => rndPool[rid].FirstOrDefault());

		/// <summary>
		/// Copies the scene nodes of the renderables related to occIDs into dstRoot, creating
		/// dstRoot from the source view's loading context when it is null, and records old-to-new
		/// node GUIDs in renum.
		/// </summary>
		static void GetNodeTree(IEnumerable<BaseOccurrence> occs, List<string> occIDs, FlexBaseOrganizer parentOrg, ref SceneNode dstRoot, RenumberDictionary renum)
		{
			Dictionary<Guid, Guid> gRenumDict = new Dictionary<Guid, Guid>();

			var loadCtx = (parentOrg.CurrentView as GraphicsControl_New).LoadingContext;
			if (dstRoot == null)
			{
                dstRoot = SceneNode.CreateNewNode(loadCtx);
			}

			var rootRnd = GetRenderableRoot(parentOrg);

			SceneNode rootNode = ((BaseRenderable_New)rootRnd).Node;

			//for renumbering purposes, worth spotting all the relevant renderables, so their nodes can be identified (by id), cloned and replaced in the node tree.
			IEnumerable<SceneNode> rndNodes = FindRenderables(GetRenderableIDs(occIDs, parentOrg.GetOrganizerData().RelOcc_Rend), rootRnd)
				.OfType<BaseRenderable_New>()
				.Select(r => r.Node);

			var nlook = rndNodes.ToLookup(n => n.ID, n => n);

			// Keeps only the topmost found nodes: if found node B has found node A as a parent,
			// only A stays, so B is not copied a second time as a separate top-level entry.
			rndNodes = rndNodes.Where(n => !n.Parents.Any(p => nlook.Contains(p.ID)));

			var gens = rndNodes.Select(n => n.Copy(gRenumDict)).ToList();
			dstRoot.SubNodes.AddRange(gens);
			// The copied tree takes the source root's loader before InitRecursive runs over it.
			dstRoot.Loader = rootNode.Loader;
			dstRoot.InitRecursive(false);
			

			renum.AddRange(gRenumDict);
			gRenumDict.Clear();
		}


		/// <summary>
		/// Maps every node ID in the given subtrees to the IDs of its direct children.
		/// </summary>
		static Dictionary<Guid, List<Guid>> GetRndStructure(IEnumerable<SceneNode> nodes)
		{
			Dictionary<Guid, List<Guid>> parentListDict = new Dictionary<Guid, List<Guid>>();
			foreach (var n in nodes)
			{
				FillRndChildrenToStructureRec(n, ref parentListDict);
			}

			return parentListDict;
		}

		static void FillRndChildrenToStructureRec(SceneNode root, ref Dictionary<Guid, List<Guid>> dict)
		{

			// A node reached through more than one path keeps its existing list and has its child
			// IDs appended again.
			if (!dict.ContainsKey(root.ID))
				dict.Add(root.ID, new List<Guid>());

			dict[root.ID].AddRange(root.SubNodes.Select(r => r.ID));

			foreach (var sr in root.SubNodes)
			{
				FillRndChildrenToStructureRec(sr, ref dict);
			}
		}

		/// <summary>
		/// Rebuilds toRoot's children from rndStruct using nodes from nodePool; child IDs with no
		/// pooled node are skipped. Below the top level the pooled node's own ID is the structure
		/// key, so for A→[B,C] with only B pooled, toRoot gets B, and B gets the children recorded
		/// under B.
		/// </summary>
		static void UpdateNodeTree(SceneNode toRoot, Guid prevRootID, ILookup<Guid, SceneNode> nodePool, Dictionary<Guid, List<Guid>> rndStruct)
		{
			toRoot.SubNodes.Clear();
			if (!rndStruct.ContainsKey(prevRootID)) return;
			foreach (var nid in rndStruct[prevRootID])
			{
				if (nodePool.Contains(nid))
				{
					var cn = nodePool[nid].First();
					toRoot.SubNodes.Add(cn);
					UpdateNodeTree(cn, cn.ID, nodePool, rndStruct);
				}
			}
		}

		static ILookup<string, T> GetIDLookup<T>(IEnumerable<T> items) where T : IIDentifiable => items.ToLookup(i => i.ID);


		/// <summary>
		/// Flattens the renderable slave IDs of each occurrence, in occurrence order.
		/// </summary>
		internal static IEnumerable<string> GetRenderableIDs(IEnumerable<string> occs, RelationHolder2 occ2rnd) => occs.Select(oID => occ2rnd.GetSlaves(oID)).SelectMany(l => l).Select(irel => irel.ID);
		internal static IEnumerable<Guid> GetNodeGUIDs(IEnumerable<string> occs, RelationHolder2 occ2rnd) => GetRenderableIDs(occs, occ2rnd).Select(id => GuidUtils.ToGUID(id));
		/// <summary>
		/// Copies each relation from a listed master to its slave; with checkSlavePresence the
		/// slave must also be listed. For masters {a,b} with a→b and a→c, the check keeps only a→b,
		/// without it both. ToLookup tolerates duplicate IDs where a dictionary would throw.
		/// </summary>
		internal static RelationHolder2 GetAllRelations(RelationHolder2 orgRels, IEnumerable<string> masterOccsIDs, bool checkSlavePresence)
		{
			var slaves = checkSlavePresence ? masterOccsIDs.ToLookup(id => id, id => id) : null;
			RelationHolder2 ret = new RelationHolder2();
			foreach (var boID in masterOccsIDs)
			{
				foreach (var slave in orgRels.GetSlaves(boID))
				{
					if (!checkSlavePresence || slaves.Contains(slave.ID))
					{
						// The matching master entry must share both ID and relation type; First
						// throws if the holder has none.
						var masterRel = orgRels.GetMasters(slave.ID).First(r => r.ID == boID && r.Type == slave.Type);
						ret.AddRelation(masterRel.Clone(), slave.Clone());
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Lazy: the organizer's member IDs are read only when enumeration starts. An occurrence is
		/// skipped if either its current ID or its renumbered ID is already a member.
		/// </summary>
		internal static IEnumerable<BaseOccurrence> GetOccsNotInOrg(IEnumerable<BaseOccurrence> occs, FlexBaseOrganizer org, RenumberDictionary renumDict = null)
		{
			var orgOccIDs = org.GetOrganizerData().RelOrg_Occ.GetSlaves(org.ID).Select(irel => irel.ID).ToHashSet();

			//prevents adding organizer objects (e.g., connector) multiple times into an organizer
			foreach (var occ in occs)
			{
				var id = occ.ID;
				var renumID = renumDict != null ? renumDict[id] : string.Empty;
				if (!orgOccIDs.Contains(id) && !orgOccIDs.Contains(renumID))
				{
					yield return occ;
				}
			}
		}
	}
}
