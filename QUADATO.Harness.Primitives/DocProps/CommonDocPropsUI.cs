// The common properties of a document shown in its general-information panel: name, author and dates.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.Primitives
{
    /// <summary>
    /// Name, "created by", created and last-modified dates of a document. Only "created by" is edited here:
    /// an edit raises <see cref="BeforeContentChange"/> (cancel puts the old text back) and then
    /// <see cref="ContentChanged"/>; setting the values from code raises neither.
    /// </summary>
    public class CommonDocPropsUI : UserControl
    {
        public delegate void ContentChangedEventHandler(object sender, EventArgs e);

        public delegate void BeforeContentChangeEventHandler(object sender, CancelEventArgs e);

        /// <summary>
        /// The name and date boxes are read-only. Only txtCreatedBy takes user input, so only it is
        /// watched for edits.
        /// </summary>
        private readonly TextBox txtName = new TextBox { ReadOnly = true };
        private readonly TextBox txtCreatedBy = new TextBox();
        private readonly TextBox txtCreated = new TextBox { ReadOnly = true };
        private readonly TextBox txtLastModified = new TextBox { ReadOnly = true };
        /// <summary>
        /// True while DocCreatedBy writes the box. This lets TxtCreatedBy_TextChanged tell a load
        /// from code apart from a user edit.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// The last accepted "created by" text. A cancelled edit is reverted to this value.
        /// </summary>
        private string _createdBy = string.Empty;
        /// <summary>
        /// The dates are kept as DateTime values because the boxes only hold formatted text. The
        /// getters return the exact values that were set.
        /// </summary>
        private DateTime _created;
        private DateTime _lastModified;

        public CommonDocPropsUI()
        {
            // Labels sit in an auto-sized first column and the boxes fill the remaining width.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, 0, "lblName", "Name:", txtName);
            AddRow(table, 1, "lblCreatedBy", "Created by:", txtCreatedBy);
            AddRow(table, 2, "lblCreated", "Created:", txtCreated);
            AddRow(table, 3, "lblLastModified", "Last modified:", txtLastModified);
            Controls.Add(table);
            Size = new Size(255, 144);
            // Every change to the box text goes through this handler, whether it comes from typing
            // or from code; code changes are filtered by _loading.
            txtCreatedBy.TextChanged += TxtCreatedBy_TextChanged;
        }

        public event ContentChangedEventHandler ContentChanged;

        public event BeforeContentChangeEventHandler BeforeContentChange;

        [DefaultValue("")]
        public string DocName
        {
            get { return txtName.Text; }
            // Null is shown as an empty box.
            set { txtName.Text = value ?? string.Empty; }
        }

        [DefaultValue("")]
        public string DocCreatedBy
        {
            get { return txtCreatedBy.Text; }
            set
            {
                // The flag is cleared in finally so that an exception while setting Text cannot
                // leave later user edits ignored.
                _loading = true;
                try
                {
                    txtCreatedBy.Text = value ?? string.Empty;
                    // The value is read back from the box so that _createdBy always matches what
                    // the box shows.
                    _createdBy = txtCreatedBy.Text;
                }
                finally
                {
                    _loading = false;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DocCreatedDate
        {
            get { return _created; }
            set { _created = value; txtCreated.Text = FormatDate(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DocLastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; txtLastModified.Text = FormatDate(value); }
        }

        private void TxtCreatedBy_TextChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            // Each text change the user makes asks BeforeContentChange first. With no subscriber,
            // Cancel stays false and the edit is accepted.
            var args = new CancelEventArgs();
            BeforeContentChange?.Invoke(this, args);
            if (args.Cancel)
            {
                // The old text is restored through the setter, so the restore itself raises
                // neither event.
                DocCreatedBy = _createdBy;
                return;
            }
            // Only accepted edits move the revert point forward, before ContentChanged is raised.
            _createdBy = txtCreatedBy.Text;
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>An unset date (DateTime.MinValue) shows empty.</summary>
        private static string FormatDate(DateTime date)
        {
            // Otherwise the date uses the current culture's short date and short time ("g").
            return date == DateTime.MinValue ? string.Empty : date.ToString("g", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Puts a label with the given control name in column 0 and the box, filling its cell, in
        /// column 1 of that row.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, int row, string name, string text, Control box)
        {
            table.Controls.Add(new Label { Name = name, Text = text, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            box.Dock = DockStyle.Fill;
            table.Controls.Add(box, 1, row);
        }
    }
}
