/*
 * Runs a dialog that assigns wires to the pins reached from an edited occurrence and records the
 * result as undoable commands. LoadData must run before the form's control is created. It fills
 * the pin list, a per-pin wire map, a separate copy of that map as the before-edit snapshot, a
 * per-pin multi-wire-terminal flag map and the list of wires not yet connected. OnCreateControl
 * then binds the three grids to these lists and selects the first pin. AddWire, RemoveWire and the
 * dummy-pin methods move wires between the unconnected list and the selected pin's list, keeping
 * the grid lists and the per-pin map in step. OK builds one multi-command from the final map, the
 * snapshot and the changed flags, and exposes it through Cmd.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Designer.Forms.Binders;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Common;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core.Utils;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Designer.Forms
{
    /// <summary>
    /// The virtual pins are selected in the grid.
    /// When a virtual pin is selected then the pin's connecting wires will be listed in the wire grid. 
    /// When double click on a wire in virtual pin's wire grid the wire is removed. The unselected wires are listed in the left grid.
    /// Selecting a wire in the left grid and click on the right arrow (or double click thes grid cell) then the wire moved to the virtual pin's wire grid.
    /// </summary>
    public class frmEditSuperPin : FlexForm
    {
        #region Field definitions
        /// <summary>
        /// The edited occurrence
        /// </summary>
        private BaseOccurrence _editedEntity;

        #endregion

        #region Field definitions, list of grid data
        /// <summary>
        /// List of Virtual pins
        /// </summary>
        private VirtPinList _vPins;
        /// <summary>
        /// List of unconnected wires, initial load...
        /// </summary>
        private WireList _wList;
        /// <summary>
        /// List of wires connected to the selected virtual pin
        /// </summary>
        private WireList _wOnPList;
        #endregion
        #region Field definitions, grid bindings
        /// <summary>
        /// List of virutal pins binded to grid.
        /// </summary>
        private VirtualPinBinder _binderVirtPin;
        /// <summary>
        /// List of unconnected wires binded to grid
        /// </summary>
        private WireBinder _binderWire;
        /// <summary>
        /// Lit of connected wires, this grid updated after the virtual pin selection is changed
        /// </summary>
        private WireBinder _binderWireOnPin;
        #endregion

        /// <summary>
        /// Pin - Connected wires related items before the edit. Need to be snaphot after changes for undo. 
        /// </summary>
        private Dictionary<IOccPin, List<BaseOccurrence>> _listPinWireSnaphot;
        /// <summary>
        /// Pin - Connected wires related items. Initial populated from the edited connector, user will populate with this information
        /// </summary>
        private Dictionary<IOccPin, List<BaseOccurrence>> _listPinWire;
        /// <summary>
        /// Multi wirte terminal before the edit. Need to be snaphot after changes for undo.
        /// </summary>
        private readonly Dictionary<IOccPin, bool> _listPinMutliWireTerminalSnaphot;
        /// <summary>
        /// Multi wire terminal related items. 
        /// </summary>
        private readonly Dictionary<IOccPin, bool> _listPinMutliWireTerminal;
        /// <summary>
        /// The command of the change
        /// </summary>
        private CmdOccMultiCmdHandler _cmd;

        #region Define for sorting cache
        /// <summary>
        /// Column and order of the last user sort on the unconnected-wire grid, cached by
        /// grdWires_AfterSort and reapplied by SetSorting each time that grid's list is reloaded;
        /// until the first sort they hold their default values.
        /// </summary>
        private int sortedCol;
        private C1.Win.C1FlexGrid.SortFlags sortedOrder;
        #endregion 

        /// <summary>
        /// Creates a form for Forms binding.
        /// </summary>
        public frmEditSuperPin()
        {
            InitializeComponent();

            // The lists and maps start empty here so that LoadData can fill them later; the
            // binders over them are not created until OnCreateControl.
            _vPins = new VirtPinList();
            _wList = new WireList();
            _wOnPList = new WireList();
            _listPinWireSnaphot = new Dictionary<IOccPin, List<BaseOccurrence>>();
            _listPinWire = new Dictionary<IOccPin, List<BaseOccurrence>>();
            _listPinMutliWireTerminal = new Dictionary<IOccPin, bool>();
            _listPinMutliWireTerminalSnaphot = new Dictionary<IOccPin,bool>();

            grdPins.Load2007Style();
            grdWires.Load2007Style();
            grdWiresOnPin.Load2007Style();
            this.BackColor = ControlUtils.GetFormBGColor();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Binders are built here rather than in the constructor because they bind the lists
            // LoadData fills, and LoadData can only be called on an already constructed form; the
            // title checks below also need _editedEntity set by LoadData or SuperPin.
            CreateBinders();
            if (_editedEntity is OccSpecialComponentBase)
                this.Text = Singleton<LRS>.Instance["Designer", "SpecialComponentEditor", "SpecialComponentEditor"];
            // The three title checks run in order, so if more than one matches, the text from the
            // last matching check is the one shown.
            if (Utils.IsTypeof<OccConnectionPin>(_editedEntity))
                this.Text = Singleton<LRS>.Instance["Designer", "ConnectionPinEditor", "ConnectionPinEditor"];
            if (Utils.IsTypeof<OccFlatSuperPin>(_editedEntity))
                this.Text = Singleton<LRS>.Instance["Designer", "FCConnectorPinEditor", "FCConnectorPinEditor"];

            // Attached only after CreateBinders, because PinListSelChanged reads _binderVirtPin,
            // which is still null before that call.
            grdPins.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(grdPins_AfterSelChange);
            grdWires.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(grdWires_AfterSort);
            // The code treats row 0 as the header row, so a count above 1 means at least one pin;
            // PinListSelChanged is called directly so the wires-on-pin grid is filled for the
            // first pin as soon as the form opens.
            if (grdPins.Rows.Count > 1)
            {
                grdPins.Row = 1;
                PinListSelChanged();
            }
            // Restores the saved layout under the form's type name; OnClosing saves it back under
            // the same key.
            if (!DesignMode)
                UIFormSet.LoadForm(GetType().Name, this);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            UIFormSet.SaveForm(GetType().Name, this);
            base.OnClosing(e);
        }

        #region Form binder properties and events
        /// <summary>
        /// Before changes list of the pin - wire connections.
        /// </summary>
        public Dictionary<IOccPin, List<BaseOccurrence>> ListPinWireSnaphot
        {
            get { return _listPinWireSnaphot; }
            set { _listPinWireSnaphot = value; }
        }
        /// <summary>
        /// The list of the pin - wire connections in the dialog.
        /// </summary>
        public Dictionary<IOccPin, List<BaseOccurrence>> ListPinWire
        {
            get { return _listPinWire; }
            set { _listPinWire = value; }
        }
        /// <summary>
        /// The edited Super pin
        /// </summary>
        public BaseOccurrence SuperPin
        {
            get { return _editedEntity; }
            set { _editedEntity = value; }
        }
        /// <summary>
        /// The multi command handler for the changes.
        /// </summary>
        public CmdOccMultiCmdHandler Cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        /// <summary>
        /// Store the multi wire terminal state of the selected virtual pin.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chMultiWireTerminal_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is kept per pin in the local map only; the pin itself keeps its
            // MultiWireTerminal value until OK turns the difference into a property-change
            // command.
            IOccPin selPin = _binderVirtPin.GetSelectedUserData();
            if (selPin != null)
                _listPinMutliWireTerminal[selPin] = chMultiWireTerminal.Checked;
        }
        /// <summary>
        /// Connect a wire to the selected virtual pin with double clicking on the grid data cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdWires_DoubleClick(object sender, EventArgs e)
        {
            if (grdWires.DoubleClickOnData())
                AddWire();
        }
        /// <summary>
        /// Disconnect a wire to the selected virtual pin with double clicking on the grid data cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdWiresOnPin_DoubleClick(object sender, EventArgs e)
        {
            if (grdWiresOnPin.DoubleClickOnData())
                RemoveWire();
        }
        /// <summary>
        /// Generate Command and UndoCommand for the changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A fresh handler is built on each OK, replacing any Cmd set from outside. The
            // organize command receives both the edited map and the before-edit snapshot, so it
            // gets the old and the new wire assignments together.
            _cmd = new CmdOccMultiCmdHandler(_editedEntity.ParentOrganizer,false,false,false);
            _cmd.AddCommand(new CmdD3DOganizeSuperPin(_editedEntity.ParentOrganizer, _listPinWire, _listPinWireSnaphot, _editedEntity), true);
            // Only pins whose dialog flag differs from their current MultiWireTerminal get a
            // command; for example, a pin loaded as false and ticked adds one false-to-true
            // change, while a tick toggled back off adds nothing.
            foreach (KeyValuePair<IOccPin, bool> mwt in _listPinMutliWireTerminal)
            {
                if (mwt.Key.MultiWireTerminal != mwt.Value)
                {
                    // Each changed flag gets its own property-change command on the current view,
                    // added to the same handler after the organize command.
                    CmdPropertyChange chMWT = new CmdPropertyChange(_editedEntity.ParentOrganizer.CurrentView, false, false);
                    chMWT.AddChangedItem(new ChangedItem(mwt.Key, "MultiWireTerminal", mwt.Key.MultiWireTerminal, mwt.Value, false));
                    _cmd.AddCommand(chMWT, true);
                }
            }
            // Cancel does not touch _cmd, so no command is built when the dialog is dismissed that
            // way.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Refresh the connected wires grid, after the selected virtual pin changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdPins_AfterSelChange(object sender, RangeEventArgs e)
        {
            PinListSelChanged();
        }
        /// <summary>
        /// Cache grid sorting before reloading the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdWires_AfterSort(object sender, SortColEventArgs e)
        {
            sortedCol = e.Col;
            sortedOrder = e.Order;
        }

        private void btnAddWire_Click(object sender, EventArgs e)
        {
            AddWire();
        }

        private void btnRemoveWire_Click(object sender, EventArgs e)
        {
            RemoveWire();
        }

        private void btnAddDummyPin_Click(object sender, EventArgs e)
        {
            AddDummyPin();
        }

        private void btnDelDummyPin_Click(object sender, EventArgs e)
        {
            // RemoveDummyPin itself ignores pins that are not dummies, so this check only skips
            // the work when no pin is selected; PinListSelChanged also disables the button for
            // pins that are not dummies.
            if (_binderVirtPin.GetSelectedUserData() != null)
            {
                RemoveDummyPin();
                PinListSelChanged();
            }
        }
        #endregion

        #region Binding and grid operations

        #region Bind the edited object and initialize the local lists and grids
        /// <summary>
        /// Load the occurrence data. It cache the prerequisited local datas.
        /// </summary>
        /// <param name="editedEntity"></param>
        public void LoadData(BaseOccurrence editedEntity)
        {
            // Call once per form: the maps are filled with Dictionary.Add, which throws on a key
            // that is already present, so loading the same pins twice fails.
            _editedEntity = editedEntity;
            Dictionary<string, IOccPin> pinConnected = new Dictionary<string, IOccPin>();

            // At connection point, pin is used as connection point, while it is connected to connector, there is no connection point.
            // as design they are the same type
            List<BaseOccurrence> connectedPinCnt;
            // For a connection pin, pins slaved through both ConnectorConnectionPin and
            // PinMechanicalPin are collected; for any other entity only PinMechanicalPin is used.
            if (_editedEntity is OccConnectionPin)
            {
                connectedPinCnt = _editedEntity.ParentOrganizer.GetSlavedOccs(_editedEntity, RelationType.ConnectorConnectionPin);
                connectedPinCnt.AddRange(_editedEntity.ParentOrganizer.GetSlavedOccs(_editedEntity, RelationType.PinMechanicalPin));
            }
            else
                connectedPinCnt = _editedEntity.ParentOrganizer.GetSlavedOccs(_editedEntity, RelationType.PinMechanicalPin);
            // Pin - Virtual pin
            foreach (BaseOccurrence occ in connectedPinCnt)
            {
                _vPins.Add(occ as IOccPin);
                pinConnected.Add(occ.ID, occ as IOccPin);
                // At connection point, pin is used as connection point, while it is connected to connector, there is no connection point.
                // as design they are the same type
                List<BaseOccurrence> tmpl = new List<BaseOccurrence>();
                List<BaseOccurrence> snaptmpl = new List<BaseOccurrence>();
                // The wires of a pin are its master occurrences that are IOccWire, copied into a
                // new list before the loop walks them.
                List<BaseOccurrence> tmp = new List<BaseOccurrence>(occ.ParentOrganizer.GetMasterOccsIs<IOccWire, BaseOccurrence>(occ));
                foreach (BaseOccurrence dest in tmp)
                {
                    // For a connection pin, a wire is kept if the connection pin is its direct
                    // slave, or if its cable graph's top forked cable has a subpart with the
                    // connection pin as slave; other wires on the pin are left out. For any other
                    // edited entity every wire is kept. A shield wire reached through the cable
                    // graph or for a non-connection-pin entity is stored as its ParentShield, so
                    // the map then holds the shield object instead.
                    if (_editedEntity is OccConnectionPin)
                    {
                        if (dest.ParentOrganizer.ContainsSlaveOccurrence(dest, _editedEntity))
                            tmpl.Add(dest);
                        else
                        {
                            OccCablesSubpartGraph cblGraph = dest.ParentOrganizer.GetMasterOccsFirstIs<OccCablesSubpartGraph>(dest) as OccCablesSubpartGraph;
                            if (cblGraph != null && CheckConnectedTo(cblGraph.GetTopCable() as OccCableForked, _editedEntity))
                                tmpl.Add(dest as OccShieldWire != null ? ((OccShieldWire)dest).ParentShield : dest);
                        }
                    }
                    else
                        tmpl.Add(dest as OccShieldWire != null ? ((OccShieldWire)dest).ParentShield : dest);
                }
                _listPinWire.Add(occ as IOccPin, tmpl);
                // The snapshot is a separate list with the same items, so later Add and Remove
                // calls on the edited list leave the before-edit state intact for the command
                // built on OK.
                foreach (BaseOccurrence temp in tmpl)
                    snaptmpl.Add(temp);
                _listPinWireSnaphot.Add(occ as IOccPin, snaptmpl);
                // Both flag maps start from the pin's current MultiWireTerminal; btnOK_Click
                // compares the edited map against the pin's live value.
                _listPinMutliWireTerminal.Add(occ as IOccPin, (occ as IOccPin).MultiWireTerminal);
                _listPinMutliWireTerminalSnaphot.Add(occ as IOccPin, (occ as IOccPin).MultiWireTerminal);
            }
            List<IOccWire> conWires = new List<IOccWire>();
            // Unconnected wires are only looked up when the entity is a superpin or a special
            // component and its organizer is a FlexDesigner; in every other case the left grid
            // starts empty.
            if (_editedEntity is OccSuperPin || _editedEntity is OccSpecialComponentBase)
            {
                if (_editedEntity.ParentOrganizer is FlexDesigner)
                    conWires = ((FlexDesigner)_editedEntity.ParentOrganizer).GetNotConnectedWireList(_editedEntity,true, true);
            }

            _wList.AddRange(conWires);

            // Each change to a bound list in this form is followed by its OnDataChange call, as
            // here after the initial fill.
            _wList.OnDataChange();
            pinConnected.Clear();
        }
        /// <summary>
        /// Check the endpoints of the cable is equipt to the point.
        /// </summary>
        /// <param name="cable"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool CheckConnectedTo(OccCableForked cable, BaseOccurrence point)
        {
            // Returns true as soon as one key of the subpart structure has point among its slaves;
            // the value lists are not examined, and an empty structure gives false.
            foreach (KeyValuePair<IOccCablesSubpart, List<IOccCablesSubpart>> cbg in cable.GetSubpartsStructure())
            {
                if ((cbg.Key as BaseOccurrence).ParentOrganizer.ContainsSlaveOccurrence(cbg.Key as BaseOccurrence, point))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Virutal pin grid and connected wires bind selection event.
        /// </summary>
        private void PinListSelChanged()
        {
            // With no selected pin the wires-on-pin list keeps its previous contents, but the
            // button states below are still set from the null selection, which disables dummy-pin
            // deletion and enables the checkbox.
            IOccPin selPin = _binderVirtPin.GetSelectedUserData();
            if (selPin != null)
            {
                _wOnPList.Clear();
                foreach (BaseOccurrence occ in _listPinWire[selPin])
                    _wOnPList.Add(occ as IOccWire);
                // Setting Checked raises chMultiWireTerminal_CheckedChanged, which writes this
                // same value back for the same selected pin, so the map stays unchanged.
                chMultiWireTerminal.Checked = _listPinMutliWireTerminal[selPin];
                _wOnPList.OnDataChange();
            }
            // The first data row is selected so that RemoveWire has a wire to act on without an
            // extra click.
            if (_wOnPList.Count > 0)
                grdWiresOnPin.Select(1, 0);
            // The checkbox is enabled exactly when the delete button is not, so the flag cannot be
            // changed on a dummy pin; InitializeComponent creates the checkbox hidden, and only
            // its Enabled state is set here.
            btnDelDummyPin.Enabled = selPin is OccDummyPinVirtual;
            chMultiWireTerminal.Enabled = !btnDelDummyPin.Enabled;
        }
        #endregion
        #region Create the Binders for the grids
        /// <summary>
        /// Create the data bind objects for the grids. 
        /// </summary>
        private void CreateBinders()
        {
            // The pin binder receives the pin-wire map; AddWire and RemoveWire refresh _vPins
            // after changing that map so its counter column follows the new wire counts.
            _binderVirtPin = new VirtualPinBinder(_listPinWire);
            _binderVirtPin.DataSource = _vPins;
            _binderVirtPin.Grid = grdPins;

            // Both wire binders get the edited entity as SuperPin and differ only in the list and
            // the grid they bind.
            _binderWire = new WireBinder();
            _binderWire.DataSource = _wList;
            _binderWire.SuperPin = _editedEntity;
            _binderWire.Grid = grdWires;

            _binderWireOnPin = new WireBinder();
            _binderWireOnPin.DataSource = _wOnPList; 
            _binderWireOnPin.SuperPin = _editedEntity;
            _binderWireOnPin.Grid = grdWiresOnPin;
        }
        #endregion
        #region Grid row add and remove operations
        /// <summary>
        /// Select an unconnected wire, and move under the selected virtual pin.
        /// Update the form element states.
        /// </summary>
        private void AddWire()
        {
            // Does nothing unless both a wire on the left and a pin are selected. The wire leaves
            // _wList and joins both _wOnPList and the pin's map entry, keeping the three
            // consistent.
            IOccWire selWire = _binderWire.GetSelectedUserData();
            if (selWire == null)
                return;

            IOccPin selPin = _binderVirtPin.GetSelectedUserData();
            if (selPin == null)
                return;

            _wList.Remove(selWire);
            _wOnPList.Add(selWire);
            _wList.OnDataChange();
            // Reloading the left grid loses its order, so the cached sort column and order are
            // applied again.
            SetSorting(grdWires);
            _wOnPList.OnDataChange();

            // The map, not _wOnPList, is what OK hands to the command. Afterwards the pin
            // selection steps down one row: with pins in rows 1 to 3 and row 1 selected, row 2
            // becomes selected; on the last row the selection stays.
            _listPinWire[selPin].Add(selWire as BaseOccurrence);
            // refresh the counter column
            _vPins.OnDataChange();
            // Move the selection over to the next item in list
            if (grdPins.RowSel < grdPins.Rows.Count - 1)
                grdPins.Select(grdPins.RowSel + 1, 0);
        }
        /// <summary>
        /// Unselect a wire from the wires on thew selected virtual pin.
        /// Update the form element states.
        /// </summary>
        private void RemoveWire()
        {
            // Mirrors AddWire: the wire goes back to the unconnected list and leaves both the
            // right grid's list and the pin's map entry.
            IOccWire selWire = _binderWireOnPin.GetSelectedUserData();
            // 1: dont produce a null exception when empty.
            if (selWire == null)
                return;
            IOccPin selPin = _binderVirtPin.GetSelectedUserData();
            // 2: when you pin is deleted, then process the next data.
            // it is occured when properties changed and initiated by adding wire on pin.
            if (selPin == null)
                return;

            _wList.Add(selWire);
            _wOnPList.Remove(selWire);
            _wList.OnDataChange();
            SetSorting(grdWires);
            _wOnPList.OnDataChange();

            // The selection only moves on once the pin has no wires left; for example, removing
            // the second of two wires from the pin in row 2 of 4 selects row 3, while removing the
            // first keeps row 2.
            _listPinWire[selPin].Remove(selWire as BaseOccurrence);
            // refresh the counter column
            _vPins.OnDataChange();

            // Move the selection over to the next item in list
            if (_listPinWire[selPin].Count == 0)
                if (grdPins.RowSel < grdPins.Rows.Count - 1)
                    grdPins.Select(grdPins.RowSel + 1, 0);
        }
        /// <summary>
        /// Resorting the grid.
        /// </summary>
        /// <param name="grid"></param>
        private void SetSorting(FlexFlexGrid grid)
        {
            // The grid is sorted with the cached order and column from the last user sort, or with
            // the field defaults if the user has not sorted yet.
            grid.Sort(sortedOrder, sortedCol);
        }
        /// <summary>
        /// Add a virtual pin a wire on the form, and if the fromat will done, it will add to the superpin.
        /// </summary>
        private void AddDummyPin()
        {
            // The new pin is named by GetName4DummyPin, enters the pin list with an empty wire
            // list and its own flag, and becomes the selected last row, scrolled into view. It
            // gets no snapshot entry, so the before-edit snapshot handed to the command does not
            // contain it.
            OccDummyPinVirtual dummypin = new OccDummyPinVirtual(_editedEntity.ParentOrganizer);
            dummypin.PinDesignation = GetName4DummyPin(dummypin.PinDesignation);
            dummypin.PinInfo.Name = dummypin.Name;
            _vPins.Add(dummypin);
            _listPinWire.Add(dummypin, new List<BaseOccurrence>());
            _listPinMutliWireTerminal.Add(dummypin, dummypin.MultiWireTerminal);
            _vPins.OnDataChange();
            grdPins.Select(grdPins.Rows.Count - 1, 1);
            grdPins.ShowCell(grdPins.Rows.Count - 1, 0);
        }
        /// <summary>
        /// Remove a dummy pin from the lists, and disconnect the wires on it.
        /// </summary>
        private void RemoveDummyPin()
        {
            // Wires on the dummy pin are returned to the unconnected list and removed from the
            // right grid's list, then its map and flag entries are dropped so OK no longer sees
            // the pin.
            OccDummyPinVirtual dummypin = _binderVirtPin.GetSelectedUserData() as OccDummyPinVirtual;
            if (dummypin == null)
                return;
            foreach (BaseOccurrence occ in _listPinWire[dummypin])
            {
                _wList.Add((IOccWire)occ);
                _wOnPList.Remove((IOccWire)occ);
            }
            _listPinWire.Remove(dummypin);
            _listPinMutliWireTerminal.Remove(dummypin);
            _wList.OnDataChange();
            _wOnPList.OnDataChange();
            _vPins.OnDataChange();
        }
        /// <summary>
        /// Format the dummy pin name
        /// </summary>
        /// <param name="oldname"></param>
        /// <returns></returns>
        private string GetName4DummyPin(string oldname)
        {
            // When the name contains the separator, everything after its last occurrence is
            // replaced by the lowest positive number not yet used as a dummy pin's Name. Example,
            // if the separator were '.': 'X1.7' with dummies named 'X1.1' and 'X1.2' gives 'X1.3'.
            // The loop ends because only finitely many names are listed. Without the separator the
            // name comes back unchanged.
            List<string> retl = new List<string>();
            if (oldname.Contains(Settings.Common.NameSeparator))
            {
                oldname = oldname.Substring(0, oldname.LastIndexOf(Settings.Common.NameSeparator) + 1);
                foreach (KeyValuePair<IOccPin, List<BaseOccurrence>> pair in _listPinWire)
                {
                    if (pair.Key is OccDummyPinVirtual)
                        retl.Add(pair.Key.Name);
                }
                int junc = 1;
                while (true)
                {
                    if (!retl.Contains(oldname + junc.ToString()))
						return oldname + junc.ToString();
                    junc++;
                }
            }
            return oldname;
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds the components that Dispose releases; langRes1 is created with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpGrid;
        private System.Windows.Forms.Panel pnlButton;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpConnector;
        private QUADATO.Harness.Primitives.StdControls.GroupBoxStd grpUnconnectedWires;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdPins;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdWires;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid grdWiresOnPin;
        private DevComponents.DotNetBar.ButtonX btnRemoveWire;
        private DevComponents.DotNetBar.ButtonX btnAddWire;
        private DevComponents.DotNetBar.Controls.CheckBoxX chMultiWireTerminal;
        private QUADATO.Harness.Core.FlexHelpProvider helpProvider1;
        private DevComponents.DotNetBar.ButtonX btnDelDummyPin;
        private DevComponents.DotNetBar.ButtonX btnAddDummyPin;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        /// <summary>
        /// Releases the contained components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column table: the unconnected-wire group on the left, the arrow panel in
        /// a fixed middle column of 36 + 6 = 42 pixels, and on the right the pin group with the pin
        /// grid, wires-on-pin grid, dummy-pin buttons and hidden checkbox; OK and Cancel sit below.
        /// All three grids select whole rows and allow neither deselection nor dragging.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditSuperPin));
            this.grpConnector = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.btnDelDummyPin = new DevComponents.DotNetBar.ButtonX();
            this.btnAddDummyPin = new DevComponents.DotNetBar.ButtonX();
            this.chMultiWireTerminal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grdWiresOnPin = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.grdPins = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.grpUnconnectedWires = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.grdWires = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.btnAddWire = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveWire = new DevComponents.DotNetBar.ButtonX();
            this.tlpGrid = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.grpConnector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWiresOnPin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPins)).BeginInit();
            this.grpUnconnectedWires.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWires)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.tlpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpConnector
            // 
            this.grpConnector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpConnector.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpConnector.Controls.Add(this.btnDelDummyPin);
            this.grpConnector.Controls.Add(this.btnAddDummyPin);
            this.grpConnector.Controls.Add(this.chMultiWireTerminal);
            this.grpConnector.Controls.Add(this.grdWiresOnPin);
            this.grpConnector.Controls.Add(this.grdPins);
            this.grpConnector.DrawTitleBox = false;
            this.grpConnector.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.grpConnector, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpConnector.Name = "grpConnector";
            this.grpConnector.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpConnector.Size = new System.Drawing.Size(314, 375);
            this.grpConnector.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpConnector.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpConnector.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnector.Style.BorderBottomWidth = 1;
            this.grpConnector.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpConnector.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnector.Style.BorderLeftWidth = 1;
            this.grpConnector.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnector.Style.BorderRightWidth = 1;
            this.grpConnector.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpConnector.Style.BorderTopWidth = 1;
            this.grpConnector.Style.Class = "";
            this.grpConnector.Style.CornerDiameter = 4;
            this.grpConnector.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConnector.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveBackground2;
            this.grpConnector.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpConnector.StyleMouseDown.Class = "";
            this.grpConnector.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConnector.StyleMouseOver.Class = "";
            this.grpConnector.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpConnector.TabIndex = 0;
            this.grpConnector.Text = "!Connector";
            // 
            // btnDelDummyPin
            // 
            this.btnDelDummyPin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelDummyPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelDummyPin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDelDummyPin.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Delete;
            this.btnDelDummyPin.Location = new System.Drawing.Point(275, 202);
            this.langRes1.SetLRSable(this.btnDelDummyPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnDelDummyPin.Name = "btnDelDummyPin";
            this.btnDelDummyPin.Size = new System.Drawing.Size(28, 28);
            this.btnDelDummyPin.TabIndex = 3;
            this.btnDelDummyPin.Tooltip = "rdp";
            this.btnDelDummyPin.Click += new System.EventHandler(this.btnDelDummyPin_Click);
            // 
            // btnAddDummyPin
            // 
            this.btnAddDummyPin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddDummyPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDummyPin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddDummyPin.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_DummyPin;
            this.btnAddDummyPin.Location = new System.Drawing.Point(241, 202);
            this.langRes1.SetLRSable(this.btnAddDummyPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddDummyPin.Name = "btnAddDummyPin";
            this.btnAddDummyPin.Size = new System.Drawing.Size(28, 28);
            this.btnAddDummyPin.TabIndex = 2;
            this.btnAddDummyPin.Tooltip = "adp";
            this.btnAddDummyPin.Click += new System.EventHandler(this.btnAddDummyPin_Click);
            // 
            // chMultiWireTerminal
            // 
            this.chMultiWireTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chMultiWireTerminal.AutoSize = true;
            this.chMultiWireTerminal.BackgroundStyle.Class = "";
            this.chMultiWireTerminal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chMultiWireTerminal.Location = new System.Drawing.Point(8, 214);
            this.langRes1.SetLRSable(this.chMultiWireTerminal, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.chMultiWireTerminal.Name = "chMultiWireTerminal";
            this.chMultiWireTerminal.Size = new System.Drawing.Size(100, 16);
            this.chMultiWireTerminal.TabIndex = 4;
            this.chMultiWireTerminal.Text = "!MultiWireTerminal";
            this.chMultiWireTerminal.Visible = false;
            this.chMultiWireTerminal.CheckedChanged += new System.EventHandler(this.chMultiWireTerminal_CheckedChanged);
            // 
            // grdWiresOnPin
            // 
            this.grdWiresOnPin.AllowDeselect = false;
            this.grdWiresOnPin.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdWiresOnPin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdWiresOnPin.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdWiresOnPin.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdWiresOnPin.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdWiresOnPin.ExtendLastCol = true;
            this.grdWiresOnPin.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdWiresOnPin.Location = new System.Drawing.Point(6, 236);
            this.langRes1.SetLRSable(this.grdWiresOnPin, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grdWiresOnPin.Name = "grdWiresOnPin";
            this.grdWiresOnPin.Rows.DefaultSize = 18;
            this.grdWiresOnPin.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdWiresOnPin.Size = new System.Drawing.Size(297, 112);
            this.grdWiresOnPin.StyleInfo = resources.GetString("grdWiresOnPin.StyleInfo");
            this.grdWiresOnPin.TabIndex = 5;
            this.grdWiresOnPin.DoubleClick += new System.EventHandler(this.grdWiresOnPin_DoubleClick);
            // 
            // grdPins
            // 
            this.grdPins.AllowDeselect = false;
            this.grdPins.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdPins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPins.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdPins.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdPins.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdPins.ExtendLastCol = true;
            this.grdPins.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdPins.Location = new System.Drawing.Point(6, 3);
            this.langRes1.SetLRSable(this.grdPins, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grdPins.Name = "grdPins";
            this.grdPins.Rows.DefaultSize = 18;
            this.grdPins.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdPins.Size = new System.Drawing.Size(302, 193);
            this.grdPins.StyleInfo = resources.GetString("grdPins.StyleInfo");
            this.grdPins.TabIndex = 1;
            // 
            // grpUnconnectedWires
            // 
            this.grpUnconnectedWires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpUnconnectedWires.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpUnconnectedWires.Controls.Add(this.grdWires);
            this.grpUnconnectedWires.DrawTitleBox = false;
            this.grpUnconnectedWires.Location = new System.Drawing.Point(12, 9);
            this.langRes1.SetLRSable(this.grpUnconnectedWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grpUnconnectedWires.Name = "grpUnconnectedWires";
            this.grpUnconnectedWires.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpUnconnectedWires.Size = new System.Drawing.Size(306, 376);
            this.grpUnconnectedWires.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpUnconnectedWires.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpUnconnectedWires.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnconnectedWires.Style.BorderBottomWidth = 1;
            this.grpUnconnectedWires.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpUnconnectedWires.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnconnectedWires.Style.BorderLeftWidth = 1;
            this.grpUnconnectedWires.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnconnectedWires.Style.BorderRightWidth = 1;
            this.grpUnconnectedWires.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpUnconnectedWires.Style.BorderTopWidth = 1;
            this.grpUnconnectedWires.Style.Class = "";
            this.grpUnconnectedWires.Style.CornerDiameter = 4;
            this.grpUnconnectedWires.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUnconnectedWires.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveBackground2;
            this.grpUnconnectedWires.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpUnconnectedWires.StyleMouseDown.Class = "";
            this.grpUnconnectedWires.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUnconnectedWires.StyleMouseOver.Class = "";
            this.grpUnconnectedWires.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpUnconnectedWires.TabIndex = 1;
            this.grpUnconnectedWires.Text = "!Unconnected Wires";
            // 
            // grdWires
            // 
            this.grdWires.AllowDeselect = false;
            this.grdWires.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdWires.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdWires.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grdWires.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.grdWires.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdWires.ExtendLastCol = true;
            this.grdWires.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdWires.Location = new System.Drawing.Point(6, 3);
            this.langRes1.SetLRSable(this.grdWires, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.grdWires.Name = "grdWires";
            this.grdWires.Rows.DefaultSize = 18;
            this.grdWires.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdWires.Size = new System.Drawing.Size(292, 348);
            this.grdWires.StyleInfo = resources.GetString("grdWires.StyleInfo");
            this.grdWires.TabIndex = 6;
            this.grdWires.DoubleClick += new System.EventHandler(this.grdWires_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Location = new System.Drawing.Point(449, 394);
            this.langRes1.SetLRSable(this.btnOK, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(553, 394);
            this.langRes1.SetLRSable(this.btnCancel, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // helpProvider1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            // 
            // btnAddWire
            // 
            this.btnAddWire.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddWire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddWire.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddWire.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Right;
            this.btnAddWire.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.btnAddWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnAddWire.Name = "btnAddWire";
            this.btnAddWire.AccessibleName = "btnAddWire";
            this.btnAddWire.Size = new System.Drawing.Size(36, 26);
            this.btnAddWire.TabIndex = 5;
            this.btnAddWire.Tooltip = "add";
            this.btnAddWire.Click += new System.EventHandler(this.btnAddWire_Click);
            // 
            // btnRemoveWire
            // 
            this.btnRemoveWire.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveWire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveWire.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveWire.Image = global::QUADATO.Harness.Designer.Properties.Resources._16_Left;
            this.btnRemoveWire.Location = new System.Drawing.Point(0, 40);
            this.langRes1.SetLRSable(this.btnRemoveWire, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.btnRemoveWire.Name = "btnRemoveWire";
            this.btnRemoveWire.AccessibleName = "btnRemoveWire";
            this.btnRemoveWire.Size = new System.Drawing.Size(36, 26);
            this.btnRemoveWire.TabIndex = 4;
            this.btnRemoveWire.Tooltip = "remove";
            this.btnRemoveWire.Click += new System.EventHandler(this.btnRemoveWire_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "frmEditSuperPin";
            this.langRes1.Namespace = "Designer";
            this.langRes1.Parent = this;
            // 
            // pnlButton
            // 
            this.pnlButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlButton.Controls.Add(this.btnAddWire);
            this.pnlButton.Controls.Add(this.btnRemoveWire);
            this.pnlButton.Name = "pnlButton";
            this.langRes1.SetLRSable(this.pnlButton, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.pnlButton.Size = new System.Drawing.Size(50, 90);
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Padding = new System.Windows.Forms.Padding(0);
            this.pnlButton.TabIndex = 15;
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tlpGrid
            // 
            this.tlpGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGrid.Location = new System.Drawing.Point(12, 12);
            this.tlpGrid.ColumnCount = 3;
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, this.btnAddWire.Size.Width + 6));
            this.tlpGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpGrid.RowCount = 1;
            this.tlpGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGrid.Controls.Add(this.grpUnconnectedWires, 0, 0);
            this.tlpGrid.Controls.Add(this.pnlButton, 1, 0);
            this.tlpGrid.Controls.Add(this.grpConnector, 2, 0);
            this.langRes1.SetLRSable(this.tlpGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.Default);
            this.tlpGrid.Name = "tlpGrid";
            this.tlpGrid.Size = new System.Drawing.Size(648, 376);
            this.tlpGrid.TabIndex = 14;
            // 
            // frmEditSuperPin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(679, 434);
            this.Controls.Add(this.tlpGrid);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.helpProvider1.SetHelpKeyword(this, "WSP_Connecting_Disconnecting_Wires_Pins.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "WSP_Connecting_Disconnecting_Wires_Pins.htm");
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Translate);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(616, 383);
            this.Name = "frmEditSuperPin";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EditSuperPin";
            this.grpConnector.ResumeLayout(false);
            this.grpConnector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWiresOnPin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPins)).EndInit();
            this.grpUnconnectedWires.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWires)).EndInit();
            this.pnlButton.ResumeLayout();
            this.tlpGrid.ResumeLayout();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
