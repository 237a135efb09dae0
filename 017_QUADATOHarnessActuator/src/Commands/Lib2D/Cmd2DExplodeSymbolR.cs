/*
 * Explodes imported 2D symbols into groups as an undoable recorded command. The symbols come
 * either from the current selection when Execute runs, or, in SelectAndExplode mode, from a pick
 * request whose handler receives them; both paths fill _SelectedRenderables, call Explode and then
 * Finish. Explode turns each symbol into an R2DGroup with a unique name, swaps it into the scene,
 * and records symbol and group in two lists at matching indexes, which Undo, Redo and Dispose
 * walk. A progress display opened by Explode reports each conversion and lets the user cancel;
 * Finish closes it.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    #region Explode
    public class Cmd2DExplodeSymbolR : BaseRecordableCommandGraph
    {
        #region Member Variables

        /// <summary>
        /// Static, so the mode is shared by every instance; changing OperationMode affects each
        /// later Execute and CreateDataRequests call.
        /// </summary>
        private static Cmd2DExplodeSymbolOperationMode _OperationMode = Cmd2DExplodeSymbolOperationMode.ExplodeSelectedItems;

        /// <summary>
        /// Created only in Explode; stays null when Explode returns before starting, which Finish
        /// checks.
        /// </summary>
        private ProgressWithMessage _progress;

        #region Recorded Data

        /// <summary>
        /// Selected Renderables are used by the FillDataReqest_ data fillers
        /// </summary>
        protected List<IRenderable> _SelectedRenderables;

        /// <summary>
        /// Result of this command is the generation of Symbol list and Group list with identical order.
        /// </summary>
        protected List<R2DImportedSymbol> _ExplodedSymbols; // after command, this contains the exploded symbols
        /// <summary>
        /// Entry i of this list was built from entry i of _ExplodedSymbols.
        /// </summary>
        protected List<R2DGroup> _CreatedGroups; // these are the groups created from symbols

        #endregion Recorded Data

        #endregion Member Variables

        #region Constructor
        public Cmd2DExplodeSymbolR() : base()
        {
            _SelectedRenderables = new List<IRenderable>();
            _ExplodedSymbols = new List<R2DImportedSymbol>();
            _CreatedGroups = new List<R2DGroup>();
        }

        public Cmd2DExplodeSymbolR(IGraphicsControl GraphicsControl, IRenderable Parent) : base(GraphicsControl)
        {
            _SelectedRenderables = new List<IRenderable>();

            _ExplodedSymbols = new List<R2DImportedSymbol>();
            _CreatedGroups = new List<R2DGroup>();
        }
        #endregion Constructor

        /// <summary>
        /// Returns NameBase when the scene has no item of that name, else appends the name
        /// separator and the first free counter from 1 on; e.g. with "Sym" and "Sym"+separator+"1"
        /// taken, the result is "Sym"+separator+"2". Without a scene, NameBase (or an empty string
        /// for null) is returned unchecked.
        /// </summary>
        private static string GenerateName(ControlSceneManager Scene, string NameBase)
        {
            if (Scene == null)
            {
                return NameBase ?? string.Empty;
            }

            string newName = NameBase;

            int counter = 1;

            while (Scene.IsNameContained(newName, false))
            {
                newName = string.Format("{0}{1}{2}", NameBase,
                        Settings.Common.NameSeparator,
                        counter++);
            }

            return newName;
        }

        private void Explode()
        {
            // An empty selection opens no progress display and records nothing.
            if (_SelectedRenderables == null || _SelectedRenderables.Count <= 0)
                return;

            R2DCreator explode = new R2DCreator();

            _progress = new ProgressWithMessage();
            _progress.BeginProgress(Singleton<LRS>.Instance["Library", R2DCreator.LrsExploding, R2DCreator.LrsExploding], true);

            // Each item is cast to R2DImportedSymbol; both selection paths admit only that type.
            foreach (R2DImportedSymbol rd in _SelectedRenderables)
            {
                // DoProgress is handed over as the callback through which the creator reports
                // progress and learns of cancellation.
                R2DGroup created = explode.R2DGroupFromR2DImportedSymbol (
                    rd,
                    View.SceneManager,
                    DoProgress
                    );

                // A null group ends the run: symbols already handled stay exploded and recorded,
                // the rest stay untouched.
                if (created == null)
                {
                    return;
                }
                // The name check runs while the source symbol is still in the scene, before it is
                // removed below.
                created.Name = GenerateName(View.SceneManager, rd.Name);

                // The group is added before the symbol is removed; Undo reverses this swap and
                // Redo replays it.
                View.Scene.Add(created);
                View.Scene.Remove(rd);

                _ExplodedSymbols.Add(rd);
                _CreatedGroups.Add(created);
            }
        }

        /// <summary>
        /// Bridges the creator's callback to the progress display and reports back whether the user
        /// cancelled.
        /// </summary>
        private void DoProgress(float Value, string Caption, out bool canceled, int ProgressId)
        {
            _progress.DoProgress(Value, Caption, ProgressId);
            canceled = _progress.IsCancelled;
        }

        #region BaseActionCmdSimplePlusVCheckHeap

        /// <summary>
        /// Decide if IRenderable can be selected or highlighted, while before selection or hightlilight this checker will be invoked
        /// </summary>
        /// <param name="Renderable"></param>
        /// <returns></returns>
        private bool CanHighlightCallback(IRenderable Renderable)
        {
            // Only imported symbols pass this check.
            if (Renderable is R2DImportedSymbol)
                return true;

            return false;
        }

        /// <summary>
        /// Decide if IRenderable can be selected or highlighted, while before selection or hightlilight this checker will be invoked
        /// </summary>
        /// <param name="Renderable"></param>
        /// <returns></returns>
        private bool CanSelectCallback(IRenderable Renderable)
        {
            if (Renderable is R2DImportedSymbol)
                return true;

            return false;
        }
        #endregion decideCallBack


        #region Data Request Callbacks
        /// <summary>
        /// Called by the pick request with the chosen items; a null array adds nothing, and Explode
        /// then returns on the empty list before Finish runs.
        /// </summary>
        private void InputHandler(IRenderable[] input)
        {
            if (input != null)
                _SelectedRenderables.AddRange(input);

            Explode();
            Finish();
        }
        #endregion Data Request Callbacks

        #region Execute / Finish
        public override void Execute()
        {
            // In this mode nothing is exploded here: the RenderableRequest built in
            // CreateDataRequests collects the symbols and InputHandler does the work.
            if (_OperationMode == Cmd2DExplodeSymbolOperationMode.SelectAndExplode)
            {
                // the symbols are requested by the data request
                base.Execute();
                return;
            }

            base.Execute();

            // Immediate mode reads the selection from a GraphicsControl_NI; any other view only
            // logs a warning and returns without calling Finish.
            GraphicsControl_NI graphicsControl = View as GraphicsControl_NI;
            if (graphicsControl == null)
            {
                Log.Write("ExplodeSymbol command has been executed from non GraphicsControl_NI environment.", Log.VerbosityLevel.Warning);
                return;
            }

            // Non-symbol items in the selection are skipped, so a mixed selection explodes just
            // its symbols.
            _SelectedRenderables.Clear();
            foreach (IRenderable rd in graphicsControl.SelectSet)
            {
                if (rd is R2DImportedSymbol)
                    _SelectedRenderables.Add(rd);
            }

            Explode();
            Finish();
        }

        public override void Finish()
        {
            // Progress closes after the base finish; it is null if Explode never started.
            base.Finish();
            if (_progress != null)
                _progress.EndProgress();
        }
        #endregion Execute / Finish

        #region Explode Command Data Request
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Immediate mode yields no request, so the sequence is empty.
            if (_OperationMode == Cmd2DExplodeSymbolOperationMode.SelectAndExplode)
            {
                // Create Data Request to get the target 
                BaseSelectWithPredicateRequest<IRenderable>.Args args =
                new BaseSelectWithPredicateRequest<IRenderable>.Args();

                args.GrControl = View;
                args.SelectionSet = View.SelectSet;
                args.HighlightSet = View.HighLightSet;
                args.CanSelect = CanSelectCallback;
                args.CanHighlight = CanHighlightCallback;
                args.AllowMultiselect = true;
                args.AllowEmpty = false; // there must be a result, empty is not permitted

                yield return new RenderableRequest(this, "ImportedDxf", // this id is used to parametrize the command when recorded

                    InputHandler, args)
                {
                    IsOrbitEnabled = false,

                    Description = Singleton<LRS>.Instance["Commands", "csdExplodeSymbol", "Select symbols to explode."]
                };
            }
        }
        #endregion Explode Command Data Request

        #region Undo/Redo

        public override void Undo()
        {
            // Groups leave the scene before the original symbols return, mirroring Explode in
            // reverse.
            foreach (R2DGroup created in _CreatedGroups)
            {
                View.Scene.Remove(created);
            }

            foreach (R2DImportedSymbol ris in _ExplodedSymbols)
            {
                View.Scene.Add(ris);
            }

            base.Undo();
        }

        public override void Redo()
        {
            // Replays the swap: groups return and their source symbols are removed again.
            foreach (R2DGroup created in _CreatedGroups)
            {
                View.Scene.Add(created);
            }

            foreach (R2DImportedSymbol ris in _ExplodedSymbols)
            {
                View.Scene.Remove(ris);
            }

            base.Redo();
        }

        public override void Dispose()
        {
            base.Dispose();
            // When _unDone is false the exploded symbols, which Explode took out of the scene, are
            // disposed; otherwise the groups, which Undo took out. Both lists are cleared
            // afterwards, so a second Dispose disposes nothing.
            if (!_unDone)
            {
                // It will delete R2DImportedSymbol only if _unDone == false
                foreach (R2DImportedSymbol created in _ExplodedSymbols)
                {
                    created.Dispose();
                }
            }
            else
            {
                //It will delete R2DGroup only if _unDone == true
                foreach (R2DGroup created in _CreatedGroups)
                {
                    created.Dispose();
                }
            }

            _ExplodedSymbols.Clear();
            _CreatedGroups.Clear();
        }

        #endregion Undo/Redo

        #region Other - EoH

        protected override BaseRecordableCommand CreateClone()
        {
            return null;
        }

        /// <summary>
        /// Setting this changes the mode for every instance, existing or new.
        /// </summary>
        public static Cmd2DExplodeSymbolOperationMode OperationMode
        {
            get { return Cmd2DExplodeSymbolR._OperationMode; }
            set { Cmd2DExplodeSymbolR._OperationMode = value; }
        }
        #endregion Other - EoH


        #endregion Explode
    }
}
