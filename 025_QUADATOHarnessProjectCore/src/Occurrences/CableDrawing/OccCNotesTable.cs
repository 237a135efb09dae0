/*
 * A notes table for nailboard and cable drawings, holding Note entries keyed by Note.Key and shown
 * through an R2DCCuNotesTable renderable. Setting Notes, ShowNumbers, FontUI or BorderVisibility
 * stores the value, pushes it to the renderable when one exists, and then refits or recolours.
 * GetTableContent turns the visible notes into the grid the renderable displays.
 * ApplyDisplayConfiguration copies font, numbering and border settings from a style through those
 * setters, then refreshes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SupportClasses;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.IO;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbNotesTable")]
    [ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdNotesTable")]
    [SerializedClass("occcnotestable")]
    [UvpClass("OccCNotesTable", "OCC_TYPE.bNOTES_TABLE", "OCC_TYPE.bNOTES_TABLE", "Studio", UVPEnvironment.Nailboard | UVPEnvironment.CableDrawing)]
    public class OccCNotesTable : OccNTable, ITranslateableTableOccurrence, IDrawingTableOccurrence
    {
        #region Fields
        [SerializedAttribute("shownumbers")]
        protected bool _showNumbers;
        /// <summary>
        /// Not serialized. It is set only through the TableColumns setter.
        /// </summary>
        CuNotesTableCols _tableColumns;
        [SerializedAttribute("notes")]
        protected Dictionary<string, Note> _notes;
        [SerializedAttribute("border_vis")]
        protected bool _borderVisibility;
        [SerializedAttribute("font")]
        protected FlexFont _font;
        #endregion Field

        #region Constructors
        public OccCNotesTable() : base()
        {
            Initialize();
        }

        public OccCNotesTable(Flex2DDrawing organizer) : base(organizer)
        {
            Initialize();
        }
        #endregion Constructors

        #region Methods
        void Initialize()
        {
            _type = OCC_TYPE.bNOTES_TABLE;
            _notes = new Dictionary<string, Note>();
            _borderVisibility = false;
            _showNumbers = false;
            _font = FlexFont.Default;
        }

        public override bool ShowProperty(string propertyName)
        {
            // A fixed whitelist: any other name is hidden, and base.ShowProperty is not consulted.
            HashSet<string> props = new HashSet<string>(new[]
                {
                    "Notes",
                    "ShowNumbers",
                    "Name",
                    "BorderVisibility",
                    "FontUI",
                    "Fit",
                    "Properties"
                });
            if (props.Contains(propertyName))
                return true;

            return false;
        }

        private TableColumnSettings CreateColumnSettings()
        {
            // One column per note key, carrying the note's Show flag and no sorting.
            TableColumnSettings cSettings = new TableColumnSettings();
            foreach (string note in _notes.Keys)
            {
                cSettings.Add(new StringBoolStringTriple(note, _notes[note].Show, StringBoolStringTriple.SORT_NONE));
            }
            return cSettings;
        }

        /// <summary>
        /// The reverse mapping: column text becomes the key, the note text is empty and the column
        /// value becomes Show. Dictionary.Add throws on a repeated column text.
        /// </summary>
        private Dictionary<string, Note> CreateNotes(TableColumnSettings columnSettings)
        {
            Dictionary<string, Note> notes = new Dictionary<string, Note>();
            foreach (var column in columnSettings)
            {
                notes.Add(column.Text, new Note(column.Text, string.Empty, column.Value));
            }
            return notes;
        }

        void RefreshTable()
        {
            // Without a renderable of this type nothing happens, so the stored values take effect
            // only once a renderable exists.
            R2DCCuNotesTable table = this.GetRenderable() as R2DCCuNotesTable;
            if (table == null)
                return;

            string[,] cntnt = GetTableContent();
            table.SetTableContent(cntnt);
            table.RefreshContent();
            table.Update();
        }


        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);
            // Each setter already refreshes the table, and the final RefreshTable runs once more
            // after all three values are set.
            this.FontUI = style.NotesTable.FontUI;
            this.ShowNumbers = style.NotesTable.ShowNumbers;
            this.BorderVisibility = style.NotesTable.BorderVisibility;
            this.RefreshTable();
        }

        #endregion Methods

        #region Properties

        public override string[,] GetTableContent()
        {
             List<Note> notes = this.Notes;
            // One row, or two when numbering, plus one column per visible note and an empty
            // leading column. For example, notes shown/hidden/shown with numbers give a 2x3 grid:
            // [0,1]="1", [1,1]=first text, [0,2]="2", [1,2]=third text.
            string[,] cntnt = new string[ShowNumbers ? 2 : 1, notes.Count(note => note.Show) + 1];
            int j = 1;
            // Column 0 stays null in every row.
            cntnt[0, 0] = null;
            if (ShowNumbers)
                cntnt[1, 0] = null;
            for (int i = 0; i < notes.Count; i++)
            {
                if (notes[i].Show)
                {
                    if (ShowNumbers)
                    {
                        // Numbers count only visible notes, so hidden notes leave no gaps.
                        cntnt[0, j] = j.ToString();
                        cntnt[1, j] = notes[i].Text;
                    }
                    else
                        cntnt[0, j] = notes[i].Text;
                    // The grid column advances only for shown notes.
                    j++;
                }
            }
            return cntnt;
        }
        public override TableColumns TableColumns
        {
            get
            {
                return _tableColumns;
            }
            set
            {
                CuNotesTableCols cols = value as CuNotesTableCols;
                // Values of another TableColumns type are ignored, and the previous columns
                // remain.
                if (cols == null)
                    return;
                _tableColumns = cols;
                R2DCCuNotesTable table = this.GetRenderable() as R2DCCuNotesTable;
                if (table != null)
                    table.TableCols = cols;
            }
        }

        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.Controls.NotesValuesEditor, QUADATO.Harness.AppCore",
            Name = "pgnNotes", Description = "pgdNotes", Category = "pgcAdvanced")]
        public List<Note> Notes
        {
            // Returns a new list in the dictionary's enumeration order, so editing the list does
            // not change the table until it is assigned back.
            get { return _notes.Values.ToList(); }
            set
            {
                _notes = new Dictionary<string, Note>();
                // With repeated keys, the last note wins.
                foreach (Note nt in value)
                    _notes[nt.Key] = nt;
                this.RefreshTable();
                this.FitTable();
                // Requires Drawing to be set, since its background colour is read.
                this.UpdateColors(this.Drawing.BackgroundColor);
            }
        }

        [EditableAttribute(Name = "pgnShowNumbers", Description = "pgdShowNumbers", Category = "pgcAdvanced")]
        [ApiProperty(ApiName = "ShowNumbers", DocumentationFile = "../../Documentation/docsOccurrences.xml", DocumentationPath = "docs/members[@name='OccNbNotesTable']/ShowNumbers/*",
            PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ProjectData)]
        public bool ShowNumbers
        {
            get { return _showNumbers; }
            set
            {
                _showNumbers = value;
                this.RefreshTable();
                this.FitTable();
                this.UpdateColors(this.Drawing.BackgroundColor);
            }
        }

        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor",
            Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
        public FlexFont FontUI
        {
            get { return _font; }
            set
            {
                _font = value;
                R2DCCuNotesTable table = this.GetRenderable() as R2DCCuNotesTable;
                if (table != null)
                {
                    // Reads the UI configuration, changes the inner-text font and assigns the
                    // configuration back before updating.
                    TableConfiguration config = table.TableConfigurationUI;
                    config.TSettings.InnerText.TextFont = value;
                    table.TableConfigurationUI = config;
                    table.Update();
                }
                this.UpdateColors(this.Drawing.BackgroundColor);
            }
        }

        [EditableAttribute(Name = "pgnBorderVisibility", Description = "pgdBorderVisibility", Category = "pgcAdvanced")]
        [ApiProperty(ApiName = "ShowBorder", DocumentationFile = "../../Documentation/docsOccurrences.xml", DocumentationPath = "docs/members[@name='OccNbNotesTable']/BorderVisibility/*",
            PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.ProjectData)]
        public bool BorderVisibility
        {
            get { return _borderVisibility; }
            set
            {
                _borderVisibility = value;
                R2DCCuNotesTable table = this.GetRenderable() as R2DCCuNotesTable;
                if (table != null)
                {
                    TableConfiguration config = table.TableConfig;
                    // A single flag controls both inner and border lines. Colours are updated only
                    // when a renderable exists.
                    config.TSettings.DrawInnerLines = value;
                    config.TSettings.DrawBorderLines = value;
                    table.TableConfigurationUI = config;
                    this.UpdateColors(this.Drawing.BackgroundColor);
                }
            }
        }

        [EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FitTableEditor",
            Name = "pgnFitEmpty", Description = "", Category = "pgcAppearance")]
        public bool Fit
        {
            // Always reads true. Assigning any value just refits the table.
            get { return true; }
            set
            {
                this.FitTable();
            }
        }
        #endregion Properties
    }

    [SerializedClass("note")]
    public class Note
    {
        #region Fields

        [SerializedAttribute("key")]
        protected string _key;

        [SerializedAttribute("text")]
        protected string _text;

        [SerializedAttribute("show")]
        protected bool _show;

        #endregion Fields

        #region Constructors

        public Note()
        {
            _key = string.Empty;
            _text = string.Empty;
            _show = false;
        }

        /// <summary>
        /// Null key or text becomes an empty string.
        /// </summary>
        public Note(string key, string text, bool show) : this()
        {
            _key = (key ?? string.Empty);
            _text = (text ?? string.Empty);
            _show = show;
        }

        #endregion Constructors

        #region Properties

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool Show
        {
            get { return _show; }
            set { _show = value; }
        }
        #endregion Properties
    }
}
