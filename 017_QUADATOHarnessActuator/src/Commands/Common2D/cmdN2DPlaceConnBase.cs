/*
 * Places a connector symbol onto a point picked either on a nailboard or on a cable drawing,
 * leaving subclasses to build the symbol's renderable. Execute creates the placement operator and
 * subscribes to whichever selection event fits the drawing that is present, then asks the operator
 * to connect to any preselected point. On a selection, the handlers collect candidate library
 * views or owning occurrences, show a symbol dialog when views exist, build a renderable through
 * CreateOccRndr, relate the source to the new occurrence and pass the renderable to the operator.
 * When the operator reports the created object, the remembered nailboard point or cable drawing
 * entity decides which parent relations are recorded; if neither applies, the command breaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Actuator.Forms;

namespace QUADATO.Harness.Actuator.Commands.Common2D {
    public abstract class CmdN2DPlaceConnBase : BaseN2DPlaceCommand {
        /// <summary>
        /// Nailboard point from the last ControlPointSelected event; Cmd2DCommand_ObjectCreated
        /// checks it first to link the new occurrence to its parent point.
        /// </summary>
        protected OccNBasePoint _occParentPt = null;
        /// <summary>
        /// Cable drawing entity from the last CableDrawingEntitySelected event;
        /// Cmd2DCommand_ObjectCreated uses it only when _occParentPt yields no harness.
        /// </summary>
        protected OccCGraphBase _occSelected = null;
        /// <summary>
        /// Library view the user picked in the symbol dialog; it becomes the source of the
        /// AUTOPLACEMENT relation to the new occurrence.
        /// </summary>
        private ILib2DViewOccurrence _occLib2DView = null;
        /// <summary>
        /// When true, the dialog opens as a full browser, a symbol must also be picked, and that
        /// symbol is passed to CreateOccRndr; otherwise CreateOccRndr receives null.
        /// </summary>
        private bool _fullBrowser;

        /// <summary>
        /// Harness.
        /// </summary>
        protected OccNHarness _Harness;
        /// <summary>
        /// Cable unit.
        /// </summary>
        protected OccCCableUnit _CableUnit;

        /// <summary>
        /// Builds the placed renderable for a nailboard point. A null result leaves the command
        /// waiting, because the handler then clears the event's selection.
        /// </summary>
        public abstract BaseTransform2DVHSyncRenderable CreateOccRndr(OccBaseNailboard occConn, OccNBasePoint occPt, string selSymbol);
        /// <summary>
        /// Cable drawing counterpart of the overload above, called with either a picked library
        /// view or an owning graph occurrence.
        /// </summary>
        public abstract BaseTransform2DVHSyncRenderable CreateOccRndr(BaseOccurrence occConn, OccCGraphBase occPt, string selSymbol);

        public CmdN2DPlaceConnBase(Flex2DDrawing drawing, IRenderable parentNode, bool fullBrowser) : base(drawing, parentNode) {
            _fullBrowser = fullBrowser;
        }

        public override void Dispose() {
            _occLib2DView = null;
            _occParentPt = null;
            base.Dispose();
        }

        public override void Execute() {
            base.Execute();

            // The as-cast yields null for any operator not derived from OpN2DPlaceToPoint, and
            // then no handlers are attached.
            _OpDraw = GetNewOp() as OpN2DPlaceToPoint;
            if (_OpDraw != null) {
                // Actions stay hidden until a symbol is chosen; FinalizeControlPointSelected sets
                // _showActs back to true and shows them again.
                _showActs = false;
                ExposedMainActions = null;
                DoShowActions();
                // Only the handler for the drawing kind that is present gets subscribed.
                if (this.Nailboard != null) {
                    ((OpN2DPlaceToPoint)_OpDraw).ControlPointSelected += CmdN2DPlaceConnBase_ControlPointSelected;
                }
                if (this.CableDrawing != null) {
                    ((OpN2DPlaceToPoint)_OpDraw).CableDrawingEntitySelected += CmdN2DPlaceConnBase_CableDrawingEntitySelected;
                }
                _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
                _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;

                ((OpN2DPlaceToPoint)_OpDraw).ConnectToPreselectedPoint();
            }
        }

        /// <summary>
        /// Detaches the nailboard selection handler before the base class cancels the operators.
        /// </summary>
        protected override void CancelOperators() {
            if (_OpDraw != null) {
                ((OpN2DPlaceToPoint)_OpDraw).ControlPointSelected -= CmdN2DPlaceConnBase_ControlPointSelected;
            }
            base.CancelOperators();
        }

        protected override string LrsKeyBase {
            get { return "csdPlaceSymbolToFan"; }
        }

        /// <summary>
        /// Subclasses can supply another placement operator; it must derive from OpN2DPlaceToPoint
        /// for Execute to wire it up.
        /// </summary>
        protected virtual OpN2DPlaceToPoint GetNewOp() {
            return new OpN2DPlaceToFanPoint(Drawing, _parentNode);
        }

        /// <summary>
        /// Resolves the picked cable drawing entity into a symbol source, builds the renderable,
        /// and hands it to the operator; every failure path ends by clearing e.SelectedOcc.
        /// </summary>
        protected virtual void CmdN2DPlaceConnBase_CableDrawingEntitySelected(Object sender, OpSelectOccEventArgs<BaseOccurrence> e) {
            Log.WriteVerbose("CableDrawingEntitySelected: {0}, SelPtName: {1}, SelPtID: {2}", _stage.ToString(),
                e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");
            // An occurrence that is not an OccCGraphBase leaves _occSelected null and goes
            // straight to clearing the selection.
            _occSelected = e.SelectedOcc as OccCGraphBase;
            if (_occSelected != null) {
                List<OccCGraphBase> occsList;
                List<ILib2DViewOccurrence> occLib2DViews;

                HandleSelectedCPoint(out occsList, out occLib2DViews);

                // Library views take precedence over owning occurrences; the dialog appears only
                // when at least one view was found.
                if (occLib2DViews.Any()) {
                    using (Select2DSymbol selSymbolForm = new Select2DSymbol(occLib2DViews, OCC_TYPE.nSYMBOL)) {
                        DialogResult dialogResult = selSymbolForm.ShowSelectDialog(true, _fullBrowser);
                        // Cancelling, or leaving the symbol empty in full browser mode, skips
                        // placement and falls through to clearing the selection.
                        if (dialogResult == DialogResult.OK && selSymbolForm.SelectedOcc != null && (!_fullBrowser || selSymbolForm.SelectedSymbol != null)) {
                            _occLib2DView = selSymbolForm.SelectedOcc;
                            BaseTransform2DVHSyncRenderable rndr = CreateOccRndr((BaseOccurrence)selSymbolForm.SelectedOcc, _occSelected, _fullBrowser ? selSymbolForm.SelectedSymbol : null);

                            // The relation is added even when CreateOccRndr returns null.
                            _drawing.AddOccOccRelation(_occLib2DView as BaseOccurrence, _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_NAILBOARD, 0, new List<RelationAction>() { RelationAction.AUTOPLACEMENT }, true);
                            if (rndr != null) {
                                FinalizeControlPointSelected(rndr);
                                return;
                            };
                        } else if (dialogResult == DialogResult.Abort) {
                            FlexMessageBox.Error("Nailboard", "ErrorNoConnSymbol");
                        }
                    }
                } else if (occsList.Any()) {
                    // Only the first owning occurrence is used, and its relation carries no
                    // actions.
                    BaseTransform2DVHSyncRenderable rndr = CreateOccRndr(occsList.First(), _occSelected, null);
                    this._drawing.AddOccOccRelation(occsList.First(), _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_NAILBOARD, 0, new List<RelationAction>() { }, true);
                    if (rndr != null) {
                        FinalizeControlPointSelected(rndr);
                        return;
                    }
                } else {
                    FlexMessageBox.Error("Nailboard", "ErrorNoConn");
                }
            }
            // Reached whenever no renderable was handed to the operator.
            e.SelectedOcc = null;
        }

        /// <summary>
        /// Nailboard counterpart of the cable drawing handler; it additionally raises
        /// Occ_Added_Relation with the id found by HandleSelectedNBasePoint.
        /// </summary>
        protected void CmdN2DPlaceConnBase_ControlPointSelected(Object sender, OpSelectOccEventArgs<BaseOccurrence> e) {
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", _stage.ToString(),
                e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL",
                e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");
            _occParentPt = e.SelectedOcc as OccNBasePoint;
            if (_occParentPt != null) {
                List<OccBaseNailboard> occsList;
                List<ILib2DViewOccurrence> occLib2DViews;
                string id;

                HandleSelectedNBasePoint(out occsList, out occLib2DViews, out id);

                if (occLib2DViews.Any()) {
                    using (Select2DSymbol selSymbolForm = new Select2DSymbol(occLib2DViews, OCC_TYPE.nSYMBOL)) {
                        DialogResult dialogResult = selSymbolForm.ShowSelectDialog(true, _fullBrowser);
                        if (dialogResult == DialogResult.OK && selSymbolForm.SelectedOcc != null && (!_fullBrowser || selSymbolForm.SelectedSymbol != null)) {
                            _occLib2DView = selSymbolForm.SelectedOcc;
                            BaseTransform2DVHSyncRenderable rndr = CreateOccRndr((OccBaseNailboard)selSymbolForm.SelectedOcc, _occParentPt, _fullBrowser ? selSymbolForm.SelectedSymbol : null);

                            _drawing.AddOccOccRelation((OccBaseNailboard)_occLib2DView, _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_NAILBOARD, 0, new List<RelationAction>() { RelationAction.AUTOPLACEMENT }, true);
                            // The id is empty when no connector or owner was found, so no event is
                            // raised then.
                            if (id != string.Empty) {
                                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, sender, new object[] { id });
                            }

                            if (rndr != null) {
                                FinalizeControlPointSelected(rndr);
                                return;
                            };
                        } else if (dialogResult == DialogResult.Abort) {
                            FlexMessageBox.Error("Nailboard", "ErrorNoConnSymbol");
                        }
                    }
                } else if (occsList.Any()) {
                    BaseTransform2DVHSyncRenderable rndr = CreateOccRndr(occsList.First(), _occParentPt, null);
                    this._drawing.AddOccOccRelation(occsList.First(), _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_NAILBOARD, 0, new List<RelationAction>() { }, true);
                    if (id != string.Empty) {
                        Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_Added_Relation, this, sender, new object[] { id });
                    }
                    if (rndr != null) {
                        FinalizeControlPointSelected(rndr);
                        return;
                    }
                } else {
                    FlexMessageBox.Error("Nailboard", "ErrorNoConn");
                }
            }

            e.SelectedOcc = null;
        }

        /// <summary>
        /// Fills at most one of the two lists, by the type of _occParentPt; the first matching
        /// branch wins, so a fan point that is also a library view takes the fan branch.
        /// </summary>
        protected void HandleSelectedNBasePoint(out List<OccBaseNailboard> occsList, out List<ILib2DViewOccurrence> occLib2DViews, out string id) {
            occsList = new List<OccBaseNailboard>();
            occLib2DViews = new List<ILib2DViewOccurrence>();
            id = String.Empty;

            if (_occParentPt is IFanPoint) {
                // The id comes from the first preferred object even if the user later picks
                // another in the dialog; for a list [A, B] the id is A's ID.
                List<OccBaseNailWork> connList = ((IFanPoint)_occParentPt).FanSupp.GetPreferredConnectableObjects(this.Nailboard);
                occLib2DViews = connList.Cast<ILib2DViewOccurrence>().ToList();
                id = connList.FirstOrDefault()?.ID ?? string.Empty;
            } else if (_occParentPt is OccNInlinePoint) {
                OccNInlinePoint occInP = (OccNInlinePoint)_occParentPt;
                List<OccNConnector> connList = occInP.FanSupport.GetConnectors(this.Nailboard);
                occLib2DViews = connList.Cast<ILib2DViewOccurrence>().ToList();
                id = connList.FirstOrDefault()?.ID ?? string.Empty;
            } else if (_occParentPt is ILib2DViewOccurrence) {
                occLib2DViews.AddIfNotPresent((ILib2DViewOccurrence)_occParentPt);
                id = _occParentPt.ID;
            } else if (_occParentPt is OccNClipPoint) {
                // A clip point is served by its leading clip parent, if any.
                OccBaseNailboard occP = _occParentPt.Parents.FirstOrDefault(parent => parent is OccNLeadingClip) as OccBaseNailboard;
                if (occP != null) {
                    occsList.Add(occP);
                }
                id = occP?.ID ?? string.Empty;
            } else if (_occParentPt is OccNLeadingPoint) {
                // A leading point takes its leading element parent, skipping loops.
                OccBaseNailboard occP = _occParentPt.Parents.FirstOrDefault(parent => parent is OccNLeadingElement && !(parent is OccNLoop)) as OccBaseNailboard;
                if (occP != null) {
                    occsList.Add(occP);
                }
                id = occP?.ID ?? string.Empty;
            } else {
                // Fallback: a bundle parent first, otherwise the top cable fork above a fork
                // element parent; finding neither leaves both lists empty and leads the caller to
                // report ErrorNoConn.
                OccBaseNailboard occBN = _occParentPt.Parents.FirstOrDefault(parent => parent is OccNBundle) as OccBaseNailboard;
                if (occBN != null) {
                    occsList.Add(occBN);
                    id = occBN.ID;
                } else {
                    OccNCableFork occCF = (_occParentPt.Parents.FirstOrDefault(parent => (parent is OccNCableForkElement)) as OccNCableForkElement)?.GetTopCableFork();
                    if (occCF != null) {
                        occsList.Add(occCF);
                        id = occCF?.ID ?? string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Cable drawing counterpart of HandleSelectedNBasePoint; it produces no id, so no relation
        /// event is raised for cable drawings.
        /// </summary>
        protected void HandleSelectedCPoint(out List<OccCGraphBase> occsList, out List<ILib2DViewOccurrence> occLib2DViews) {
            occLib2DViews = new List<ILib2DViewOccurrence>();
            occsList = new List<OccCGraphBase>();

            if (_occSelected is OccCControlPathEndSymbol) {
                OccCControlPathEndSymbol occCS = (_occSelected as OccCControlPathEndSymbol);
                // The connectable object must implement ILib2DViewOccurrence, or the direct cast
                // throws.
                occLib2DViews.Add((ILib2DViewOccurrence)occCS.ConnectableObject);
            } else if (_occSelected is ILib2DViewOccurrence) {
                occLib2DViews.Add(_occSelected as ILib2DViewOccurrence);
            } else if (_occSelected is OccCLeadingPartEndNode) {
                OccCGraphBase occP = _occSelected.Parents.FirstOrDefault(parent => parent is OccCLeadingPartBase && !(parent is OccCLoop)) as OccCGraphBase;
                if (occP != null) {
                    occsList.Add(occP);
                }
            } else if (_occSelected is OccCLeadingPartBase && !(_occSelected is OccCLoop)) {
                occsList.Add(_occSelected);
            } else {
                OccCGraphBase occP = _occSelected.Parents.FirstOrDefault(parent => parent is OccCBundle || parent is OccCTwistAH) as OccCGraphBase;
                if (occP != null) {
                    occsList.Add(occP);
                }
            }
        }

        /// <summary>
        /// Finishes a selection by giving the operator the hidden renderable, applying the harness
        /// scale, re-showing actions and moving to stage 1.
        /// </summary>
        private void FinalizeControlPointSelected(BaseTransform2DVHSyncRenderable rndr) {
            rndr.TreeNodeVisible = false;
            ((OpN2DPlaceToPoint)_OpDraw).SetSymbol(rndr);

            // Scale is applied only for nailboards with _Harness set; nothing in this class
            // assigns _Harness.
            if (this.Nailboard != null && _Harness != null) {
                OccBaseNailboard occCBS = _drawing.GetOccurrenceByRndr(rndr) as OccBaseNailboard;
                if (occCBS != null) {
                    HarnessScaleRatio hScale = _Harness.HarnessScale;
                    // The ratio becomes a uniform scale; for example Ratio1 = 1 and Ratio2 = 2
                    // gives 0.5.
                    float scale = (float)hScale.Ratio1 / hScale.Ratio2;
                    occCBS.Scale_VH = new ValueHolder((double)scale);
                }
            }

            _showActs = true;
            DoHideActions();
            ExposedMainActions = null;
            DoShowActions();
            Stage = 1;
        }

        /// <summary>
        /// Records parent relations for the created occurrence before the base handler runs; a
        /// nailboard point without a harness falls through to the cable drawing check.
        /// </summary>
        protected override void Cmd2DCommand_ObjectCreated(Object sender, OpCreateEventArgs<IRenderable> e) {
            Log.WriteVerbose("CmdObjCreated: " + this.ToString());
            if (_occParentPt != null) {
                OccNHarness harness = _occParentPt.GetHarness();
                if (harness != null) {
                    // The point-to-occurrence relation takes its actions from the nailboard's
                    // GetRelActs for this relation type.
                    this.Nailboard.AddOccOccRelation(_occParentPt, _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_PARENT_NAILBOARD, 0, this.Nailboard.GetRelActs(RelationType.BASE_DRAWING_DERIVATION_ROOT_PARENT_NAILBOARD), false);
                    this.Nailboard.AddDrawingDerivationRootRelation(harness, OccAsBaseNailboard, _occParentPt, false);
                    base.Cmd2DCommand_ObjectCreated(sender, e);
                    return;
                }
            };
            if (_occSelected != null) {
                this.CableDrawing.AddOccOccRelation(_occSelected, _occ, RelationType.BASE_DRAWING_DERIVATION_ROOT_PARENT_NAILBOARD, 0, this.CableDrawing.GetRelActs(RelationType.BASE_DRAWING_DERIVATION_ROOT_PARENT_NAILBOARD), false);
                // Also ties the new occurrence to the entity's cable unit and sub cable unit
                // index.
                CableDrawing.AddCableUnitOccRelation(_occSelected.GetCableUnit(), _occSelected.GetSubCableUnitIndex(), _occ);
                base.Cmd2DCommand_ObjectCreated(sender, e);
                return;
            };
            // Reached when neither a nailboard point with a harness nor a cable drawing entity is
            // known, so the command ends without relations.
            Break();
        }
    }
}
