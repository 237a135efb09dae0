/*
 * A control point on a flexible nailboard, built from the end point of a leading part. Most
 * overrides let the inherited control-point logic run and then look up the first master occurrence
 * of type OccNLeadingElement on the nailboard. They forward the same request to that element, so
 * arranging, loop search, bunch collection, position correction and updates also reach the
 * element's other leading points. Forwarding is skipped when no such element exists, or when the
 * element's IsPassed or IsPassedUpd flag is set. Length lookup also walks the two-point leading
 * paths that have this point as a master.
 */
#region Using directives

using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Relations;


#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
    /// Occurrence of control point created from leading point (part which is marked as leading).
	/// </summary>
    [Serializable]
    [SerializedClass("o2_leadingpt")]
    public class OccNLeadingPoint : OccNControlPoint
    {
        #region Constructors and Destructor


        /// <summary>
        /// Create new instance of pcb control point unrelated with master component.
        /// </summary>
        public OccNLeadingPoint()
            : base()
        {
        }

  		/// <summary>
		/// Initializes a new instance of the <see cref="OccNLeadingPoint"/> class.
		/// </summary>
        /// <param name="nailboard">Nailboard where point belong to.</param>
        /// <param name="occEndPointLP"></param>
        public OccNLeadingPoint(FlexNailboard nailboard, OccEndPointLeadingPart occEndPointLP)
            : base(nailboard, occEndPointLP)
        {
            // Keeps the renderable ID that the leading part's end point held originally.
            _initLP3DPtID = occEndPointLP.OriginalRenderableID;
			// The type is the generic control-point type, so any check on _type treats this
			// occurrence as a plain control point.
			_type = OCC_TYPE.nCONTROL_POINT;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The field has no Serialized attribute and is marked NonSerialized, so it is set only by
        /// the two-argument constructor. An instance made by the parameterless constructor returns
        /// null from InitLP3DPointId.
        /// </summary>
        [NonSerialized]
        private string _initLP3DPtID;
        public string InitLP3DPointId
        {
            get { return _initLP3DPtID; }
        }
        #endregion

        #region Virtual/overriden methods

        /// <summary>
        /// The caller's prefPlane is ignored. With an arranged leading element the base runs in
        /// OutHalfPlane. With an unarranged one the element first arranges its leading points
        /// around this point's ID, angle and position, and then the base runs in InHalfPlane. With
        /// no leading element the base uses BothPlanes.
        /// </summary>
        public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string myCPathId, ArrangeType arrangeType)
        {
            OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if (le != null)
            {
                if (le.DerivationState == DerivationState.Arranged)
                {
                    base.ArrangeRelationPoints(senderPointId, senderAngle, PreferedPlane.OutHalfPlane, myPosition, myCPathId, arrangeType);
                }
                else
                {
                    le.ArrangeLeadingPoints(this._ID, senderAngle, myPosition, arrangeType);
                    base.ArrangeRelationPoints(senderPointId, senderAngle, PreferedPlane.InHalfPlane, myPosition, myCPathId, arrangeType);
                }
            }
            else
            {
                base.ArrangeRelationPoints(senderPointId, senderAngle, PreferedPlane.BothPlanes, myPosition, myCPathId, arrangeType);
            }
        }

        /// <summary>
        /// If the base finds a loop, the method returns true at once and the leading element is
        /// never asked. Otherwise the element searches leading loops with the mainLoop value the
        /// base produced, and the method still returns false.
        /// </summary>
        public override bool FindLoops(Dictionary<string, PointLoop> loops, PointLoop loop, out bool mainLoop)
        {
            mainLoop = true;
            if (base.FindLoops(loops, loop, out mainLoop))
            {
                return true;
            }

            OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if (le != null)
            {
                le.FindLeadingLoops(loops, loop, mainLoop, this._ID);
            }

            return false;
        }

        /// <summary>
        /// The leading element is corrected too only when both this point's initial derivation
        /// state and the element's state are Arranged. The base correction always runs afterwards.
        /// </summary>
        public override void CorrectPosition(Point3 correction)
        {
            if (_initDState == DerivationState.Arranged)
            {
                OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
                if ((le != null) && (le.DerivationState == DerivationState.Arranged))
                {
                    le.CorrectPosition(correction);
                }
            }

            base.CorrectPosition(correction);
        }
        /// <summary>
        /// Base collection runs first. The leading element then adds its points with this ID as
        /// sender, unless it is already marked passed.
        /// </summary>
        public override void FindAllBunchPoints(List<OccNControlPoint> occPoints, string senderId, string stopId)
        {
            base.FindAllBunchPoints(occPoints, senderId, stopId);

            OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if ((le != null) && !le.IsPassed)
            {
                le.PassLeadingPoints(occPoints, ID, stopId);
            }
        }
        /// <summary>
        /// The leading element contributes only when the base traversal succeeded, and the result
        /// always follows the base.
        /// </summary>
        public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
        {
            if (base.FindAllBunchSkeletOccs(occPaths, occParts, senderId, stopId))
            {
                OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
                if ((le != null) && !le.IsPassed)
                {
                    le.PassLeadingSkeletOccs(occPaths, occParts, ID, stopId);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns -1 as "no length found". The inherited search runs first. If the caller arrived
        /// over a leading path, the method stops there. Otherwise it checks each master leading
        /// path that has exactly two points and one length. Example: path A–B is 40 long and B
        /// reports 25 to the target, so A returns 65.
        /// </summary>
        public override float GetReal3DLength(string senderId, string toPointId, bool isNeighbour, bool sendByLeadPath)
        {
            // A point whose _passed flag is set reports no length.
            if (_passed)
                return -1.0f;

            // The base is always asked with sendByLeadPath true, whatever the caller passed.
            float length = base.GetReal3DLength(senderId, toPointId, isNeighbour, true);
            if (length >= 0.0f)
            {
                return length;
            }

            if (sendByLeadPath)
            {
                return -1.0f;
            }

            foreach (OccNLeadingPath lopath in this.Nailboard.GetMasterOccs<OccNLeadingPath, OccNLeadingPath>(this))
            {
                if ((lopath.MyPoints.Count == 2) && (lopath.MyLengths.Count == 1))
                {
                    string neighId = null;

                    if (lopath.MyPoints[0] == _ID)
                    {
                        neighId = lopath.MyPoints[1];
                    }
                    else if (lopath.MyPoints[1] == _ID)
                    {
                        neighId = lopath.MyPoints[0];
                    }

                    // A path whose far end is the sender is skipped, so the walk never goes
                    // straight back where it came from.
                    if ((neighId != null) && (neighId != senderId))
                    {
                        if (neighId == toPointId)
                        {
                            return lopath.MyLengths[0];
                        }

                        // With isNeighbour set, only a direct hit on toPointId counts, and no
                        // further hop is made.
                        if (!isNeighbour)
                        {
                            // The neighbour is resolved by ID; an ID that is not found or is not a
                            // control point is skipped.
                            OccNControlPoint neighPt = SelfControler<BaseOccurrence>.FindInstance(neighId) as OccNControlPoint;
                            if (neighPt != null)
                            {
                                // This ID is passed as sender and sendByLeadPath as true. When the
                                // neighbour is also a leading point, it therefore stops at its own
                                // inherited search and walks no further leading paths.
                                length = neighPt.GetReal3DLength(_ID, toPointId, false, true);
                                if (length >= 0.0f)
                                {
                                    return length + lopath.MyLengths[0];
                                }
                            }
                        }
                    }
                }
            }

            return -1.0f;
        }

        /// <summary>
        /// Base update first; the leading element then repositions its leading points unless its
        /// IsPassedUpd flag is set.
        /// </summary>
        public override void UpdatePosition(string senderId, string anchorId, Dictionary<string, OccBaseNailWorkBunch> oldOccsW)
        {
            base.UpdatePosition(senderId, anchorId, oldOccsW);
            OccNLeadingElement le = this.Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if ((le != null) && !le.IsPassedUpd)
            {
                le.UpdateLPPosition(this, oldOccsW);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Delegates to the leading element and returns 0 when this point has none.
        /// </summary>
        public float GetLeadingPointRotation(string ptId, bool outRot)
        {
            OccNLeadingElement le = Nailboard.GetMasterOccsFirstIs<OccNLeadingElement>(this) as OccNLeadingElement;
            if (le != null)
            {
                return le.GetLeadPointRotation(ptId, outRot);
            }
            return 0.0f;
        }
        #endregion
    }
}
