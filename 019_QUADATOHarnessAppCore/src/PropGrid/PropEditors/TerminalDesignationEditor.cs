/*
 * Edits a StringDict of level designations by showing one StringEditor row per entry, ordered by
 * key. SetValue copies the incoming dictionary, grows a pool of rows as needed, fills and stacks
 * them, and sizes this control to the rows in use. Each row's key sits in its Tag; a committed
 * edit writes the new text under that key and raises ValueChanged, and PrepareValueForSetToObj
 * hands back the edited dictionary. _initialized blocks write-backs while SetValue is running.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors {
    public class TerminalDesignationEditor : UserControl, IPropertyBarControl {
        /// <summary>
        /// Working dictionary built by SetValue; edits change it in place.
        /// </summary>
        private StringDict _levelDesignations;
        private bool _initialized;
        /// <summary>
        /// Row pool that only grows; rows past the current entry count are hidden rather than
        /// removed.
        /// </summary>
        private readonly List<System.Windows.Forms.Control> _createdControls;
        private System.ComponentModel.IContainer components;

        #region IPropertyBarControl -------------------------
        public event EventHandler ValueChanged;
        public TerminalDesignationEditor()
        {
            InitializeComponent();
            Enabled = true;
            ReadOnly = false;
            _initialized = false;
            _createdControls = new List<System.Windows.Forms.Control>();
        }

        /// <summary>
        /// Returns the working dictionary itself, whatever valueinObj holds.
        /// </summary>
        public object PrepareValueForSetToObj(object valueinObj) {
            return _levelDesignations;
        }

        public void SetValue(object[] vals, object[] senders) {
            _initialized = false;
            // With several selected objects the editor collapses to zero height and keeps its
            // previous rows and dictionary; _initialized stays false, so edits made in those rows
            // are ignored.
            if (senders.Length > 1) {
                Height = 0;
                return;
            }

            _levelDesignations = new StringDict();
            // Only the first StringDict in vals is used; its entries are copied into a new
            // dictionary, so edits do not touch the source. When vals holds none, FirstOrDefault
            // yields null and EmptyIfNull is applied to it.
            vals.OfType<StringDict>().FirstOrDefault().EmptyIfNull().ForEach(keyValue => _levelDesignations[keyValue.Key] = keyValue.Value);

            while (_createdControls.Count < _levelDesignations.Count) {
                var edit = new StringEditor();
                edit.StringChanged += AssignNewTerminalDesignation;
                _createdControls.Add(edit);
                Controls.Add(edit);
            }

            FillList();
            SetControlHeight();
            _initialized = true;
        }

        private void SetControlHeight() {
            // Only the rows filled in FillList count, so hidden pooled rows add no space.
            var newheight = _createdControls.Take(_levelDesignations.Count).Sum(ctrl => ctrl.Height);
            if(Height!=newheight)
                Height = newheight;
        }

        private void FillList() {
            int i = 0;
            // Keys sort as strings, so with keys "2" and "10" and rows 27 high, row 0 shows "10"
            // at Top 0 and row 1 shows "2" at Top 27.
            foreach (var keyValue in _levelDesignations.OrderBy(k => k.Key)) {
                StringEditor stringEditor = (StringEditor) _createdControls[i];
                string text = string.Join(" ", Singleton<LRS>.Instance["PropGrid", "pgnLevel", "pgnLevel"],keyValue.Key);
                stringEditor.String = keyValue.Value;
                stringEditor.Label = text;
                stringEditor.Tag = keyValue.Key;
                // Each row is placed at its index times its height, so rows stack without gaps.
                stringEditor.Top = i * stringEditor.Height;
                stringEditor.Visible = true;
                stringEditor.Width = Width;
                stringEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                i++;
            }
            for (int j = i; j < _createdControls.Count; j++) {
                _createdControls[j].Visible = false;
            }
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        /// <summary>
        /// The sender's Tag holds the key set in FillList, so the new text goes back under that
        /// same key.
        /// </summary>
        private void AssignNewTerminalDesignation(object sender, StringEditorTextChangedEventArgs args) {
            if (!_initialized)
                return;

            var valueToChange = (sender as StringEditor)?.Tag.ToString();
            if (valueToChange != null) {
                var newValue = args.String;
                _levelDesignations[valueToChange] = newValue;
            }
            OnValueChanged();
        }


        private void OnValueChanged() {
            if (!_initialized)
                return;

            ValueChanged?.Invoke(this, null);
        }
        #endregion IPropertyBarControl -------------------------

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
