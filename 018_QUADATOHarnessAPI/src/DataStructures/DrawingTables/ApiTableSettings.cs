/*
 * Holds the styling and layout options of a drawing table and converts them to and from the
 * graphics library's TableSettings. It owns two ApiLineStyle objects, four text-style objects, six
 * BooleanProperty flags and four plain sort and line-drawing values. Style setters store a private
 * copy and subscribe to it, so an edit such as changing the border line width raises this object's
 * PropertyChanged named after the style property; ApiTableConfiguration in turn forwards that as
 * its own TableSettings change. The sort and line-drawing values are plain properties that raise
 * no event.
 */
#region References

using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.API.Common.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    public class ApiTableSettings
    {
        #region Instance constructors

        /// <summary>
        /// Only the six styles are set here; the BooleanProperty flags stay null, and
        /// ToHpdTableSettings reads their Value, so they must be assigned before conversion.
        /// </summary>
        internal ApiTableSettings(ApiLineStyle borderLineStyle, ApiLineStyle innerLineStyle,
            ApiTextStyleLocation headerTextStyle, ApiTextStyleLocation innerTextStyle,
            ApiTextStyleAlignment titleTextStyle, ApiTextStyleAlignment noteTextStyle)
        {
            BorderLineStyle = borderLineStyle;
            InnerLineStyle = innerLineStyle;
            HeaderTextStyle = headerTextStyle;
            InnerTextStyle = innerTextStyle;
            TitleTextStyle = titleTextStyle;
            NoteTextStyle = noteTextStyle;
        }

        /// <summary>
        /// Each default ApiLineStyle is a 1 mm black line with an unset pattern.
        /// </summary>
        internal ApiTableSettings() : this(new ApiLineStyle(), new ApiLineStyle(),
            new ApiTextStyleLocation(), new ApiTextStyleLocation(), new ApiTextStyleAlignment(),
            new ApiTextStyleAlignment())
        {
        }

        /// <summary>
        /// Goes through the setters, so each style is copied again and gets a new subscription,
        /// while the BooleanProperty objects are shared with the source. No listener is attached
        /// yet, so the raised events reach nobody.
        /// </summary>
        internal ApiTableSettings(ApiTableSettings tSettings)
        {
            BorderLineStyle = tSettings.BorderLineStyle;
            InnerLineStyle = tSettings.InnerLineStyle;
            HeaderTextStyle = tSettings.HeaderTextStyle;
            InnerTextStyle = tSettings.InnerTextStyle;
            TitleTextStyle = tSettings.TitleTextStyle;
            NoteTextStyle = tSettings.NoteTextStyle;
            AutoFit = tSettings.AutoFit;
            AutoSize = tSettings.AutoSize;
            HeaderOnBottom = tSettings.HeaderOnBottom;
            UseTitle = tSettings.UseTitle;
            UseNote = tSettings.UseNote;
            UseHeader = tSettings.UseHeader;
            SortColumn = tSettings.SortColumn;
            SortOrder = tSettings.SortOrder;
            DrawBorderLines = tSettings.DrawBorderLines;
            DrawInnerLines = tSettings.DrawInnerLines;
        }

        internal ApiTableSettings(TableSettings hpdSettings)
        {
            // ApiLineStyle converts the library width from meters to millimeters; for example, a
            // border width of 0.0005 m becomes 0.5 mm.
            BorderLineStyle = new ApiLineStyle(hpdSettings.BorderLines);
            InnerLineStyle = new ApiLineStyle(hpdSettings.InnerLines);
            HeaderTextStyle = new ApiTextStyleLocation(hpdSettings.HeaderText);
            InnerTextStyle = new ApiTextStyleLocation(hpdSettings.InnerText);
            TitleTextStyle = new ApiTextStyleAlignment(hpdSettings.CaptionText);
            NoteTextStyle = new ApiTextStyleAlignment(hpdSettings.NoteText);
            AutoFit = hpdSettings.AutoFit;
            AutoSize = hpdSettings.AutoSizeText;
            HeaderOnBottom = hpdSettings.HeaderOnBtm;
            UseTitle = hpdSettings.UseCaption;
            UseNote = hpdSettings.UseNote;
            UseHeader = hpdSettings.UseHeader;
            SortColumn = hpdSettings.SortColumn;
            // The sort order is cast between the two enums by numeric value, so both must give
            // matching values to matching members.
            SortOrder = (QUADATO.Harness.API.Common.Enums.ApiSortOrder)hpdSettings.SortOrder;
            DrawBorderLines = hpdSettings.DrawBorderLines;
            DrawInnerLines = hpdSettings.DrawInnerLines;
        }

        #endregion

        #region Auxiliary instance methods

        /// <summary>
        /// Each flag's Value is cast to bool, and each style converts itself, with line widths
        /// going back from millimeters to meters (0.5 mm becomes 0.0005).
        /// </summary>
        internal TableSettings ToHpdTableSettings()
        {
            return new TableSettings
            {
                UseHeader = (bool) UseHeader.Value,
                UseNote = (bool) UseNote.Value,
                UseCaption = (bool) UseTitle.Value,
                AutoFit = (bool) AutoFit.Value,
                AutoSizeText = (bool) AutoSize.Value,
                HeaderOnBtm = (bool) HeaderOnBottom.Value,
                BorderLines = BorderLineStyle.ToHpdStyle(),
                InnerLines = InnerLineStyle.ToHpdStyle(),
                HeaderText = HeaderTextStyle.ToHpdStyle(),
                InnerText = InnerTextStyle.ToHpdStyle(),
                CaptionText = TitleTextStyle.ToHpdStyle(),
                NoteText = NoteTextStyle.ToHpdStyle(),
                SortColumn = SortColumn,
                SortOrder = (QUADATO.Harness.Graphics.Renderables.Lib2D.SortedOrder)SortOrder,
                DrawBorderLines = DrawBorderLines,
                DrawInnerLines = DrawInnerLines
            };
        }

        #endregion

        #region Auxiliary instance fields

        /// <summary>
        /// The style fields hold copies made by their setters, not the caller's instances.
        /// </summary>
        private BooleanProperty _useHeader;
        private BooleanProperty _useTitle;
        private BooleanProperty _headerOnBottom;
        private BooleanProperty _useNote;
        private BooleanProperty _autoSize;
        private BooleanProperty _autoFit;
        private ApiLineStyle _borderLineStyle;
        private ApiLineStyle _innerLineStyle;
        private ApiTextStyleLocation _headerTextStyle;
        private ApiTextStyleLocation _innerTextStyle;
        private ApiTextStyleAlignment _titleTextStyle;
        private ApiTextStyleAlignment _noteTextStyle;

        #endregion

        /// <summary>
        /// Defines if the header of the table is used.
        /// </summary>
        public BooleanProperty UseHeader
        {
            get => _useHeader;

            set
            {
                // The same value, as compared by ==, is ignored and raises no event; the other
                // five flag setters below follow the same rule.
                if (value == _useHeader)
                    return;

                _useHeader = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines if the title is used.
        /// </summary>
        public BooleanProperty UseTitle
        {
            get => _useTitle;

            set
            {
                if (value == _useTitle)
                    return;

                _useTitle = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines if the header is located on the bottom.
        /// </summary>
        public BooleanProperty HeaderOnBottom
        {
            get => _headerOnBottom;

            set
            {
                if (value == _headerOnBottom)
                    return;

                _headerOnBottom = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines if the note is used.
        /// </summary>
        public BooleanProperty UseNote
        {
            get => _useNote;

            set
            {
                if (value == _useNote)
                    return;

                _useNote = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines if the size of the table is adjusted after an update.
        /// </summary>
        public BooleanProperty AutoSize
        {
            get => _autoSize;

            set
            {
                if (value == _autoSize)
                    return;

                _autoSize = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines if the table is fitted on an update.
        /// </summary>
        public BooleanProperty AutoFit
        {
            get => _autoFit;
            set
            {
                if (value == _autoFit)
                    return;

                _autoFit = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Line style for the border line.
        /// </summary>
        public ApiLineStyle BorderLineStyle
        {
            get => _borderLineStyle;

            set
            {
                // A null current style lets the first assignment through; a style equal by
                // ApiLineStyle.Equals, which compares width, pattern and color, is skipped without
                // an event.
                if (_borderLineStyle?.Equals(value) == true)
                    return;

                // The stored copy is detached from the caller's object, so editing the caller's
                // style afterwards changes nothing here; a null value throws inside the copy
                // constructor.
                _borderLineStyle = new ApiLineStyle(value);

                // Forwards edits made on the stored copy, for example
                // settings.BorderLineStyle.LineWidth = x: the sender is that copy, and the event
                // is then raised named BorderLineStyle.
                _borderLineStyle.PropertyChanged += (sender, arg) =>
                {
                    BorderLineStyle = sender as ApiLineStyle;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Line style for the inner line.
        /// </summary>
        public ApiLineStyle InnerLineStyle
        {
            get => _innerLineStyle;

            set
            {
                // Same copy-and-subscribe pattern as BorderLineStyle.
                if (_innerLineStyle?.Equals(value) == true)
                    return;

                _innerLineStyle = new ApiLineStyle(value);

                _innerLineStyle.PropertyChanged += (sender, arg) =>
                {
                    InnerLineStyle = sender as ApiLineStyle;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text style for the text in the header.
        /// </summary>
        public ApiTextStyleLocation HeaderTextStyle
        {
            get => _headerTextStyle;

            set
            {
                // Skipping relies on the Equals of ApiTextStyleLocation, so that type decides what
                // counts as unchanged.
                if (_headerTextStyle?.Equals(value) == true)
                    return;

                // Copied and subscribed like the line styles, so edits on the stored copy surface
                // as a HeaderTextStyle change.
                _headerTextStyle = new ApiTextStyleLocation(value);

                _headerTextStyle.PropertyChanged += (sender, arg) =>
                {
                    HeaderTextStyle = sender as ApiTextStyleLocation;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text style for the text inside a table.
        /// </summary>
        public ApiTextStyleLocation InnerTextStyle
        {
            get => _innerTextStyle;

            set
            {
                // Same pattern as HeaderTextStyle.
                if (_innerTextStyle?.Equals(value) == true)
                    return;

                _innerTextStyle = new ApiTextStyleLocation(value);

                _innerTextStyle.PropertyChanged += (sender, arg) =>
                {
                    InnerTextStyle = sender as ApiTextStyleLocation;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text style for the text in title.
        /// </summary>
        public ApiTextStyleAlignment TitleTextStyle
        {
            get => _titleTextStyle;

            set
            {
                // Equality here is decided by ApiTextStyleAlignment; otherwise the same pattern as
                // the styles above.
                if (_titleTextStyle?.Equals(value) == true)
                    return;

                _titleTextStyle = new ApiTextStyleAlignment(value);

                _titleTextStyle.PropertyChanged += (sender, arg) =>
                {
                    TitleTextStyle = sender as ApiTextStyleAlignment;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text style for the text in note.
        /// </summary>
        public ApiTextStyleAlignment NoteTextStyle
        {
            get => _noteTextStyle;

            set
            {
                // Same pattern as TitleTextStyle.
                if (_noteTextStyle?.Equals(value) == true)
                    return;

                _noteTextStyle = new ApiTextStyleAlignment(value);

                _noteTextStyle.PropertyChanged += (sender, arg) =>
                {
                    NoteTextStyle = sender as ApiTextStyleAlignment;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These four values are plain auto-properties: setting them raises no PropertyChanged.
        /// </summary>
        internal int SortColumn { get; set; }

        internal ApiSortOrder SortOrder { get; set; }

        internal bool DrawBorderLines { get; set; }

        internal bool DrawInnerLines { get; set; }

        #region Events

        /// <summary>
        /// ApiTableConfiguration subscribes to this event when it stores its copy of the settings.
        /// </summary>
        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // CallerMemberName supplies the name, also from the forwarding lambdas, which report
            // the property whose setter created them.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
