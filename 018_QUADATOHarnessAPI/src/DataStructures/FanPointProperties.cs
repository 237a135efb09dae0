/*
 * Holds the fan-in/fan-out settings of one fan point as API property objects and enums, copied
 * from a harness FanSupport at construction. Callers change these through the setters, and each
 * setter raises PropertyChanged only when the assigned value is not == to the current one.
 * GetChangeNbFanSupportCmd reads the current values back, turning API enums into harness enums by
 * cast and booleans into CheckState, and passes them to a CmdN2DChangeFanSupport built for that
 * one fan point. The enum conversions depend on the API and harness enums sharing numeric values.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Commands = QUADATO.Harness.Actuator.Commands;
using Graphics = QUADATO.Harness.Graphics;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Class with properties of fan-in/fan-out object, used in <see cref="BreakoutManager"/> manipulations.
    /// </summary>
    public class FanPointProperties
    {
        /// <summary>
        /// The constructor fills these fields directly from FanSupport, so loading raises no
        /// PropertyChanged. After that they change only through the setters.
        /// </summary>
        private ApiFanPointState _state;
        private AngleProperty _wireSpan;
        private AngleProperty _wireSpacing;
        private ApiFanPointNoteType _noteType;
        private AngleProperty _direction;
        private BooleanProperty _showUnits;
        private BooleanProperty _alignText;
        private BooleanProperty _pinNote;
        private BooleanProperty _innerPinNote;
        private ApiFanPointInnerNoteType _innerNoteType;
        private TextProperty _innerNotePrefix;
        private ApiAlignment _alignment;
        private LengthProperty _offset;

        /// <inheritdoc cref="ApiFanPointState"/>
        public ApiFanPointState State
        {
            get => _state;
            set
            {
                // Assigning the current value returns without raising the event. Otherwise the
                // field is stored first, so PropertyChanged handlers already see the new value.
                if (value == _state) return;
                _state = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the fan in/out angle span property.
        /// </summary>
        public AngleProperty WireSpan
        {
            get => _wireSpan;
            set
            {
                // Null is rejected before the equality check, so a null never reaches the field or
                // raises the event. Every setter of a property-object type has this guard; the
                // enum setters do not.
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _wireSpan) return;
                _wireSpan = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the fan in/out angle spacing property.
        /// </summary>
        public AngleProperty WireSpacing
        {
            get => _wireSpacing;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _wireSpacing) return;
                _wireSpacing = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc cref="ApiFanPointNoteType"/>
        public ApiFanPointNoteType NoteType
        {
            get => _noteType;
            set
            {
                if (value == _noteType) return;
                _noteType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the fan in/out angle direction property.
        /// </summary>
        public AngleProperty Direction
        {
            get => _direction;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _direction) return;
                _direction = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the property indicating whether to show unit for inner pins.
        /// </summary>
        public BooleanProperty ShowUnits
        {
            get => _showUnits;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _showUnits) return;
                _showUnits = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the property indicating whether to align text at bar.
        /// </summary>
        public BooleanProperty AlignText
        {
            get => _alignText;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _alignText) return;
                _alignText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the property indicating whether to add pin note to the fan in/out.
        /// </summary>
        public BooleanProperty PinNote
        {
            get => _pinNote;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _pinNote) return;
                _pinNote = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the property indicating whether to add inner pin note to the fan in/out.
        /// </summary>
        public BooleanProperty InnerPinNote
        {
            get => _innerPinNote;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _innerPinNote) return;
                _innerPinNote = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc cref="ApiFanPointInnerNoteType"/>
        public ApiFanPointInnerNoteType InnerNoteType
        {
            get => _innerNoteType;
            set
            {
                if (value == _innerNoteType) return;
                _innerNoteType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the inner note prefix property.
        /// </summary>
        public TextProperty InnerNotePrefix
        {
            get => _innerNotePrefix;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _innerNotePrefix) return;
                _innerNotePrefix = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc cref="ApiAlignment"/>
        public ApiAlignment Alignment
        {
            get => _alignment;
            set
            {
                if (value == _alignment) return;
                _alignment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the fan in/out offset property.
        /// </summary>
        public LengthProperty Offset
        {
            get => _offset;
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                if (value == _offset) return;
                _offset = value;
                OnPropertyChanged();
            }
        }

        internal FanPointProperties(FanSupport fanSupport)
        {
            _alignText = fanSupport.AlignText;
            _direction = new AngleProperty(fanSupport.DirectionVH);
            _innerNotePrefix = fanSupport.InnerNotePrefix;
            // A plain cast keeps the numeric value, so each harness enum member maps to the API
            // member with the same underlying number. A number with no matching member still casts
            // and gives an unnamed value.
            _innerNoteType = (ApiFanPointInnerNoteType)fanSupport.InnerNoteType;
            _noteType = (ApiFanPointNoteType)fanSupport.NoteType;
            _wireSpacing = new AngleProperty(fanSupport.SpacingVH);
            _wireSpan = new AngleProperty(fanSupport.SpanVH);
            _showUnits = fanSupport.ShowUnits;
            _pinNote = fanSupport.ShowNotes;
            _innerPinNote = fanSupport.ShowInners;
            _alignment = (ApiAlignment)fanSupport.VAlign;
            // When FanSupport has no vertical alignment offset, the offset is 0 in the default
            // length unit from the current settings, so Offset is never built from null.
            _offset = new LengthProperty(fanSupport.VAlignOffset ??
                                         new Core.Props.ValueHolder(0d,
                                             Core.Settings.Settings.GetUnits()
                                                 .GetDefaultUnit(Harness.Common.UNIT_CLASS.LENGTH)));

            // FanInMode true gives FanIn and false gives FanOut. GetChangeNbFanSupportCmd maps
            // these back to Checked and Unchecked.
            _state = fanSupport.FanInMode ? ApiFanPointState.FanIn : ApiFanPointState.FanOut;
        }

        /// <summary>
        /// Reverses the constructor's cast, converting the API enum back to the harness enum by
        /// number.
        /// </summary>
        internal FanOutPinNote GetHarnessNoteType()
        {
            return (FanOutPinNote)NoteType;
        }

        internal FanOutInnerPinNote GetHarnessInnerNoteType()
        {
            return (FanOutInnerPinNote)InnerNoteType;
        }

        internal Graphics.Renderables.Nailboard.VAlignEnum GetHarnessAlignment()
        {
            return (Graphics.Renderables.Nailboard.VAlignEnum)Alignment;
        }

        /// <summary>
        /// Builds a command for this single fan point, taking every setting from the current
        /// property values. Each boolean property's Value must hold a bool and
        /// InnerNotePrefix.Value a string, because both are unboxed by cast.
        /// </summary>
        internal CmdN2DChangeFanSupport GetChangeNbFanSupportCmd(IFanPoint fanPoint)
        {
            var fanPointList = new List<IFanPoint>();
            // The organizer must be a FlexNailboard, otherwise the cast throws
            // InvalidCastException.
            var flexNailboard1 = (FlexNailboard)fanPoint.ParentOrganizer;
            fanPointList.Add(fanPoint);
            // FanIn becomes Checked and FanOut Unchecked. The four flags below follow the same
            // rule from their boolean values, so Indeterminate is never passed.
            var fanCheck = State == ApiFanPointState.FanIn ? CheckState.Checked : CheckState.Unchecked;
            return new CmdN2DChangeFanSupport(flexNailboard1, fanPointList, fanCheck, WireSpan.GetValueHolder(),
                Direction.GetValueHolder(), WireSpacing.GetValueHolder(), GetHarnessNoteType(),
                GetHarnessInnerNoteType(), (string)InnerNotePrefix.Value,
                (bool)ShowUnits.Value ? CheckState.Checked : CheckState.Unchecked,
                (bool)AlignText.Value ? CheckState.Checked : CheckState.Unchecked,
                (bool)PinNote.Value ? CheckState.Checked : CheckState.Unchecked,
                (bool)InnerPinNote.Value ? CheckState.Checked : CheckState.Unchecked,
                GetHarnessAlignment(), Offset.GetValueHolder());
        }

        /// <summary>
        /// Because the event is internal, only code in this assembly can subscribe to it.
        /// </summary>
        internal event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, for example "Offset". With no
        /// subscribers, the null-conditional call does nothing.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
