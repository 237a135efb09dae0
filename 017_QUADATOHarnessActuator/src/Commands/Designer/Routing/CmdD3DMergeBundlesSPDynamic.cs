/*
 * Merges the bundles that meet at a splice by putting a shared point in the splice's place and
 * then running the base merge on that point. The constructor builds the point at the splice's
 * center and announces the ID change to the session. It then relates each bundle to the point with
 * a UGP relation and swaps the splice's ID for FakeID in each bundle's indexer. Redo repeats these
 * steps on replay, and Undo reverses them after the base undo. GetBundlePoints is narrowed to the
 * points between each bundle's end points.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using MEP = QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    public class CmdD3DMergeBundlesSPDynamic : CmdD3DMergeBundlesDynamic
    {
        #region Base class overrides
        public override void Redo()
        {
            // On replay the point and its links are restored before base.Redo, because the base
            // merge works on _cp. On the first run the constructor has already done this.
            if(!_firstRun)
            {
                _org.AddOccurrence(_cp);
                CreateRelsToBundles(_bundleIDs, _cp);
                SwapIDinIndexer(_bundleIDs, _spliceID, FakeID);
            }
            base.Redo();
        }

        public override void Undo()
        {
            // Reverses the constructor after base.Undo has restored the bundles: indexer IDs go
            // back to the splice ID, the session is told of the change back, and the point leaves
            // the model.
            base.Undo();
            SwapIDinIndexer(_bundleIDs, FakeID, _spliceID);
            base.ActiveSession.AnnounceChange(FakeID, _spliceID);

            _cp.DetachGraphics();
            _org.RemoveOccurrence(_cp);
        }

        public override object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            // After an undo the point is out of the model, so it is disposed here before the base
            // disposes its own state.
            if (!_disposed)
            {
                // if anything else weren't disposed 
                if (_unDone)
                {
                    _cp.Dispose();
                }
            }
            base.Dispose();
        }
        #endregion

        #region Specific for Splice
        protected override List<string> GetBundlePoints(OccBundle b)
        {
            OccOrientedControlPoint ep1, ep2;
            b.GetRealEndPoints(out ep1, out ep2);
            List<string> endPoints = null;
            // Without a second real end point, candidates are the indexer's end points that are
            // scheduled for deletion and differ from ep1. A single remaining candidate is used
            // directly. With two or more candidates, the shared-master filter below decides.
            if (ep2 == null)
            {
                endPoints = b.Indexer.GetAllEndPoints();
                endPoints.RemoveAll(s => !base.ActiveSession.IsOccScheduledForDelete(s) || s == ep1.ID );
                if (endPoints.Count == 1)
                    ep2 = SelfControler<BaseOccurrence>.FindInstance(endPoints[0]) as OccOrientedControlPoint;
            }
            // Otherwise, endpoints that share a master bundle with b are dropped and the first one
            // left, if any, is used.
            if (ep2 == null)
            {
                // This block runs only after the one above, so endPoints is not null here.
                IEnumerable<IOccBundle> bMasters = _org.GetMasterOccsIs<IOccBundle, IOccBundle>(b);
                endPoints.RemoveAll(s =>
                    {
                        foreach (IOccBundle bm in _org.GetMasterOccsIs<IOccBundle, IOccBundle>(SelfControler<BaseOccurrence>.FindInstance(s)))
                        {
                            if (bMasters.Contains(bm))
                                return true;
                        }
                        return false;
                    });
                if (endPoints.Count > 0)
                    ep2 = SelfControler<BaseOccurrence>.FindInstance(endPoints[0]) as OccOrientedControlPoint;
            }
            // When ep2 stays null, the call gets a null second end point.
            return new List<string>(b.GetPointsBetween(ep1, ep2));
        }

        private MEP.OccOrientedControlPoint CreateFakePoint(string spliceID)
        {
            // Builds an OccSharedPoint drawn as an oriented control point, with the splice's
            // center and radius, added to the current scene and attached to its graphics.
            OccSpecialComponentBase splice = SelfControler<BaseOccurrence>.FindInstance(spliceID) as OccSpecialComponentBase;
            OccSharedPoint point = new OccSharedPoint(_org);
            R3DControlPoint render = new R3DOrientedControlPoint(splice.Center, splice.Radius, _graphicsControl);

            _org.CurrentView.Scene.Add(render);
            render.Translation = splice.Center.ToVector3();

            point.AddRenderable(render);
            point.GraphicLoaded = true;
            point.AttachGraphics(_org.CurrentView.Scene);
            return point;
        }

        private void CreateRelsToBundles(IEnumerable<string> bundles, OccOrientedControlPoint fakePoint)
        {
            // Each bundle becomes master of the point through a UGP relation of order 0. This is
            // what the base Execute's master lookup on _cp finds.
            foreach (string b in bundles)
                _org.AddOccOccRelation(SelfControler<BaseOccurrence>.FindInstance(b), fakePoint, RelationType.UGP, 0,
                    RelationActionDefaults.ControlPoint);
        }

        private void SwapIDinIndexer(IEnumerable<string> bundles, string oldID, string newID)
        {
            // Swaps one ID for another in every listed bundle's indexer. The constructor and Redo
            // go from the splice ID to FakeID; Undo goes back.
            foreach (string bundleID in bundles)
                ((MEP.OccBundle)SelfControler<BaseOccurrence>.FindInstance(bundleID)).SwapIndexerIDs(oldID, newID);
        }

        private string FakeID
        {
            get
            {
                // The splice ID as translated by the session.
                return base.TranslateID(_spliceID);
            }
        }
        #endregion

        #region Implementation Fields
        private string _spliceID;
        private List<string> _bundleIDs;

        #endregion

        #region Constructors
        /// <summary>
        /// The base gets a null point, and _cp is set here from CreateFakePoint instead.
        /// </summary>
        public CmdD3DMergeBundlesSPDynamic(FlexBaseOrganizer org, string spliceID, IEnumerable<string> bundleIDs)
             : base( org, null )
        {
            _cp = CreateFakePoint(spliceID);
            // The session maps the splice ID to the new point's ID before the bundles' indexers
            // are changed.
            base.ActiveSession.AnnounceChange(spliceID, _cp.ID);
            _spliceID = spliceID;

            // add fake opc to the org
            _org.AddOccurrence(_cp);
            // create relation to each bundle
            CreateRelsToBundles(bundleIDs, _cp);

            // replace id in bundles indexer
            SwapIDinIndexer(bundleIDs, spliceID, FakeID);
            _bundleIDs = new List<string>(bundleIDs);
        }
        #endregion
    }
}
