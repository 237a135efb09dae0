/*
 * Base command that places a nailboard part taken from the library. On Execute, unless reinvoked,
 * it opens the part browser with the subclass filter and caption and records the part id, version
 * and chosen variant. With all three valid, it creates occurrences from the library, keeps the
 * first one if it is an OccBaseNailboard, adds it to the drawing, loads and attaches its graphics
 * and recolors it. When its renderable is a BaseTransform2DVHSyncRenderable, it rebuilds the
 * actions and hands the symbol to the subclass place operator. Every other outcome breaks the
 * command.
 */
using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DPlaceBrowseCommand : BaseN2DPlaceCommand
    {
        /// <summary>
        /// Set only by SetReinvokeFields; when true Execute skips the part browser and reuses the
        /// stored id, version and view name.
        /// </summary>
        private bool reinvoke ;
        protected string _placedPartId;
        protected string _placeViewName;
        /// <summary>
        /// -1 marks no part chosen; Execute requires a version above zero.
        /// </summary>
        protected int _placedPartVer;

        public BaseN2DPlaceBrowseCommand(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode)
        {
            reinvoke = false;
            _placedPartId = _placeViewName = null;
            _placedPartVer = -1;
        }

        /// <summary>
        /// Category filter from the subclass, turned into the browser's query filter in Execute.
        /// </summary>
        protected abstract CategoryType[] _Filter { get; }

        protected abstract string GetPartBrowserCaption();

        protected abstract BaseN2DPlace GetPlaceOperator();
        
        public override void Execute()
        {
            base.Execute();

            //part browser display
            GenericPart retPart;
            CategoryType[] filter = _Filter;
            ClearDescription();

            Log.WriteVerbose("CmdNBPlaceBrowse: {0}, Reinvoke: {1}", this.ToString(), reinvoke.ToString());
            if (!reinvoke)
            {
                // Focus goes back to the drawing view once the browser returns, whether or not a
                // part was chosen.
                retPart = LibrarySystem.PartBrowser.GetPart(filter.ToQueryFilter(), GetPartBrowserCaption(), null, true, true, StudioSettings.Instance.HideObsoletePart);
                _drawing.CurrentView.Focus();
                if (retPart != null)
                {
                    //placecommand or view command
                    _placedPartId = retPart.ID;
                    _placedPartVer = retPart.Version;
                }
                // The variant is read even when no part was returned; on a first run with no part,
                // _placedPartId stays null and the check below leads to Break.
                _placeViewName = LibrarySystem.PartBrowser.SelectedVariant;
            }

            // All three values are required, so a version of 0 or the initial -1 ends in Break.
            if (_placedPartId != null && _placedPartVer > 0 && _placeViewName != null)
            {
                Log.WriteVerbose("CmdNBPlaceBrowse, PartID: {0}, PartVer: {1}, ViewName: {2}", _placedPartId, _placedPartVer, _placeViewName);
                // Only the first created occurrence is used, and only if it is an
                // OccBaseNailboard.
                var occList = _drawing.OccurrenceFactory.CreateOccurrenceFromLibrary(_placedPartId, _placedPartVer, _drawing, false, LinkType.None).ToList();
                if (occList.Count > 0)
                {
                    OccBaseNailboard occ;
                    if ((occ = occList[0] as OccBaseNailboard) != null)
                    {
                        _occ = occ;
                        Log.WriteVerbose("CmdNBPlaceBrowse, Type: {0}, Name: {1}, ID: {2}", _occ.ToString(), _occ.Name, _occ.ID);
                        // The occurrence is added to the drawing before its graphics are loaded
                        // for the chosen view, attached under the parent node and finalized.
                        _drawing.AddOccurrence(_occ);
                        _occ.LoadGraphics(_placeViewName);
                        _occ.AttachGraphics(_parentNode);
                        _occ.FinalizeLoadGraphic();

                        occ.UpdateColors(BackgroundColor);
                        var rnd = _occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        // Stage is set to 1 before the renderable type is checked, so it is also
                        // set on the path that ends in Break.
                        Stage = 1;
                        if (rnd != null)
                        {
                            _showActs = true;
                            DoHideActions();
                            ExposedMainActions = null;
                            DoShowActions();
                            
                            _OpDraw = GetPlaceOperator();
                            ((BaseN2DPlace)_OpDraw).SetSymbol(rnd);
                                                                                  
                            _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
                            _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;

                            // Returning here leaves the command running with the place operator
                            // active; every path that misses this return falls through to Break.
                            return;
                        }
                    }
                }
            }
            this.Break();
        }

        /// <summary>
        /// Must be called before Execute to take effect; it makes the next Execute place this part
        /// and view without opening the browser.
        /// </summary>
        protected void SetReinvokeFields(string placeId, int placeVer, string placeViewName)
        {
            reinvoke = true;
            _placedPartId = placeId;
            _placedPartVer = placeVer;
            _placeViewName = placeViewName;
        }
    }
}
