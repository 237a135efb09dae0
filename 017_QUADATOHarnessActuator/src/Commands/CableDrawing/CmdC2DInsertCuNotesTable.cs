/*
 * Inserts a numbered notes table into a 2D drawing. The notes come either from a modal wizard
 * shown when the command executes, or from a list and position given to the constructor. Execute
 * gets the notes, lets the base table insertion run and then hands the notes to the created
 * OccCNotesTable. GetTableContent turns the notes marked Show into cells. When the drawing has a
 * display configuration, it sets numbering, borders and font on both the occurrence and its
 * renderable. Clone rebuilds the command in the same mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Actuator.Commands.Common2D;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DInsertCuNotesTable<T> : CmdN2DInsertTableBase where T : FlexForm, INotesTableWizard
    {
        #region Private Fields

        /// <summary>
        /// Null in the preset mode; Execute and Clone choose between the two modes by testing it.
        /// </summary>
        private readonly T _wizzard;
        private List<Note> _notes;
        private Point3 _position;

        #endregion
        
        
        #region Properties
        public List<Note> Notes
        {
            get { return _notes; }
            // Assigning null keeps the current list instead of clearing it.
            set { _notes = value ?? _notes; }
        }
        #endregion

        #region Construction and Destruction
        public CmdC2DInsertCuNotesTable(Flex2DDrawing cableDrawing, IRenderable parentNode, T wizzard)
            : base(cableDrawing, parentNode)
        {
            var localWizzard = wizzard;
            // A null dialog is rejected here, so in this constructor's mode _wizzard is always
            // set.
            if (wizzard == null)
                throw new NullReferenceException("No wizzard for choosing notes provided.");
            _wizzard = localWizzard;
        }

        public CmdC2DInsertCuNotesTable(Flex2DDrawing drawing, Point3 position, List<Note> notes)
            : base(drawing, position)
        {
            _wizzard = null;
            _notes = notes;
            _position = position;
        }

        #endregion
        
        #region Overridden Methods of Command

        /// <summary>
        /// If the dialog closes with anything but OK, the command returns before base.Execute and
        /// nothing is inserted. _occ is cast and given the notes only after base.Execute has run.
        /// </summary>
        public override void Execute()
        {
            if (_wizzard != null)
            {
                if (!ObtainNotesFromWizard())
                {
                    return;
                }
            }
            base.Execute();
            (_occ as OccCNotesTable).Notes = _notes;
        }

        public override object Clone()
        {
            // The copy gets a clone of the dialog, or, if it has none, the same position and notes.
            if (_wizzard == null)
                return new CmdC2DInsertCuNotesTable<T>(Nailboard, _position, _notes);
            // The dialog mode passes the parent node and no notes, so the copy shows its own
            // dialog again when it executes.
            return new CmdC2DInsertCuNotesTable<T>(Nailboard, _parentNode, _wizzard.Clone() as T);
        }

        #endregion
        
        #region Overridden Methods of CmdN2DInsertTableBase

        /// <summary>
        /// Every stage uses the same description key.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdPlaceDrawing";
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            var occ = new OccCNotesTable(drawing);
            if (Drawing.CurrentDisplayConfiguration != null)
            {
                occ.ShowNumbers = Drawing.CurrentDisplayConfiguration.NotesTable.ShowNumbers;
                occ.BorderVisibility = Drawing.CurrentDisplayConfiguration.NotesTable.BorderVisibility;
                occ.FontUI = drawing.CurrentDisplayConfiguration.NotesTable.FontUI;
            }
            return occ;
        }

        protected override string[,] GetTableContent()
        {
            // Row 0 holds the running number and row 1 the text; entry 0 of both rows is left
            // empty and shown notes fill entries 1 to n. For example, notes A (shown), B (hidden)
            // and C (shown) give a 2 by 3 array with [0,1]="1", [1,1]=A, [0,2]="2" and [1,2]=C, so
            // hidden notes leave no gap in the numbering.
            var content = new string[2, Notes.Count(note => note.Show)+1];
            int j = 1;
            content[0, 0] = string.Empty;
            content[1, 0] = string.Empty;
            for (var i = 0; i < _notes.Count; i++)
            {
                if (_notes[i].Show)
                {
                    content[0, j] = j.ToString();
                    content[1, j] = _notes[i].Text;
                    j++; 
                }
            }
            return content;

        }

        protected override object[,] GetTableContentData()
        {
            return (_occ as OccCNotesTable).GetTableContentData();
        }

        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            return (_occ as OccCNotesTable).GetDefaultColWidths(content, contentData);
        }

        protected override TableColumns GetColumns(bool init)
        {
            return new CuNotesTableCols(init);
        }

        protected override string GetCaption()
        {
            return Singleton<UserTranslation>.Instance["CableDrawing", "CuNotesTableCaption"];
        }


        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // topPosition, note, tsets and register are not used: the table is built at
            // Point3.Zero with an empty note, and BorderVisibility switches the inner lines and
            // border lines together.
            var rndr = new R2DCCuNotesTable(Point3.Zero, bottomPosition, content, caption, "", columns as CuNotesTableCols, widths, true);
            if (Drawing.CurrentDisplayConfiguration != null)
            {
                rndr.TableConfigurationUI.TSettings.DrawInnerLines = Drawing.CurrentDisplayConfiguration.NotesTable.BorderVisibility;
                rndr.TableConfigurationUI.TSettings.DrawBorderLines = Drawing.CurrentDisplayConfiguration.NotesTable.BorderVisibility;
                rndr.TableConfigurationUI.TSettings.InnerText.TextFont = Drawing.CurrentDisplayConfiguration.NotesTable.FontUI;
            }
            return rndr;
        }
        #endregion

        private bool ObtainNotesFromWizard()
        {
            // ShowDialog blocks until the dialog closes; only an OK result replaces _notes with
            // the dialog's list.
            _wizzard.ShowDialog();
            if (_wizzard.DialogResult != DialogResult.OK)
            {
                return false;
            }
            _notes = _wizzard.Notes;
            return true;
        }
    }
}
