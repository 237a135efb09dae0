/*
 * Drives styling-based creation and removal of dependant occurrences, such as symbols and tables,
 * for controlling occurrences on a 2D drawing. UpdateOccurrences filters the input with
 * GetControllingOccs and hands each result to UpdateOccurrence. UpdateOccurrence reads the
 * existing dependants, then either creates the missing ones and takes them through relations,
 * layer, style, table fitting and arrangement, or disposes them. Subclasses decide what counts as
 * controlling and how dependants are found, created, related and arranged. The scene and z-order
 * manager are taken from the drawing's current view at construction and shared with subclasses
 * through RenderableRoot and ZOrderManager.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;
using System;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.Core;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    internal abstract class StyledItemCreatorBase
    {
        protected Flex2DDrawing _drawing;
        private readonly bool _forceCreate;
        private readonly bool _forceRemove;
        private readonly IRenderable _renderableRoot;
        private readonly ZOrderManager _zOrderManager;

        protected StyledItemCreatorBase(Flex2DDrawing drawing, bool forceCreate, bool forceRemove)
        {
            _drawing = drawing;
            // Requires a current view with a scene, because the scene becomes the root for every
            // renderable created here.
            RedPillMod.Assert(drawing.CurrentView != null && drawing.CurrentView.Scene != null, "sam.taylor", "No view, no scene !");
            _renderableRoot = drawing.CurrentView.Scene;
            _zOrderManager = _drawing.LayerMan.ZOrderMan;
            _forceCreate = forceCreate;
            _forceRemove = forceRemove;

            // Create and remove are exclusive modes; when both are false, UpdateOccurrence changes
            // nothing.
            RedPillMod.Assert((!_forceCreate) || (!_forceRemove), "sam.taylor", "StyledItemCreator: Can't do both 'Create' and 'Remove' !");
        }

        #region Abstract - Must override in Derived

        protected abstract IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs);

        protected abstract IEnumerable<BaseOccurrence> GetDependantOccurrences(BaseOccurrence controllingOcc);

        /// <summary>
        /// depOcc is the list already found for controllingOcc by GetDependantOccurrences.
        /// </summary>
        protected abstract bool AreAllDependantsCreated(BaseOccurrence controllingOcc, List<BaseOccurrence> depOcc);

        protected abstract IEnumerable<BaseOccurrence> CreateDependantOccurrences(BaseOccurrence controllingOcc);

        protected abstract void CreateRelations(BaseOccurrence controllingOcc, BaseOccurrence dependant);

        protected abstract void ArrangeDependant(BaseOccurrence controllingOcc, BaseGraphOcc dependant);

        #endregion

        protected IRenderable RenderableRoot => _renderableRoot;

        protected ZOrderManager ZOrderManager => _zOrderManager;

        public void UpdateOccurrence(BaseOccurrence occToUpdate)
        {
            List<BaseOccurrence> dependantOccs = GetDependantOccurrences(occToUpdate).ToList();

            // Occurrences with styling disabled are left untouched in both modes.
            bool isStylingEnabled = !occToUpdate.IsStylingDisabled();

            // Creation runs only when some dependant is missing; the returned list replaces the
            // found one, so only the newly created dependants are processed below.
            if (_forceCreate && isStylingEnabled && !AreAllDependantsCreated(occToUpdate, dependantOccs))
            {
                dependantOccs = CreateDependantOccurrences(occToUpdate).ToList();
                foreach (var dep in dependantOccs)
                {
                    CreateRelations(occToUpdate, dep);
                    CopyHarnessRelation(occToUpdate, dep);
                    if (dep is OccNCommonTable)
                    {
                        (dep as OccNCommonTable).UpdateScale();
                    }

                    if(dep is OccNConnector)
                    {
                        Console.WriteLine(dep.ID);
                    }

                    if (dep is OccNConnectorSymbol)
                    {
                        var connectorOcc = dep as OccNConnectorSymbol;
                        var harness = connectorOcc.GetHarness();
                        if(harness != null)
                        {
                            // Float division, so a 1:2 harness scale gives 0.5.
                            float scale = ((float)harness.HarnessScale.Ratio1) / ((float)harness.HarnessScale.Ratio2);

                            connectorOcc.Scale_VH=new ValueHolder(scale);
                        }
                    }

                    // Only nailboard occurrences get the remaining steps, in this order: layer,
                    // style from the current display configuration, the post-creation hook such as
                    // table fitting, placement relative to the controller, then a decoration
                    // position update.
                    if (dep is OccBaseNailboard graphOccDep)
                    {
                        AssignLayer(graphOccDep);
                        UpdateStyle(dep as IStyleableOccurrence);
                        AfterDependantEstablished(dep);
                        ArrangeDependant(occToUpdate, graphOccDep);
                        IDecorableOccurrenceExtension.OnShapePositionChanged(graphOccDep.AsDecorable);
                    }
                }
            }

            if (_forceRemove && isStylingEnabled)
            {
                // Removal works on the dependants found at the start and skips any whose own
                // styling is disabled.
                dependantOccs.Where(d => !d.IsStylingDisabled()).ForEach(RemoveDependantOcc);
            }
        }

        public void UpdateOccurrences(IEnumerable<BaseOccurrence> occs)
        {
            foreach (var controllingOcc in GetControllingOccs(occs))
            {
                UpdateOccurrence(controllingOcc);
            }
        }

        protected virtual void AfterDependantEstablished(BaseOccurrence createdOcc)
        {
            if (createdOcc is IDrawingTableOccurrence drawingTableOccurrence)
            {
                // Do table arangements in styled occurrence update.
                drawingTableOccurrence.FitTable();
            }
        }

        private void RemoveDependantOcc(BaseOccurrence dependant)
        {
            // Disposes the dependant first, then each occurrence that FakeDelete returns for it.
            dependant.FakeDelete().Prepend(dependant).ForEach(occ =>
            {
                occ.Dispose();
            });
        }

        private void AssignLayer(OccBaseNailboard nbOcc)
        {
            nbOcc?.AssignLayer(ZOrderManager);
        }

        private void UpdateStyle(IStyleableOccurrence createdOcc)
        {
            createdOcc?.UpdateContent(_drawing.CurrentDisplayConfiguration, true);
        }

        private void CopyHarnessRelation(BaseOccurrence controllingOcc, BaseOccurrence dependant)
        {
            if (controllingOcc is OccBaseNailboard occ)
            {
                // Roots the new dependant's derivation at the controller's harness; controllers
                // that are not OccBaseNailboard get no such relation.
                _drawing.AddDrawingDerivationRootRelation(occ.GetHarness(), dependant as OccBaseNailboard, occ);
            }
        }

        /// <summary>
        /// Loads the library entity's views through the drawing's library provider before picking
        /// the first 2D one; returns null when there is no library entity or no 2D view.
        /// </summary>
        protected virtual View GetFirst2DView(IOccurrence cPoint)
        {
            LibEntity libEntity = cPoint.GetLibEntity();
            if (libEntity == null) { return null; }

            libEntity.LoadViews(_drawing.LibraryPool.LibraryProvider);
            return libEntity.Views.FirstOrDefault(v => v.Is2D);
        }

        /// <summary>
        /// Returns null unless cPoint is a BaseGraphOcc with a library entity and a drawing is set;
        /// the view itself comes from BaseGraphOcc.GetNailboardView.
        /// </summary>
        protected virtual View GetNailboard2DView(IOccurrence cPoint)
        {
            BaseGraphOcc graphOcc = cPoint as BaseGraphOcc;
            LibEntity libEntity = cPoint.GetLibEntity();
            if (graphOcc != null && libEntity != null && _drawing != null)
            {
                return BaseGraphOcc.GetNailboardView(libEntity, _drawing.LibraryPool);
            }

            return null;
        }
    }
}
