// The action controls: what a command or document offers on the tool bars and the side bar. Each binds one action
// (its text, image, tool tip) to a kind of control; the UI providers make the real control from it and follow the
// events raised here when the command changes the value from its side.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Core.Common;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Primitives.ActionControls
{
    /// <summary>When a text box hands its text to the command.</summary>
    [Flags]
    public enum TextBoxEvents
    {
        None = 0,
        /// <summary>The text is taken when Enter is released.</summary>
        Enter = 1,
        /// <summary>The text is taken when the box loses the focus.</summary>
        Leave = 2,
        /// <summary>Enter also moves the focus on to the next control.</summary>
        TabNext = 4,
        /// <summary>The text is taken on every change.</summary>
        TextChanged = 8,
        /// <summary>The mouse wheel steps the value.</summary>
        MouseWheel = 16,
        /// <summary>The whole text is selected when the box gets the focus.</summary>
        SelectTextOnFocus = 32,
        /// <summary>The decimal separator key types the separator of the current culture.</summary>
        EnableDecimalSeparator = 64,
        /// <summary>A selected text shows from its left end.</summary>
        SelectedTextAlignLeft = 128,
        All = Enter | Leave | TabNext | TextChanged | MouseWheel
    }

    /// <summary>A push button that runs its action.</summary>
    public class ActionControlButton : ActionControlBase
    {
        public ActionControlButton(Action a, string category, string id) : base(a, category, id)
        {
        }

        /// <summary>
        /// Text buttons of a command panel sit at the right edge of their row; the image buttons of the placement
        /// options and the coordinate systems run from the left.
        /// </summary>
        public AnchorStyles GetAnchorStylesByCategory()
        {
            if (Category == "Placement_options" || Category == "Coordinate_system")
                return AnchorStyles.Top | AnchorStyles.Left;
            return AnchorStyles.Top | AnchorStyles.Right;
        }
    }

    /// <summary>The button that confirms a command panel (OK, Apply, Finish).</summary>
    public class ActionControl_OK_Button : ActionControlBase
    {
        public ActionControl_OK_Button(Action a, string category, string id) : base(a, category, id)
        {
        }
    }

    /// <summary>One option of a group: the radios of one category exclude each other.</summary>
    public class ActionControlRadio : ActionControlBase
    {
        public ActionControlRadio(Action a, string category, string id, bool check = false) : base(a, category, id)
        {
            Checked = check;
        }

        /// <summary>The state; setting it raises nothing, <see cref="NotifyCheckedChanged"/> tells the UI.</summary>
        public bool Checked { get; set; }

        public event EventHandler CheckedChange;

        public void NotifyCheckedChanged()
        {
            CheckedChange?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>An on/off option that stands on its own.</summary>
    public class ActionControlCheck : ActionControlRadio
    {
        public ActionControlCheck(Action a, string category, string id, bool check = false) : base(a, category, id, check)
        {
        }
    }

    /// <summary>A text shown before a value.</summary>
    public class ActionControlLabel : ActionControlBase
    {
        public ActionControlLabel(Action a, string category, string id) : base(a, category, id)
        {
        }
    }

    /// <summary>The action's image with its tool tip.</summary>
    public class ActionControlPictureBox : ActionControlBase
    {
        public ActionControlPictureBox(Action a, string category, string id) : base(a, category, id)
        {
        }

        public ToolTip ToolTip { get; } = new ToolTip();
    }

    /// <summary>Ends the current row of controls (its ID is empty, not null: the UI provider looks items up by ID).</summary>
    public class ActionControlSeparator : ActionControlBase
    {
        public ActionControlSeparator() : this(null)
        {
        }

        public ActionControlSeparator(string category) : base(null, category, string.Empty)
        {
        }
    }

    /// <summary>A control of the command's own, shown as it is.</summary>
    public class ActionControlCustom : ActionControlBase
    {
        public ActionControlCustom(string id, Control control) : this(null, id, control)
        {
        }

        public ActionControlCustom(string category, string id, Control control) : base(null, category, id)
        {
            CustomControl = control;
        }

        public Control CustomControl { get; }
    }

    /// <summary>A value typed as text; the action's text holds it.</summary>
    public class ActionControlTextBox : ActionControlBase
    {
        public ActionControlTextBox(Action a, string category, string id, TextBoxEvents events) : this(a, category, id, 64, events)
        {
        }

        public ActionControlTextBox(Action a, string category, string id, int width = 64, TextBoxEvents events = TextBoxEvents.All)
            : base(a, category, id)
        {
            Width = width;
            Events = events;
        }

        public int Width { get; set; }
        public TextBoxEvents Events { get; set; }

        /// <summary>A button inside the box (e.g. "take the default value").</summary>
        public bool SpecialButtonEnabled { get; set; }
        public Image SpecialButtonImage { get; set; }
        public string SpecialButtonToolTip { get; set; }

        public string BallonText { get; private set; }

        /// <summary>How long a balloon stays, in milliseconds.</summary>
        public int BallonVisibleTime { get; set; } = 3000;

        /// <summary>The command changed the text: the box shows the action's text again.</summary>
        public event EventHandler TextUpdated;

        /// <summary>The command asks the box to take the focus.</summary>
        public event EventHandler Focus;

        public event EventHandler ShowBallonRequest;
        public event EventHandler SpecialButtonClick;

        public void UpdateText(string text)
        {
            if (Action != null) Action.Text = text;
            TextUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void SetFocus()
        {
            Focus?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows <paramref name="text"/> in a balloon at the box.</summary>
        public void ShowBallon(string text)
        {
            BallonText = text;
            ShowBallonRequest?.Invoke(this, EventArgs.Empty);
        }

        public void NotifySpecialButtonClick()
        {
            SpecialButtonClick?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A whole number between <see cref="Min"/> and <see cref="Max"/>.</summary>
    public class ActionControlNUD : ActionControlTextBox
    {
        public ActionControlNUD(Action a, string category, string id, int width, int min, int max) : base(a, category, id, width)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; set; }
        public int Max { get; set; }

        /// <summary>The command changed the value: the field shows the action's text again.</summary>
        public event EventHandler ValueUpdated;

        public void UpdateValue(int value)
        {
            if (Action != null) Action.Text = value.ToString();
            ValueUpdated?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A choice from a list; <see cref="DropDownList"/> false lets the user type too.</summary>
    public class ActionControlCombo : ActionControlBase
    {
        private object _selectedItem;

        public ActionControlCombo(Action a, string category, string id, int width = 100) : base(a, category, id)
        {
            Width = width;
        }

        public int Width { get; set; }
        public bool DropDownList { get; set; } = true;
        public List<object> Items { get; set; } = new List<object>();

        /// <summary>The chosen item; setting it raises <see cref="SelectedItemChanged"/>.</summary>
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedItemChanged;
        public event EventHandler ItemListChanged;

        /// <summary>Raises <see cref="SelectedItemChanged"/> for the current item (again).</summary>
        public void OnSelectedItemChanged()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Tells the UI that <see cref="Items"/> changed.</summary>
        public void OnItemListChanged()
        {
            ItemListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
