/*
 * Groups a project's nailboard cable drawing settings. PNailboardCableDrawing builds each of its
 * four sub-objects on first access and keeps returning that instance, and all of them share one
 * ProjectSettings. NailboardCableDrawingPGrids wraps the stored grid cell width and height in new
 * LengthProperty values on each read. On write it stores the property's value holder and then
 * calls AfterChangeSettings. Any exception from either step goes to ExceptionResolver, and the
 * exception it returns is thrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using System;

namespace QUADATO.Harness.API.Settings
{
    public class PNailboardCableDrawing
    {
        readonly ProjectSettings _mainClass;
        NailboardCableDrawingPGrids _Grids;
        NailboardCableDrawingPTexts _Texts;
        CableBundleHatch _CableBundleHatch;
        NailboardCableDrawingPDimensions _Dimensions;
        internal PNailboardCableDrawing(ProjectSettings mainClass) { _mainClass = mainClass; }

        public NailboardCableDrawingPGrids Grids
        {
            get
            {
                // A null field means the group has not been created yet. From then on the same
                // object is returned for the life of this PNailboardCableDrawing.
                if (_Grids == null)
                {
                    _Grids = new NailboardCableDrawingPGrids(_mainClass);
                }
                return _Grids;
            }
        }

        public NailboardCableDrawingPTexts Texts
        {
            get
            {
                if (_Texts == null)
                {
                    _Texts = new NailboardCableDrawingPTexts(_mainClass);
                }
                return _Texts;
            }
        }

        public CableBundleHatch CableBundleHatch
        {
            get 
            {
                if (_CableBundleHatch == null)
                {
                    _CableBundleHatch = new CableBundleHatch(_mainClass);
                }
                return _CableBundleHatch;
            }
        }

        public NailboardCableDrawingPDimensions Dimensions
        {
            get
            {
                if (_Dimensions == null)
                {
                    _Dimensions = new NailboardCableDrawingPDimensions(_mainClass);
                }
                return _Dimensions;
            }
        }

    }
    public class NailboardCableDrawingPGrids
    {
        readonly ProjectSettings _mainClass;

        internal NailboardCableDrawingPGrids(ProjectSettings mainClass) { _mainClass = mainClass; }

        public LengthProperty CellWidth
        {
            // Each read builds a fresh LengthProperty around the stored cell width. A change only
            // reaches the settings through the setter, which stores the property's value holder.
            get { return new LengthProperty(_mainClass.HpdSettings.GridCellWidth2D); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.GridCellWidth2D = value.GetValueHolder();
                    // This runs only when the assignment above did not throw. A failed store skips
                    // it, and the resolver's exception is thrown instead.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }

        public LengthProperty CellHeight
        {
            get { return new LengthProperty(_mainClass.HpdSettings.GridCellHeight2D); }
            set
            {
                try
                {
                    _mainClass.HpdSettings.GridCellHeight2D = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex) { throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex); }
            }
        }
    }
}
