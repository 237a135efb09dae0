using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Settings;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Represents wire bunch, cable, hose or cable bunch occurrence.
	/// </summary>
	[Serializable]
	[ApiIgnoreProperties( IgnoredPropertiesHpdNames = new[] { "ERPNumber", "LeadTime", "Temperature", "MinimumOrderQuantity", "CostPerUnit", "WeightPerUnit" } )]
	[ApiPropertyRedefine( ApiName = "Manufacturer", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ManufacturerRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "Manufacturer" )]
	[ApiPropertyRedefine( ApiName = "Supplier", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SupplierRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "Supplier" )]
	public abstract class OccNChannel : OccNControlPath, IStyleableOccurrence, IOccNControlPathTableItem
	{
		protected abstract R2DChannel CreateNewRndr( List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register );

		#region Members
		[Serialized( "shrks" )] protected List<int> _myShrks;
		[NonSerialized] protected List<float> _myDsts;
		[NonSerialized] protected FlexColor _initColor;

		/// <summary>
		/// Overriden <see cref="Pattern"/>.
		/// </summary>
		[Serialized( "pattern_override" )]
		protected Pattern _overridenPattern;

		/// <summary>
		/// <see cref="Pattern"/> id that was originaly asigned to this channel.
		/// NOTE: It can be disabled although regular styleables use field below.
		/// Comparision to <see cref="GUIDVer.Empty"/> shows if it is overriden or not.
		/// </summary>
		[Serialized( "origpatterngv" )]
		protected GUIDVer _originalPatternId;

		/// <summary>
		/// Color of <see cref="Pattern"/> (this rewrites default color of pattern).
		/// </summary>
		[Serialized( "_clr" )]
		protected FlexColor _patternColor;

		/// <summary>
		/// if true, channel color was changed from the default value and its XML attribute will be saved with a number.
		/// </summary>
		[Serialized( "_custPattClr" )]
		protected bool _customPatternColor;

		/// <summary>
		/// if true, channel color will be saved as a number in the XML file (if it was not changed from the default one, the attribute will not be created in the XML file).
		/// </summary>
		[Serialized( "_custClr" )]
		protected bool _customColor;
		#endregion

		#region Properties

		/// <inheritdoc />
		[Editable( Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance" )]
		public override FlexColor Color
		{
			get => base.Color;
			set
			{
				_customColor = true;
				base.Color = value;
			}
		}

		public bool IsCustomPatternColor
		{
			get => _customPatternColor;
			set => _customPatternColor = value;
		}

		public bool IsCustomColor
		{
			get => _customColor;
			set => _customColor = value;
		}

		/// <summary>
		/// Color of <see cref="Pattern"/> (this rewrites default color of pattern). Also sets <see cref="IsCustomPatternColor"/>.
		/// </summary>
		[Editable( Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance" )]
		public FlexColor PatternColor
		{
			get { return _patternColor; }
			set
			{
				_customPatternColor = true;
				SetPatternColor( value );
			}
		}

		/// <inheritdoc />
		public override float Obesity
		{
			get 
			{
				R2DChannel rndr = GetRenderable() as R2DChannel;
				return rndr != null ? rndr.Obesity : _initObesity; 
			}
		}

		public List<int> MyShrinks { get { return _myShrks; } }
		public List<float> MyDistances { get { return _myDsts; } }

		protected override bool ShouldBeInControlPathTable => true;
		#endregion

		#region ApiProperties
		/// <summary>
		/// Gets or sets visual appearance of channel.
		/// </summary>
		[ApiProperty( ApiName = "Hatch", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Hatch/*", PropertyType = "HatchInfo", IsReadOnly = false, Style = PropertyStyle.Default, NullCheckEnabled = false, DataRequest = ApiDataReaderRequest.Read )]
		[Editable( Editor = "QUADATO.Harness.AppCore.PropGrid.PIPatternSelectorStudio", Name = "pgnFillPattern", Description = "pgdFillPattern", Category = "pgcAppearance" ), ForceLoad]
		public AppearanceEditData FillPattern
		{
			get
			{
				return new AppearanceEditData
				{
					Original = GetOriginalPattern(),
					Override = _overridenPattern
				};
			}
			set
			{
				// An override beats the original; a null result clears both, and setting the
				// property always gives up legacy segment hatching, moving its colour to the
				// pattern.
				var patt = value.Override as Pattern ?? value.Original as Pattern;

				_overridenPattern = patt?.CloneAs<Pattern>();
				if (patt == null)
					_originalPatternId = GUIDVer.Empty;

				if (SegmentHatchConfig != null && SegmentHatchConfig.Enabled)
				{
					PatternColor = SegmentHatchConfig.Color;
					SegmentHatchConfig.IsLegacy = false;
					SegmentHatchConfig.Enabled = false;
				}
				if (SegmentHatchConfig != null)
				{
					SegmentHatchConfig.IsLegacy = false;
				}
				UpdateFillPattern();
				Drawing.UpdateSurfaceProtectionAndPatternLegendTable();
			}
		}

		public GUIDVer OriginalPatternId
		{
			get { return _originalPatternId; }
			set { _originalPatternId = value; }
		}

		private Pattern GetOriginalPattern()
		{
			return _organizer.LibraryPool.GetPattern( _originalPatternId );
		}

		/// <summary>
		/// Gets my actual pattern even if it is from library.
		/// </summary>
		public Pattern GetPattern()
		{
			// The override is cloned so the colour set below does not change the stored override.
			var pattern = _overridenPattern?.CloneAs<Pattern>() ?? GetOriginalPattern();
			if (pattern != null)
			{
				if (PatternColor.IsValid())
				{
					pattern.Color = GetInitColor(PatternColor);
				}
			}
			return pattern;
		}

		/// <inheritdoc />
		public override List<GUIDVerClass> GetUsedLibObjects()
		{
			var list = base.GetUsedLibObjects();
			// A library pattern is reported as used only when no override replaces it.
			if (_overridenPattern == null && !_originalPatternId.isEmpty())
			{
				list.Add( new GUIDVerClass( _originalPatternId ) );
			}
			return list;
		}

		public SegHatchConfig SegmentHatchConfig {
			get
			{
				var rndr = GetRenderable() as R2DChannel;
				return rndr != null ? rndr.SegmentHatchConfig : null;
			}
			set
			{
				var rndr = GetRenderable() as R2DChannel;
				if (rndr != null) rndr.SegmentHatchConfig = value;
			}
		}
		#endregion

		#region Create
		/// <inheritdoc />
		public OccNChannel()
		{
			_myShrks = null;
		}

		/// <inheritdoc />
		public OccNChannel( FlexNailboard nailboard, OccControlPath occCPath ) : base( nailboard, occCPath )
		{
			_myShrks = null;

			_myDsts = new List<float>();
			// Each distance is the stored length for interpolated paths and the real distance
			// between control points otherwise, one per segment.
			for ( int i = 0; i < _myPts.Count - 1; ++i )
			{
				_myDsts.Add( occCPath.Algorithm == PathInterpolationAlg.Interpolation ?
					_myLngs[i] : (float)occCPath.GetDistanceBetweenControlPointsReal( _myPts[i], _myPts[i + 1]) );
			}

			SetColor( FlexColor.Black );
			SetPatternColor( FlexColor.Black );
		}
		#endregion

		#region IModelItem Members
		/// <inheritdoc />
		public override void ScaleAroundCenter(Point3 center, float scale)
		{
			base.ScaleAroundCenter(center, scale);
			UpdateFillPattern();
		}

		/// <inheritdoc />
		public override bool ShowProperty(string name)
		{
			// Fork shield and twist never show pattern settings; for other channels line settings
			// show only without a fill pattern, and pattern colour only with one.
			if (this is OccNCableForkShield || this is OccNCableForkTwist)
			{
				if (name == nameof(PatternColor) || name == nameof(FillPattern))
					return false;

				return base.ShowProperty(name);
			}
			switch (name)
			{
				case nameof(LinePattern):
					return !HasFillPattern();
				case nameof(Width_VH):
					return !HasFillPattern();
				case nameof(Color):
					return !HasFillPattern();
				case nameof(PatternColor):
					return HasFillPattern();
				default:
					return base.ShowProperty(name);
			}
		}

		private bool HasFillPattern()
		{
			return FillPattern != null && (FillPattern.Original != null || FillPattern.Override != null);
		}

		public override float GetMyAnalyzePtRelsSpace( int index )
		{
			return _myDsts[index];
		}
		#endregion

		#region IOccNChannel Members
		/// <inheritdoc />
		public override void Create2DRenderable( QUADATO.Harness.Graphics.Renderables.Common.IRenderable parentRndr, QUADATO.Harness.Graphics.Operators.ZOrderManager zorderMan )
		{
			List<HSegmentInfo> segmentInfos = UpdateRndrByHSegInfos( null, false );

			// The renderable gets a copy of the project default hatch style, switched off, so
			// legacy hatching is never applied to new channels.
			var segHatchCfg = (SegHatchConfig) ((ProjectSettings)StudioSettings.Instance.Project).Obsolete_DefaultHatchStyle.Clone();
			segHatchCfg.Enabled = false;
			segHatchCfg.Default = true;
			segHatchCfg.Color = GetInitColor(_initColor);
			segHatchCfg.SetDefaultUnits();

			var rndrChannel = CreateNewRndr( segmentInfos, segHatchCfg, GetPattern(), true );
			rndrChannel.Color = Color;
			parentRndr.Add( rndrChannel );
			AddRenderable( rndrChannel );
			AssignLayer( zorderMan );
		}

		/// <inheritdoc />
		public override void Update2DRenderable()
		{
			R2DChannel rndrChannel = GetRenderable() as R2DChannel;

			if ( rndrChannel != null )
				UpdateRndrByHSegInfos( rndrChannel, true );
		}
		#endregion

		#region copyLegacy
		/// <inheritdoc />
		public override void UpdateMeByOcc( OccBaseNailWorkBunch occ, UpdateMeByOccData data )
		{
			base.UpdateMeByOcc(occ, data);

			var allSlavedShrinks = Nailboard.GetSlavedOccs(occ, RelationType.ParentedGraphically);
			foreach (var shrink in allSlavedShrinks)
			{
				if(shrink is OccNShrinkChannel)
				{
					(shrink as OccNShrinkChannel).RepartofMe(data.NewOccs, occ as OccNChannel, this);
				}
			}

			//пересчитать настройки hatch
			if (!SegmentHatchConfig.Enabled)
			{
				var segHatchCfg = (occ as OccNChannel).SegmentHatchConfig;
				var controlPath = occ as OccNChannel;
				if (segHatchCfg.Enabled)
				{
					var pattern = new Pattern(segHatchCfg);
					var color = new FlexColor(segHatchCfg.Color);
					pattern.Color = color;
					pattern.Outlines.First().Color = new Color3(0, 0, 0);
					SetPattern(pattern);
					SegmentHatchConfig.IsLegacy = true;
					SegmentHatchConfig.Enabled = false;
				}
				else
				{
					if (SegmentHatchConfig != null && controlPath.SegmentHatchConfig != null)
					{
						SegmentHatchConfig.IsLegacy = controlPath.SegmentHatchConfig.IsLegacy;
					}
					if (controlPath._overridenPattern != null)
					{
						var pattern = controlPath._overridenPattern.CloneAs<Pattern>();
						SetPattern(pattern);
					}
				}
				UpdateFillPattern();
			}
		}

		/// <inheritdoc />
		protected override void CheckBendRadius(int segStartIndex, int segEndIndex, HSegmentInfo segInfo)
		{
			if ( Nailboard.Settings.BendRadius )
				CheckMinBendRadius(segStartIndex, segEndIndex, segInfo);
			else
				segInfo.ValidBendR = true;
		}
		#endregion
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			var base_ret = base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
			if (action == RelationAction.Bend)
			{
				// Shrinks tied to this channel follow its bend by updating after the base signal
				// is handled.
				Nailboard.GetSlavedOccs<OccNShrinkChannel, OccNShrinkChannel>(this).ForEach((shrink) => shrink.UpdateMe());
			}
			return base_ret;
		}

		/// <summary>
		/// Sets channel style.
		/// </summary>
		/// <param name="settings"><see cref="ChannelSettings"/></param>
		protected void SetStyleChannel( ChannelSettings settings )
		{
			if ( settings.Override && settings.OverridePattern != null )
			{
				FillPattern = settings.OverridePattern;
			}
			// An all-zero 3D colour is taken as never set, so it takes the current colour.
			if (Orig3DColor.A == 0 && Orig3DColor.R == 0 && Orig3DColor.G == 0 && Orig3DColor.B == 0)
				Orig3DColor = Color;
			var segmColor = Nailboard.CurrentDisplayConfiguration.SurfaceProtections.ApplyColorToSurfaceProtection ? Orig3DColor : FlexColor.Black.CreateInvertedIfRequired(ParentOrganizer.BackgroundColor);
			SetColor( segmColor );
			SetPatternColor( Color );
		}

		/// <summary>
		/// Sets pattern color.
		/// </summary>
		public void SetPatternColor( FlexColor color )
		{
			_patternColor = color;
			var pattern = GetPattern();
			if (pattern != null)
			{
				pattern.Color = GetInitColor(color);
			}
			UpdateFillPattern();

			Drawing.UpdateSurfaceProtectionAndPatternLegendTable();
		}

		/// <summary>
		/// Sets channel color
		/// </summary>
		public void SetColor(FlexColor color)
		{
			// SetColor clears the custom flag, while the Color setter sets it; only user edits
			// should count as custom.
			_customColor = false;
			base.Color = color;
		}

		/// <summary>
		/// Return value indicates, if channel is connected to harness.
		/// </summary>
		public bool IsTopLevelLayer()
		{
			var masterOcc = Nailboard.GetMasterOccsFirst( this );
			return masterOcc == null || masterOcc.IsTypeof<OccNHarness>();
		}

		/// <summary>
		/// Updates 2d renderable by segment informations.
		/// </summary>
		/// <param name="rndrChannel">2D renderable.</param>
		/// <param name="forUpdate">Updates renderables of modified segments only.</param>
		protected List<HSegmentInfo> UpdateRndrByHSegInfos( R2DChannel rndrChannel, bool forUpdate )
		{
			// Per-segment lists (_mySegs, _myShrks) must have one entry per gap between control
			// points; if either length disagrees, no infos are built and the renderable gets an
			// empty normal list.
			var normSegsInfos = new List<HSegmentInfo>();
			var shrikenSegsInfos = new List<HSegmentInfo>();
			if ( _mySegs.Count == _myPts.Count - 1 )
			{
				if ( _myShrks == null || _myShrks.Count == _myPts.Count - 1 )
				{
					int shrikenStartIndex = -1;
					bool shrikenModified = false;

					for ( int i = 0; i < _myPts.Count - 1; ++i )
					{
						if ( _mySegs[i] )
						{
							// A shrink id of 0 means the segment is not covered by a shrink; a
							// null _myShrks means no shrinks exist at all.
							if ( _myShrks == null || _myShrks[i] == 0 )	// normal segment
							{
								if (!forUpdate || _imoveUpdates[i])
								{
									OccNControlPoint ptStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[i]) as OccNControlPoint;
									OccNControlPoint ptEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[i + 1]) as OccNControlPoint;
									if ( ptStart != null && ptEnd != null )
									{
										normSegsInfos.Add( new HSegmentInfo( ptStart.Center, ptEnd.Center, ptStart.BendRadius, ptEnd.BendRadius, ptStart.GetSegPointRelations( ptEnd.ID ), ptEnd.GetSegPointRelations( ptStart.ID ), Obesity ) );

										// The bend check runs when either the nailboard setting or
										// the force flag is on; CheckBendRadius itself still marks
										// the radius as valid when the setting is off.
										if ( _forceBendRCheck || Nailboard.Settings.BendRadius )
										{
											CheckBendRadius( i, i+1, normSegsInfos[normSegsInfos.Count - 1] );
										}
									}
									else
									{
										normSegsInfos.Add( null );
									}
								}
								else
								{
									normSegsInfos.Add( null );
								}
							}
							else
							{
								if ( !forUpdate || _imoveUpdates[i] )
								{
									shrikenModified = true;
								}

								// A shrink run starts where the id differs from the previous
								// segment, so two neighbouring shrinks with different ids are
								// treated as separate runs.
								if ( i == 0 || _myShrks[i - 1] != _myShrks[i] )
								{
									shrikenStartIndex = i;
								}

								// The run ends where the next id differs; one HSegmentInfo is
								// built for the whole run, from the first point of the run to the
								// last point, e.g. ids 0,2,2,2,0 give one shrink info spanning
								// points 1 to 4.
								if ( i == _myShrks.Count - 1 || _myShrks[i + 1] != _myShrks[i] )
								{
									// When forUpdate is set, a run is only rebuilt if any segment
									// in it has moved; otherwise a null placeholder keeps the list
									// aligned with the shrink renderables.
									if ( shrikenModified )
									{
										OccNControlPoint ptStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[shrikenStartIndex]) as OccNControlPoint;
										OccNControlPoint ptEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[i + 1]) as OccNControlPoint;
										if ( ptStart != null && ptEnd != null)
										{
											shrikenSegsInfos.Add( new HSegmentInfo( ptStart.Center, ptEnd.Center, ptStart.BendRadius, ptEnd.BendRadius, ptStart.GetSegPointRelations(_myPts[shrikenStartIndex+1]), ptEnd.GetSegPointRelations(_myPts[i]), Obesity ) );

											if ( _forceBendRCheck || Nailboard.Settings.BendRadius )
											{
												CheckBendRadius(shrikenStartIndex, i+1, shrikenSegsInfos[shrikenSegsInfos.Count - 1]);
											}
										}
										else
										{
											shrikenSegsInfos.Add( null );
										}
									}
									else
									{
										shrikenSegsInfos.Add(null);
									}

									shrikenModified = false;
									shrikenStartIndex = -1;
								}
								// A null is added for every shrunk segment so normal infos stay
								// index-aligned with the occurrence segments.
								normSegsInfos.Add( null );
							}
						}
					}
				}
			}
			
			if ( rndrChannel != null )
			{
				rndrChannel.NormalSegmentInfos = normSegsInfos;
				if ( shrikenSegsInfos.Count > 0 )
				{
					rndrChannel.ShrinkSegmentInfos = shrikenSegsInfos;
				}
			}

			return normSegsInfos;
		}

		/// <summary>
		/// It inserts custom point into control path at defined index. Custom point will be added between control points at index + 1 position. 
		/// </summary>
		/// <param name="index">Occurrence of control path segment index, where custom point will be inserted.</param>
		/// <param name="occCPt">Custom point occurrence.</param>
		public bool InsertCustomPoint( int index, OccNCustomPoint occCPt )
		{
			var pt = occCPt.Center;
			var harness = GetHarness();

			OccNControlPoint occCtPtStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[index]) as OccNControlPoint;
			OccNControlPoint occCtPtEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[index + 1]) as OccNControlPoint;
			if( harness != null && pt.IsValid() && occCtPtStart != null && occCtPtEnd != null )
			{
				// get distances between points
				var dstWhole = (occCtPtEnd.Center - occCtPtStart.Center).ToVector3().Length;
				var dstNew = (pt - occCtPtStart.Center).ToVector3().Length;

				// The new point must lie closer to the start than the end point does; otherwise
				// nothing changes and false is returned.
				if( dstNew < dstWhole )	// correct (can be inserted)
				{
					// controlpoints relation rebuild
					var dstNewEnd = dstWhole - dstNew;
					// The segment start→end is split into start→new and new→end, with distances
					// that add up to the whole, e.g. whole 100 and new 30 gives 30 and 70.
					occCPt.AddPointRelation( occCtPtStart, this, dstNew );
					occCPt.AddPointRelation( occCtPtEnd, this, dstNewEnd );
					occCtPtStart.ChangePointRelation( occCtPtEnd, occCPt, this, dstNew );
					occCtPtEnd.ChangePointRelation( occCtPtStart, occCPt, this, dstNewEnd );

					// rebuild distances
					_mySegs.Insert( index + 1, true );
					if (_myShrks != null)
					{
						_myShrks.Insert(index + 1, 0);
					}
					
					var arrType = harness.ArrangeHarnessType;
					switch( arrType )
					{
						// In layout mode stored lengths are the straight distances; in retrace
						// mode they are measured along the drawn curve, and the remainder keeps
						// the total unchanged.
						case ArrangeType.Layout:
							{
								_myLngs[index] = dstNew;
								_myLngs.Insert( index + 1, dstNewEnd );
							}
							break;
						case ArrangeType.Retrace:
							{
								var rndrChannel = GetRenderable() as R2DChannel;
								if( rndrChannel != null)
								{
									var rndrIndex = OccIndexToRndrIndex( index );
									CurvePts limitsStart = default(CurvePts);
									CurvePts limitsEnd = default(CurvePts);
									rndrChannel.GetStreightLimitPoints( rndrIndex, ref limitsStart, ref limitsEnd );
									// The limit curve nearer the start point is the one measured
									// from.
									var occCenterToLimit = ( ( occCtPtStart.Center - limitsStart.LimitPoint ).ToVector3().Length < ( occCtPtEnd.Center - limitsStart.LimitPoint ).ToVector3().Length ) ? limitsStart : limitsEnd;

									var totalLen = _myLngs[index];
									_myLngs[index] = occCenterToLimit.GetCurveLength( pt );
									_myLngs.Insert( index + 1, totalLen - _myLngs[index] );
								}
							} break;
					}

					// insert point into control path
					_myPts.Insert( index + 1, occCPt.ID );

					// set correct position of new point
					var vec = new Vector3( occCtPtStart.Center, occCtPtEnd.Center );
					// The point is projected onto the straight line between both ends at distance
					// dstNew, so it lies on the segment even if it was dropped beside it.
					occCPt.Center = Math2D.GetRelativePoint( occCtPtStart.Center, vec.X, vec.Y, dstNew );
					
					// rebuild renderables
					RebuildNormalRenderable( true, index + 1 );

					// remove useless inner dimensions
					List<OccNInnerDimension> dimsToRemove = new List<OccNInnerDimension>();
					// Inner dimensions left invalid by the split are collected first and disposed
					// afterwards, so the organizer collection is not changed while it is being
					// enumerated.
					Nailboard.GetOrganizerOccurrences<OccNInnerDimension, OccNInnerDimension>().WhereNot( occ => occ.IsValid() ).ForEach( occ => dimsToRemove.Add( occ ) );
					dimsToRemove.ForEach( occ => occ.Dispose() );

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// It removes custom point from control path at defined index.
		/// </summary>
		/// <param name="index">Occurrence of control path segment index, where custom point is has to be removed.</param>
		/// <param name="occCPt">Custom point occurrence.</param>
		public void RemoveCustomPoint( int index, OccNCustomPoint occCPt )
		{
			OccNControlPoint occCtPtStart = SelfControler<BaseOccurrence>.FindInstance(_myPts[index]) as OccNControlPoint;
			OccNControlPoint occCtPtEnd = SelfControler<BaseOccurrence>.FindInstance(_myPts[index + 2]) as OccNControlPoint;
			if( occCtPtStart != null && occCtPtEnd != null )
			{
				// get distances between points
				var dstWhole = _myLngs[index] + _myLngs[index + 1];
				var newOccDist = (occCtPtEnd.Center - occCtPtStart.Center).ToVector3().Length;

				occCPt.ClearPointRelation();
				occCtPtStart.ChangePointRelation( occCPt, occCtPtEnd, this, newOccDist );
				occCtPtEnd.ChangePointRelation( occCPt, occCtPtStart, this, newOccDist );

				// rebuild distances
				_mySegs.RemoveAt( index + 1 );
				if (_myShrks != null)
				{
					_myShrks.RemoveAt(index + 1);
				}
				_myLngs[index] = dstWhole;
				_myLngs.RemoveAt( index + 1 );

				// remove point from control path
				_myPts.RemoveAt( index + 1 );

				// rebuild renderables
				RebuildNormalRenderable( false, index + 1 );
			}
		}

		/// <summary>
		/// Gets start and end allowed point for custom points insert.
		/// </summary>
		/// <param name="index">Occurrence of control path segment index, where custom point will be inserted.</param>
		/// <param name="startPt">Start point.</param>
		/// <param name="endPt">End point.</param>
		public void GetCustomPointLimits( int index, out Point3 startPt, out Point3 endPt )
		{
			startPt = endPt = Point3.Invalid;

			var rndrIndex = OccIndexToRndrIndex( index );
			CurvePts limitsStart = default(CurvePts);
			CurvePts limitsEnd = default(CurvePts);

			var rChn = GetRenderable() as R2DChannel;
			if( rChn != null )
			{
				rChn.GetStreightLimitPoints( rndrIndex, ref limitsStart, ref limitsEnd );
				if( limitsStart.IsValid() && limitsEnd.IsValid() )
				{
					// get line where point will be inserted
					Vector3 vecStreight = new Vector3( limitsEnd.LimitPoint.X - limitsStart.LimitPoint.X, limitsEnd.LimitPoint.Y - limitsStart.LimitPoint.Y, 0 );
					// A perpendicular to the straight part; limits are where perpendiculars
					// through the curve limits cross the line through the nearest points.
					Vector3 vecNormal = new Vector3( vecStreight.Y, -vecStreight.X, 0 );

					// get correct points, which will limit the area
					var streightStartPt = limitsStart.GetNearestPoint();
					startPt = Math2D.GetCrossLinesPoint( limitsStart.LimitPoint, vecNormal, streightStartPt, vecStreight );
					var streightEndPt = limitsEnd.GetNearestPoint();
					endPt = Math2D.GetCrossLinesPoint( limitsEnd.LimitPoint, vecNormal, streightEndPt, vecStreight );
				}
			}
		}

		/// <summary>
		/// It inserts shrink on segment between defined control points.
		/// </summary>
		/// <param name="ptId1">Channel segment starting point id.</param>
		/// <param name="ptId2">Channel segment ending point id.</param>
		/// <returns>Returns new shrink id or -1.</returns>
		public int InsertShrinkSegment( string ptId1, string ptId2 )
		{
			return InsertShrinkSegment( ptId1, ptId2, -1 );
		}

		/// <summary>
		/// It inserts shrink on segment between defined control points.
		/// </summary>
		/// <param name="ptId1">Channel segment starting point id.</param>
		/// <param name="ptId2">Channel segment ending point id.</param>
		/// <param name="shrinkId">Old shrink id. If it is -1, new shrink id will be generated.</param>
		/// <returns>Returns new shrink id or -1.</returns>
		public int InsertShrinkSegment( string ptId1, string ptId2, int shrinkId )
		{
			OccNControlPoint occCtPtStart = SelfControler<BaseOccurrence>.FindInstance(ptId1) as OccNControlPoint;
			OccNControlPoint occCtPtEnd = SelfControler<BaseOccurrence>.FindInstance(ptId2) as OccNControlPoint;
			if ( occCtPtStart != null && occCtPtEnd != null )
			{
				int newShrinkId = 0;
				int renderableStartIndex = 0;
				int renderableEndIndex = -1;
				int occPtInd = -2;

				// get correct shrink id and renderable start index
				if ( _myShrks == null )
				{
					_myShrks = new List<int>();
					for ( int i = 0; i < _mySegs.Count; i++ )
					{
						_myShrks.Add(0);
					}
				}
				// A new id is one more than the highest id in use, e.g. ids 0,1,3 give 4. A
				// positive shrinkId is reused, which lets a removed shrink come back under its old
				// id.
				if ( shrinkId <= 0 )
				{
					foreach ( var shrinkInd in _myShrks )
					{
						if ( shrinkInd > newShrinkId ) newShrinkId = shrinkInd;
					}
					++newShrinkId;
				}
				else
				{
					newShrinkId = shrinkId;
				}

				// Both defaults are the second-to-last point, used if a matching id is never met
				// in the loop.
				string cPtPrev1 = _myPts[_myPts.Count - 2];
				string cPtPrev2 = _myPts[_myPts.Count - 2];
				bool segModified = false;
				bool shrinkableArea = false;
				// segModified flips on at the first matching id and off at the second, so every
				// segment between the two points gets the new shrink id whichever order the ids
				// appear in.
				for ( int i = 0; i < _myPts.Count-1; i++ )
				{
					// rendereble end index
					if( !shrinkableArea && _mySegs[i] == true )
					{
						++renderableEndIndex;
						++occPtInd;
					}

					// get control point ids of edited segment and calculate shrink area
					if ( _myPts[i] == ptId1 )
					{
						// On entering the range the neighbour after the point is recorded; on
						// leaving it, the one before. These are the relations replaced so the end
						// points link straight to each other.
						cPtPrev1 = segModified ? _myPts[i-1] : _myPts[i+1];
						segModified = !segModified;
					}
					if ( _myPts[i] == ptId2 )
					{
						cPtPrev2 = segModified ? _myPts[i-1] : _myPts[i+1];
						segModified = !segModified;
					}
					if ( segModified )
					{
						_myShrks[i] = newShrinkId;
						++occPtInd;
						shrinkableArea = true;
					}

					// calculate renderable start index
					if ( !shrinkableArea && _myShrks[i] != 0 )
					{
						if ( ( ( i != 0 ) ? _myShrks[i - 1] : -1 ) != _myShrks[i] )
						{
							++renderableStartIndex;
						}
					}
				}

				// shrink segments not found
				if ( !shrinkableArea )
				{
					return -1;
				}
				else	// Modify control points info - f. eks.: "A->B->C", 'B' and segment 'B->C' (renderable) will be removed from control path
				{
					occCtPtStart.ChangePointRelation( cPtPrev1, ptId2 );
					occCtPtEnd.ChangePointRelation( cPtPrev2, ptId1 );
					RebuildShrinkRenderable( true, renderableStartIndex, renderableEndIndex, occPtInd );
					return newShrinkId;
				}
			}

			return -1;
		}

		/// <summary>
		/// It removes shrink from control path.
		/// </summary>
		/// <param name="shrinkId">Shrink id. If it is -1, nothing will be done.</param>
		public void RemoveShrinkSegment( int shrinkId )
		{
			if( _myShrks != null && shrinkId > 0 )
			{
				string ptId1 = null, ptId2 = null, secPtId1 = null, secPtId2 = null;
				bool segFound = false;

				int renderableIndex = 0;
				int startR2dInd = -1;
				int endR2dInd = -2;
				int remainingShrinksSum = 0;

				// find start point of shrink, extract adjacent points ids and calculate renderable start and end index
				for ( int i = 0; i < _myPts.Count - 1; ++i )
				{
					// rendereble ids
					if ( !segFound && _mySegs[i] == true )
					{
						++startR2dInd;
						++endR2dInd;
					}

					// find point start and calculate renderable index
					if ( _myShrks[i] == shrinkId )
					{
						if ( i == 0 || _myShrks[i] != _myShrks[i - 1] )
						{
							ptId1 = _myPts[i];
							secPtId1 = _myPts[i + 1];
						}

						if ( i == _myShrks.Count - 1 || _myShrks[i] != _myShrks[i + 1] )
						{
							ptId2 = _myPts[i + 1];
							secPtId2 = _myPts[i];
						}

						++endR2dInd;
						segFound = true;
					}
					else if( !segFound && _myShrks[i] != 0 )
					{
						if ( ( ( i != 0 ) ? _myShrks[i - 1] : -1 ) != _myShrks[i] )
						{
							++renderableIndex;
						}
					}
				}

				// remove shrink id from shrink ids
				for ( int i = 0; i < _myPts.Count - 1; ++i )
				{
					if ( _myShrks[i] == shrinkId )
					{
						_myShrks[i] = 0;
					}
					remainingShrinksSum += _myShrks[i];
				}
				if( !segFound || ptId1 == null || ptId2 == null || secPtId1 == null || secPtId2 == null )
				{
					return;
				}

				OccNControlPoint occCtPtStart = SelfControler<BaseOccurrence>.FindInstance(ptId1) as OccNControlPoint;
				OccNControlPoint occCtPtEnd = SelfControler<BaseOccurrence>.FindInstance(ptId2) as OccNControlPoint;
				if ( occCtPtStart == null || occCtPtEnd == null )
				{
					return;
				}
				// When no shrink is left the list goes back to null, the same state a channel has
				// before any shrink is added.
				if ( remainingShrinksSum == 0 )
				{
					_myShrks = null;
				}
				// The renderable is rebuilt before the relations are restored to the inner
				// neighbours, which undoes the direct link made by InsertShrinkSegment.
				RebuildShrinkRenderable( false, renderableIndex, startR2dInd, endR2dInd );
				occCtPtStart.ChangePointRelation( secPtId1, null );
				occCtPtEnd.ChangePointRelation( secPtId2, null );
			}
		}

		/// <summary>
		/// It gets index of shrink between these two control points.
		/// </summary>
		/// <param name="ptId1">Control point 1.</param>
		/// <param name="ptId2">Control point 2.</param>
		/// <returns>Shrink ind.</returns>
		public int GetShrinkSegmentInd( string ptId1, string ptId2 )
		{
			if( _myShrks != null )
			{
				bool equalFound = false;
				for( int i=0; i<_myPts.Count-1; ++i )
				{
					// The flag switches at either id, so the first shrunk segment between the two
					// points is returned whatever order they are passed in.
					if( _myPts[i] == ptId1 || _myPts[i] == ptId2 )
					{
						equalFound = !equalFound;
					}

					if( equalFound && _myShrks[i] != 0 )
					{
						return _myShrks[i];
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds normal segment renderable for given occurrence segment index.
		/// </summary>
		/// <param name="add">Add condition.</param>
		/// <param name="occSegIndex">Occcurrence index.</param>
		protected void RebuildNormalRenderable( bool add, int occSegIndex )
		{
			var rndrChannel = GetRenderable() as R2DChannel;
			if( rndrChannel != null )
			{
				int rndrIndex = OccIndexToRndrIndex( occSegIndex );
				if( add )
				{
					rndrChannel.InsertNewNormalHSegment( rndrIndex );
				}
				else
				{
					rndrChannel.RemoveNormalHSegment( rndrIndex );
				}
				UpdateRndrByHSegInfos( rndrChannel, false );
				((IGraphicsControl2D)Nailboard.CurrentView).ZOrderMng.UpdateZOrder( rndrChannel );
			}
		}

		/// <summary>
		/// Rebuilds shrink segment renderable for given shrink segement.
		/// </summary>
		/// <param name="add">Add condition.</param>
		/// <param name="occShrinkIndex">Occurrence shrink index.</param>
		/// <param name="startSegInd">Start segment collection index.</param>
		/// <param name="endSegInd">End segment collection index.</param>
		protected void RebuildShrinkRenderable( bool add, int occShrinkIndex, int startSegInd, int endSegInd )
		{
			var rndrChannel = GetRenderable() as R2DChannel;
			if( rndrChannel != null )
			{
				if( add )
				{
					rndrChannel.InsertNewShrinkHSegment( occShrinkIndex, startSegInd, endSegInd );
				}
				else
				{
					rndrChannel.RemoveShrinkHSegment( occShrinkIndex, startSegInd, endSegInd );
				}
				UpdateRndrByHSegInfos( rndrChannel, false );
			}
			((IGraphicsControl2D)Nailboard.CurrentView).ZOrderMng.UpdateZOrder(rndrChannel);
		}

		/// <summary>
		/// set pattern
		/// </summary>
		public void SetPattern(Pattern pattern)
		{
			if(_overridenPattern != null)
			{
				_overridenPattern.Dispose();
				_overridenPattern = null;
			}
			_overridenPattern = pattern;
			UpdateFillPattern();
		}

		/// <summary>
		/// Sets up fill <see cref="Pattern"/> on <see cref="R2DChannel"/>.
		/// </summary>
		protected void UpdateFillPattern()
		{
			var rndrChannel = GetRenderable() as R2DChannel;
			if (rndrChannel != null)
			{
				rndrChannel.FillPattern = GetPattern();
			}		
		}

		/// <summary>
		/// Get length that I'm drawn.
		/// </summary>
		public virtual float Get2DLength()
		{
			var len = 0f;
			// Only the first renderable of this occurrence is measured.
			var rndrChannel = Nailboard.GetRenderables( this ).First() as R2DChannel;
			if (rndrChannel != null)
			{
				len = 0;
				List< R2DHSegment > normSegs = new List<R2DHSegment>();
				List< R2DShrinkHSegment > shrSegs = new List<R2DShrinkHSegment>();
				foreach ( var i in rndrChannel.Children )
				{
					var seg = i as R2DHSegment;
					if ( seg != null )
						normSegs.Add( seg );
					var shrink = i as R2DShrinkHSegment;
					if ( shrink != null )
						shrSegs.Add( shrink );
					else
						shrSegs.Add( null );
				}
				// Shrunk segments add their stored length; others use drawn length, indexed by
				// segment number among the normal segments, and are skipped past the end of that
				// list.
				for (int i = 0; i < MyPoints.Count() - 1; ++i)
				{
					if ( GetShrinkSegmentInd( MyPoints[i], MyPoints[i + 1] ) != -1)
						len += _myLngs[i];
					else if(i < normSegs.Count)
					{
						normSegs[i].Update2DLength();
						len += normSegs[i].Drawn2DLength;
					}
				}
			}
			return len;
		}
	}
}
