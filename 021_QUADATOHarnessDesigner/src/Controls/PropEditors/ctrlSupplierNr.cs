using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Designer.Controls.PlatformImportPanel;
using QUADATO.Harness.PlatformCore.Extensions;

namespace QUADATO.Harness.Designer.Controls.PropEditors
  {
    /// <summary>
    /// Control to set supplier numbers in design view
    /// </summary>
    public class ctrlSupplierNr : QUADATO.Harness.Primitives.StdControls.ComboBoxStd,
      IPropertyBarControlCMD
      {
      #region Protected fields
      /// <summary>
      /// Occurrence in consideration
      /// </summary>
      protected string _occID;
      /// <summary>
      /// Partname indexer
      /// For each combo index there is a PartnameValue
      /// </summary>
      private Dictionary<int, PartnameValue> _comboIndexer;
      /// <summary>
      /// Control locked flag
      /// </summary>
      private bool _locked=false;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components;
      #endregion

      #region Constructor/Destructor
      public ctrlSupplierNr()
        {
        InitializeComponent();
        }
      #endregion

      #region Private Methods
      /// <summary>
      /// Sets combo value
      /// </summary>
      private void SetComboValue()
        {
        // Locking stops the programmatic selection from raising ValueChanged, which would
        // otherwise produce a command the user never asked for.
        _locked=true;
        // SupplierID is used directly as a combo index, which assumes supplier ids match the order
        // in which LoadCombo added the items.
        int partNameId = BaseOccurrence.FindInstance(_occID).SupplierID;
   
        // Select current value
        if( _comboIndexer.Count > partNameId )
          this.SelectedIndex=partNameId;

        _locked=false;
        }


      /// <summary>
      /// Loads and sets combos values
      /// </summary>
      private void LoadCombo()
        {
        // Items and the indexer are rebuilt together; Items.Add returns each new item's index,
        // which becomes the dictionary key.
        Items.Clear();

        //
        // Setup Ids indexer for the combos
        //
        _comboIndexer = new Dictionary<int, PartnameValue>();

        // Fill combo box with part names
        foreach( var partNamesOfCurrentType in BaseOccurrence.FindInstance(_occID).GetPartProvider( PartnameType.Supplier ) )
          _comboIndexer.Add( Items.Add( partNamesOfCurrentType.GetNameIdDisplayString() ), partNamesOfCurrentType );

        // Preselecting the first entry is silent; SetComboValue then moves the selection to the
        // stored value.
        _locked=true;
        if( Items.Count > 0 )
          SelectedIndex=0;
        _locked=false;
        }
      #endregion

      #region Events
      /// <summary>
      /// Selected index changed event
      /// </summary>
      /// <param name="sender">Combo box</param>
      /// <param name="e">Arguments</param>
      private void cmbSuplier_SelectedIndexChanged(object sender, EventArgs e)
        {
        // Only user-driven selection changes reach the property grid; changes made while loading
        // or restoring the value are suppressed by the lock.
        if( !_locked )
          ValueChanged(this, new EventArgs());
        }
      #endregion 

      #region IPropertyBarControlCMD Members
      /// <summary>
      /// Prepares command
      /// </summary>
      /// <param name="changedobj">Changed object</param>
      /// <param name="ctrl">Graphics control</param>
      public IUndoable PrepareCommand(IEnumerable<object> changedobj, QUADATO.Harness.Graphics.GraphicsControls.IGraphicsControl ctrl)
        {
        // The command is tied to the occurrence's current view so undo and redo apply there.
        CmdPropertyChange cmd = new CmdPropertyChange(BaseOccurrence.FindInstance(_occID)
                          .ParentOrganizer.CurrentView, false, false );


        // The old value is read before the command runs, so undo can restore the supplier that was
        // stored.
        int oldValue = BaseOccurrence.FindInstance(_occID).SupplierID;

        // The new value is the combo index, read as a SupplierID on the same index-equals-id
        // assumption as SetComboValue.
        int newValue = SelectedIndex;

        ChangedItem item = new ChangedItem( 
            BaseOccurrence.FindInstance(_occID), 
            "SupplierID",
            oldValue,
            newValue,
            false);

        cmd.AddChangedItem(item );

        return cmd;
        }
      #endregion

      #region IPropertyBarControlBase Members
      /// <summary>
      /// Value changed event, report to the property grid
      /// </summary>
      public event EventHandler ValueChanged;

      /// <summary>
      /// Sets value for the back end
      /// </summary>
      /// <param name="vals">value to set</param>
      /// <param name="senders">Senders</param>
      public void SetValue(object[] vals, object[] senders)
        {
        // Multi selection not supported
        if( vals.Length !=1 )
          {
          // The editor works on one occurrence only, so it is disabled when there are zero or
          // several values.
          Enabled=false;
          return;
          }

        // A value that is not a BaseOccurrence makes the cast return null and the ID access throw
        // here.
        _occID = ( vals[0] as BaseOccurrence ).ID;

        // With no occurrence id the lookups below cannot run, so the control is disabled instead.
        if( _occID == null  )
          {
          Enabled=false;
          return;
          }


        Enabled=true;
        // The combo has to be filled before SetComboValue, which needs the items to exist in order
        // to select one.
        this.LoadCombo(); // Setup all the available combo stuff
        this.SetComboValue(); // Select current value

        }

      /// <summary>
      /// Gets a value indicating whether this instance is readonly.
      /// </summary>
      /// <value>
      /// 	<c>true</c> if this instance is readonly; otherwise, <c>false</c>.
      /// </value>
      public bool ReadOnly
        {
        // The editor is always writable; the setter discards anything assigned.
        get { return false; }
        set { }
        }

      #endregion


      #region IOccurrencePropEditor Members

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
        {
        if (disposing && (components != null))
          {
          components.Dispose();
          }

        base.Dispose( disposing );
        }
      #endregion

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
        {
        this.SuspendLayout();
        // 
        // ctrlSupplierNr
        // 
        this.Size = new Size(123, 21);
        this.SelectedIndexChanged += new System.EventHandler(this.cmbSuplier_SelectedIndexChanged);
        this.ResumeLayout(false);

        }
      #endregion
      }
  }
