/*
 * Places a library assembly or part into the 3D scene as a command built on CmdD3DPlaceWithOffset.
 * Occurrences are loaded from the Assembly and Part categories, optionally narrowed by
 * ForcedCompositionName. Placement runs through ComposeAssembly, either from the operator's
 * BeforePlaced event or straight from the forced position and rotation. ComposeAssembly sets up
 * the assembly relations and attaches and transforms each top component's graphics. It then
 * assigns scene loaders, renders, and finalizes every graphic occurrence.
 */
using System;
using System.Linq;
using QUADATO.Harness.Core.Library.Interfaces;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Lib3D;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <deprecated>use CmdD3DPlaceAssemblyR instead</deprecated>
    [Obsolete("use CmdD3DPlaceAssemblyR instead")]
    public class CmdD3DPlaceAssembly : CmdD3DPlaceWithOffset
    {
        
        /// <summary>
        /// Passed to LoadOccurrences as its last argument when occurrences are loaded.
        /// </summary>
        public string ForcedCompositionName {
            get;
            set;
        }

        public CmdD3DPlaceAssembly(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, CmdRunEnv environment)
            : base(organizer, parentNode, bookmarks, environment)
        {
        }
               
        
        
        protected override void Operator_BeforePlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
        {
            // The cast through object throws InvalidCastException unless the operator raises the
            // transform-carrying event args.
            ComposeAssembly(((OpPlaceEventArgsWithTransform<SortedOccurrences>)(object)e).Transform.Matrix);
        }
        
        protected override Base3DOper CreateOperator()
        {
            return new Operators.Designer.OpD3DPlaceAssembly(_organizer, null, _occs);
        }

        protected override void PlaceImediately()
        {
            // Builds one placement matrix from the forced translation and rotation;
            // ComposeAssembly multiplies it with each top component's library transformation.
            ComposeAssembly(Matrix4.FromTranslation(_forcedPos) * Matrix4.FromRotation(_forcedRot));
        }


        public override object Clone()
        {
            if (_organizer != null)
            {
                // Only PartGuidVer is copied onto the new command; without an organizer no clone
                // is made and null is returned.
                return new CmdD3DPlaceAssembly(_organizer, _parentNode, _bookmarks, RuntimeEnvironment) { PartGuidVer = _partGuidVer };
            }
            return null;
        }
        
        protected override SortedOccurrences LoadOccurrences()
        {
			return LoadOccurrences(new[] { CategoryType.Assembly, CategoryType.Part }, "", false, ForcedCompositionName);
		}

        protected override CategoryType[] GetTypeFilter()
        {
            // The categories LoadOccurrences browses.
            return new[] { CategoryType.Assembly, CategoryType.Part };
        }

        #region private functions

        private SortedOccsAssembly AsmSortedOccs
        {
            get
            {
                // Yields null when _occs is not a SortedOccsAssembly.
                return _occs as SortedOccsAssembly;
            }
        }

        private void ComposeAssembly(Matrix4 transform)
        {
            // This direct cast throws if _occs is another type, whereas the AsmSortedOccs property
            // would give null instead.
            RelationsContructor.SetupAssembly(_organizer, (SortedOccsAssembly)_occs, true);
            AsmSortedOccs.TopComponents.OfType<BaseGraphOccWsp>().ForEach(gOcc => 
            {
                gOcc.LoadAndAttach(_parentNode);
                // The placement matrix is applied on top of the component's original library
                // transformation, so library-relative positions are kept.
                Matrix4 mTrans = transform * gOcc.OriginalLibTransformation;
                this.RecurseGraphics(gOcc, mTrans);
            });

            // Loaders are set only after graphics are attached, then the scene is rendered, and
            // only then is every graphic occurrence in _occs finalized.
            AsmSortedOccs.TopComponents.ForEach(SetLoaders);
            RenderControl();

            _occs.OfType<BaseGraphOcc>().ForEach(o => o.FinalizeLoadGraphic());
        }

        private void SetLoaders(BaseGraphOcc o)
        {
            var renderable = o.GetRenderable() as BaseRenderable_New;
            // Occurrences whose renderable is not a BaseRenderable_New get no loader.
            if (renderable == null)
                return;

            renderable.Node.Loader = new QUADATO.Harness.Graphics.Serializers.SceneLoaderStd(_organizer.FlexLibraryPool.LibraryProvider.StorageRead,
                                        "MainStruct", true, new GUIDVer(o.LibID, o.LibVersion));
            
        }

        private void RecurseGraphics(BaseOccurrence parent, Matrix4 mTrans)
        {
            // The parent comes first, followed by its slaved occurrences; only BaseGraphOccWsp
            // items are handled.
            foreach (var o in parent.ParentOrganizer.GetSlavedOccs(parent).Prepend(parent).OfType<BaseGraphOccWsp>())
            {
                o.AttachGraphics(_parentNode);

                // Sub-parts and coordinate systems are attached but never transformed here.
                if (o is OccSubPart || o is OccCoordinateSystemBase)
                    continue;

                // Pins slaved to a connection pin are attached but not moved; the connection pin
                // itself, as parent, is still transformed.
                if (!ReferenceEquals(o, parent) && o is OccPin && parent is OccConnectionPin)
                    continue;

                o.GetRenderable().TransformBy(mTrans);
            }
        }
        
        #endregion
        
    }
}
