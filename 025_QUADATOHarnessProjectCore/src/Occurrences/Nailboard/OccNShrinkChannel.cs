using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.Core;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using System.Diagnostics.Contracts;
using System.Drawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// 단축 라인 오퍼런스
	/// </summary>
	[Serializable, SerializedClass("o2_shrchnl"), ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbGap"), ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Manufacturer", "Rotation_VH", "Scale_VH", "Selectable", "Supplier" })]
	public class OccNShrinkChannel : OccBaseNailboard
	{
		/// <summary>
		/// 단축 라인이 수직되어 있는 곳
		/// </summary>
		public const int AnchorToShrinkRelationOrder = 0;

		/// <summary>
		/// 단축 라인을 끌어당기는 핸들 타입의 점
		/// </summary>
		public const int GripToShrinkRelatonOrder = 1; 

		// 단축 핸들 위치
		[NonSerialized]
		private Point3 _centerGrip;
		
		// 연관된 채널
		[NonSerialized]
		private OccNChannel _occChannel = null;

		/// <summary>
		/// 단축 라인을 삭제한 후 재생성할 때 사용할 컬렉션
		/// </summary>
		[NonSerialized]
		private Dictionary<OccNControlPoint, Point3List> _innerPts = null;

		/// <summary>
		/// 단축 라인을 삭제한 후 재생성할 때 사용할 컬렉션
		/// </summary>
		[NonSerialized]
		private Dictionary<string, OccNControlPath> _paths = null;

		/// <summary>
		/// 단축라인을 삭제한 후 재생성할 때 사용할 컬렉션
		/// </summary>
		[NonSerialized]
		private Dictionary<string, OccBaseNailWorkBunch> _parts = null;

		//아래 3개의 객체는 단축 라인 삭제 <-> 취소 동작을 수행할 때 필요한 정보를 처음 삭제할 때 worker 스레드에서 보관해 둔다.
		[NonSerialized]
		private OccNControlPoint _anchor = null;
		[NonSerialized]
		private OccNControlPoint _grip = null;		
		// Id of the removed segment, used to reinsert the same segment on undo.
		[NonSerialized]
		private int _shrinkId;

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public FlexFont FontUI
		{
			get
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					return renderable.TextFont;
				}

				return FlexFont.Default;
			}
			set
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					renderable.TextFont = value;
				}
			}
		}

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ShrinkLabelEditor", Name = "pgnShrinkLabelType", Description = "pgdShrinkLabelType", Category = "pgcAdvanced")]
		public ShrinkLabelType ShrinkLblType
		{
			get
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					return renderable.LabelType;
				}

				return ShrinkLabelType.EMPTY;
			}
			set
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					renderable.LabelType = value;
				}
			}
		}

		/// <summary>
		/// 단축 라인의 실제 길이
		/// </summary>
		/// <value>The real length string.</value>
		/// <remarks>실제 지름 길이 값을 문자열로 반환한다.</remarks>
		[Editable(Name = "pgnShrinkRealLen", Description = "pgdShrinkRealLen", Category = "pgcAdvanced", ReadOnly = true)]
		[ApiProperty(ApiName = "ActualLength", DataRequest = ApiDataReaderRequest.Occurrence, IsReadOnly = true, PropertyType = "LengthProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ActualGapLength/*")]
		public string RealLengthStr
		{
			get
			{
				return RoundedLengthToString(RealLength);
			}
		}

		/// <summary>
		/// 단축된 후 단축 라인의 길이
		/// </summary>
		/// <value>The shrink length string.</value>
		/// <remarks>샤프트에 표시될 라벨과 동일하다.</remarks>
		[Editable(Name = "pgnShrinkShrinkLen", Description = "pgdShrinkShrinkLen", Category = "pgcAdvanced", ReadOnly = true)]
		[ApiProperty(ApiName = "Shrinking", DataRequest = ApiDataReaderRequest.Occurrence, IsReadOnly = true, PropertyType = "LengthProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ShrinkingGapLength/*")]
		public string ShrinkLengthStr
		{
			get
			{				
				return RoundedLengthToString(ShrinkLength);
			}
		}

		/// <summary>
		/// 단축 라인의 실제 길이와 단축된 후 길이의 차이 값.
		/// </summary>
		/// <value>The cut length string.</value>
		[Editable(Name = "pgnShrinkCutLen", Description = "pgdShrinkCutLen", Category = "pgcAdvanced", ReadOnly = true)]
		[ApiProperty(ApiName = "GapLength", DataRequest = ApiDataReaderRequest.Occurrence, IsReadOnly = true, PropertyType = "LengthProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/GapLength/*")]
		public string CutLengthStr
		{
			get
			{
				return RoundedLengthToString(RealLength - ShrinkLength);				
			}
		}

		/// <summary>
		/// 단축 비율
		/// </summary>
		[Editable(Name = "pgnShrinkRatio", Description = "pgdShrinkRatio", Category = "pgcAdvanced", ReadOnly = true)]
		[ApiProperty(ApiName = "ResidualLengthRatio", DataRequest = ApiDataReaderRequest.Occurrence, IsReadOnly = true, PropertyType = "PercentProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/GapResidualLengthRatio/*")]
		public string RatioStr
		{
			get
			{
				// Residual length as a percentage rounded to one decimal. Example: shown 120, real
				// 480 gives "25 %". With no renderable, RealLength is 0, and float division gives
				// NaN or infinity instead of throwing.
				return MathUtils.Round(ShrinkLength / RealLength * 100.0f, 1).ToString() + " %";
			}
		}

		public override ValueHolder Scale_VH
		{
			get
			{
				return base.Scale_VH;
			}

			set
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					// The renderable is updated before the base setter stores the value.
					renderable.HarnessScale = (float)value.NumVal;
				}
				base.Scale_VH = value;
			}
		}


		/// <summary>
		/// Gets the real length.
		/// </summary>
		/// <value>The length of the real.</value>
		/// <remarks>실제 단축 라인의 길이</remarks>
		public float RealLength
		{
			get
			{
				R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;
				if (renderable != null)
				{
					return renderable.RealLength;
				}

				return 0.0f;
			}
		}

		/// <summary>
		/// Gets the length of the shrink.
		/// </summary>
		/// <value>The length of the shrink.</value>
		/// <remarks>샤프트에 표시되는 라벨과 동일하다. 즉, 실제 길이가 아니다.</remarks>
		public float ShrinkLength
		{
			get
			{
				List<BaseOccurrence> occs = this.Nailboard.GetMasterOccs(this, RelationType.NBLP2PSTRUCTREL);

				// Exactly two control-point masters are expected; any other relation state returns
				// 0.
				if (occs.Count == 2 && occs[0] is OccNControlPoint && occs[1] is OccNControlPoint)
				{
					float dist = Math3D.Distance(((OccNControlPoint)occs[1]).Center, ((OccNControlPoint)occs[0]).Center);
					float scale = this.GetHarness().HarnessScale.GetScaleRate();

					// The distance between the two points is in drawing units; dividing by the
					// scale rate turns it into harness length. Example: 24 units at rate 0.2 gives
					// 120. This is the label value, not the real length.
					return dist / scale;
				}

				return 0.0f;
			}
		}

		/// <summary>
		/// 단축 라인을 움직이지 않는 곳과 연결된 점
		/// </summary>
		/// <value>The anchor.</value>
		/// <remarks>
		/// <para>단축 라인을 이동시킬 때 움직이지 않는 곳과 연결된 점.</para>
		/// <para>이 점을 기준으로 움직이는 점을 이동시키고 다른 찢어진 패스들도
		/// 이 점을 기준으로 재배치된다.</para>
		/// </remarks>
		public OccNControlPoint Anchor
		{
			get
			{
				// The anchor is the structural master with order 0; null if none exists.
				IRelation relation = this.Nailboard.GetMasterRelationsOcc(this).FirstOrDefault(rel =>
				{
					return rel.Type == RelationType.NBLP2PSTRUCTREL && rel.Order == AnchorToShrinkRelationOrder;
				});

				return relation?.GetObject() as OccNControlPoint;
			}
		}

		/// <summary>
		/// 단축 라인이 이동되는 점
		/// </summary>
		/// <value>The grip.</value>
		public OccNControlPoint Grip
		{
			get
			{
				// The grip is the structural master with order 1; null if none exists.
				IRelation relation = this.Nailboard.GetMasterRelationsOcc(this).FirstOrDefault(rel =>
				{
					return rel.Type == RelationType.NBLP2PSTRUCTREL && rel.Order == GripToShrinkRelatonOrder;
				});

				return relation?.GetObject() as OccNControlPoint;
			}
		}
		/// <summary>
		/// <see cref="OccNShrinkChannel"/> 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		public OccNShrinkChannel()
		{
			this._treeNodeVisible = false;
		}

		/// <summary>
		/// <see cref="OccNShrinkChannel"/> 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		public OccNShrinkChannel(FlexNailboard nailboard)
			:base(nailboard)
		{
			this._type = OCC_TYPE.nSHRINK;
			this._treeNodeVisible = false;
		}

		public override bool ShowProperty(string name)
		{
			if (name == "Selectable")
			{
			    return false;
			}

            if (name == "Rotation_VH")
            {
                return false;
            }

			if (name == "Translation_VH")
			{
				return false;
			}

			return base.ShowProperty(name);
		}

		/// <summary>
		/// Gets the derived drawing representative.
		/// </summary>
		/// <returns>The derived drawing representative.</returns>
		/// <exclude/>
		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			return null;
		}

		/// <summary>
		/// <see cref="IRelationHost2.AddRenderable"/>를 지원하기 위해 오버라이드 되었습니다.
		/// </summary>
		public override void AddRenderable(IRenderable renderable, IRenderable parent)
		{
			OccNHarness harness = this.GetHarness();
			R2DShrinkChannel shrink = renderable as R2DShrinkChannel;

			if (harness != null && shrink != null)
			{
				// The new renderable starts with the harness scale, so lengths and labels are
				// correct from the first draw.
				shrink.Scale_VH = new ValueHolder(harness.HarnessScale.GetScaleRate());
			}
			
			base.AddRenderable(renderable, parent);
		}

		/// <summary>
		/// <see cref="IDynamicRelationObject.InternalSnaphotCreate"/>를 지원하기 위해 오버라이드 되었습니다.
		/// </summary>
		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker,
                object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
                out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			// [ASA-2796] 단축 라인 이동 명령을 실행하고 직후에 삭제 명령을 실행하면 단축 라인 이동에 대한 Undo / Redo를 할 수 없다.
			//            삭제 명령을 실행하기 직전에 만든 단축 라인 이동에 관한 Snapshot이 유효하지 않기 때문이다.
			if (action == RelationAction.DeleteBegin ||
				action == RelationAction.DeleteEnd)
			{
				// Any stored move snapshot is dropped on delete. Undo of a preceding move would
				// otherwise use state that the delete makes invalid. outContinue false stops the
				// signal here.
				this._internalCustomStorage = null;

				R2DShrinkChannel shrink = this.GetRenderable() as R2DShrinkChannel;

				if (shrink != null)
				{
					StoreUndoModifyListForDynCmd(shrink);
				}

				outContinue = false;
				outData = null;
				outForcedInvoker = null;
				outAction = RelationAction.INSERT;

				return;
			}

			base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
				out outForcedInvoker, out outContinue, out outAction, out outData);
		}

		/// <summary>
		/// <see cref="IRelationObject.SendSignal"/>를 오버라이드합니다.
		/// </summary>
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker,
			object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
			out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
            if (action == RelationAction.DeleteBegin || action == RelationAction.DeleteEnd)
            {
                List<DynamicCommandItem> dynCmd = null;

                R2DShrinkChannel shrink = this.GetRenderable() as R2DShrinkChannel;
                List<BaseOccurrence> occs = this.Nailboard.GetMasterOccs(this, RelationType.NBLP2PSTRUCTREL);

                if (occs.Count == 2 && occs[0] is OccNControlPoint && occs[1] is OccNControlPoint)
                {
                    // The drawing is rebuilt from the current point centres before undo commands
                    // are collected, so the commands describe the rebuilt state.
                    this.RecreateMe((OccNControlPoint)occs[0], (OccNControlPoint)occs[1]);
                }

                if (useSnapshot)
                {
                    if (shrink != null)
                    {
                        // Commands are produced only when a modify list was stored, which happens
                        // in InternalSnaphotCreate for the same actions.
                        if (this._internalCustomStorage is Dictionary<string, ChangedItem>)
                        {
                            dynCmd = GetDynamicCmdsForUndoModifyList(shrink);
                        }
                    }
                }

                outContinue = false;
                outData = null;
                outForcedInvoker = null;
                outAction = RelationAction.INSERT;

                return dynCmd;
            }

			return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
				out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
		}

		/// <summary>
		/// OccNShrinkChannel의 재 생성을 위해 필요한 정보(OccNControlPoint)를 ID를 이용해
		/// 추출한 후 RecreateMe(OccNControlPoint, OccNControlPoint)을 호출한다.
		/// </summary>
		public void RecreateMe(string pt1Id, string pt2Id)
		{
			OccNControlPoint occ1 = SelfControler<BaseOccurrence>.FindInstance(pt1Id) as OccNControlPoint;
			OccNControlPoint occ2 = SelfControler<BaseOccurrence>.FindInstance(pt2Id) as OccNControlPoint;

			// Nothing happens unless both IDs resolve to control points.
			if (occ1 != null && occ2 != null)
			{
				this.RecreateMe(occ1, occ2);
			}
		}

		/// <summary>
		/// 주어진 두 점을 기준으로 단축 라인 Adornment를 다시 계산한다.
		/// </summary>
		/// <param name="occPt1">첫 단축점</param>
		/// <param name="occPt2">두번째 단축점</param>
		public void RecreateMe(OccNControlPoint occPt1, OccNControlPoint occPt2)
		{
			R2DShrinkChannel shrink = this.GetRenderable() as R2DShrinkChannel;

			if (shrink != null)
			{
				// Both points are set inside one edit, so the shape is recalculated once with the
				// pair.
				shrink.BeginEdit();
				shrink.ShrinkPoint1 = occPt1.Center;
				shrink.ShrinkPoint2 = occPt2.Center;
				shrink.EndEdit();
			}
		}

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
            // The gap is positioned only through its anchor and grip, so direct transforms are
            // disabled.
            return OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
		}

		/// <summary>
		/// <see cref="OccBaseNailboard.UpdateMe"/>를 override 합니다.
		/// 단축 라인이 재계산되어야 할 때 호출된다.
		/// </summary>
		public override void UpdateMe()
		{
			List<BaseOccurrence> occs = this.Nailboard.GetMasterOccs(this, RelationType.NBLP2PSTRUCTREL);

			if (occs.Count == 2 && occs[0] is OccNControlPoint && occs[1] is OccNControlPoint)
			{
				OccNControlPoint pt1 = (OccNControlPoint)occs[0];
				OccNControlPoint pt2 = (OccNControlPoint)occs[1];
				R2DShrinkChannel shrink = this.GetRenderable() as R2DShrinkChannel;

				if (shrink != null)
				{
					// The rounding setting and the scale are pushed to the renderable before
					// RealLength is set, so the label is computed with current values.
					shrink.RoundWireLength = FlexProject.CurrentProject.Settings.GetNextRoundWireLength();
					
					float scale = this.GetHarness().HarnessScale.GetScaleRate();
					shrink.HarnessScale = scale;
					this.Nailboard.ResetOccPassed();
					// Traversal marks are cleared first, because GetReal3DLength walks the
					// occurrence graph between the two points.
					float dist = pt1.GetReal3DLength(null, pt2.ID, false, false);

					shrink.RealLength = dist;
					this.RecreateMe(pt1, pt2);
				}
			}
		}

		/// <summary>
		/// <see cref="OccBaseNailboard.RelinkMe(List{OccBaseNailboard}, OccNBasePoint, OccNBasePoint)"/>를 <see cref="OccNShrinkChannel"/> 클래스 형식에 맞게 오버라이드한다.
		/// </summary>
		public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
		{
			bool first = true;
			OccNControlPoint pt2 = null;

			foreach (IRelation rel in this.Nailboard.GetMasterRelationsOcc(_ID, false))
			{
				if (rel.Type == RelationType.NBLP2PSTRUCTREL && rel.GetObject() is OccNControlPoint &&
					rel.GetObject() != oldPt)
				{
					pt2 = (OccNControlPoint)rel.GetObject();
					// The point that is kept retains its role. If it was the grip (order 1), the
					// new point takes order 0 as anchor; otherwise the orders are swapped
					// accordingly.
					first = rel.Order == GripToShrinkRelatonOrder;
				}
			}

			if (oldPt != null && pt2 != null)
			{
				foreach (OccBaseNailboard occ in newOccs)
				{
					// The partner is matched across the copies by IDW, not by ID.
					if (occ is OccNControlPoint && ((OccNControlPoint)occ).IDW == pt2.IDW)
					{
						OccNControlPoint newPt2 = (OccNControlPoint)occ;
						OccNHarness newHarness = null;
						OccNHarness oldHarness = null;

						// 부모 조직을 갱신한다.
						newHarness = newPt.GetHarness();
						oldHarness = oldPt.GetHarness();

						if (newHarness == null || oldHarness == null)
						{
							// Leaving the loop here makes the method return false without changing
							// any relation.
							break;
						}

						R2DShrinkChannel renderable = this.GetRenderable() as R2DShrinkChannel;

						if (renderable == null)
						{
                            return false;
                        }

						renderable.BeginEdit();
						renderable.ShrinkPoint1 = newPt.Center;
						renderable.ShrinkPoint2 = newPt2.Center;
						renderable.Obesity = (float)newPt2.GetSurroundingWidth();
						renderable.EndEdit();
						// The old relations are removed before the new ones are added with the
						// same orders. Anchor and Grip look up the relation by order, so each
						// order must belong to exactly one point.
						this.Nailboard.RemoveDrawingDerivationRootRelation(oldHarness, this);
						this.Nailboard.RemoveOccRelations(oldPt, this);
						this.Nailboard.RemoveOccRelations(pt2, this);

						this.Nailboard.AddOccOccRelation(newPt, this, RelationType.NBLP2PSTRUCTREL,
									first == true ? 0 : 1, this.Nailboard.GetRelActs(RelationType.NBLP2PSTRUCTREL), false);
						this.Nailboard.AddOccOccRelation(newPt2, this, RelationType.NBLP2PSTRUCTREL,
									first == true ? 1 : 0, this.Nailboard.GetRelActs(RelationType.NBLP2PSTRUCTREL), false);
						this.Nailboard.AddDrawingDerivationRootRelation(newHarness, this, newPt, false);
						// The gap adds itself to newOccs only after relinking succeeds.
						newOccs.Add(this);

						return true;
					}
				}
			}

			return false;
		}

		public override Point3 GetLinkLinePosition()
		{
			return Point3.Invalid;
		}

		/// <summary>
		/// The control points.
		/// </summary>
		/// <value>
		/// The control points.
		/// </value>
		/// <exclude/>
		public IEnumerable<OccNControlPoint> GetRelatedControlPoints()
		{
			// Empty when there is no parent organizer.
			var res = this.ParentOrganizer?.GetMasterOccsIs<OccNControlPoint, OccNControlPoint>(this) ?? Enumerable.Empty<OccNControlPoint>();

			return res;
		}

		/// <summary>
		/// Reparts me.
		/// </summary>
		/// <param name="newOccs">The new occs.</param>
		/// <param name="oldChannel">The old channel.</param>
		/// <param name="newChannel">The new channel.</param>
		/// <returns>성공시 true, 실패시 false.</returns>
		/// <exclude/>
		public bool RepartofMe(List<OccBaseNailboard> newOccs, OccNChannel oldChannel, OccNChannel newChannel)
		{
			OccNHarness newHarness = null;
			OccNHarness oldHarness = null;

			// 부모 조직을 갱신한다.
			newHarness = newChannel.GetHarness();
			oldHarness = oldChannel.GetHarness();

			if (newHarness != null && oldHarness != null)
			{
				this.Nailboard.RemoveDrawingDerivationRootRelation(oldHarness, this);
				this.Nailboard.RemoveOccRelations(oldChannel, this);
				this.Nailboard.AddOccOccRelation(newChannel, this, RelationType.NBLCHL2SHRNLEG,
							0, new List<RelationAction>(), false);
				this.Nailboard.AddDrawingDerivationRootRelation(newHarness, this,
							newChannel, false);

				return true;
			}

			return false;
		}
		
		/// <summary>
		/// 단축 라인을 단축시킨다.
		/// </summary>
		/// <remarks>단축 라인을 움직일 때 같이 움직이는 메소드.
		/// 단축 라인이 이동됨에 따라 연관된 모든 점과 path도 적당히 이동시킨 후
		/// 최종적으로 단축 라인을 제거한다.</remarks>
		public void ShrinkDelete(out List<OccBaseNailWorkBunch> parts, out Point3 oldgripCenter, out Point3 newgripCenter, out List<OccNControlPoint> innerPts)
		{
			parts = null;
			innerPts = null;
			oldgripCenter = newgripCenter = Point3.Invalid;
			OccNChannel occChannel;
			OccNControlPoint occAnchor, occGrip;

			// Each check returns with the out values left null or Invalid, and nothing is moved.
			if ((occChannel = this.Channel) == null)
			{
				return;
			}
			else if ((occAnchor = this.Anchor) == null)
			{
				return;
			}
			else if ((occGrip = this.Grip) == null)
			{
				return;
			}
			else if (occChannel.MyShrinks == null)
			{
				return;
			}

			// Traversal marks are cleared so that FindAllBunchSkeletOccs visits each object again.
			// The anchor ID is passed to limit the search to the grip side.
			this.Nailboard.ResetOccPassed();
			Point3 centerAnchor = occAnchor.Center;
			this._centerGrip = occGrip.Center;
			this._paths = new Dictionary<string, OccNControlPath>();
			this._parts = new Dictionary<string, OccBaseNailWorkBunch>();
			occGrip.FindAllBunchSkeletOccs(this._paths, this._parts, null, occAnchor.ID);
			int idxSt = -1;
			int idxEd = -1;

			for (int i = 0; i < occChannel.MyPoints.Count; i++)
			{
				if (occChannel.MyPoints[i] == occAnchor.ID)
				{
					idxSt = i;
				}

				if (occChannel.MyPoints[i] == occGrip.ID)
				{
					idxEd = i;
				}
			}

			// Both the anchor and the grip must be listed in the channel's points; otherwise
			// nothing is moved and the segment stays.
			if (idxSt >= 0 && idxEd >= 0)
			{
				HarnessScaleRatio harScale = this.GetHarness().HarnessScale;
				float scaleRate = harScale.GetScaleRate();
				// The grip moves to RealLength * scaleRate from the anchor along its current
				// direction, so the gap opens back to full length. Example: RealLength 500 at
				// scale 0.2 puts the grip 100 units from the anchor. The parts and paths found
				// from the grip side move with it.
				this.ShrinkMoveNearPartsPaths(
					newgripCenter = Math2D.GetRelativePoint(centerAnchor, this._centerGrip, this.RealLength * scaleRate),
					occAnchor, occGrip, this._parts, this._paths);
				parts = new List<OccBaseNailWorkBunch>(this._parts.Values);
				parts.AddRange(this._paths.Values);

				oldgripCenter = this._centerGrip;
				float lenCenter = 0;
				int step = idxEd > idxSt ? 1 : -1;
				// MyShrinks holds one id per segment between neighbouring entries of MyPoints.
				// Walking forward, the gap segment starts at the anchor; walking backward, it ends
				// at the anchor. Example: anchor at 3 and grip at 6 gives MyShrinks[3]; anchor at
				// 6 and grip at 3 gives MyShrinks[5]. When step is -1, idxSt is greater than
				// idxEd, so idxSt - 1 is at least 0. The id is kept so that undo can put the same
				// segment back.
				this._shrinkId = (step == 1) ? (occChannel.MyShrinks[idxSt]) : (occChannel.MyShrinks[idxSt - 1]);
				this._innerPts = new Dictionary<OccNControlPoint, Point3List>();

				for (int i = idxSt + step; i != idxEd; i += step)
				{
					OccNControlPoint occPt = SelfControler<BaseOccurrence>.FindInstance(occChannel.MyPoints[i]) as OccNControlPoint;

					if (occPt != null)
					{
						// lenCenter is the length along the channel from the anchor, converted to
						// drawing units. MyLengths[k] is the segment between points k and k+1, so
						// walking forward uses i - 1 and walking backward uses i. Example: lengths
						// 100 and 150 at scale 0.2 place the first inner point 20 and the second
						// 50 units from the anchor, on the anchor-to-grip direction.
						lenCenter += occChannel.MyLengths[(step == 1) ? (i - 1) : (i)] * scaleRate;
						Point3 currPt = occPt.Center;
						Point3 newPt = Math2D.GetRelativePoint(centerAnchor, this._centerGrip, lenCenter);

						if (!this._innerPts.ContainsKey(occPt))
						{
							// Index 0 is the position before the gap opens and index 1 is the
							// position after. Undo reads them in reverse order. An inner point
							// that appears twice in MyPoints keeps its first pair.
							this._innerPts.Add(occPt, this.GetPoint3List(currPt, newPt));
						}

						occPt.ResetBeforeShrinking(currPt);
					}
				}

				// All inner points are reset before any is moved, then each is moved to its new
				// position (index 1). The channel is redrawn only after every point has its final
				// position.
				foreach (KeyValuePair<OccNControlPoint, Point3List> item in this._innerPts)
				{
					item.Key.ShrinkByAnchor(item.Value[1]);
				}

				occChannel.Update2DRenderable();

				// Points are re-enabled after the channel redraw, which runs while they are still
				// in their shrinking state.
				foreach (KeyValuePair<OccNControlPoint, Point3List> item in this._innerPts)
				{
					if (item.Key != null)
					{
						item.Key.EnableDuringShrinking();
					}
				}

				// The segment is removed only after the points and the channel have been updated.
				// _shrinkId keeps the id for InsertShrinkSegment on undo.
				occChannel.RemoveShrinkSegment(this._shrinkId);
				innerPts = new List<OccNControlPoint>(this._innerPts.Keys);
			}
		}

		/// <summary>
		/// 단축 라인 삭제 시 Worker 스레드에서만 사용할 수 있도록 미리 정보를 보관해 둔다.
		/// </summary>
		public void ShrinkBeforeDelete()
		{
			// The anchor and grip are captured while their relations still exist. After deletion,
			// the undo path can no longer find them through relations.
			this._anchor = this.Anchor;
			this._grip = this.Grip;
		}

		/// <summary>
		/// [ASA-2796] 단축 라인 삭제 후 Undo 명령을 실행할 때 단축 라인을 다른 위치로 이동시킨 채로 Undo 명령을 실행하면,
		///            제대로 복원되지 않는 문제가 있어 그것을 수정함. 이전에는 단축 라인을 이동시킬 때마다 단축 라인에 연관된
		///            객체들의 실제 길이, Control 문자열 등의 내부 정보도 Undo 시스템에 의해 자동으로 Restore되었으나, 이후
		///            내부 정보는 Undo 시스템이 아닌 다른 방식으로 갱신하도록 소스가 고쳐짐에 따라 발생한 문제다.
		/// </summary>
		public void ShrinkDeleteUndo()
		{
			OccNControlPoint occAnchor;

			if ((occAnchor = this._anchor) != null)
			{
				OccNControlPoint occGrip;

				if ((occGrip = this._grip) != null)
				{
					OccNChannel occChannel;

					if ((occChannel = this.Channel) != null && this._innerPts != null)
					{
						// Clearing these first makes a repeated undo call do nothing until
						// ShrinkBeforeDelete stores them again.
						this._anchor = null;
						this._grip = null;
						// Undo mirrors ShrinkDelete in reverse: the segment is put back, the
						// points are reset at their moved positions (index 1) and returned to
						// their old ones (index 0), the channel is redrawn, and then the points
						// are disabled.
						occChannel.InsertShrinkSegment(occAnchor.ID, occGrip.ID, this._shrinkId);

						foreach (KeyValuePair<OccNControlPoint, Point3List> pt in this._innerPts)
						{
							pt.Key.ResetBeforeShrinking(pt.Value[1]);
						}

						foreach (KeyValuePair<OccNControlPoint, Point3List> pt in this._innerPts)
						{
							pt.Key.ShrinkByAnchor(pt.Value[0]);
						}

						occChannel.Update2DRenderable();

						foreach (KeyValuePair<OccNControlPoint, Point3List> pt in this._innerPts)
						{
							if (pt.Key != null)
							{
								pt.Key.DisableDuringShrinking();
							}
						}

						// The grip side moves back to the grip centre saved before the delete.
						// This uses the same _parts and _paths collections, so it reaches the same
						// objects as the delete without searching again.
						this.ShrinkMoveNearPartsPaths(this._centerGrip, occAnchor, occGrip, this._parts, this._paths);

						// The gap drawing is rebuilt only after the anchor and grip have their
						// restored centres.
						this.RecreateMe(occAnchor, occGrip);
					}
				}
			}
		}

		/// <summary>
		/// 단축 라인 삭제 후 Redo 명령을 실행할 때 WorkerForm에서 호출해 줄 함수
		/// </summary>
		public void ShrinkDeleteRedo()
		{
			Point3 oldgripCenter, newgripCenter;
			List<OccBaseNailWorkBunch> parts;
			List<OccNControlPoint> innerPts;

			// Redo repeats the full delete using the current positions; its outputs are not needed
			// here.
			this.ShrinkDelete(out parts, out oldgripCenter, out newgripCenter, out innerPts);
		}

		/// <summary>
		/// shrink Point(Grip Point)를 새 위치로 이동시키고,
		/// 연관된 파트와 패스를 함께 이동시킨다.
		/// </summary>
		/// <remarks>앵커와 그립 사이에 있는 점은 단축 비율에 맞춰 재배치된다.</remarks>
		public void Shrink(Point3 newcenterGrip, OccNControlPoint occAnchor, OccNControlPoint occGrip, OccNChannel occNewChannel, float shrinkRatio)
		{
			Dictionary<string, OccBaseNailWorkBunch> parts = null;
			Dictionary<string, OccNControlPath> paths = null;

			parts = this.DoBeforeShrink(occAnchor, occGrip, parts, ref paths);

			Point3 centerGrip = occGrip.Center;
			// A set gives constant-time membership tests inside the part loop.
			HashSet<OccNControlPoint> pointsBetween = this.Nailboard.GetPointsBetween(occAnchor, occGrip, occNewChannel).ToHashSet();

			foreach (OccBaseNailWorkBunch occPart in parts.Values)
			{
				this.ResetBeforeShrinking(occPart, centerGrip, shrinkRatio, pointsBetween);
			}

			DoShrink(newcenterGrip, parts, paths);
		}

		private void ShrinkMoveNearPartsPaths(Point3 newcenterGrip, OccNControlPoint occAnchor, OccNControlPoint occGrip, Dictionary<string, OccBaseNailWorkBunch> parts, Dictionary<string, OccNControlPath> paths)
		{
			parts = this.DoBeforeShrink(occAnchor, occGrip, parts, ref paths);

			Point3 centerGrip = occGrip.Center;

			foreach (OccBaseNailWorkBunch occPart in parts.Values)
			{
				ResetBeforeShrinking(occPart, centerGrip);
			}

			DoShrink(newcenterGrip, parts, paths);
		}

		private Dictionary<string, OccBaseNailWorkBunch> DoBeforeShrink(OccNControlPoint occAnchor, OccNControlPoint occGrip, Dictionary<string, OccBaseNailWorkBunch> parts, ref Dictionary<string, OccNControlPath> paths)
		{
			if (parts == null || paths == null)
			{
				// A new search runs only when either collection is missing. Otherwise the
				// collections passed in are reused as they are.
				this.Nailboard.ResetOccPassed();
				parts = new Dictionary<string, OccBaseNailWorkBunch>();
				paths = new Dictionary<string, OccNControlPath>();
				occGrip.FindAllBunchSkeletOccs(paths, parts, null, occAnchor.ID);
			}

			return parts;
		}

		private static void DoShrink(Point3 newcenterGrip, Dictionary<string, OccBaseNailWorkBunch> parts, Dictionary<string, OccNControlPath> paths)
		{
			// All parts move before any path is redrawn, so each path sees its final endpoints.
			// Fan settings are spread last, from the moved centres.
			foreach (OccBaseNailWorkBunch occPart in parts.Values)
			{
				occPart.ShrinkByAnchor(newcenterGrip);
			}

			foreach (OccNControlPath path in paths.Values)
			{
				path.Update2DRenderable();
			}

			foreach (OccBaseNailWorkBunch occPart in parts.Values)
			{
				if (occPart is IFanPoint)
				{
					((IFanPoint)occPart).FanSupp.PropageteFanSettings(((IFanPointBase)occPart).Center);
				}
			}
		}

		private static void ResetBeforeShrinking(OccBaseNailWorkBunch occPart, Point3 centerGrip)
		{
			occPart.ResetBeforeShrinking(centerGrip);
		}

		private void ResetBeforeShrinking(OccBaseNailWorkBunch occPart, Point3 centerGrip, float shrinkRatio, HashSet<OccNControlPoint> pointsBetween)
		{
			OccNControlPoint occCp = occPart as OccNControlPoint;

			// Only control points lying between the anchor and the grip on the channel are
			// rescaled by the ratio. Every other part moves rigidly with the grip.
			if (occCp != null && pointsBetween.Contains(occCp))
			{
				occCp.ResetBeforeShrinking(centerGrip, shrinkRatio);
			}
			else
			{
				occPart.ResetBeforeShrinking(centerGrip);
			}
		}

		/// <summary>
		/// Gets the channel.
		/// </summary>
		/// <value>The channel.</value>
		public OccNChannel Channel
		{
			get
			{
                // The first channel found through NBLCHL2SHRNLEG is cached. When no such relation
                // exists any more, the last cached channel is returned.
                OccNChannel channel = this.Nailboard.GetMasterRelationsOcc(this).Where(rel => rel.Type == RelationType.NBLCHL2SHRNLEG)
                                           .Select(rel => rel.GetObject()).OfType<OccNChannel>().FirstOrDefault();

                if (channel != null)
                {
                    this._occChannel = channel;
                }

                return this._occChannel;
			}
		}
		
		/// <summary>
		/// 두 점을 갖는 리스트를 만들어 반환한다.
		/// </summary>
		private Point3List GetPoint3List(Point3 pt1, Point3 pt2)
		{
			// Index 0 is the first point and index 1 is the second.
			Point3List pts = new Point3List();
			pts.Add(pt1);
			pts.Add(pt2);

			return pts;
		}
	}
}
