/*
 * Restricts point placement to fan points and works on either a nailboard or a cable drawing. Each
 * override checks which kind of drawing it has and applies the matching type rules: IFanPoint or
 * IFanFlatPoint on a nailboard, OccCControlPathEndSymbol on a cable drawing. The stage-0 filters,
 * the preselection check and the select-set lookup all use these same types, and stage 1 drops the
 * filters.
 */
namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.ProjectCore.Organization;

    public class OpN2DPlaceToFanPoint : OpN2DPlaceToPoint
    {
        public OpN2DPlaceToFanPoint(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode)
        {
        }

        protected override void SetSelectSetFilters()
        {
            // The nailboard branch takes precedence, so the cable-drawing branch runs only when
            // _Nailboard is null.
            if (this._Nailboard != null)
            {
                switch (this._Stage)
                {
                    case 0:
                    {
                        // Types are appended to the existing FilterTypeList without clearing it,
                        // so entries already there stay in effect alongside the fan types.
                        this._Nailboard.HighlightSet.FilterType = SelectionFilterType.Type;
                        this._Nailboard.HighlightSet.FilterTypeList.Add(typeof(IFanPoint));
                        this._Nailboard.HighlightSet.FilterTypeList.Add(typeof(IFanFlatPoint));
                        this._Nailboard.SelectSet.FilterType = SelectionFilterType.Type;
                        this._Nailboard.SelectSet.FilterTypeList.Add(typeof(IFanPoint));
                        this._Nailboard.SelectSet.FilterTypeList.Add(typeof(IFanFlatPoint));
                        return;
                    }
                    case 1:
                    {
                        this._Nailboard.HighlightSet.ClearFilters();
                        this._Nailboard.SelectSet.ClearFilters();
                        return;
                    }
                }
            }
            else if (this.CableDrawing != null)
            {
                switch (this._Stage)
                {
                    case 0:
                    {
                        this.CableDrawing.HighlightSet.FilterType = SelectionFilterType.Type;
                        this.CableDrawing.HighlightSet.FilterTypeList.Add(typeof(OccCControlPathEndSymbol));
                        this.CableDrawing.SelectSet.FilterType = SelectionFilterType.Type;
                        this.CableDrawing.SelectSet.FilterTypeList.Add(typeof(OccCControlPathEndSymbol));
                        return;
                    }
                    case 1:
                    {
                        this.CableDrawing.HighlightSet.ClearFilters();
                        this.CableDrawing.SelectSet.ClearFilters();
                        return;
                    }
                }
            }
        }

        protected override bool ValidatePreselectedPoint(BaseOccurrence occPt)
        {
            // The drawing's runtime type decides which occurrence types count as a valid starting
            // point. Any drawing that is not a FlexNailboard is judged by the cable-drawing rule.
            if (base.Drawing is FlexNailboard)
            {
                return ((occPt is IFanPoint) || (occPt is IFanFlatPoint));
            }
            return (occPt is OccCControlPathEndSymbol);
        }

        protected override BaseOccurrence GetPointBySelectSet()
        {
            // Only a selection of exactly one item yields a point; an empty or multiple selection
            // returns null. The loop returns on its first item for either drawing type. The as
            // casts give null when the item has another type, and the method returns null when the
            // drawing is neither kind.
            if (base.Drawing.SelectSet.Count == 1)
            {
                foreach (BaseOccurrence current in base.Drawing.SelectSet)
                {
                    if (base.Drawing is FlexNailboard)
                    {
                        return (current as OccNBasePoint);
                    }
                    if (base.Drawing is FlexCableDrawing)
                    {
                        return (current as OccCControlPathEndSymbol);
                    }
                }
            }
            return null;
        }

        public override string GetName()
        {
            return "OpN2DPlaceToFanPoint";
        }
    }
}
