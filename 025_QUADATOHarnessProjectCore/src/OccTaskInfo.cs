/*
 * A task entry tied to one occurrence and its organizer, both stored as IDs and looked up again
 * each time they are needed. A double click on the task resolves the occurrence to something that
 * can be drawn: it follows a wire terminal or node to a connected pin and climbs to master
 * occurrences when needed. It then selects and fits that in the organizer's view and finally
 * selects the occurrence itself in the tree view. FitOnConnectedEntity fits the view on whatever a
 * node is connected to. Clone_CreateInstance and FillClone copy every field this class adds.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]
    public class OccTaskInfo : TaskInfo
    {
        /// <summary>
        /// Set to the occurrence ID by the constructor; GetHashString uses it, and falls back to
        /// OccName when it is empty.
        /// </summary>
        private string _occIDTaskHash;

        public string OccName;
        /// <summary>
        /// Only IDs are kept, not references; Occurrence and GetOrganizer resolve them on each
        /// access and give null once the object is no longer registered.
        /// </summary>
        protected string _occurrenceID;
        protected string _organizerID;
        protected OCC_TYPE _occtype;

        public OccTaskInfo() { }
        /// <summary>
        /// The occurrence ID serves both as the hash key and as the lookup key, and it is added to
        /// IDForSelectSet. The organizer is remembered by its ID alone.
        /// </summary>
        public OccTaskInfo(string occID, string occName, OCC_TYPE octype, FlexBaseOrganizer org, string msg, TASK_TYPE taskType, bool editable) : base(taskType, msg, editable)
        {
            this._occIDTaskHash = occID;
            this._occurrenceID = occID;
            this.IDForSelectSet.Add(occID);
            this.OccName = occName;
            this.Entity = occName;

            this._occtype = octype;
            this._organizerID = org.ID;
        }

        /// <summary>
        /// Shortcut for a plain TASK built from a live occurrence; the result is not editable.
        /// </summary>
        public OccTaskInfo(Occurrences.BaseOccurrence occ, string msg)
            : this(occ.ID, occ.Name, occ.Type, occ.ParentOrganizer, msg, TASK_TYPE.TASK, false)
        { }



        /// <summary>
        /// Replaces the organizer's whole selection with the stored occurrence and raises
        /// OnSelectionChanged so listeners refresh.
        /// </summary>
        public void SelectOccInTreeView()
        {
            var organizer = GetOrganizer();
            organizer.SelectSet.Clear();
            organizer.SelectSet.Add(this.Occurrence);
            organizer.SelectSet.OnSelectionChanged(null);
        }


        public string OccurrenceId
        {
            get { return _occurrenceID; }
        }

        /// <summary>
        /// The result is the type text followed by the occurrence ID. For example, a task of type T
        /// for occurrence "abc" gives "Tabc". Two tasks for the same occurrence and type therefore
        /// hash alike.
        /// </summary>
        public override string GetHashString()
        {
            return this.Type.ToString() +
                   ((_occIDTaskHash != string.Empty) ? _occIDTaskHash : OccName).ToString();
        }

        /// <summary>
        /// Gives an empty instance with no IDs; FillClone supplies all of them.
        /// </summary>
        protected override TaskInfo Clone_CreateInstance()
        {
            return new OccTaskInfo();
        }

        /// <summary>
        /// Runs the base copy first, then copies the five fields this class adds, so a clone
        /// resolves to the same occurrence and organizer.
        /// </summary>
        protected override void FillClone(TaskInfo instance)
        {
            base.FillClone(instance);
            var o = instance as OccTaskInfo;
            o._occIDTaskHash = _occIDTaskHash;
            o.OccName = OccName;
            o._occurrenceID = _occurrenceID;
            o._organizerID = _organizerID;
            o._occtype = _occtype;
        }



        /// <summary>
        /// Returns quietly when the occurrence is gone. Otherwise it clears the organizer's
        /// selection and works out what to show.
        /// </summary>
        public override void OnDoubleClick(QUADATO.Harness.Core.Commands.CommandInvoker ci)
        {
            base.OnDoubleClick(ci);

            var o = Occurrence;
            if (o == null)
                return;
            var organizer = this.GetOrganizer();
            organizer.SelectSet.Clear();

            // A wire terminal with a node is swapped for the pin connected to that node, but only
            // if the organizer has that pin registered.
            OccWireTerminal oc;
            if ((oc = (o as OccWireTerminal)) != null && (oc).Node != null)
            {
                var ioccPin = (oc).Node.GetConnectedIOccPin(true) as BaseOccurrence;
                if (ioccPin != null && organizer.IsOccRegistered(ioccPin))
                {
                    o = ioccPin;
                }
            }

            // A node is likewise swapped for its connected pin, again only when the organizer has
            // it registered.
            OccNode node;
            if ((node = (o as OccNode)) != null && node.GetConnectedPin(false) != null)
            {
                var brickInstance = node.GetConnectedPin(false) as BaseOccurrence;
                if (brickInstance != null && organizer.IsOccRegistered(brickInstance))
                {
                    o = brickInstance;
                }
            }
            // Each pass ends in one of two ways. An assembly selects all its graphical sub-ordered
            // objects, and a registered graph occurrence with a renderable selects itself; either
            // ends the loop. Anything else moves on to GetMasterOccsFirst and tries again, and the
            // loop ends without a selection once that returns null.
            while (o != null)
            {
                var aco = o as BaseAssemblyOcc;
                if (aco != null)
                {
                    aco.GetAllGraphicalSuborderedObjects().ForEach(
                        oo => organizer.SelectSet.Add(oo)
                    );
                }
                else
                {
                    var graphOcc = o as BaseGraphOcc;
                    if (graphOcc == null)
                    {
                        o = organizer.GetMasterOccsFirst(o);
                        continue;
                    }
                    var renderable = graphOcc.GetRenderable();
                    if (renderable == null || !organizer.IsOccRegistered(graphOcc))
                    {
                        o = organizer.GetMasterOccsFirst(o);
                        continue;
                    }
                    organizer.SelectSet.Add(graphOcc);
                }
                break;
            }

            // The fit has to come first, because SelectOccInTreeView then clears the set and
            // leaves only the stored occurrence selected.
            if (organizer.SelectSet.Any())
                organizer.FitToSelectSet();
            this.SelectOccInTreeView();
        }

        protected BaseOccurrence Occurrence
        {
            get { return BaseOccurrence.FindInstance(_occurrenceID); }
        }

        protected FlexBaseOrganizer GetOrganizer()
        {
            return FlexBaseOrganizer.FindInstance(_organizerID);
        }


        /// <summary>
        /// True only when the occurrence still exists and the organizer reports it as registered.
        /// </summary>
        protected bool IsOccRegistered()
        {
            return this.Occurrence != null && this.GetOrganizer().IsOccRegistered(this.Occurrence);
        }

        /// <summary>
        /// Fits the current view on the renderable of the entity the node is connected to. When
        /// that entity is a pin whose parent part is a BaseGraphOccWsp, the parent's renderable is
        /// added to the fit as well.
        /// </summary>
        public void FitOnConnectedEntity(OccNode n)
        {
            var ent = n.GetConnectedGraphicEntity();
            if (ent == null) return;
            List<IRenderable> renderables = new List<IRenderable>() { ent.GetRenderable() };

            BaseGraphOccWsp parent = null;
            if (ent is OccPin) parent = (ent as OccPin).PinParentPart as BaseGraphOccWsp;

            if (parent != null)
            {
                IRenderable pr = parent.GetRenderable();
                // With no child renderables, the parent adds nothing by itself. Only a connector
                // without a SuperPin then contributes its pins' renderables; in every other case
                // just the entity is fitted.
                if (pr.ChildCount == 0)
                {
                    // special situation: the superpin connection ported conductors are before connection childs (ends). If connected to "equipotential" output, it would fit properly only the magenta connector
                    if (parent is OccConnector && (parent as OccConnector).SuperPin == null)
                        foreach (var p in (parent as OccConnector).Pins)
                            if (p is BaseGraphOccWsp)
                                renderables.Add((p as BaseGraphOccWsp).GetRenderable());
                }
                else renderables.Add(pr);
            }

            this.GetOrganizer().CurrentView.Fit(renderables);
        }
    }
}
