/*
 * Represents a point on a flat nailboard cable, along with its fold type. It finds its neighbours
 * by searching the master OccNFlatCable's parallel MyPoints, MyLengths, MyAngles and MyWidths
 * lists, where entry i-1 of the segment lists describes the segment ending at point i.
 * GetReal3DLength searches outward through neighbours, depth first, to sum the segment lengths up
 * to a target point. ArrangeRelationPoints places this point and then calls itself on each
 * following point, stacking branches side by side across the sender's width.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Flat nailboard point
	/// </summary>
	[QUADATO.Harness.Common.Persistence.SerializedClassAttribute("o2_flatpt")]
	[QUADATO.Harness.CodeGenAttributes.ApiClassAttribute(DocumentSelection = QUADATO.Harness.CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.All, ApiName = "BaseNbRibbonPoint")]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "Selectable", "Manufacturer", "Supplier" }, IgnoreOnlyInClassApiNames = new string[] { "BaseNbRibbonPoint", "OccNbRibbonConnectorPoint", "OccNbRibbonInlineConnectorPoint", "OccNbRibbonControlPoint" })]
	[QUADATO.Harness.CodeGenAttributes.ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Width_VH" })]
	[Serializable]
	public class OccNFlatPoint : OccNBasePoint, IStyleableOccurrence, IGraphicalOccurrence, IOccurrence, QUADATO.Harness.Core.Relations.IRelationTarget, ICloneable, QUADATO.Harness.Core.Interfaces.ISelectableHl<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ISelectable<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.ITreeEntity<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.IIDentifiable, QUADATO.Harness.Core.Interfaces.IParentOf<BaseOccurrence>, QUADATO.Harness.Core.Interfaces.IChildOf<BaseOccurrence>, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IDecorable
	{
		// Fold flags taken from the designer point; the other constructors set None.
		[QUADATO.Harness.Common.Persistence.SerializedAttribute("typef")]
		protected FoldType _ftype;

		// Shows the fold type as an enum text looked up through LRS in the "Core" set; the setter
		// discards any value.
		[QUADATO.Harness.Core.Attributes.EditableAttribute(Name = "pgnFoldType", Description = "pgdFoldType", Category = "pgcAdvanced", ReadOnly = true)]
		public string FoldType_UI
		{
			get
			{
				return Singleton<LRS>.Instance.GetEnum<FoldType>("Core", _ftype);
			}
			set
			{
			}
		}

		public FoldType FoldType
		{
			get
			{
				return _ftype;
			}
		}

		public OccNFlatPoint()
		{
		}

		public OccNFlatPoint(FlexNailboard nailboard, OccFlatPoint occFlatPt) : base(nailboard, occFlatPt.ID, occFlatPt.Name, occFlatPt.Properties, occFlatPt.RapidPrototype)
		{
			Init(occFlatPt.Center);
			_ftype = occFlatPt.PointType;
			_type = OCC_TYPE.nFLAT_POINT;
		}

		// Control points carry no fold information, so they are created unfolded.
		protected OccNFlatPoint(FlexNailboard nailboard, OccNonOrientedControlPoint occFlatPt) : base(nailboard, occFlatPt.ID, occFlatPt.Name, occFlatPt.Properties, occFlatPt.RapidPrototype)
		{
			Init(occFlatPt.Center);
			_ftype = FoldType.None;
			_type = OCC_TYPE.nFLAT_POINT;
		}

		// Unlike the other constructors, this one does not call Init, so the center is left to the
		// derived type.
		protected OccNFlatPoint(FlexNailboard nailboard, string uidW, string nameW, PropertyList props, bool rapid) : base(nailboard, uidW, nameW, props, rapid)
		{
			_ftype = FoldType.None;
			_type = OCC_TYPE.nFLAT_POINT;
		}

		public override List<string> GetNeighbourhoodPointsIDs()
		{
			List<float> lengthFromSenderTemp;
			List<string> ptids = new List<string>();
			GetNeighbourhoodPointInfos(out ptids, out lengthFromSenderTemp);
			return ptids;
		}

		// Fills two parallel lists: the previous point (if any) followed by all next points, each
		// paired with its segment length. Only the first occurrence of this point's ID in the
		// cable is used, and without a master cable both lists stay empty.
		private void GetNeighbourhoodPointInfos(out List<string> ptIds, out List<float> lengths)
		{
			ptIds = new List<string>();
			lengths = new List<float>();

			OccNFlatCable fCable = Nailboard.GetMasterOccsFirst<OccNFlatCable>(this);
			if (fCable != null)
			{
				// For this point's index i, the previous point takes the length MyLengths[i-1] of
				// the segment into i, and each next point ind takes MyLengths[ind-1].
				for (int i = 0; i < fCable.MyPoints.Count; i++)
				{
					if (fCable.MyPoints[i] == _ID)
					{
						// The first cable point has no previous point.
						if (i > 0) // prev
						{
							ptIds.Add(fCable.MyPoints[fCable.GetPrevMyPointInd(i)]);
							lengths.Add(fCable.MyLengths[i - 1]);
						}
						// nexts
						foreach (int ind in fCable.GetNextMyPointInds(i))
						{
							ptIds.Add(fCable.MyPoints[ind]);
							lengths.Add(fCable.MyLengths[ind - 1]);
						}
						break;
					}
				}
			}
		}

		// Returns the summed segment length from this point to toPointId, or -1 when it cannot be
		// reached. Example: on A-B-C with lengths 3 and 4, A asks B with itself as sender; B skips
		// A, finds C directly and returns 4, so A returns 7.
		public override float GetReal3DLength(string senderId, string toPointId, bool isNeighbour, bool sendByLeadPath)
		{
			List<string> neighbourIds;
			List<float> neighbourLengths;
			GetNeighbourhoodPointInfos(out neighbourIds, out neighbourLengths);
			for (int i = 0; i < neighbourIds.Count; i++)
			{
				// Skipping the sender stops the search from going back along the path it came
				// from.
				if (neighbourIds[i] != senderId)
				{
					if (neighbourIds[i] == toPointId)
					{
						return neighbourLengths[i];
					}
					// Recursive calls always pass false, so a search that starts as a general
					// search keeps going until it finds the target or runs out of points. The
					// first path found is returned.
					if (isNeighbour == false) // ok, it could come from any direction
					{
						OccNFlatPoint myConn = SelfControler<BaseOccurrence>.FindInstance(neighbourIds[i]) as OccNFlatPoint;
						if (myConn != null)
						{
							float lfs = myConn.GetReal3DLength(_ID, toPointId, false, false);
							if (lfs >= 0)
							{
								return lfs + neighbourLengths[i];
							}
						}
					}
				}
			}
			return -1;
		}

		public virtual void ArrangeRelationPoints(OccNFlatCable occFCable, string senderPointId, float senderAngle, float senderObesity, int senderOrient, bool senderDraw1stWire, int myPtInd, Point3 myPosition)
		{
			// This point is placed first; the following points are then positioned relative to
			// _initCenter.
			Arrange(myPosition);

			float acu = 0;
			List<int> nextMyPointInds = occFCable.GetNextMyPointInds(myPtInd);
			foreach (int i in nextMyPointInds)
			{
				OccNFlatPoint pt = SelfControler<BaseOccurrence>.FindInstance(occFCable.MyPoints[i]) as OccNFlatPoint;
				if (pt != null)
				{
					float cableLen = occFCable.MyLengths[i - 1];
					// Segment angles are relative, so each one is added to the sender's absolute
					// angle.
					float angle = occFCable.MyAngles[i - 1] + senderAngle;
					float cableWidth = occFCable.MyWidths[i - 1];

					Point3 dPos;
					int orientation = senderOrient;
					bool draw1stWire = senderDraw1stWire;
					// A single next point lies cableLen along the angle. A single fold (left or right)
					// flips the side on which later branches stack.
					if (nextMyPointInds.Count == 1)
					{
						dPos = Math2D.GetRelativePoint(_initCenter, cableLen, angle);
						if ((_ftype & FoldType.Folded) != 0)
						{
							orientation *= -1;
						}
					}
					else
					{
						// corrects for more fields:
						float angle90 = orientation * 1.5707964f;
						// Branches are stacked across the sender's width perpendicular to
						// senderAngle. With obesity 10 and widths 4 then 6, the offsets are
						// 5-0-2=3 and 5-4-3=-2, so together the branches fill the band from +5 to
						// -5.
						Point3 sp = Math2D.GetRelativePoint(_initCenter, (senderObesity / 2) - acu - (cableWidth / 2), senderAngle + angle90);
						acu += cableWidth;
						// Branch points are placed along the sender's angle, not the branch's own
						// angle.
						dPos = Math2D.GetRelativePoint(sp, cableLen, senderAngle);
						if (i != nextMyPointInds[0])
						{
							//draw the end marks of the first wire only
							draw1stWire = false;
						}
					}

					// Recursion passes this branch's width as the next sender's obesity, so
					// further splits are stacked within this branch.
					pt.ArrangeRelationPoints(occFCable, _ID, angle, cableWidth, orientation, draw1stWire, i, dPos);
				}
			}
		}

		// Returns String.Empty when there is no master cable or this point is not in it.
		public string GetPrevPoint()
		{
			string result = String.Empty;
			OccNFlatCable fCable = Nailboard.GetMasterOccsFirstIs<OccNFlatCable>(this) as OccNFlatCable;
			if (fCable != null)
			{
				int ij = fCable.MyPoints.IndexOf(ID);
				// For the first point of the cable, the second point is returned instead, so the
				// cable must then have at least two points.
				if (ij == 0)
				{
					result = fCable.MyPoints[1];
				}
				else if (ij > 0)
				{
					result = fCable.MyPoints[fCable.GetPrevMyPointInd(ij)];
				}
			}
			return result;
		}
	}
}
