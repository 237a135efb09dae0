/*
 * Holds the editable state of a drawing table (title, note, cell texts and an ApiTableSettings
 * object) and converts it to and from the graphics library's TableConfiguration. A configuration
 * is built from a TableConfiguration, edited through its properties, and turned back with
 * ToHpdConfiguration. Cell strings become TextProperty objects on the way in and strings on the
 * way out. Setters raise PropertyChanged with their own property name, and edits inside the owned
 * settings object are forwarded up as a TableSettings change.
 */
#region References

using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace QUADATO.Harness.API.DataStructures.DrawingTables
{
    public class ApiTableConfiguration
    {
        /// <summary>
        /// Gives placeholder title and note texts and default settings; TableContent stays null, so
        /// its first assignment accepts any size.
        /// </summary>
        internal ApiTableConfiguration()
        {
            TitleText = new TextProperty("Title");
            NoteText = new TextProperty("Note");

            TableSettings = new ApiTableSettings();
        }

        /// <summary>
        /// Shares the source's TextProperty objects, cell arrays and size array; only TableSettings
        /// is copied, because its setter stores a new ApiTableSettings.
        /// </summary>
        internal ApiTableConfiguration(ApiTableConfiguration tConfig)
        {
            TitleText = tConfig.TitleText;
            NoteText = tConfig.NoteText;
            TableSettings = tConfig.TableSettings;
            TableContent = tConfig.TableContent;
            TContentData = tConfig.TContentData;
            LockCaption = tConfig.LockCaption;
            LockContent = tConfig.LockContent;
            LockNote = tConfig.LockNote;
            FitTbWidth = tConfig.FitTbWidth;
            RealTbSize = tConfig.RealTbSize;
        }

        internal ApiTableConfiguration(TableConfiguration hpdConfig)
        {
            TableSettings = new ApiTableSettings(hpdConfig.TSettings);
            // Title and note go to the fields, not the virtual properties, because
            // ApiConnectorTableConfiguration and ApiPathTableConfiguration override those setters
            // to throw and call this constructor.
            _titleText = new TextProperty(hpdConfig.Caption);
            _noteText = new TextProperty(hpdConfig.Note);
            TableContent = TransformTableOfStringsToTextProperties(hpdConfig.TContent);
            TContentData = hpdConfig.TContentData;
            LockCaption = hpdConfig.LockCaption;
            LockContent = hpdConfig.LockContent;
            LockNote = hpdConfig.LockNote;
            FitTbWidth = hpdConfig.FitTbWidth;
            RealTbSize = new[] {hpdConfig.RealTbSize.X, hpdConfig.RealTbSize.Y, hpdConfig.RealTbSize.Z};
        }

        /// <summary>
        /// TitleText, NoteText and every cell must hold a string or null as Value, since each is
        /// cast to string.
        /// </summary>
        internal TableConfiguration ToHpdConfiguration()
        {
            return new TableConfiguration
            {
                TSettings = TableSettings.ToHpdTableSettings(),
                Caption = (string) TitleText.Value,
                Note = (string) NoteText.Value,
                TContent = TransformTableTextPropertiesOfToStrings(TableContent),
                TContentData = TContentData,
                LockCaption = LockCaption,
                LockContent = LockContent,
                LockNote = LockNote,
                FitTbWidth = FitTbWidth,
                RealTbSize = (Vector3) RealTbSize
            };
        }


        private ApiTableSettings _tableSettings;

        public ApiTableSettings TableSettings
        {
            get => _tableSettings;

            set
            {
                // ApiTableSettings has no Equals override, so this skips only when the very same
                // instance is assigned again, such as the stored copy read from the getter.
                if (_tableSettings?.Equals(value) == true)
                    return;

                _tableSettings = new ApiTableSettings(value);

                // Edits on the stored copy arrive with that copy as sender; the reassignment
                // returns early on that same instance, and the event is then raised as a
                // TableSettings change.
                _tableSettings.PropertyChanged += (sender, arg) =>
                {
                    TableSettings = sender as ApiTableSettings;
                    OnPropertyChanged();
                };

                OnPropertyChanged();
            }
        }

        private TextProperty _titleText;

        public virtual TextProperty TitleText
        {
            get => _titleText;

            set
            {
                if (value == _titleText)
                    return;

                _titleText = value;

                OnPropertyChanged();
            }
        }

        private TextProperty _noteText;

        public virtual TextProperty NoteText
        {
            get => _noteText;

            set
            {
                if (value == _noteText)
                    return;

                _noteText = value;

                OnPropertyChanged();
            }
        }

        private TextProperty[,] _tableContent;

        public TextProperty[,] TableContent
        {
            get => _tableContent;

            internal set
            {
                // Null is ignored, and once content exists only an array with the same row and
                // column counts replaces it; a 3x4 table silently ignores a 3x5 array.
                if (value == null) return;

                if (_tableContent != null && (_tableContent.GetLength(0) != value.GetLength(0) ||
                                              _tableContent.GetLength(1) != value.GetLength(1)))
                    return;

                _tableContent = value;

                OnPropertyChanged();
            }
        }

        internal object[,] TContentData
        {
            get;
            set;
        }

        internal float CaptionDist { get; set; }

        internal float NoteDist { get; set; }

        internal float[] ColWidths { get; set; }

        internal bool FitTbWidth { get; set; }

        internal float[] RealTbSize { get; set; }

        internal bool LockCaption { get; set; }

        internal bool LockContent { get; set; }

        internal bool LockNote { get; set; }

        #region Events

        internal event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke the Changed event; called whenever a property changes.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Auxiliary static methods

        /// <summary>
        /// Keeps the dimensions; a 0x0 table gives a 0x0 array, and a null table throws when its
        /// length is read.
        /// </summary>
        internal static TextProperty[,] TransformTableOfStringsToTextProperties(string[,] table)
        {
            TextProperty[,] newArray = new TextProperty[table.GetLength(0), table.GetLength(1)];

            for (int i = 0; i < table.GetLength(0); i++)
            {
                for (int j = 0; j < table.GetLength(1); j++)
                {
                    newArray[i, j] = new TextProperty(table[i, j]);
                }
            }

            return newArray;
        }

        /// <summary>
        /// A cell whose Value is not a string throws InvalidCastException, and a null cell throws
        /// when its Value is read.
        /// </summary>
        internal static string[,] TransformTableTextPropertiesOfToStrings(TextProperty[,] table)
        {
            string[,] newArray = new string[table.GetLength(0), table.GetLength(1)];

            for (int i = 0; i < table.GetLength(0); i++)
            {
                for (int j = 0; j < table.GetLength(1); j++)
                {
                    newArray[i, j] = (string) table[i, j].Value;
                }
            }

            return newArray;
        }

        #endregion
    }
}
