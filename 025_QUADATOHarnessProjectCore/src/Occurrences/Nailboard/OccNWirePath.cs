/*
 * A nailboard wire path that is a fixed two-point control path, storing two point IDs, one segment
 * length and a bend radius. It is created dependent, hidden from the tree and kept out of the
 * control path table. Its only graphic is an empty root symbol, writes to its length and outside
 * diameter holders are dropped, and ZoomTo is always disabled. Wiring analysis treats it as a
 * single segment and rates it against an empty path dictionary.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.StdProviders;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[Serializable]
	[SerializedClass("o2_wirepath")]
	public class OccNWirePath: OccNControlPath, IOccNControlPathTableItem
	{
		#region SelfPersistor

		public override float	Obesity				{ get { return 0; } }

		/// <summary>
		/// Sets the same flags as the full constructor but adds no points, lengths, name or type.
		/// </summary>
		public OccNWirePath()
		{
			_independent	= false;
			_treeNodeVisible = false;
		}

		/// <summary>
		/// The ID comes from SelfControler and the display name from the nailboard's occurrence
		/// factory, both using the localized wire path caption.
		/// </summary>
		public OccNWirePath
				(
					FlexNailboard nailboard, string ptId1, string ptId2, float length, float bendR
				)
						:base(nailboard, SelfControler<BaseOccurrence>.GenerateID(),
								LRS.Instance["Studio","OccNWirePath","OccNWirePath"],null,false)
		{
			// The two point IDs and the single length give exactly one segment between ptId1 and
			// ptId2.
			_myPts.Add(ptId1);
			_myPts.Add(ptId2);
			_myLngs.Add(length);
			_BendR = bendR;
			_independent = false;
      _treeNodeVisible = false;
      _name = nailboard.OccurrenceFactory.GenerateOccName(this, LRS.Instance["Studio", "OccNWirePath", "OccNWirePath"]);
			_type = OCC_TYPE.nWIRE;
		}
		
		/// <summary>
		/// Keeps this path out of the control path table even though the class implements the table
		/// item interface.
		/// </summary>
		protected override bool	ShouldBeInControlPathTable	=> false;

		#endregion

		//=========================================================================================

		#region Physical Graphics

		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
		{
			// The symbol is registered with the parent and with this occurrence before the layer
			// is assigned.
			R2DRootSymbol renderable = new R2DRootSymbol(true);
			parentRndr.Add(renderable);
			AddRenderable(renderable);
			AssignLayer(zorderMan);										
		}

		/// <summary>
		/// Left empty, so the symbol created above is never changed afterwards.
		/// </summary>
		public override void Update2DRenderable()
		{
		}

		#endregion

		//=========================================================================================

		#region Common Properties

		public override ValueHolder	Length_VH
												{
														// The empty setters discard assigned holders, so the
														// base values always stay.
														get{return base.Length_VH;}
														set{}
												}
		public override ValueHolder	OutsideDiameter_VH
												{
														get{return base.OutsideDiameter_VH;}
														set{}
												}

		public override bool Selectable
		{
			get { return base.Selectable; }
			set { base.Selectable = value; }
		}
		#endregion

		//=========================================================================================

		#region AnalyzeWiring
		protected override void					 AnalyzeWiring()
		{
			// One true entry matches the one length added in the constructor; a fresh empty
			// dictionary is passed on each call.
			_mySegs = new List<bool>();
			_mySegs.Add(true);
			RateControlPath(new Dictionary<string,OccNControlPath>());	
		}

		#endregion

		//=========================================================================================

		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			return base.GetDefaultDisabledActions() | OccurrenceActionType.ZoomTo;
		}
	}
}
