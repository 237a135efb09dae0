/*
 * A control point built from a designer leading-part point, which records the renderable ID it
 * came from. Every override looks up the first OccNLeadingElement master of this point through the
 * nailboard. When one exists, the override passes the operation to it along with this point's ID,
 * combined with the base control point behavior. The leading element's DerivationState, IsPassed
 * and IsPassedUpd values decide whether it takes part. Whether the leading element runs before or
 * after the base behavior differs per method.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_clipp")]
    public class OccNClipPoint : OccNControlPoint
    {   
        #region NonSerialized Fields

        /// <summary>
        /// Set only by the leading-part constructor; the parameterless constructor leaves it null.
        /// </summary>
        [NonSerialized]
        private string _initLP3DPtID;
        #endregion

        public string InitLP3DPointId
        {
            get { return _initLP3DPtID; }
        }

        #region Constructors
        public OccNClipPoint()
            : base()
        {
        }
        public OccNClipPoint(FlexNailboard nailboard, OccPointLeadingPart occClipPoint)
            : base(nailboard, occClipPoint)
        {
            _initLP3DPtID = occClipPoint.OriginalRenderableID;
            // Typed as an ordinary control point, not with a clip-specific type.
            _type = OCC_TYPE.nCONTROL_POINT;
        }
        #endregion

        #region OccNContolPoint overrides
        /// <summary>
        /// Arranges the relation points.
        /// </summary>
        /// <param name="senderPointId">The sender point id.</param>
        /// <param name="senderAngle">The sender angle.</param>
        /// <param name="prefPlane">The preferred plane.</param>
        /// <param name="myPosition">The position of this point.</param>
        /// <param name="myCPathId">The id of the control path.</param>
        /// <param name="arrangeType">The arrange type.</param>
        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string myCPathId, ArrangeType arrangeType)
        {
            // The prefPlane argument is not used; every base call here passes
            // PreferedPlane.BothPlanes.
            var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if (lp != null)
            {
                if (lp.DerivationState == DerivationState.Arranged)
                {
                    // An already arranged leading element is left alone, and the early return
                    // keeps the base arrangement from running a second time.
                    base.ArrangeRelationPoints(senderPointId, senderAngle, PreferedPlane.BothPlanes, myPosition,
                        myCPathId, arrangeType);
                    return;
                }
                else
                {
                    // Otherwise the leading element arranges its points around this point's
                    // position first, and the base arrangement runs after it.
                    lp.ArrangeLeadingPoints(_ID, senderAngle, myPosition, arrangeType);
                }
            }
            base.ArrangeRelationPoints(senderPointId, senderAngle, PreferedPlane.BothPlanes, myPosition, myCPathId, arrangeType);
        }
        public override bool FindLoops(Dictionary<String, PointLoop> loops, PointLoop loop, out bool mainLoop)
        {
            mainLoop = true;
            // The base overwrites mainLoop. When the base finds a loop, the method returns true
            // without asking the leading element.
            if (base.FindLoops(loops, loop, out mainLoop))
                return true;

            var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            // When the base finds no loop, the leading element searches its own loops using the
            // mainLoop value from the base, and the method still returns false.
            lp?.FindLeadingLoops(loops, loop, mainLoop, _ID);

            return false;
        }


        public override void ArrangeSinglePoint(Point3 pos)
        {
            // Only a point whose initial derivation state is the default value is arranged;
            // otherwise neither the leading element nor the base moves.
            if (_initDState != default(DerivationState))
                return;
            var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            lp?.ArrangeBody(_ID, pos, null);
            base.ArrangeSinglePoint(pos);
        }

        public override void CorrectPosition(Point3 correction)
        {
            // The leading element is corrected only when both this point's initial state and the
            // leading element are Arranged; the base correction always runs.
            if (_initDState == DerivationState.Arranged)
            {
                var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
                if (lp != null && lp.DerivationState == DerivationState.Arranged)
                    lp.CorrectPosition(correction);
            }
            base.CorrectPosition(correction);
        }



        public override void FindAllBunchPoints(List<OccNControlPoint> occPoints, string senderId, string stopId)
        {
            base.FindAllBunchPoints(occPoints, senderId, stopId);
            var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            // The base collects points first. IsPassed keeps the leading element from adding its
            // points again once it has been passed.
            if (lp != null && !lp.IsPassed)
                lp.PassLeadingPoints(occPoints, ID, stopId);
        }

        public override bool FindAllBunchSkeletOccs(Dictionary<String, OccNControlPath> occPaths, Dictionary<String, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
        {
            // The leading element's paths and parts are added only when the base reports success,
            // and that result is returned.
            if (base.FindAllBunchSkeletOccs(occPaths, occParts, senderId, stopId))
            {
                var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
                if (lp != null && !lp.IsPassed)
                    lp.PassLeadingSkeletOccs(occPaths, occParts, ID, stopId);
                return true;
            }
            return false;
        }
        public override void UpdatePosition(string senderId, string anchorId, Dictionary<String, OccBaseNailWorkBunch> oldOccsW)
        {
            base.UpdatePosition(senderId, anchorId, oldOccsW);
            var lp = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            // The base updates first; IsPassedUpd then keeps the leading element's position from
            // being updated more than once.
            if (lp != null && !lp.IsPassedUpd)
                lp.UpdateLPPosition(this, oldOccsW);
        }
        #endregion

    }
}
