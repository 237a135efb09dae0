/*
 * Shows six three-state check boxes that switch the visibility of enclosure parts (enclosure,
 * mounting panel, mounting rails, wire ducts, wires, busbar) for one or several
 * EnclosureVisibilitySettings values. SetValue fills the boxes from those values and marks a part
 * Indeterminate when the items disagree, keeping _killEvents true so that its own assignments are
 * not reported back. A user click stores the box name in _clickedButtonName, raises ValueChanged,
 * then clears the name. While the name is set, PrepareValueForSetToObj writes only that part into
 * the value and SetValue refreshes only that box; otherwise both handle all six. The wire box and
 * its icon are hidden in the layout but are still read and written like the others.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class EnclosureEditor : UserControl, IPropertyBarControl
    {       

        private IContainer components;
        #region designer
        private CheckBoxStd chkShowEnclosure;
        private CheckBoxStd chkShowMountingPanel;
        private CheckBoxStd chkShowWireDuct;
        private CheckBoxStd chkShowMountingRail;
        private CheckBoxStd chkShowBusBar;
        /// <summary>
        /// Hidden by the layout (Visible is false, placed on the busbar row), yet SetValue and
        /// PrepareValueForSetToObj still read and write it like the other five boxes.
        /// </summary>
        private CheckBoxStd chkShowWire;
        /// <summary>
        /// Icons shown beside each box; no code outside the layout touches them.
        /// </summary>
        private PictureBox pictureEnclosure;
        private PictureBox pictureBoxMountingPanel;
        private PictureBox pictureBoxWireDuct;
        private PictureBox pictureBoxMounitngRail;
        private PictureBox pictureBoxBusBar;
        private PictureBox pictureBoxWire;
        #endregion
        /// <summary>
        /// True for the whole of SetValue, so the CheckedChanged handlers return at once while
        /// boxes are filled from code; without it each assignment would raise ValueChanged again.
        /// </summary>
        private bool _killEvents;
        /// <summary>
        /// Counts SetValue calls left before several items are compared again. Zero means compare;
        /// a multi-item call sets it to the item count and every SetValue call then lowers it by
        /// one. Example: three items set it to 3, and it drops to 2 at the end of that call, so the
        /// next two calls skip the comparison and the one after compares again. A click resets it
        /// to 0.
        /// </summary>
        private int _enclosuresCount;
        /// <summary>
        /// Name of the box the user just changed, set only inside OnVisibilitySettingsChange; null
        /// or empty means no single box is targeted.
        /// </summary>
        private string _clickedButtonName;

        public EnclosureEditor()
        {
            // InitializeComponent has to run first, because SetControls writes captions into the
            // boxes it creates.
            InitializeComponent();
            SetControls();
        }
        
        #region CheckedChanged
        /// <summary>
        /// Same pattern as the five handlers below. The event is ignored while SetValue fills the
        /// boxes. A box that arrives Indeterminate is moved to Unchecked, because the mixed state
        /// is only for showing disagreement. The sender's Name is passed on so that only this part
        /// is edited.
        /// </summary>
        private void chkShowEnclosure_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowEnclosure.CheckState == CheckState.Indeterminate)
                chkShowEnclosure.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);            
        }
        
        private void chkShowMountingPanel_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowMountingPanel.CheckState == CheckState.Indeterminate)
                chkShowMountingPanel.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);
        }

        private void chkShowMountingRail_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowMountingRail.CheckState == CheckState.Indeterminate)
                chkShowMountingRail.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);
        }      

        private void chkShowWireDuct_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowWireDuct.CheckState == CheckState.Indeterminate)
                chkShowWireDuct.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);
        }

        /// <summary>
        /// Wired to chkShowWire, which the layout keeps hidden, so a user cannot click it until it
        /// is shown.
        /// </summary>
        private void chkShowWires_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowWire.CheckState == CheckState.Indeterminate)
                chkShowWire.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);
        }

        private void chkShowBusBar_CheckedChanged(object sender, EventArgs e)
        {
            if (_killEvents)
                return;

            if (chkShowBusBar.CheckState == CheckState.Indeterminate)
                chkShowBusBar.CheckState = CheckState.Unchecked;

            OnVisibilitySettingsChange(((CheckBoxStd)sender).Name);
        }
        #endregion

        /// <summary>
        /// Captions are read once from the shared LRS instance under the PropGrid section, each
        /// with its own pgn key.
        /// </summary>
        private void SetControls()
        {
            chkShowEnclosure.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleEnclosure",
                "VisibleEnclosure"];
            chkShowMountingPanel.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleMountingPanel",
                "VisibleMountingPanel"];
            chkShowMountingRail.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleMountingRails",
                "VisibleMountingRails"];
            chkShowWire.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleWires",
                "VisibleWires"];
            chkShowWireDuct.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleWireDucts",
                "VisibleWireDucts"];
            chkShowBusBar.Text = Singleton<LRS>.Instance["PropGrid", "pgnVisibleBusbar",
                "VisibleBusbar"];
        }

        /// <summary>
        /// событие изменения состаяния
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Вызывается при показе PropertyBar
        /// </summary>
        /// <param name="vals">значения параметра</param>
        /// <param name="senders">объекты у которых изменен параметр (для вычисления свойств)</param>
        public void SetValue(object[] vals, object[] senders)
        {
            // Visible here means no difference found yet. The loop below flips a local to
            // NotVisible as a mixed flag, and GetCheckState reads it that way. Example: two items
            // with VisibleEnclosure Visible and NotVisible leave visibleEnclosure NotVisible, so
            // the enclosure box shows Indeterminate.
            BaseOccurrence.VisibilityType visibleEnclosure = BaseOccurrence.VisibilityType.Visible;
            BaseOccurrence.VisibilityType visibleMountingPanel = BaseOccurrence.VisibilityType.Visible;
            BaseOccurrence.VisibilityType visibleMountingRails = BaseOccurrence.VisibilityType.Visible;
            BaseOccurrence.VisibilityType visibleWireDucts = BaseOccurrence.VisibilityType.Visible;
            BaseOccurrence.VisibilityType visibleWires = BaseOccurrence.VisibilityType.Visible;
            BaseOccurrence.VisibilityType visibleBusBar = BaseOccurrence.VisibilityType.Visible;
            _killEvents = true;

            // An empty array changes no box but still lowers a positive counter below.
            if (vals.Length != 0)
            {
                // Every element is cast to EnclosureVisibilitySettings, so any other type throws
                // InvalidCastException; the first item stands for the whole selection in every
                // branch.
                EnclosureVisibilitySettings firstItem = (EnclosureVisibilitySettings)vals[0];

                // A single item never enters the comparison and leaves the counter as it was.
                if (vals.Length > 1 && _enclosuresCount == 0)
                {
                    _enclosuresCount = vals.Length;
                    for (int i = 1; i < vals.Length; i++)
                    {
                        var nextItem = (EnclosureVisibilitySettings)vals[i];
                        // Invisible marks "differs from the first item" here, not "hidden".
                        // GetCheckState turns Invisible into Indeterminate, which is the mixed
                        // state.
                        if (nextItem.VisibleEnclosure != firstItem.VisibleEnclosure)
                            visibleEnclosure = BaseOccurrence.VisibilityType.NotVisible;

                        if (nextItem.VisibleMountingPanel != firstItem.VisibleMountingPanel)
                            visibleMountingPanel = BaseOccurrence.VisibilityType.NotVisible;

                        if (nextItem.VisibleMountingRails != firstItem.VisibleMountingRails)
                            visibleMountingRails = BaseOccurrence.VisibilityType.NotVisible;

                        if (nextItem.VisibleWireDucts != firstItem.VisibleWireDucts)
                            visibleWireDucts = BaseOccurrence.VisibilityType.NotVisible;

                        if (nextItem.VisibleWires != firstItem.VisibleWires)
                            visibleWires = BaseOccurrence.VisibilityType.NotVisible;

                        if (nextItem.VisibleBusbar != firstItem.VisibleBusbar)
                            visibleBusBar = BaseOccurrence.VisibilityType.NotVisible;
                    }
                }

                // During a click only the clicked box is set, straight from the first item, so the
                // other boxes keep any mixed state they already show.
                if (_clickedButtonName == chkShowEnclosure.Name)
                {
                    chkShowEnclosure.CheckState = ConvertToCheckState(firstItem.VisibleEnclosure);
                }
                else if (_clickedButtonName == chkShowMountingPanel.Name)
                {
                    chkShowMountingPanel.CheckState = ConvertToCheckState(firstItem.VisibleMountingPanel);
                }
                else if (_clickedButtonName == chkShowMountingRail.Name)
                {
                    chkShowMountingRail.CheckState = ConvertToCheckState(firstItem.VisibleMountingRails);
                }
                else if (_clickedButtonName == chkShowWireDuct.Name)
                {
                    chkShowWireDuct.CheckState = ConvertToCheckState(firstItem.VisibleWireDucts);
                }
                else if (_clickedButtonName == chkShowWire.Name)
                {
                    chkShowWire.CheckState = ConvertToCheckState(firstItem.VisibleWires);
                }
                else if (_clickedButtonName == chkShowBusBar.Name)
                {
                    chkShowBusBar.CheckState = ConvertToCheckState(firstItem.VisibleBusbar);
                }
                else
                {
                    // No click pending, so all six boxes are rebuilt. Example with both items
                    // NotVisible: the local stays Visible, the first value is NotVisible, and
                    // GetCheckState returns Unchecked.
                    chkShowEnclosure.CheckState = GetCheckState(visibleEnclosure, firstItem.VisibleEnclosure);
                    chkShowMountingPanel.CheckState = GetCheckState(visibleMountingPanel, firstItem.VisibleMountingPanel);
                    chkShowMountingRail.CheckState = GetCheckState(visibleMountingRails, firstItem.VisibleMountingRails);
                    chkShowWireDuct.CheckState = GetCheckState(visibleWireDucts, firstItem.VisibleWireDucts);
                    chkShowWire.CheckState = GetCheckState(visibleWires, firstItem.VisibleWires);
                    chkShowBusBar.CheckState = GetCheckState(visibleBusBar, firstItem.VisibleBusbar);
                }
            }

            // Lowered by one per call but never below zero.
            _enclosuresCount = _enclosuresCount > 0 ? _enclosuresCount - 1 : _enclosuresCount;
            _killEvents = false;
        }

        /// <summary>
        /// Вызывается перед установкой таблице перчня значения параметра через команду
        /// </summary>
        /// <param name="val">Значение параметра</param>
        /// <returns>Значение параметра</returns>
        public object PrepareValueForSetToObj(object val)
        {
            // The cast throws InvalidCastException for any other type; setVal is changed in place
            // and then returned.
            EnclosureVisibilitySettings setVal = (EnclosureVisibilitySettings)val;
            // With a click pending only the clicked part is written, so the other five fields of
            // val are left as they came in rather than taking the boxes' states.
            if (_clickedButtonName == chkShowEnclosure.Name)
            {
                setVal.VisibleEnclosure = ConvertToVisibility(chkShowEnclosure.CheckState);
            }
            else if (_clickedButtonName == chkShowMountingPanel.Name)
            {
                setVal.VisibleMountingPanel = ConvertToVisibility(chkShowMountingPanel.CheckState);
            }
            else if (_clickedButtonName == chkShowMountingRail.Name)
            {
                setVal.VisibleMountingRails = ConvertToVisibility(chkShowMountingRail.CheckState);
            }
            else if (_clickedButtonName == chkShowWireDuct.Name)
            {
                setVal.VisibleWireDucts = ConvertToVisibility(chkShowWireDuct.CheckState);
            }
            else if (_clickedButtonName == chkShowWire.Name)
            {
                setVal.VisibleWires = ConvertToVisibility(chkShowWire.CheckState);
            }
            else if (_clickedButtonName == chkShowBusBar.Name)
            {
                setVal.VisibleBusbar= ConvertToVisibility(chkShowBusBar.CheckState);
            }
            else
            {
                // Outside a click all six parts are copied from the boxes, and an Indeterminate
                // box becomes NotSpecified.
                setVal.VisibleEnclosure = ConvertToVisibility(chkShowEnclosure.CheckState);
                setVal.VisibleMountingPanel = ConvertToVisibility(chkShowMountingPanel.CheckState);
                setVal.VisibleMountingRails = ConvertToVisibility(chkShowMountingRail.CheckState);
                setVal.VisibleWireDucts = ConvertToVisibility(chkShowWireDuct.CheckState);
                setVal.VisibleWires = ConvertToVisibility(chkShowWire.CheckState);
                setVal.VisibleBusbar = ConvertToVisibility(chkShowBusBar.CheckState);
            }
            return setVal;
        }

        /// <summary>
        /// Доступна ли для изменения
        /// </summary>
        public bool ReadOnly
        {
            // Read-only and Enabled are always opposite, so disabling the control by any route
            // also reports it as read-only.
            get { return !Enabled; }
            // Disables the control when true and enables it again when false.
            set { Enabled = !value; }
        }
        #region Handling
        private void OnVisibilitySettingsChange(string buttonName)
        {
            // Zeroing the counter makes the next multi-item SetValue compare the items again.
            _enclosuresCount = 0;
            // The name is held only while ValueChanged runs, so PrepareValueForSetToObj and
            // SetValue, when called from its subscribers, act on this one part.
            _clickedButtonName = buttonName;
            ValueChanged(this, new EventArgs());
            // Cleared afterwards so that later calls handle all six boxes.
            _clickedButtonName = "";
        }
        #endregion

        #region Convert
        /// <summary>
        /// Visible gives Checked, NotVisible gives Unchecked, and any other value, such as
        /// NotSpecified, gives Indeterminate; ConvertToVisibility reverses these three pairs.
        /// </summary>
        private static CheckState ConvertToCheckState(BaseOccurrence.VisibilityType visibility)
        {
            switch (visibility)
            {
                case BaseOccurrence.VisibilityType.Visible:
                    return CheckState.Checked;
                case BaseOccurrence.VisibilityType.NotVisible:
                    return CheckState.Unchecked;
                default:
                    return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Indeterminate, or any state not matched above, maps to NotSpecified.
        /// </summary>
        private static BaseOccurrence.VisibilityType ConvertToVisibility(CheckState checkState)
        {
            switch (checkState)
            {
                case CheckState.Checked:
                    return BaseOccurrence.VisibilityType.Visible;
                case CheckState.Unchecked:
                    return BaseOccurrence.VisibilityType.NotVisible;
                default:
                    return BaseOccurrence.VisibilityType.NotSpecified;
            }
        }

        #endregion

        /// <summary>
        /// visibility1 is the mixed flag built in SetValue and visibility2 is the first item's
        /// value; a set mixed flag wins over the value.
        /// </summary>
        private static CheckState GetCheckState(BaseOccurrence.VisibilityType visibility1, BaseOccurrence.VisibilityType visibility2)
        {
            if (visibility1 == BaseOccurrence.VisibilityType.NotVisible)
                return CheckState.Indeterminate;

            if (visibility2 == BaseOccurrence.VisibilityType.Visible)
                return CheckState.Checked;

            // This relies on the enum order, with every value at or below Invisible treated as
            // off. Reordering VisibilityType would change which values show Unchecked.
            if (visibility2 <= BaseOccurrence.VisibilityType.NotVisible)
                return CheckState.Unchecked;

            // Reached for a value that is neither Visible nor ordered at or below NotVisible.
            return CheckState.Indeterminate;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from a
            // finalizer; base.Dispose then takes care of the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkShowEnclosure = new CheckBoxStd();
            this.chkShowMountingPanel = new CheckBoxStd();
            this.chkShowWireDuct = new CheckBoxStd();
            this.chkShowMountingRail = new CheckBoxStd();
            this.chkShowBusBar = new CheckBoxStd();
            this.chkShowWire = new CheckBoxStd();
            this.pictureBoxBusBar = new PictureBox();
            this.pictureBoxWire = new PictureBox();
            this.pictureBoxWireDuct = new PictureBox();
            this.pictureBoxMounitngRail = new PictureBox();
            this.pictureBoxMountingPanel = new PictureBox();
            this.pictureEnclosure = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWireDuct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMounitngRail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMountingPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEnclosure)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShowEnclosure
            // 
            this.chkShowEnclosure.AutoSize = true;
            this.chkShowEnclosure.Location = new System.Drawing.Point(24, 3);
            this.chkShowEnclosure.Name = "chkShowEnclosure";
            this.chkShowEnclosure.Size = new System.Drawing.Size(80, 17);
            this.chkShowEnclosure.TabIndex = 0;
            this.chkShowEnclosure.CheckedChanged += new System.EventHandler(this.chkShowEnclosure_CheckedChanged);
            this.chkShowEnclosure.ThreeState = true;
            // 
            // chkShowMountingPanel
            // 
            this.chkShowMountingPanel.AutoSize = true;
            this.chkShowMountingPanel.Location = new System.Drawing.Point(24, 23);
            this.chkShowMountingPanel.Name = "chkShowMountingPanel";
            this.chkShowMountingPanel.Size = new System.Drawing.Size(80, 17);
            this.chkShowMountingPanel.TabIndex = 3;
            this.chkShowMountingPanel.CheckedChanged += new System.EventHandler(this.chkShowMountingPanel_CheckedChanged);
            this.chkShowMountingPanel.ThreeState = true;
            // 
            // chkShowWireDuct
            // 
            this.chkShowWireDuct.AutoSize = true;
            this.chkShowWireDuct.Location = new System.Drawing.Point(24, 61);
            this.chkShowWireDuct.Name = "chkShowWireDuct";
            this.chkShowWireDuct.Size = new System.Drawing.Size(80, 17);
            this.chkShowWireDuct.TabIndex = 7;
            this.chkShowWireDuct.CheckedChanged += new System.EventHandler(this.chkShowWireDuct_CheckedChanged);
            this.chkShowWireDuct.ThreeState = true;
            // 
            // chkShowMountingRail
            // 
            this.chkShowMountingRail.AutoSize = true;
            this.chkShowMountingRail.Location = new System.Drawing.Point(24, 41);
            this.chkShowMountingRail.Name = "chkShowMountingRail";
            this.chkShowMountingRail.Size = new System.Drawing.Size(80, 17);
            this.chkShowMountingRail.TabIndex = 5;
            this.chkShowMountingRail.CheckedChanged += new System.EventHandler(this.chkShowMountingRail_CheckedChanged);
            this.chkShowMountingRail.ThreeState = true;
            // 
            // chkShowBusBar
            // 
            this.chkShowBusBar.AutoSize = true;
            this.chkShowBusBar.Location = new System.Drawing.Point(24, 79);
            this.chkShowBusBar.Name = "chkShowBusBar";
            this.chkShowBusBar.Size = new System.Drawing.Size(80, 17);
            this.chkShowBusBar.TabIndex = 11;
            this.chkShowBusBar.CheckedChanged += new System.EventHandler(this.chkShowBusBar_CheckedChanged);
            this.chkShowBusBar.ThreeState = true;
            // 
            // chkShowWire
            // 
            this.chkShowWire.AutoSize = true;
            this.chkShowWire.Location = new System.Drawing.Point(24, 79);
            this.chkShowWire.Name = "chkShowWire";
            this.chkShowWire.Size = new System.Drawing.Size(80, 17);
            this.chkShowWire.TabIndex = 9;
            this.chkShowWire.CheckedChanged += new System.EventHandler(this.chkShowWires_CheckedChanged);
            this.chkShowWire.Visible = false;
            this.chkShowWire.ThreeState = true;
            // 
            // pictureBoxBusBar
            // 
            this.pictureBoxBusBar.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_BusBar1;
            this.pictureBoxBusBar.Location = new System.Drawing.Point(2, 78);
            this.pictureBoxBusBar.Name = "busBarPictureBox";
            this.pictureBoxBusBar.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxBusBar.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxBusBar.TabIndex = 12;
            this.pictureBoxBusBar.TabStop = false;
            // 
            // pictureBoxWire
            // 
            this.pictureBoxWire.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_WireProPanel21;
            this.pictureBoxWire.Location = new System.Drawing.Point(2, 78);
            this.pictureBoxWire.Name = "wirePictureBox";
            this.pictureBoxWire.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWire.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxWire.TabIndex = 10;
            this.pictureBoxWire.Visible = false;
            this.pictureBoxWire.TabStop = false;
            // 
            // pictureBoxWireDuct
            // 
            this.pictureBoxWireDuct.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_WireDuct1;
            this.pictureBoxWireDuct.Location = new System.Drawing.Point(2, 60);
            this.pictureBoxWireDuct.Name = "wireDuctPictureBox";
            this.pictureBoxWireDuct.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWireDuct.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxWireDuct.TabIndex = 8;
            this.pictureBoxWireDuct.TabStop = false;
            // 
            // pictureBoxMounitngRail
            // 
            this.pictureBoxMounitngRail.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_MountingRail1;
            this.pictureBoxMounitngRail.Location = new System.Drawing.Point(2, 40);
            this.pictureBoxMounitngRail.Name = "mountingRailPictureBox";
            this.pictureBoxMounitngRail.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxMounitngRail.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxMounitngRail.TabIndex = 6;
            this.pictureBoxMounitngRail.TabStop = false;
            // 
            // pictureBoxMountingPanel
            // 
            this.pictureBoxMountingPanel.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_MountingPanel1;
            this.pictureBoxMountingPanel.Location = new System.Drawing.Point(2, 22);
            this.pictureBoxMountingPanel.Name = "mountingPanelPictureBox";
            this.pictureBoxMountingPanel.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxMountingPanel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxMountingPanel.TabIndex = 4;
            this.pictureBoxMountingPanel.TabStop = false;
            // 
            // pictureEnclosure
            // 
            this.pictureEnclosure.Image = global::QUADATO.Harness.AppCore.Properties.Resources._16_Body;
            this.pictureEnclosure.Location = new System.Drawing.Point(2, 2);
            this.pictureEnclosure.Name = "enclosurePictureBox";
            this.pictureEnclosure.Size = new System.Drawing.Size(16, 16);
            this.pictureEnclosure.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureEnclosure.TabIndex = 2;
            this.pictureEnclosure.TabStop = false;
            // 
            // EnclosureEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxBusBar);
            this.Controls.Add(this.chkShowBusBar);
            this.Controls.Add(this.pictureBoxWire);
            this.Controls.Add(this.chkShowWire);
            this.Controls.Add(this.pictureBoxWireDuct);
            this.Controls.Add(this.chkShowWireDuct);
            this.Controls.Add(this.pictureBoxMounitngRail);
            this.Controls.Add(this.chkShowMountingRail);
            this.Controls.Add(this.pictureBoxMountingPanel);
            this.Controls.Add(this.chkShowMountingPanel);
            this.Controls.Add(this.pictureEnclosure);
            this.Controls.Add(this.chkShowEnclosure);
            this.Name = "EnclosureEditor";
            this.Size = new System.Drawing.Size(110, 98);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWireDuct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMounitngRail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMountingPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEnclosure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
