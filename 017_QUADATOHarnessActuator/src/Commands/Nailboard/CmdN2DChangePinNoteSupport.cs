/*
 * Applies a set of requested note settings to a list of nailboard pins as one undoable command.
 * The constructor saves each pin's current settings in a NoteInfo, in list order. Execute and Redo
 * apply the requests through SetNewPinNoteSupport, and Undo writes the saved settings back by
 * index through SetOldPinNoteSupport. Each path renders the nailboard's current view once, after
 * all pins are updated.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary> N2D Undo/Redo command to change the note options of the given pins </summary>
    public class CmdN2DChangePinNoteSupport : BasePointCmdOcc
    {
        #region ENG NoteInfo Data
        /// <summary>
        /// Holds one pin's note settings as they were at construction; SetOldPinNoteSupport writes
        /// them back.
        /// </summary>
        class NoteInfo
        {
            public bool Default;
            public bool ShowNote;
            public bool ShowInnerNote;
            public FanOutPinNote NoteType;
            public FanOutInnerPinNote InnerNoteType;
            public string InnerNotePrefix;
            public FlexFont Font;
            public bool ShowUnits;
            public bool AlignText;
            public VAlignEnum VAlign;
            public ValueHolder VAlignOffset;

            public NoteInfo(OccNPin pin)
            {
                Default = pin.Default;
                ShowNote = pin.ShowNote;
                ShowInnerNote = pin.ShowInnerNote;
                NoteType = pin.NoteType; InnerNoteType = pin.InnerNoteType; InnerNotePrefix = pin.InnerNotePrefix;
                Font = new FlexFont(pin.NoteFont);
                ShowUnits = pin.ShowUnits; AlignText = pin.AlignText;
                VAlign = pin.VAlign;
                // A pin without an offset leaves VAlignOffset null here, and undo then restores
                // null; otherwise a clone is kept rather than the pin's own instance.
                if (pin.VAlignOffset != null)
                {
                    VAlignOffset = pin.VAlignOffset.Clone();
                }
            }
        }
        #endregion

        private FlexNailboard _nailboard;
        private List<OccNPin> _occPins;                             // occurrence pins used in this command
        private List<NoteInfo> _oldPinNotesInfo;                    // old note support for occurrence pins before command (to restore when undo)
        
        /// <summary>
        /// Each CheckState request is tri-state: Checked writes true, Unchecked writes false and
        /// Indeterminate keeps the pin's current value; the font name is skipped when empty, the
        /// font size when 0 and the note type when Unknown.
        /// </summary>
        private CheckState _newDefault;                              // new note support for occurrence pins after command (to redo)
        private CheckState _newShowNote;
        private CheckState _newShowInnerNote;
        private CheckState _newShowUnits;
        private CheckState _newAlignText;
        private string _newFontName;
        private float _newFontSize;
        private CheckState _newFontBold;
        private CheckState _newFontItalic;
        private CheckState _newFontUnderline;
        private FanOutPinNote _newNoteType;
        private FanOutInnerPinNote _newInnerNoteType;
        private string _newInnerNotePrefix;
        private VAlignEnum _newVAlign;
        private ValueHolder _newVAlignOffset;

        #region ENG Constructors & Functions
        /// <summary>
        /// The pin list is kept by reference, and one NoteInfo is built per pin in the same order,
        /// so _oldPinNotesInfo[i] belongs to _occPins[i]. The saved state is the state at
        /// construction, so the command must be built before the pins change.
        /// </summary>
        public CmdN2DChangePinNoteSupport(FlexNailboard nailboard, List<OccNPin> occPins, 
                                                            CheckState newDefault, CheckState newShowNote, CheckState newShowInnerNote, string newFontName, float newFontSize, 
                                                            CheckState newFontBold, CheckState newFontItalic, CheckState newFontUnderline, 
                                                            FanOutPinNote newNoteType, FanOutInnerPinNote newInnerNoteType, string newInnerNotePrefix,
                                                            CheckState newShowUnits, CheckState newAlignText, VAlignEnum vAlign, ValueHolder vAlignOffset) :
             base(nailboard)
        {
            _nailboard = nailboard;
            _occPins = occPins;
            _newDefault = newDefault;
            _newShowNote = newShowNote;
            _newShowInnerNote = newShowInnerNote;
            _newShowUnits = newShowUnits;
            _newAlignText = newAlignText;
            _newFontName = newFontName;
            _newFontSize = newFontSize;
            _newFontBold = newFontBold;
            _newFontItalic = newFontItalic;
            _newFontUnderline = newFontUnderline;
            _newNoteType = newNoteType;
            _newInnerNoteType = newInnerNoteType;
            _newInnerNotePrefix = newInnerNotePrefix;
            _newVAlign = vAlign;
            _newVAlignOffset = vAlignOffset;
            _oldPinNotesInfo = new List<NoteInfo>();
            foreach (var pin in occPins)
            {
                NoteInfo noteInfo = new NoteInfo(pin);
                _oldPinNotesInfo.Add(noteInfo);
            }
            _UndoName = "ChangePinNoteSupport";
            _UndoDescription = "Change pin note option of some pin (show note, show inner note, note type, note font, show units, align text)";
        }
        #endregion

        #region IEPCommand Members
        public override void Execute()
        {
            base.Execute();
            SetNewPinNoteSupport(true);
            Finish();
        }
        /// <summary>
        /// Redo afterwards reapplies the requested values rather than a recorded after-state.
        /// </summary>
        public override void Undo()
        {
            SetOldPinNoteSupport();
        }
        public override void Redo()
        {
            SetNewPinNoteSupport();
        }
        public override object Clone()
        {
            return null;
        }
        #endregion

        #region ENG Helper Functions
        /// <summary>
        /// Handles the pins one at a time and renders once at the end. Each pin either copies every
        /// setting from its fan support or takes the requests field by field, and SetNoteInnerText
        /// runs afterwards on both paths.
        /// </summary>
        private void SetNewPinNoteSupport(bool init = false)
        {
            foreach (var pin in _occPins)
            {
                // Maps the pin's connected wire nodes to their fan points, filters them with
                // WhereNotNull and takes the first; fanPoint is null when no node yields one.
                var fanPoint = pin.GetConnectedWireNodes().Select(wn => wn.GetFanPoint()).WhereNotNull().FirstOrDefault();
                // Default is applied before the branch below, so an Indeterminate request keeps
                // the pin's Default and does not enable the copy path, which needs Checked.
                if (_newDefault != CheckState.Indeterminate)
                {
                    pin.Default = (_newDefault == CheckState.Checked) ? true : false;
                }
                // With Default requested Checked and a fan point that has fan support, every note
                // setting comes from that support and the other requests are ignored. For example,
                // Checked with _newShowNote Unchecked still sets ShowNote from FanSupp.ShowNotes.
                // Checked with no fan point or no FanSupp falls to the field-by-field branch.
                if (fanPoint != null && fanPoint.FanSupp != null && _newDefault == CheckState.Checked)
                {
                    pin.ShowNote = fanPoint.FanSupp.ShowNotes;
                    pin.ShowInnerNote = fanPoint.FanSupp.ShowInners;
                    pin.ShowUnits = fanPoint.FanSupp.ShowUnits;
                    pin.AlignText = fanPoint.FanSupp.AlignText;
                    pin.NoteFont = fanPoint.FanSupp.NoteFont;
                    pin.NoteType = fanPoint.FanSupp.NoteType;
                    pin.InnerNoteType = fanPoint.FanSupp.InnerNoteType;
                    pin.InnerNotePrefix = fanPoint.FanSupp.InnerNotePrefix;
                    pin.VAlign = fanPoint.FanSupp.VAlign;
                    pin.VAlignOffset = fanPoint.FanSupp.VAlignOffset;
                }
                else
                {
                    if (_newShowNote != CheckState.Indeterminate) // Show note there is one case where we assign exiting values to indeterminate.
                    {
                        pin.ShowNote = (_newShowNote == CheckState.Checked) ? true : false;
                    }
                    if (_newShowInnerNote != CheckState.Indeterminate)
                    {
                        pin.ShowInnerNote = (_newShowInnerNote == CheckState.Checked) ? true : false;
                    }
                    if (_newShowUnits != CheckState.Indeterminate)
                    {
                        pin.ShowUnits = (_newShowUnits == CheckState.Checked) ? true : false;
                    }

                    if (_newAlignText != CheckState.Indeterminate)
                    {
                        pin.AlignText = (_newAlignText == CheckState.Checked) ? true : false;
                    }
                    // newFont records whether any font request was given; pin.NoteFont is
                    // reassigned only then, after all font fields have been set on the local font.
                    bool newFont = false;
                    var font = pin.NoteFont;
                    // An empty name keeps the current family, and in the next check a size of 0
                    // keeps the current size.
                    if (_newFontName != string.Empty)
                    {
                        font.FamilyName = _newFontName;
                        newFont = true;
                    }
                    if (_newFontSize != 0.0)
                    {
                        font.Size = _newFontSize;
                        newFont = true;
                    }
                    if (_newFontBold != CheckState.Indeterminate)
                    {
                        font.Bold = (_newFontBold == CheckState.Checked) ? true : false;
                        newFont = true;
                    }
                    if (_newFontItalic != CheckState.Indeterminate)
                    {
                        font.Italic = (_newFontItalic == CheckState.Checked) ? true : false;
                        newFont = true;
                    }
                    if (_newFontUnderline != CheckState.Indeterminate)
                    {
                        font.Underlined = (_newFontUnderline == CheckState.Checked) ? true : false;
                        newFont = true;
                    }
                    if (newFont)
                    {
                        pin.NoteFont = font;
                    }
                    // Unknown keeps the pin's note type.
                    if (_newNoteType != FanOutPinNote.Unknown)
                    {
                        pin.NoteType = _newNoteType;
                    }
                    // Unlike the settings above, the inner note type, the inner note prefix and
                    // VAlignOffset are always written, so these requests cannot leave a pin's
                    // value unchanged.
                    pin.InnerNoteType = _newInnerNoteType;
                    pin.InnerNotePrefix = _newInnerNotePrefix;
                    // A request equal to the value cast from 99 keeps the pin's VAlign; any other
                    // value is written.
                    if (_newVAlign != (VAlignEnum)99)
                    {
                        pin.VAlign = _newVAlign;
                    }
                    pin.VAlignOffset = _newVAlignOffset;
                }
                // Runs for every pin on both branches, after that pin's note settings are written.
                pin.SetNoteInnerText();
            }
            _nailboard.CurrentView.Render();
        }
        /// <summary>
        /// Restores each pin from the saved settings at the same index. If the pin list and the
        /// saved list differ in length, for example because the caller's list changed after
        /// construction, nothing is restored and the view is not rendered.
        /// </summary>
        private void SetOldPinNoteSupport()
        {
            if (_occPins.Count == _oldPinNotesInfo.Count)
            {
                for (int i = 0; i < _oldPinNotesInfo.Count; i++)
                {
                    _occPins[i].Default = _oldPinNotesInfo[i].Default;
                    _occPins[i].ShowNote = _oldPinNotesInfo[i].ShowNote;
                    _occPins[i].ShowInnerNote = _oldPinNotesInfo[i].ShowInnerNote;
                    _occPins[i].NoteType = _oldPinNotesInfo[i].NoteType;
                    _occPins[i].InnerNoteType = _oldPinNotesInfo[i].InnerNoteType;
                    _occPins[i].InnerNotePrefix = _oldPinNotesInfo[i].InnerNotePrefix;
                    _occPins[i].NoteFont = _oldPinNotesInfo[i].Font;
                    _occPins[i].ShowUnits = _oldPinNotesInfo[i].ShowUnits;
                    _occPins[i].AlignText = _oldPinNotesInfo[i].AlignText;
                    _occPins[i].VAlign = _oldPinNotesInfo[i].VAlign;
                    // The saved offset is cloned on each restore, so the pin gets its own instance
                    // and the saved one stays available for a later undo.
                    _occPins[i].VAlignOffset = (_oldPinNotesInfo[i].VAlignOffset == null) ? null : _oldPinNotesInfo[i].VAlignOffset.Clone();
                    _occPins[i].SetNoteInnerText();
                }
                _nailboard.CurrentView.Render();
            }
        }
        #endregion
    }
}
