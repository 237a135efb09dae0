/*
 * Lets the user assign each wire a start pin and an end pin, showing wires in a middle grid and
 * the candidate pins for the selected wire's two sides in the outer grids. LoadData builds, per
 * wire and side, a ConnList whose keys are a parent pin and its child pins; each entry lists the
 * parent's children or the wires (and dummy pins) attached to that pin. ConnLists are cached per
 * parent pin, so wires whose pins share a parent share one ConnList instance, and a binding made
 * for one wire shows in the others. The button and grid handlers change these lists and _wList
 * together, then refresh the enable state, and the caller reads AssignedWires and CreatedDummyPins
 * after FormClosedInt fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer.Forms.Binders;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using static QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesSubpartGraph;

namespace QUADATO.Harness.Designer.Forms
{
    public partial class frmConnectWires : FlexForm, CmdD3DPlaceCableBase.IfrmConnectWires, IFlexDynamicControl
    {
        /// <summary>
        /// Workspace handed to each virtual dummy pin created in AddDummyPin, so it must be set
        /// before the dummy pin buttons are used.
        /// </summary>
        private FlexDesigner _wsp;
        /// <summary>
        /// Per wire, the ConnList offered for its start and its end side; the values are shared
        /// objects, not copies per wire.
        /// </summary>
        private readonly Dictionary<IOccWire, ConnList> _connStart, _connEnd;
        /// <summary>
        /// Current start/end pair per wire; its key order also gives the wire grid row, as
        /// RemoveDummyPin relies on.
        /// </summary>
        private WireList2 _wList;
        private VirtualPinBinder2 _binderVirtPinStart, _binderVirtPinEnd;
        private WireBinder2 _binderWire;
        /// <summary>
        /// Dummy pins made in this form, so CreatedDummyPins reports only these and not dummy pins
        /// that came in through LoadData.
        /// </summary>
        private readonly List<OccDummyPinVirtual>  _createdVP;

        /// <summary>
        /// The binders are not built here but in OnCreateControl, so they stay null until the
        /// form's control is created.
        /// </summary>
        public frmConnectWires()
        {
            InitializeComponent();

            _wList = new WireList2();
            _connEnd = new Dictionary<IOccWire, ConnList>();
            _connStart = new Dictionary<IOccWire, ConnList>();
            grdPinsStart.Load2007Style();
            grdPinsEnd.Load2007Style();
            grdWires.Load2007Style();
            BackColor = ControlUtils.GetFormBGColor();
            _createdVP = new List<OccDummyPinVirtual>();
        }

        public FlexDesigner Workspace
        {
            get { return _wsp; }
            set { _wsp = value; }
        }

        /// <summary>
        /// The getter exposes the live wire list. The setter moves each wire between pin lists:
        /// when the new pin is a key of that wire's ConnList, the wire is taken off its previous
        /// pin's list and put on the new one; setting the same pin again removes then re-adds it,
        /// leaving one entry. The result holds only the wires in value, with the given pairs.
        /// </summary>
        public Dictionary<IOccWire, Pair<IOccPin, IOccPin>> AssignedWires
        {
            get { return _wList; }
            set
            {
                var newdict = new WireList2();

                foreach (var c in value)
                {
                    var occWire = c.Key as BaseOccurrence;
                    var occStart = c.Value.First as BaseOccurrence;
                    var occEnd = c.Value.Second as BaseOccurrence;

                    if (occStart != null && _connStart.ContainsKey(c.Key) && _connStart[c.Key].ContainsKey(occStart))
                    {
                        if (_wList[c.Key].First != null)
                        {
                            _connStart[c.Key][_wList[c.Key].First as BaseOccurrence].Remove(occWire);
                        }
                        _connStart[c.Key][occStart].Add(occWire);
                    }
                    if (occEnd != null && _connEnd.ContainsKey(c.Key) && _connEnd[c.Key].ContainsKey(occEnd))
                    {
                        if (_wList[c.Key].Second != null)
                        {
                            _connEnd[c.Key][_wList[c.Key].Second as BaseOccurrence].Remove(occWire);
                        }
                        _connEnd[c.Key][occEnd].Add(occWire);
                    }
                    newdict.Add(c.Key, c.Value);
                }

                _wList = newdict;
            }
        }

        /// <summary>
        /// Walks both sides' ConnLists and groups every dummy pin made by this form under the pin
        /// whose list holds it, which is its parent as added by AddDummyPin. Because wires share
        /// ConnLists the same pair is met many times, so both the key and the list entry are
        /// checked before adding.
        /// </summary>
        public Dictionary<IOccPin, List<OccDummyPinVirtual>> CreatedDummyPins
        {
            get
            {
                var rv = new Dictionary<IOccPin, List<OccDummyPinVirtual>>();

                foreach (var conlist in _connStart.Values)
                {
                    foreach (var pair in conlist)
                    {
                        foreach (var occ in pair.Value)
                        {
                            if (occ is OccDummyPinVirtual && pair.Key is IOccPin && _createdVP.Contains(occ as OccDummyPinVirtual))
                            {
                                if (!rv.ContainsKey(pair.Key as IOccPin))
                                {
                                    rv.Add(pair.Key as IOccPin, new List<OccDummyPinVirtual>());
                                }
                                if (!rv[pair.Key as IOccPin].Contains(occ as OccDummyPinVirtual))
                                {
                                    rv[pair.Key as IOccPin].Add(occ as OccDummyPinVirtual);
                                }
                            }
                        }
                    }
                }

                foreach (var conlist in _connEnd.Values)
                {
                    foreach (var pair in conlist)
                    {
                        foreach (var occ in pair.Value)
                        {
                            if (occ is OccDummyPinVirtual && pair.Key is IOccPin && _createdVP.Contains(occ as OccDummyPinVirtual))
                            {
                                if (!rv.ContainsKey(pair.Key as IOccPin))
                                {
                                    rv.Add(pair.Key as IOccPin, new List<OccDummyPinVirtual>());
                                }
                                if (!rv[pair.Key as IOccPin].Contains(occ as OccDummyPinVirtual))
                                {
                                    rv[pair.Key as IOccPin].Add(occ as OccDummyPinVirtual);
                                }
                            }
                        }
                    }
                }

                return rv;
            }
        }

        /// <summary>
        /// Binders need the grids to exist, so they are created here; ShowForm returns early while
        /// they are still null. Form state is loaded through UIFormSet under the type name, except
        /// in design mode.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            CreateBinders();
            if (!DesignMode)
            {
                UIFormSet.LoadForm(GetType().Name, this);
            }
        }

        /// <summary>
        /// Saves form state under the same key that OnCreateControl loads from.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            UIFormSet.SaveForm(GetType().Name, this);
            base.OnClosing(e);
        }

        /// <summary>
        /// Factory used through the interface, so a command can obtain a fresh dialog from an
        /// existing one.
        /// </summary>
        public CmdD3DPlaceCableBase.IfrmConnectWires CreateNew()
        {
            return new frmConnectWires();
        }

        /// <summary>
        /// Rebuilds all state from wireDict, where SIDE.Left gives the start pin and SIDE.Right the
        /// end pin; keys that are not wires are skipped. tmploaded is shared by every wire and by
        /// both sides, so two wires ending on pins of the same parent, or one wire with both ends
        /// under one parent, get the same ConnList. A side without a pin gets an empty ConnList,
        /// which later leaves that pin grid disabled.
        /// </summary>
        public void LoadData(Dictionary<IOccCablesSubpart, Dictionary<SIDE, IOccPin>> wireDict)
        {
            _wList.Clear();
            _connStart.Clear();
            _connEnd.Clear();
            var tmploaded = new Dictionary<IOccPin, ConnList>();
            foreach (var kvp in wireDict)
            {
                var occWire = kvp.Key as IOccWire;
                if (occWire != null)
                {
                    IOccPin pinstart = kvp.Value.ContainsKey(SIDE.Left) ? kvp.Value[SIDE.Left] : null;
                    IOccPin pinend = kvp.Value.ContainsKey(SIDE.Right) ? kvp.Value[SIDE.Right] : null;
                    // The pair starts empty; LoadPin fills First or Second only when the pin is of
                    // a bindable type.
                    _wList.Add(occWire, new Pair<IOccPin,IOccPin>(null, null));
                    if (pinstart != null)
                    {
                        LoadPin(occWire as BaseOccurrence, pinstart as BaseOccurrence, ref tmploaded, true);
                    }
                    else
                    {
                        _connStart.Add(occWire, new ConnList());
                    }
                    if (pinend != null)
                    {
                        LoadPin(occWire as BaseOccurrence, pinend as BaseOccurrence, ref tmploaded, false);
                    }
                    else
                    {
                        _connEnd.Add(occWire, new ConnList());
                    }
                }
            }
        }

        /// <summary>
        /// Registers the ConnList of the pin's parent for this wire and side, then attaches the
        /// wire to the pin. A virtual pin is grouped under its MetaPin; any other pin is its own
        /// parent. Returns without changes when the wire or pin is of the wrong kind.
        /// </summary>
        private void LoadPin(BaseOccurrence wire, BaseOccurrence pin, ref Dictionary<IOccPin, ConnList> connCache, bool isStartPin)
        {
            var _conlist = isStartPin ? _connStart : _connEnd;
            if (!Utils.ObjectIs<IOccWire>(wire) || !Utils.ObjectIs<IOccCablesSubpart>(wire) || !Utils.ObjectIs<IOccPin>(pin) || connCache == null || _conlist == null)
            {
                return;
            }
            BaseOccurrence parent = pin;
            if (Utils.ObjectIs<OccVirtualPin>(pin))
            {
                parent = ((OccVirtualPin) pin).MetaPin as BaseOccurrence;
            } 
            // Creates the parent's ConnList and its children's entries in the cache if this is the
            // first wire to reach this parent.
            CreateEmptyBindings(new[] { parent }, ref connCache, true);

            _conlist.Add(wire as IOccWire, connCache[parent as IOccPin]);

            // The wire is bound into the list without raising a change, since no grid is showing
            // it yet during loading.
            if (Utils.IsTypeof<OccPin>(pin) || Utils.IsTypeof<OccDummyPin>(pin) || Utils.IsTypeof<OccVirtualPin>(pin))
            {
                AddPinBinding(wire, pin, _conlist[wire as IOccWire], false);
                if (isStartPin)
                {
                    _wList[wire as IOccWire].First = pin as IOccPin;
                }
                else
                {
                    _wList[wire as IOccWire].Second = pin as IOccPin;
                }
            }
        }

        /// <summary>
        /// Show comes first so OnCreateControl has run and the binders exist. The forced reload
        /// rebinds pin grids even if the ConnList instance is unchanged, since its content may
        /// differ after LoadData.
        /// </summary>
        public void ShowForm()
        {
            Show();

            if (_binderWire == null || _binderVirtPinStart == null || _binderVirtPinEnd == null)
            {
                return;
            }
            UpdateOnWireChange(true);

            // Row 0 of each grid is taken as the header, so row 1 is the first wire.
            _binderWire.Grid.Row = 1;
            // With more than one entry, row 2 is selected, skipping the first data row; with one
            // entry or no source, row 1.
            _binderVirtPinEnd.Grid.Row = _binderVirtPinEnd.DataSource != null ? (_binderVirtPinEnd.DataSource.Count > 1 ? 2 : 1) : 1;
            _binderVirtPinStart.Grid.Row = _binderVirtPinStart.DataSource != null ? (_binderVirtPinStart.DataSource.Count > 1 ? 2 : 1) : 1;
            _binderVirtPinEnd.Autosize = false;
            _binderVirtPinStart.Autosize = false;
        }

        public void HideForm()
        {
            Hide();
        }

        public void DisposeForm()
        {
            Dispose();
        }

        public event CmdConnectWiresEventHandler FormClosedInt;
        public event EventHandler<EventArgs<BaseOccurrence>> SelectionChanged;

        #region helpers

        /// <summary>
        /// Builds the display text used by all three binders. A virtual dummy pin is named after
        /// the key whose list contains it, giving "parent\pin"; with a parent "X1" and dummy pin
        /// "D1" this yields "X1\D1". Other pins are prefixed by the first owner found in this
        /// order: connection pin (no prefix), super pin, connector, special component.
        /// </summary>
        private string GetNameForPin(IOccPin pin)
        {
            const string PINSPLIT = "\\";

            if (pin is OccDummyPinVirtual)
            {
                foreach (var key in _wList.Keys)
                {
                    foreach (var pair in _connStart[key])
                    {
                        if (pair.Value.Contains(pin as BaseOccurrence))
                        {
                            return pair.Key.Name + PINSPLIT + pin.Name;
                        }
                    }
                    foreach (var pair in _connEnd[key])
                    {
                        if (pair.Value.Contains(pin as BaseOccurrence))
                        {
                            return pair.Key.Name + PINSPLIT + pin.Name;
                        }
                    }
                }
            }
            if (pin.ConnectionPin != null)
            {
                return pin.Name;
            }
            if (pin.SuperPin != null)
            {
                return pin.SuperPin.Name + PINSPLIT + pin.Name;
            }
            if (pin.Connector != null)
            {
                return pin.Connector.Name + PINSPLIT + pin.Name;
            }
            if (pin.SpecialComponent != null)
            {
                return pin.SpecialComponent.Name + PINSPLIT + pin.Name;
            }

            return pin.Name;
        }

        /// <summary>
        /// OK is true only from the OK button; cancel and closing the window report false.
        /// </summary>
        private void RaiseFormClosed(bool OK)
        {
            if (FormClosedInt != null)
            {
                FormClosedInt(this, OK);
            }
        }

        private void RaiseSelChanged(BaseOccurrence occ)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new EventArgs<BaseOccurrence>(occ));
            }
        }

        /// <summary>
        /// The pin binders get their data source later from UpdateStartPinList and
        /// UpdateEndPinList; only the wire binder is bound now, to the list held at this moment.
        /// </summary>
        private void CreateBinders()
        {
            _binderVirtPinStart = new VirtualPinBinder2(GetNameForPin);
            _binderVirtPinStart.Grid = grdPinsStart;

            _binderVirtPinEnd = new VirtualPinBinder2(GetNameForPin);
            _binderVirtPinEnd.Grid = grdPinsEnd;

            _binderWire = new WireBinder2(GetNameForPin);
            _binderWire.DataSource = _wList;
            _binderWire.Grid = grdWires;
        }

        /// <summary>
        /// Ensures each occurrence has a cache entry whose ConnList contains the occurrence itself
        /// as a key. Connectors with a super pin are replaced by it; children come from a
        /// connector's graphical pins, a connection pin's associated pins, a super pin's virtual
        /// pins or a special component's pins. Only the first level recurses, so children get their
        /// own entries but not their children's.
        /// </summary>
        private void CreateEmptyBindings(IEnumerable<BaseOccurrence> ocs, ref Dictionary<IOccPin, ConnList> connCache, bool recurse)
        {
            foreach (var occ in ocs)
            {
                IEnumerable<BaseOccurrence> children = new List<BaseOccurrence>();
                var ocp = occ;
                if (ocp is OccConnector)
                {
                    if (((OccConnector)ocp).SuperPin != null)
                    {
                        ocp = ((OccConnector)ocp).SuperPin;
                    }
                    else
                    {
                        children = (((OccConnector) ocp).GraphicalPins);
                    }
                }
                if (ocp is OccSuperPin)
                {
                    if (ocp is OccConnectionPin)
                    {
                        children = ((OccConnectionPin)ocp).GetAssociatedPins();
                    }
                    else
                    {
                        children = ((OccSuperPin) ocp).GetVirtualPins().ConvertAll(Utils.ConvertAs<BaseOccurrence>);
                    }
                }
                else if (ocp is OccSpecialComponentBase)
                {
                    children = ((OccSpecialComponentBase) ocp).Pins.ConvertAll(Utils.ConvertAs<BaseOccurrence>);
                }

                if (!connCache.ContainsKey(ocp as IOccPin))
                {
                    connCache.Add(ocp as IOccPin, new ConnList());
                }
                if (!connCache[ocp as IOccPin].ContainsKey(ocp))
                {
                    connCache[ocp as IOccPin].Add(ocp, new List<BaseOccurrence>());
                }
                if (recurse)
                {
                    CreateEmptyBindings(children, ref connCache, false);

                    foreach (var child in children)
                    {
                        if (!connCache[ocp as IOccPin].ContainsKey(child))
                        {
                            // The child's key points to the same list object as the child's own
                            // cache entry, so wires bound through either ConnList are seen by
                            // both.
                            connCache[ocp as IOccPin].Add(child, connCache[child as IOccPin][child]);
                        }
                        // The parent's own entry lists its children; GetParentFromDataSource uses
                        // this to find the root.
                        if (!connCache[ocp as IOccPin][ocp].Contains(child))
                        {
                            connCache[ocp as IOccPin][ocp].Add(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the selected wire to the pin selected in the start and/or end grid. Nothing
        /// happens if no side is requested, a requested side has no selected pin, or no wire is
        /// selected. The old pin is unbound before the new one so a wire sits on one pin per side.
        /// </summary>
        private void AddBinding(bool startBinding, bool endBinding)
        {
            var currentRow = _binderWire.GetSelectedUserData();
            var lPinStart = _binderVirtPinStart.GetSelectedUserData().Key as IOccPin;
            var lPinEnd = _binderVirtPinEnd.GetSelectedUserData().Key as IOccPin;

            if (!startBinding && !endBinding || startBinding && lPinStart == null || endBinding && lPinEnd == null || currentRow.Key == null)
            {
                return;
            }

            if (startBinding)
            {
                RemovePinBinding(currentRow.Key as BaseOccurrence, currentRow.Value.First as BaseOccurrence, _connStart[currentRow.Key], false);
                // The start side raises a change only when no end binding follows; the end side
                // always raises.
                AddPinBinding(currentRow.Key as BaseOccurrence, lPinStart as BaseOccurrence, _connStart[currentRow.Key], !endBinding);
                _wList[currentRow.Key].First = lPinStart;
            }
            if (endBinding)
            {
                RemovePinBinding(currentRow.Key as BaseOccurrence, currentRow.Value.Second as BaseOccurrence, _connEnd[currentRow.Key], false);
                AddPinBinding(currentRow.Key as BaseOccurrence, lPinEnd as BaseOccurrence, _connEnd[currentRow.Key], true);
                _wList[currentRow.Key].Second = lPinEnd;
            }

            // Only the current wire row is redrawn, since only its pair changed.
            _binderWire.ReloadSingle(_binderWire.Grid.Row);
        }

        /// <summary>
        /// Clears the selected wire's start and/or end pin, removing the wire from that pin's list
        /// as well as from _wList.
        /// </summary>
        private void RemoveBinding(bool startBinding, bool endBinding)
        {
            var currentRow = _binderWire.GetSelectedUserData();

            if (!startBinding && !endBinding || currentRow.Key == null)
            {
                return;
            }

            if (startBinding)
            {
                RemovePinBinding(currentRow.Key as BaseOccurrence, currentRow.Value.First as BaseOccurrence, _connStart[currentRow.Key], !endBinding);
                _wList[currentRow.Key].First = null;
            }
            if (endBinding)
            {
                RemovePinBinding(currentRow.Key as BaseOccurrence, currentRow.Value.Second as BaseOccurrence, _connEnd[currentRow.Key], true);
                _wList[currentRow.Key].Second = null;
            }

            _binderWire.ReloadSingle(_binderWire.Grid.Row);
        }

        /// <summary>
        /// The pin must already be a key of pinDict; the wire is added to that pin's list and
        /// listeners are notified only on request, letting callers batch refreshes.
        /// </summary>
        private void AddPinBinding(BaseOccurrence wire, BaseOccurrence pin, ConnList pinDict, bool raiseDataChange)
        {
            if (pin == null || pinDict == null)
            {
                return;
            }

            pinDict[pin].Add(wire);
            if (raiseDataChange)
            {
                pinDict.OnDataChange();
            }
        }

        /// <summary>
        /// Does nothing when the wire is not on the pin's list, so clearing a side that has no pin
        /// is harmless.
        /// </summary>
        private void RemovePinBinding(BaseOccurrence wire, BaseOccurrence pin, ConnList pinDict, bool raiseDataChange)
        {
            if (pin == null || pinDict == null || !pinDict[pin].Contains(wire))
            {
                return;
            }

            pinDict[pin].Remove(wire);
            if (raiseDataChange)
            {
                pinDict.OnDataChange();
            }
        }

        /// <summary>
        /// Adds a new virtual dummy pin as a child of parent and as a key with no wires. Since the
        /// ConnList may be shared, the new pin appears for every wire using it.
        /// </summary>
        private void AddDummyPin(ConnList conlist, BaseOccurrence parent)
        {
            if (conlist == null || !conlist.ContainsKey(parent))
            {
                return;
            }
            
            var newPin = new OccDummyPinVirtual(_wsp);

            conlist[parent].Add(newPin);
            conlist.Add(newPin, new List<BaseOccurrence>());
            conlist.OnDataChange();
            _createdVP.Add(newPin);
        }

        /// <summary>
        /// Deletes a dummy pin made in this form: every wire on it loses that side, the pin leaves
        /// the ConnList and its parent's child list, and the affected wire rows are redrawn.
        /// Anything other than a virtual dummy pin present as a key is ignored.
        /// </summary>
        private void RemoveDummyPin(ConnList conlist, BaseOccurrence dpin)
        {
            if (!(dpin is OccDummyPinVirtual) || !conlist.ContainsKey(dpin))
            {
                return;
            }

            var updatedRowsWire = new List<int>();
            foreach (var occ in conlist[dpin])
            {
                // Casting to object compares references, so only this exact pin instance matches.
                // Both ends are checked because one wire could use the pin on either side.
                if ((object)_wList[occ as IOccWire].First == (object)dpin)
                {
                    _wList[occ as IOccWire].First = null;
                    // The wire grid row is its index in _wList plus one for the header; the third
                    // wire gives row 3. Rows are collected once each to avoid redrawing twice.
                    var i = new List<IOccWire>(_wList.Keys).IndexOf(occ as IOccWire) + 1;
                    if (!updatedRowsWire.Contains(i))
                    {
                        updatedRowsWire.Add(i);
                    }
                }
                if ((object)_wList[occ as IOccWire].Second == (object)dpin)
                {
                    _wList[occ as IOccWire].Second = null;
                    var i = new List<IOccWire>(_wList.Keys).IndexOf(occ as IOccWire) + 1;
                    if (!updatedRowsWire.Contains(i))
                    {
                        updatedRowsWire.Add(i);
                    }
                }
            }
            conlist.Remove(dpin);
            foreach (var pair in conlist)
            {
                if (pair.Value.Contains(dpin))
                {
                    pair.Value.Remove(dpin);
                    // A pin has one parent entry, so the search stops at the first list containing
                    // it.
                    break;
                }
            }

            foreach (var i in updatedRowsWire)
            {
                _binderWire.ReloadSingle(i);
            }

            conlist.OnDataChange();
            _createdVP.Remove(dpin as OccDummyPinVirtual);
        }

        /// <summary>
        /// Strips everything after the last separator in oldname, keeping the separator, then
        /// appends the smallest counter from 1 not used by any virtual dummy pin in childlist. With
        /// a separator of "-", "X1-7" and existing "X1-1" and "X1-2" gives "X1-3"; without a
        /// separator, "DP" gives "DP1".
        /// </summary>
        private string GetName4DummyPin(string oldname, IEnumerable<BaseOccurrence> childlist)
        {
            var allnames = new List<string>();
            
            if (oldname.Contains(Settings.Common.NameSeparator))
            {
                oldname = oldname.Substring(0, oldname.LastIndexOf(Settings.Common.NameSeparator) + 1);
            }

            foreach (var child in childlist)
            {
                if (child is OccDummyPinVirtual)
                {
                    allnames.Add(child.Name);
                }
            }
            var counter = 1;
            while (allnames.Contains(oldname + counter.ToString()))
            {
                counter++;
            }

            return oldname + counter.ToString();
        }

        /// <summary>
        /// Pin lists are rebound first because the button checks read the pin binders' current
        /// selection and data source.
        /// </summary>
        private void UpdateOnWireChange(bool forcePinListReload)
        {
            UpdateStartPinList(forcePinListReload);

            UpdateEndPinList(forcePinListReload);

            UpdateEnableButtonsStart();

            UpdateEnableButtonsEnd();

            UpdateEnableDummyPinButtonsStart();

            UpdateEnableDummyPinButtonsEnd();
        }

        /// <summary>
        /// A missing, unknown or empty ConnList yields a null source, which SetBinderSource turns
        /// into a disabled grid.
        /// </summary>
        private void UpdateStartPinList(bool forceReload)
        {
            var currentWire = _binderWire.GetSelectedUserData().Key;
            if (currentWire == null || !_connStart.ContainsKey(currentWire) || _connStart[currentWire].Count == 0)
            {
                SetBinderSource(_binderVirtPinStart, null, forceReload);
                return;
            }
            SetBinderSource(_binderVirtPinStart, _connStart[currentWire], forceReload);
        }

        private void UpdateEndPinList(bool forceReload)
        {
            var currentWire = _binderWire.GetSelectedUserData().Key;
            if (currentWire == null || !_connEnd.ContainsKey(currentWire) || _connEnd[currentWire].Count == 0)
            {
                SetBinderSource(_binderVirtPinEnd, null, forceReload);
                return;
            }
            SetBinderSource(_binderVirtPinEnd, _connEnd[currentWire], forceReload);
        }

        /// <summary>
        /// Add needs a bindable pin that belongs to this wire's start list and does not already
        /// hold the wire. Delete needs a current start pin and more than one entry in the list, so
        /// a wire whose list holds only a single pin cannot lose its start.
        /// </summary>
        private void UpdateEnableButtonsStart()
        {
            if (_binderWire == null || _binderVirtPinStart == null)
            {
                return;
            }

            var currentWire = _binderWire.GetSelectedUserData().Key;
            var currentPin = _binderVirtPinStart.GetSelectedUserData().Key;

            btnAddStart.Enabled = currentPin != null && PinType(currentPin) && 
                                  currentWire is BaseOccurrence && 
                                  _connStart[currentWire].ContainsKey(currentPin) && 
                                  !_connStart[currentWire][currentPin].Contains(currentWire as BaseOccurrence);
            btnDelStart.Enabled = currentWire != null &&
                                  _wList.ContainsKey(currentWire) &&
                                  _wList[currentWire].First != null && 
                                  _connStart[currentWire].Count > 1;
        }

        /// <summary>
        /// Same rules as UpdateEnableButtonsStart, applied to the end side.
        /// </summary>
        private void UpdateEnableButtonsEnd()
        {
            if (_binderWire == null || _binderVirtPinEnd == null)
            {
                return;
            }

            var currentWire = _binderWire.GetSelectedUserData().Key;
            var currentPin = _binderVirtPinEnd.GetSelectedUserData().Key;

            btnAddEnd.Enabled = currentPin != null && PinType(currentPin) && 
                                currentWire != null && 
                                _connEnd[currentWire].ContainsKey(currentPin) && 
                                !_connEnd[currentWire][currentPin].Contains(currentWire as BaseOccurrence);
            btnDelEnd.Enabled = currentWire != null &&
                                _wList.ContainsKey(currentWire) &&
                                _wList[currentWire].Second != null && 
                                _connEnd[currentWire].Count > 1;
        }

        /// <summary>
        /// Adding depends on the list's root, deleting only on a virtual dummy pin being selected.
        /// </summary>
        private void UpdateEnableDummyPinButtonsStart()
        {
            if (_binderVirtPinStart == null)
            {
                return;
            }

            var newPin = _binderVirtPinStart.GetSelectedUserData().Key;
            btnAddDummyPinStart.Enabled = AllowDummyPin(_binderVirtPinStart);
            btnDelDummyPinStart.Enabled = Utils.IsTypeof<OccDummyPinVirtual>(newPin);
        }

        private void UpdateEnableDummyPinButtonsEnd()
        {
            if (_binderVirtPinEnd == null)
            {
                return;
            }

            var newPin = _binderVirtPinEnd.GetSelectedUserData().Key;
            btnAddDummyPinEnd.Enabled = AllowDummyPin(_binderVirtPinEnd);
            btnDelDummyPinEnd.Enabled = Utils.IsTypeof<OccDummyPinVirtual>(newPin);
        }

        /// <summary>
        /// Skips rebinding when the same ConnList is already shown, so switching between wires that
        /// share a list keeps the grid and its selection; forceReload overrides this.
        /// </summary>
        private void SetBinderSource(VirtualPinBinder2 b, ConnList source, bool forceReload)
        {
            if (b.DataSource != source || forceReload)
            {
                b.DataSource = source;
                b.Grid.Enabled = source != null;
            }
        }

        /// <summary>
        /// Pins a wire may be bound to; parents such as super pins, connectors and special
        /// components are not accepted.
        /// </summary>
        private bool PinType(BaseOccurrence pin)
        {
            return Utils.IsTypeof<OccPin>(pin) || Utils.IsTypeof<OccVirtualPin>(pin) || Utils.IsTypeof<OccDummyPinVirtual>(pin);
        }

        /// <summary>
        /// Dummy pins may only be added when the list's root is a super pin or a special component.
        /// </summary>
        private bool AllowDummyPin(VirtualPinBinder2 pinBinder)
        {
            if (pinBinder.DataSource == null || pinBinder.DataSource.Count == 0)
            {
                return false;
            }

            var parent = GetParentFromDataSource(pinBinder.DataSource);
            return Utils.ObjectIs<OccSuperPin>(parent) || Utils.IsTypeof<OccSpecialComponentBase>(parent);
        }

        /// <summary>
        /// The root is the key that no entry lists as a child; for keys S, V1, V2 with S listing V1
        /// and V2, the result is S. Wires sit in lists but are not keys, so they do not affect
        /// this. The list must be non-empty, which AllowDummyPin checks first.
        /// </summary>
        BaseOccurrence GetParentFromDataSource(ConnList ds)
        {
            var parents = new List<BaseOccurrence>(ds.Keys);
            foreach (var pair in ds)
            {
                foreach (var child in pair.Value)
                {
                    if (parents.Contains(child))
                    {
                        parents.Remove(child);
                    }
                }
            }
            return parents[0];
        }

        #endregion

        #region Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
			// The result flag tells the caller whether to apply AssignedWires and
			// CreatedDummyPins.
			AutosaveEnable();
            RaiseFormClosed(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
			AutosaveEnable();
            RaiseFormClosed(false);
        }

        private void frmConnectWires_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window any other way reports the same as Cancel.
            RaiseFormClosed(false);
        }

        /// <summary>
        /// Only the start side's buttons change, since only its pin list changed.
        /// </summary>
        private void btnAddStart_Click(object sender, EventArgs e)
        {
            AddBinding(true, false);
            UpdateEnableButtonsStart();
        }

        private void btnAddEnd_Click(object sender, EventArgs e)
        {
            AddBinding(false, true);
            UpdateEnableButtonsEnd();
        }

        private void btnDelStart_Click(object sender, EventArgs e)
        {
            RemoveBinding(true, false);
            UpdateEnableButtonsStart();
        }

        private void btnDelEnd_Click(object sender, EventArgs e)
        {
            RemoveBinding(false, true);
            UpdateEnableButtonsEnd();
        }

        private void btnAddDummyPinStart_Click(object sender, EventArgs e)
        {
            // Repeated here because the button can still be clicked when the state has changed
            // since the last enable update.
            if (!AllowDummyPin(_binderVirtPinStart))
            {
                return;
            }
            
            var currentWire = _binderWire.GetSelectedUserData().Key;
            var parent = GetParentFromDataSource(_binderVirtPinStart.DataSource);
            AddDummyPin(_connStart[currentWire], parent);
        }

        /// <summary>
        /// RemoveDummyPin ignores anything that is not a dummy pin made here, so the selected pin
        /// can be passed as it is.
        /// </summary>
        private void btnDelDummyPinStart_Click(object sender, EventArgs e)
        {
            var currentWire = _binderWire.GetSelectedUserData().Key;
            var currentDummyPin = _binderVirtPinStart.GetSelectedUserData();
            if (currentDummyPin.Key != null)
            {
                RemoveDummyPin(_connStart[currentWire], currentDummyPin.Key);
            }
        }

        private void btnAddDummyPinEnd_Click(object sender, EventArgs e)
        {
            if (!AllowDummyPin(_binderVirtPinEnd))
            {
                return;
            }

            var currentWire = _binderWire.GetSelectedUserData().Key;
            var parent = GetParentFromDataSource(_binderVirtPinEnd.DataSource);
            AddDummyPin(_connEnd[currentWire], parent);
        }

        private void btnDelDummyPinEnd_Click(object sender, EventArgs e)
        {
            var currentWire = _binderWire.GetSelectedUserData().Key;
            var currentDummyPin = _binderVirtPinEnd.GetSelectedUserData();
            if (currentDummyPin.Key != null)
            {
                RemoveDummyPin(_connEnd[currentWire], currentDummyPin.Key);
            }
        }

        /// <summary>
        /// No forced reload, so pin grids keep their state when the new wire shares the same
        /// ConnLists; listeners are told the selected wire.
        /// </summary>
        private void grdWires_SelChange(object sender, EventArgs e)
        {
            UpdateOnWireChange(false);

            RaiseSelChanged(_binderWire.GetSelectedUserData().Key as BaseOccurrence);
        }

        /// <summary>
        /// Listeners receive the selected pin occurrence, not the wire.
        /// </summary>
        private void grdPinsStart_SelChange(object sender, EventArgs e)
        {
            UpdateEnableButtonsStart();
            UpdateEnableDummyPinButtonsStart();

            RaiseSelChanged(_binderVirtPinStart.GetSelectedUserData().Key);
        }

        private void grdPinsEnd_SelChange(object sender, EventArgs e)
        {
            UpdateEnableButtonsEnd();
            UpdateEnableDummyPinButtonsEnd();

            RaiseSelChanged(_binderVirtPinEnd.GetSelectedUserData().Key);
        }

        /// <summary>
        /// A negative MouseRow means the click missed the rows. The enable state is recomputed
        /// first because it is the check that decides whether binding is allowed, exactly as for
        /// the Add button.
        /// </summary>
        private void grdPinsStart_DoubleClick(object sender, EventArgs e)
        {
            if (grdPinsStart.MouseRow < 0)
            {
                return;
            }

            UpdateEnableButtonsStart();
            if (btnAddStart.Enabled)
            {
                AddBinding(true, false);
                UpdateEnableButtonsStart();
            }
        }

        /// <summary>
        /// Mirrors the start grid's double click for the end side.
        /// </summary>
        private void grdPinsEnd_DoubleClick(object sender, EventArgs e)
        {
            if (grdPinsEnd.MouseRow < 0)
            {
                return;
            }

            UpdateEnableButtonsEnd();
            if (btnAddEnd.Enabled)
            {
                AddBinding(false, true);
                UpdateEnableButtonsEnd();
            }
        }

        #endregion
    }
}
