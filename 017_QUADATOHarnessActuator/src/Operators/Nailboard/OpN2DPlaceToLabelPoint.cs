/*
 * Narrows the inherited place-to-control-point operator to label points, and works on either a
 * nailboard or a cable drawing. Each override checks the nailboard first and falls back to the
 * cable drawing. Stage 0 filters allow OccNLabelPoint and OccNFlatLabelPoint, or OccCLabel, and
 * stage 1 removes the filters. Preselected points are judged by exact type.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
	public class OpN2DPlaceToLabelPoint : OpN2DPlaceToControlPoint
	{		
		public OpN2DPlaceToLabelPoint(Flex2DDrawing drawing, IRenderable parentNode)
			: base(drawing, parentNode)
		{			
		}

		protected override void SetSelectSetFilters()
		{
			// A nailboard takes precedence: when set, the cable drawing branch is never reached.
			if (_Nailboard != null)
			{
				switch (_Stage)
				{
					case 0:
						// Types are added to the existing lists without clearing them first.
						_Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
						_Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNLabelPoint));
						_Nailboard.HighlightSet.FilterTypeList.Add(typeof(OccNFlatLabelPoint));

						_Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
						_Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNLabelPoint));
						_Nailboard.SelectSet.FilterTypeList.Add(typeof(OccNFlatLabelPoint));
						break;
					case 1:
						_Nailboard.HighlightSet.ClearFilters();
						_Nailboard.SelectSet.ClearFilters();
						break;
				}
				return;
			}

			if (CableDrawing != null)
			{
				switch (_Stage)
				{
					case 0:
						CableDrawing.HighlightSet.FilterType = SelectionFilterType.Type;
						CableDrawing.HighlightSet.FilterTypeList.Add(typeof(OccCLabel));

						CableDrawing.SelectSet.FilterType = SelectionFilterType.Type;
						CableDrawing.SelectSet.FilterTypeList.Add(typeof(OccCLabel));
						break;
					case 1:
						CableDrawing.HighlightSet.ClearFilters();
						CableDrawing.SelectSet.ClearFilters();					
						break;
				}
				return;
			}
		}
		protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
		{
			if (_Nailboard != null)
				return (occPt.GetType() == typeof(OccNLabelPoint) || occPt.GetType() == typeof(OccNFlatLabelPoint));
			if (CableDrawing != null)
				return occPt.GetType() == typeof(OccCLabel);
			return false;
		}
		protected override BaseOccurrence GetPointBySelectSet()
		{
			// A point counts as preselected only when exactly one item is selected.
			if (Drawing.SelectSet.Count == 1)
				foreach (BaseOccurrence item in Drawing.SelectSet)				
				{
					if (Drawing is FlexNailboard)
						return item as OccNBasePoint;
					if (Drawing is FlexCableDrawing)
						return item as OccCLabel;
				}
			// Reached when the count is not 1, or when the drawing is neither a nailboard nor a
			// cable drawing.
			return null;
		}
		public override string GetName()
		{
			return "OpN2DPlaceToLabelPoint";
		}		
	}
}
