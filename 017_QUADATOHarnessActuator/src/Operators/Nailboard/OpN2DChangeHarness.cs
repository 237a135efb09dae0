/*
 * Runs a two-stage pick for changing a harness on a 2D drawing: first the free objects to move,
 * then one drawing point. Stage 0 gathers every IDrawingFreeObject from the selection and clears
 * the selection. If at least one was found, it moves to stage 1, raises StageFinished and narrows
 * both filters to IDrawingPoint. In stage 1 the first selected point moves the operator to stage 2
 * and is handed to OnOccSelected. The stage field decides both which filters apply and how a
 * selection change is read.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
	public class OpN2DChangeHarness : OpN2DRemoveFromDerivationRoot
	{
		/// <summary>
		/// Pick stage: 0 collects free objects, 1 waits for a point, 2 is done and ignores further
		/// selection changes.
		/// </summary>
		private int _stage;
		public OpN2DChangeHarness(Flex2DDrawing drawing)
			: base(drawing)
		{
			_stage = 0;
		}	

		public override string GetName()
		{
			return "OpN2DChangeHarness";
		}	
		protected override void SetSelectSetFilters()
		{
			switch (_stage)
			{
				case 0:
					base.SetSelectSetFilters();
					break;
				case 1:
					// Clearing the type lists first drops the stage 0 types, so only points can be
					// highlighted or selected.
					_drawing.HighlightSet.FilterTypeList.Clear();
					_drawing.HighlightSet.FilterType = SelectionFilterType.Type;
					_drawing.HighlightSet.FilterTypeList.Add(typeof(IDrawingPoint));
					_drawing.SelectSet.FilterTypeList.Clear();					
					_drawing.SelectSet.FilterType = SelectionFilterType.Type;
					_drawing.SelectSet.FilterTypeList.Add(typeof(IDrawingPoint));
					break;
			}
		}	
		protected override void SelectSet_SelectionChanged(object sender, EventArgs e)
		{
			if (_KillEvnt) return;
			// The handler clears the selection itself. The flag makes any nested call return at
			// once instead of restarting the stage logic.
			_KillEvnt = true;
			switch (_stage)
			{
				case 0:
					_OccFreeObjs = new List<IDrawingFreeObject>();
					foreach (BaseOccurrence item in _drawing.SelectSet)					
						if (item is IDrawingFreeObject)
							_OccFreeObjs.Add((IDrawingFreeObject)item);
					_drawing.CurrentView.SelectSet.Clear();
					// With no free objects the stage stays 0, and the cleared selection lets the
					// user pick again.
					if (_OccFreeObjs.Count > 0)
					{
						_stage = 1;
						this.RaiseStageFinished(new OpStageEventArgs(1));
						this.SetSelectSetFilters();						
					}
					_drawing.CurrentView.Render();
					break;
				case 1:
					IDrawingPoint idpt = null;
					foreach (BaseOccurrence baseOcc in _drawing.SelectSet)					
						if (baseOcc is IDrawingPoint)
						{
							idpt = (IDrawingPoint)baseOcc;							
							break;
						}
					if (idpt != null)
					{
						_stage = 2;
						this.OnOccSelected(idpt);
					}
					break;
			}
			_KillEvnt = false;		
		}
	}
}
