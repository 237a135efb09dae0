using System;
using System.Collections.Generic;
using System.Linq; 
using System.Windows.Forms;
using System.ComponentModel;
using QUADATO.Harness.ProjectCore.UvProcessors;
using DevComponents.DotNetBar.Rendering;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common;
using System.Reflection;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Text;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Uvp;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Control for uvp editing. Uvp editing contains editing of basic properties
    /// and editing of uv processors. The control is divided into two parts,
    /// upper part contains the controls for editing basic properties
    /// and the bottom part contains the editing of uv processors.
    /// It is divided into to areas.
    /// </summary>
    public class UvpComplexEditorControl : UserControl
    {
        #region Static objects
        #region Enumerations
        /// <summary>
        /// Source of the uvp refresh.
        /// </summary>
        private enum UvProcRefreshSource
        {
            /// <summary>
            /// Refresh source: uv processor was added.
            /// </summary>
            UvProcAdded = 1,
            /// <summary>
            /// Refresh source: data collector was changed.
            /// </summary>
            DataCollectorChanged = 2,
        }
        #endregion
        #endregion
        #region Data members
        #region Standard Harness controls
        /// <summary>
        /// Label control containing the editor header for data collector.
        /// </summary>
        private global::QUADATO.Harness.Primitives.StdControls.LabelStd _headerDataCollector;
        #endregion

        #region Designer generated objects
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Uvp data
        /// <summary>
        /// Expected output type of the edited uvp.
        /// </summary>
        protected Type _targetType;

        /// <summary>
        /// Output type of the uvp at the time of the last finishness check.
        /// </summary>
        protected Type _lastUvpOutputType;

        /// <summary>
        /// The edited uvp.
        /// </summary>
        protected Uvp _editedUvp;

        /// <summary>
        /// Uvp environment.
        /// </summary>
        protected UVPEnvironment _uvpEnvironment;

        /// <summary>
        /// Flag whether the uvp construction is finished.
        /// </summary>
        protected bool _finishedState;
        #endregion

        #region Colors
        /// <summary>
        /// Frame color of the processors container.
        /// </summary>
        protected Color _frameColor;

        /// <summary>
        /// First background gradient color of the processors container.
        /// </summary>
        protected Color _backgroundGradientColor1;

        /// <summary>
        /// Second background gradient color of the processors container.
        /// </summary>
        protected Color _backgroundGradientColor2;

        /// <summary>
        /// Background color of the processors container.
        /// </summary>
        protected Color _backgroundColor;
        #endregion

        #region Other controls
        /// <summary>
        /// Control for editing of a harness data collector.
        /// </summary>
        protected UvpEditorControl _uvpEditorCtrl;

        /// <summary>
        /// Container containing editors for uv processors.
        /// </summary>
        protected UvProcEditorsContainer _processorsContainer;

        /// <summary>
        /// Container for editors of individual uv processors in processor chain.        
        /// </summary>
        protected List<UvProcessor> _uvProcessors;

        /// <summary>
        /// Control containing available uv processors.
        /// </summary>
        protected ListViewWithAddIcon _availableProcessors;

        /// <summary>
        /// Separator of control containing main header.
        /// </summary>
        private global::System.Windows.Forms.Panel _verticalSpacerHeaderDcBellow;
        
        /// <summary>
        /// Control placeholder for editor part above split.
        /// </summary>
        private global::DevComponents.DotNetBar.CrumbBar _placeHolder;

        /// <summary>
        /// Separator of control containing editor of data collector.
        /// </summary>
        private global::System.Windows.Forms.Panel _verticalSpacerUvpEditorBellow;

        /// <summary>
        /// Editor header for uv processors.
        /// </summary>
        private global::QUADATO.Harness.Primitives.StdControls.LabelStd _headerUvProcessors;

        /// <summary>
        /// Control containing editor of available uv processors.
        /// </summary>
        private global::System.Windows.Forms.Panel _verticalSpacerHeaderUvProcessorsBellow;
        #endregion
        #endregion
        #region Constructors
        #region Default constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UvpComplexEditorControl()
            : base()
        { }
        #endregion

        /// <summary>
        /// Constructor with common parameters.
        /// </summary>
        /// <param name="environment">Uvp environment.</param>
        protected UvpComplexEditorControl(UVPEnvironment environment)
            : base()
        {
            InitializeComponent();
            _uvpEnvironment = environment;
            this._uvProcessors = new List<UvProcessor>();
            _editedUvp = new Uvp();

            // The global renderer is cast to Office2007Renderer, so constructing this control
            // while a different DotNetBar renderer is active throws InvalidCastException. The
            // colors are read once here and serve as defaults for the processors container.
            Office2007DataGridViewColorTable colorTable = ((Office2007Renderer)(GlobalManager.Renderer)).ColorTable.DataGridView;
            _frameColor = colorTable.SelectorBorder;

            _backgroundGradientColor1 = colorTable.ColumnHeaderNormalBackground.Start;
            _backgroundGradientColor2 = colorTable.ColumnHeaderNormalBackground.End;

            _backgroundColor = ((Office2007Renderer)(GlobalManager.Renderer)).ColorTable.RibbonBar.Default.TopBackground.Start;

            // The designer texts are replaced by localized headers, with the designer values kept
            // as fallbacks in the lookups.
            this._headerDataCollector.Text = this.GetPropertyHeaderLrs();
            this._headerUvProcessors.Text = this.GetUvProcessorsHeaderLrs();

            // A new control starts unfinished. The typed constructors then recompute this once the
            // uvp and target type are known.
            _finishedState = false;
        }

        /// <summary>
        /// Second possible constructor
        /// </summary>
        /// <param name="BaseClasses">Base classes for uvp basic part editor.</param>
        /// <param name="TargetType">Target type for the uvp.</param>
        /// <param name="environment">Uvp environment.</param>
        public UvpComplexEditorControl(UvpClassInfo[] BaseClasses, Type TargetType, UVPEnvironment environment)
            : this(environment)
        {
            // With no base classes, construction stops here. The uvp editor, target type and inner
            // editors then stay unset, so members that use them must not be called on such an
            // instance.
            if (BaseClasses == null || BaseClasses.Length < 1)
                return;

            //some basic validation
            if (TargetType == null)
                throw new ArgumentNullException("TargetType", "The uvp's target type has not been specified.");

            //store object for editing
            //target type determines the editor - uv processors asked for additional editing will be adding accordingly

            this._editedUvp = new Uvp(BaseClasses[0]);
            // The uvp is built from the first base class only, while the editor still receives all
            // of them to offer as choices.
            this._uvpEditorCtrl = new UvpEditorControl(_editedUvp, BaseClasses, TargetType, _uvpEnvironment);

            this._uvpEditorCtrl.ExpectedType = TargetType;
            this._targetType = TargetType;

            // This must run after _uvpEditorCtrl is created, because PrepareInnerEditors
            // configures it, docks it and subscribes to its selection event.
            this.PrepareInnerEditors();

            // This sets the initial state without raising events. Listeners subscribed later learn
            // about changes only through PerformFinishnessCheck.
            this._finishedState = this.EvaluateUvpIsFinished();
        }
        #endregion

        #region Object constructor
        /// <summary>
        /// Constructor for uvp editor usage.
        /// </summary>
        /// <param name="Uvp">The uvp to be shown and edited.</param>
        /// <param name="BaseClasses">Base classes for uvp basic part editor.</param>
        /// <param name="TargetType">Target type for the uvp.</param>
        /// <param name="environment">Uvp environment</param>
        public UvpComplexEditorControl(Uvp Uvp, UvpClassInfo[] BaseClasses, Type TargetType, UVPEnvironment environment)
            : this(environment)
        {
            //some basic validation
            if (Uvp == null)
                throw new ArgumentNullException("Uvp", "The uvp for which the editor is to be created has not been provided.");
            // Unlike the two-argument constructor, this overload rejects missing base classes,
            // because an existing uvp must have an editor.
            if (BaseClasses == null || BaseClasses.Length < 1)
                throw new ArgumentException("The base classes for an uvp editor must be specified.", "BaseClasses");
            if (TargetType == null)
                throw new ArgumentNullException("TargetType", "The target type for the edited uvp has not been specified.");

            //store object for editing
            //target type determines the editor - uv processors asked for additional editing will be adding accordingly

            this._uvpEditorCtrl = new UvpEditorControl(Uvp, BaseClasses, TargetType, _uvpEnvironment);
            this._uvpEditorCtrl.ExpectedType = TargetType;
            this._targetType = TargetType;
            this._editedUvp = Uvp;

            // Inner editors must exist before processor controls are added, since
            // AddProcessorControl uses _processorsContainer and _availableProcessors.
            this.PrepareInnerEditors();

            // An editor is rebuilt for every processor already in the chain, in chain order. A
            // processor without a control is skipped and is not tracked in _uvProcessors.
            foreach (UvProcessor uvProcessor in _editedUvp.UvProcessors)
                this.AddProcessorControl(uvProcessor, new UvProcessorInfo(uvProcessor.GetType()));

            // Existing processors are shown collapsed so that a loaded chain opens compact.
            _processorsContainer.CollapseAll();

            this._finishedState = this.EvaluateUvpIsFinished();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Expected output type of the edited uvp.
        /// </summary>
        public Type TargetType
        {
            get { return _targetType; }
        }

        /// <summary>
        /// The edited uvp.
        /// </summary>
        public Uvp EditedUvp
        {
            get { return _editedUvp; }
        }

        /// <summary>
        /// Flag whether the uvp output type equals the target type.
        /// </summary>
        public bool IsUvpValid
        {
            // This compares exact types only. Unlike DoesUvpOutputTypeMatch, it gives no leniency
            // for an untyped ValueHolder output.
            get { return _editedUvp.OutputType == _targetType; }
        }

        /// <summary>
        /// Frame color of the processors container. Empty color is ignored.
        /// </summary>
        public Color FrameColor
        {
            get { return _frameColor; }
            set
            {
                // Color.Empty acts as "keep current". The container receives these colors only in
                // PrepareInnerEditors, so setting them after construction changes the stored
                // values but not the container that already exists.
                if (value != Color.Empty)
                    _frameColor = value;
            }
        }

        /// <summary>
        /// First background gradient color. Empty color is ignored.
        /// </summary>
        public Color BackgroundGradientColor1
        {
            get { return _backgroundGradientColor1; }
            set
            {
                if (value != Color.Empty)
                    _backgroundGradientColor1 = value;
            }
        }

        /// <summary>
        /// Second background gradient color. Empty color is ignored.
        /// </summary>
        public Color BackgroundGradientColor2
        {
            get { return _backgroundGradientColor2; }
            set
            {
                if (value != Color.Empty)
                    _backgroundGradientColor2 = value;
            }
        }

        /// <summary>
        /// Background color. Empty color is ignored.
        /// </summary>
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                if (value != Color.Empty)
                    _backgroundColor = value;
            }
        }

        /// <summary>
        /// Uvp environment.
        /// </summary>
        public UVPEnvironment UvpEnvironment
        {
            get { return _uvpEnvironment; }
            set { _uvpEnvironment = value; }
        }
        #endregion

        #region Public methods
        #region Set property header

        /// <summary>
        /// Sets a text in the property header.
        /// </summary>
        /// <param name="PropertyName">Text to be appended.</param>
        public void SetPropertyHeader(string PropertyName)
        {
            // The header is rebuilt from the localized base text each time, so repeated calls
            // replace the previous property name instead of appending to it.
            string oldHeader = this.GetPropertyHeaderLrs();
            StringBuilder headerTextBuilder = new StringBuilder();

            headerTextBuilder.Append(oldHeader);

            //prepare header correctly formatted
            if (oldHeader.EndsWith(":"))
            {
                headerTextBuilder.Remove(headerTextBuilder.Length - 1, 1);
                headerTextBuilder.Append(": ");
            }
            else if (!oldHeader.Trim().EndsWith(":"))
                headerTextBuilder.Append(": ");

            headerTextBuilder.Append(PropertyName);

            // For a null or empty name, only the base text and separator are shown, without the
            // bracketed type.
            if (!string.IsNullOrEmpty(PropertyName))
                headerTextBuilder.AppendFormat(" [{0}]",
                    (_targetType != null ? this.TranslateType(_targetType) : string.Empty));

            this._headerDataCollector.Text = headerTextBuilder.ToString();
        }

        /// <summary>
        /// Maps the target type to a localized unit class label for the header. int, double and
        /// float share the FLOAT label, and bool uses the INTEGER label, which matches how
        /// DoesUvpOutputTypeMatch pairs bool with an INTEGER collector. Any other type falls back
        /// to its plain type name.
        /// </summary>
        private string TranslateType(Type type)
        {
            string prefixLrs = "UNIT_CLASS.";

            if (type == typeof(string))
                return Singleton<LRS>.Instance["Library",
                    prefixLrs + UNIT_CLASS.STRING.ToString(), string.Empty];
            else if (type == typeof(int) || type == typeof(double) || type == typeof(float))
                return Singleton<LRS>.Instance["Library",
                    prefixLrs + UNIT_CLASS.NUMBER.ToString(), string.Empty];
            else if (type == typeof(FlexColor))
                return Singleton<LRS>.Instance["Library",
                    prefixLrs + UNIT_CLASS.COLOR.ToString(), string.Empty];
            else if (type == typeof(bool))
                return Singleton<LRS>.Instance["Library",
                    prefixLrs + UNIT_CLASS.COUNT.ToString(), string.Empty];
        
            return type.Name;
        }
        #endregion
        #endregion

        #region Public events
        /// <summary>
        /// Event signalizig that the uv processor chain construction was finished
        /// and the outcome matches the expected output type.
        /// </summary>
        public event EventHandler UvpFinished;

        /// <summary>
        /// Event signalizing that either construction of a processor chain became unfinished
        /// (chain was changed in a way that output type is now not possible) or that the target type was changed
        /// and the former chain has non matching output type.
        /// </summary>
        public event EventHandler UvpUnfinished;
        #endregion

        #region Protected events

        #region Event Raisers

        #region Methods
        /// <summary>
        /// Method for inheritors to raise the UvpFinished event.
        /// </summary>
        /// <param name="Args">Standard event args.</param>
        protected void OnUvpFinished(EventArgs Args)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a NullReferenceException.
            EventHandler eh = UvpFinished;
            if (eh != null)
                eh(this, Args);
        }

        /// <summary>
        /// Method for inheritors to raise the UvpUnfinished event.
        /// </summary>
        /// <param name="Args">Standard event args.</param>
        protected void OnUvpUnfinished(EventArgs Args)
        {
            EventHandler eh = UvpUnfinished;
            if (eh != null)
                eh(this, Args);
        }
        #endregion
        #endregion
        #endregion

        #region Private methods

        #region Evaluation of uvp construction

        #region Available uv processors

        /// <summary>
        /// Refreshes available uv processors control (necessary after each uvp construction change
        /// to show/hide available processors).
        /// </summary>
        /// <returns>Flag whether the operation was successfull.</returns>
        private bool RefreshAvailableProcessors()
        {
            Type returnType = null;

            // The next step must accept the output of the current chain end. That is the data
            // collector's return type when the chain is empty, otherwise the return type of the
            // last processor.
            if (_editedUvp.UvProcessors.Count == 0)
                returnType = _editedUvp.DataCollector.ReturnType;
            else
                returnType = _editedUvp.UvProcessors[_editedUvp.UvProcessors.Count - 1].ReturnType;

            // The list is rebuilt from scratch after every change to the chain, so stale entries
            // never remain when the chain end changes type.
            this._availableProcessors.Items.Clear();

            // Matching uses exact type equality. A processor whose SourceType is a base type or
            // interface of returnType is not offered.
            foreach (UvProcessorInfo uvProcInfo in UvProcessor.UvProcessors.Where(uvProcessorInfo =>
                                uvProcessorInfo.SourceType == returnType))
            {
                ListViewItem newItem = this._availableProcessors.Items.Add(uvProcInfo.UiName);
                newItem.SubItems.Add(uvProcInfo.UiDescription);
                newItem.SubItems.Add(string.Empty);
                // The info object in Tag is what the add-icon handler reads back to construct the
                // processor.
                newItem.Tag = uvProcInfo;
            }

            return true;
        }
        #endregion
        #endregion

        #region Helper methods
        /// <summary>
        /// Returns localized text for section header.
        /// </summary>
        /// <returns>Localized text.</returns>
        protected string GetPropertyHeaderLrs()
        {
            return global::QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls",
                "UvpComplexEditorControl._headerDataCollector.Text", "Select property"];
        }

        /// <summary>
        /// Returns localized text for section header.
        /// </summary>
        /// <returns>Localized text.</returns>
        protected string GetUvProcessorsHeaderLrs()
        {
            return global::QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Controls",
                "UvpComplexEditorControl._headerUvProcessors.Text", "Edit uv processors"];
        }

        /// <summary>
        /// Check whether all processors in chain are valid.
        /// </summary>
        /// <returns>Flag whether all processors are valid.</returns>
        protected bool AreAllProcessorsValid()
        {
            // An empty chain counts as valid, so a bare data collector whose type already matches
            // can finish the uvp.
            foreach (UvProcessor uvProcessor in _editedUvp.UvProcessors)
                if (!uvProcessor.IsValid)
                    return false;
            return true;
        }

        /// <summary>
        /// Evaluation of uvp finished state.
        /// </summary>
        /// <returns>Flag whether the uvp is finished.</returns>
        protected bool EvaluateUvpIsFinished()
        {
            return (_editedUvp.OutputType == _targetType && this.AreAllProcessorsValid()); 
        }

        /// <summary>
        /// Check whether the uvp output type matches expected output type.
        /// </summary>
        /// <returns>Flag whether the output type matches.</returns>
        protected bool DoesUvpOutputTypeMatch()
        {
            // An untyped ValueHolder output is accepted leniently. It always matches string and
            // double targets, matches FlexColor only for a COLOR collector, and matches bool only
            // for an INTEGER collector. Any other concrete output must equal the target exactly.
            if (this._editedUvp.OutputType != typeof(Core.Props.ValueHolder))
                return (_editedUvp.OutputType == _targetType);
            else
            { 
                //not explicit type
                if (this._targetType == typeof(string))
                    return true;
                else if (this._targetType == typeof(double))
                    return true;
                else if (this._targetType == typeof(FlexColor)
                    && this._editedUvp.DataCollector.UnitClass == UNIT_CLASS.COLOR)
                    return true;
                else if (this._targetType == typeof(bool)
                    && this._editedUvp.DataCollector.UnitClass == UNIT_CLASS.COUNT)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Check for uvp finishness.
        /// </summary>
        protected void PerformFinishnessCheck()
        {
            // Events fire only on transitions. Unfinished is raised when the state drops from
            // finished, and also on the very first failing check while no output type has been
            // recorded yet. A repeated failure with the same output type returns without touching
            // any state.
            if (!this.DoesUvpOutputTypeMatch())
            {
                // While unmatched, _lastUvpOutputType tracks the latest output type, so the same
                // failing type is handled only once.
                if (_lastUvpOutputType == null || _lastUvpOutputType != _editedUvp.OutputType)
                {
                    if ((_finishedState == true) ||
                        (_lastUvpOutputType == null && _finishedState == false))
                    {
                        _lastUvpOutputType = _editedUvp.OutputType;
                        this.OnUvpUnfinished(new EventArgs());
                    }
                    else
                        _lastUvpOutputType = _editedUvp.OutputType;
                    _finishedState = false;
                }
                else
                    return;
            }
            else
            {
                // Both branches below apply the same validity rule. They differ only in whether
                // the recorded output type is refreshed first. Finished is raised only when moving
                // from unfinished.
                if (_lastUvpOutputType != _editedUvp.OutputType)
                {
                    _lastUvpOutputType = _editedUvp.OutputType;
                    if (this.AreAllProcessorsValid())
                    {
                        if (_finishedState != true)
                            this.OnUvpFinished(new EventArgs());
                        _finishedState = true;
                    }
                    else
                    {
                        if (_finishedState == true)
                            OnUvpUnfinished(EventArgs.Empty);
                        _finishedState = false;
                    }
                }
                else
                {
                    if (this.AreAllProcessorsValid())
                    {
                        if (_finishedState != true)
                            this.OnUvpFinished(new EventArgs());
                        _finishedState = true;
                    }
                    else
                    {
                        if (_finishedState == true)
                            OnUvpUnfinished(new EventArgs());
                        _finishedState = false;
                    }
                }
            }
        }
        #endregion

        #region Add processor control

        /// <summary>
        /// Adds processor control to the processor container.
        /// Target processor is initialized with proper information.
        /// </summary>
        /// <param name="UvProcessor">Uv processor to add control for.</param>
        /// <param name="UvProcessorInfo">Uv processor info to pass to the empty control.</param>
        /// <returns>Flag whether the operation succeeded.</returns>
        private bool AddProcessorControl(UvProcessor UvProcessor, UvProcessorInfo UvProcessorInfo)
        {
            // A processor without an editor control is refused and never subscribed, so its
            // changes would never trigger a finishness check.
            UvProcessorControl uvProcControl = UvProcessor.GetControl();
            if (uvProcControl == null)
                return false;

            this._uvProcessors.Add(UvProcessor);
            this._processorsContainer.AddControl(uvProcControl, UvProcessorInfo.UiName, UvProcessorInfo);
            // This handler must be removed if the processor outlives the control, because the
            // subscription keeps this control reachable from the processor.
            UvProcessor.UvProcessorChanged += new UvProcessorChangedHandler(processor_UvProcessorChanged);

            // The chain end may have changed type, so the list of compatible processors is
            // refreshed after each add.
            this.RefreshAvailableProcessors();

            this._processorsContainer.Invalidate();

            return true;
        }
        #endregion

        #region Create inner editors

        /// <summary>
        /// Prepares both inner editors (dock divisions, editors).
        /// </summary>
        private void PrepareInnerEditors()
        {
            String[] columnNames = new String[]{global::QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance[QUADATO.Harness.ProjectCore.UvProcessors.CommonLrs.LrsKeyName,
            QUADATO.Harness.ProjectCore.UvProcessors.CommonLrs.LrsKeyName],
            global::QUADATO.Harness.Common.Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance[QUADATO.Harness.ProjectCore.UvProcessors.CommonLrs.LrsKeyDescription,
            QUADATO.Harness.ProjectCore.UvProcessors.CommonLrs.LrsKeyDescription]};
            Icon addIcon = HelperMethods.CreateAddIcon();
            _availableProcessors = new ListViewWithAddIcon(columnNames, addIcon);
            _availableProcessors.Dock = DockStyle.Fill;

            this._uvpEditorCtrl.AutoSize = true;
            this._uvpEditorCtrl.Name = "_placeholder";
            this._uvpEditorCtrl.TabIndex = 0;
            this._uvpEditorCtrl.Text = "DataCollector control";
            this._uvpEditorCtrl.Dock = DockStyle.Top;

            // Headers are made 1.5 times their current height, truncated to an integer. For
            // example, 23 becomes 34.
            this._headerDataCollector.Height = (int)(this._headerDataCollector.Height * 1.5);
            this._headerUvProcessors.Height = (int)(this._headerUvProcessors.Height * 1.5);

            this._processorsContainer = new UvProcEditorsContainer();
            this._processorsContainer.FrameColor = this._frameColor;
            this._processorsContainer.BackgroundGradientColor1 = this._backgroundGradientColor1;
            this._processorsContainer.BackgroundGradientColor2 = this._backgroundGradientColor2;
            this._processorsContainer.BackgroundColor = this._backgroundColor;
            this._processorsContainer.Dock = DockStyle.Fill;

            // This overrides the designer spacing of 15 pixels with a 2-pixel gap.
            this._verticalSpacerHeaderDcBellow.Height = this._verticalSpacerUvpEditorBellow.Height = this._verticalSpacerHeaderUvProcessorsBellow.Height = 2;

            // The designer layout, including the _placeHolder crumb bar, is discarded and replaced
            // by the real editors.
            this.Controls.Clear();
            // With Top docking, the control added last ends up topmost. That is why the order is
            // the reverse of the visual order, with the header at the top and the Fill container,
            // added first, taking the remaining space. Changing the order reorders the panel.
            this.Controls.Add(_processorsContainer);
            this.Controls.Add(this._verticalSpacerHeaderUvProcessorsBellow);
            this.Controls.Add(this._headerUvProcessors);
            this.Controls.Add(this._verticalSpacerUvpEditorBellow);
            this.Controls.Add(this._uvpEditorCtrl);
            this.Controls.Add(this._verticalSpacerHeaderDcBellow);
            this.Controls.Add(this._headerDataCollector);

            // This fills the available list for the initial chain, which may be empty or
            // preloaded.
            this.RefreshAvailableProcessors();

            // Handlers are attached only after everything is built, so no event reaches half-built
            // editors.
            this._uvpEditorCtrl.SelectedItemChanged += new CrumBarSelectionEventHandler(_dataCollectorCtrl_SelectedItemChanged);
            this._availableProcessors.IconClicked += new IconClickedEventHandler(_availableProcessors_IconClicked);
            this._processorsContainer.UvProcessorRemoved += new UvProcEditorsContainer.UvProcessorRemovedEventHandler(_processorsContainer_UvProcessorRemoved);
        }
        #endregion
        #endregion

        #region Event listeners
        #region Processor removed
        /// <summary>
        /// Event listener - processor was removed.
        /// </summary>
        /// <param name="Sender">Container for uv processor editors.</param>
        /// <param name="Args">Event arguments.</param>
        private void _processorsContainer_UvProcessorRemoved(object Sender, UvProcEditorsContainer.UvProcessorRemovedEventArgs Args)
        {
            // The recorded output type is set after removal, so the next check does not treat the
            // removal itself as a type change.
            _editedUvp.RemoveUvProcessors(Args.Index);
            this.PerformFinishnessCheck();
            this._lastUvpOutputType = this._editedUvp.OutputType;
            // Removing steps can change the chain end type, so the offered processors must be
            // recomputed.
            this.RefreshAvailableProcessors();
        }
        #endregion

        #region UvProcessorControl events

        #region UvProcChanged
        private void uvProcControl_UvProcessorChanged(object sender, EventArgs e)
        {
            this.PerformFinishnessCheck();
        }
        #endregion
        #endregion

        #region _dataCollectorCtrl
        /// <summary>
        /// Editing of data collector part of the uvp has been changed.
        /// </summary>
        /// <param name="sender">Data collector editing control.</param>
        /// <param name="e">Event arguments.</param>
        void _dataCollectorCtrl_SelectedItemChanged(object sender, CrumbBarSelectionEventArgs e)
        {
            // Only selections coming from the uvp editor are handled here. Others skip even the
            // finishness check.
            if (!(sender is UvpEditorControl))
                return;

            UvpCrumbBarSelectionEventArgs SelEventArgs = e as UvpCrumbBarSelectionEventArgs;
            if (SelEventArgs != null)
            {
                // Choosing a new property invalidates all processor editors, because their inputs
                // depend on it.
                if (SelEventArgs.SelectedPart == UvpEditorSelectedPart.Property)
                    this._processorsContainer.ClearControls();
                else if (SelEventArgs.SelectedPart == UvpEditorSelectedPart.UvProcessor)
                {
                    UvpCrumbUvProcessorItem selItemAsUvProc = SelEventArgs.NewSelectedItem as UvpCrumbUvProcessorItem;
                    // A position equal to the editor count means the user picked a slot after the
                    // last editor, so a new processor is requested. If creation fails, the crumb
                    // item is removed again so that the bar does not show a step that does not
                    // exist.
                    if (selItemAsUvProc.UvProcessorPosition == _processorsContainer.Controls.Count)
                    {
                        //creation of new uv processor was requested
                        if (UvProcessor.CreateNew(selItemAsUvProc.UvProcessor) != null)
                            AddProcessorControl(_uvpEditorCtrl.EditedUvp.UvProcessors[selItemAsUvProc.UvProcessorPosition], selItemAsUvProc.UvProcessor);
                        else
                            selItemAsUvProc.Parent.SubItems.Remove(selItemAsUvProc);
                    }
                    else if (selItemAsUvProc.UvProcessorPosition + 1 == _uvpEditorCtrl.EditedUvp.UvProcessors.Count)
                    {
                        UvProcessorItem wrapper = _processorsContainer.GetUvProcessorItemAt(selItemAsUvProc.UvProcessorPosition);
                        if (wrapper != null && wrapper.ContentAsUvProcessorControl != null &&
                            wrapper.ContentAsUvProcessorControl.UvProcessor == _uvpEditorCtrl.EditedUvp.UvProcessors[selItemAsUvProc.UvProcessorPosition])
                            _processorsContainer.RemoveStartingAt(selItemAsUvProc.UvProcessorPosition + 1);
                        else
                        {
                            _processorsContainer.RemoveStartingAt(selItemAsUvProc.UvProcessorPosition);
                            AddProcessorControl(_uvpEditorCtrl.EditedUvp.UvProcessors[selItemAsUvProc.UvProcessorPosition],
                                selItemAsUvProc.UvProcessor);
                        }
                    }
                }
                else if (SelEventArgs.SelectedPart == UvpEditorSelectedPart.Class)
                    _processorsContainer.Controls.Clear();
            }

            // This runs for every handled selection, including property and class changes, so
            // listeners learn when the new selection breaks or completes the chain.
            this.PerformFinishnessCheck();
            this._processorsContainer.Invalidate();
        }
        #endregion

        #region _availableProcessors_IconClicked
        /// <summary>
        /// Event listener - icon was clicked in any of available processor items.
        /// </summary>
        /// <param name="Sender">Control containing available processors.</param>
        /// <param name="Args">Icon clicked event arguments.</param>
        private void _availableProcessors_IconClicked(object Sender, IconClickedEventArgs Args)
        {
            //item reference
            ListViewItem lvi = this._availableProcessors.Items[Args.SelectedIndex];
            // Each step below stops quietly if the item, its info or a public parameterless
            // constructor is missing, so nothing is added in those cases.
            if (lvi == null)
                return;

            UvProcessorInfo uvpInfo = lvi.Tag as UvProcessorInfo;
            if (uvpInfo == null)
                return;

            // Processors are created by reflection and need a public parameterless constructor.
            ConstructorInfo uvpConstructor = uvpInfo.Type.GetConstructor(SharedObjects.EmptyArrayType);
            if (uvpConstructor == null)
                return;

            UvProcessor uvp = uvpConstructor.Invoke(SharedObjects.EmptyArrayObject) as UvProcessor;
            if (uvp == null)
                return;

            //add uv processor
            if (!this._editedUvp.AddUvProcessor(uvp))
                return;

            this.AddProcessorControl(uvp, uvpInfo);

            uvp.UvProcessorChanged += new UvProcessorChangedHandler(processor_UvProcessorChanged);

            // The check runs before the output type is recorded, so it compares the new chain
            // against the output type recorded before the add.
            this.PerformFinishnessCheck();
            this._lastUvpOutputType = this._editedUvp.OutputType;
        }

        #region New processor control type
        private void processor_UvProcessorChanged(object Sender, UvProcessorChangedEventArgs Args)
        {
            this.PerformFinishnessCheck();
        }
        #endregion
        #endregion
        #endregion

        #region Dispose method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. Controls are disposed by the base class
            // through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._headerDataCollector = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this._verticalSpacerHeaderDcBellow = new System.Windows.Forms.Panel();
            this._placeHolder = new DevComponents.DotNetBar.CrumbBar();
            this._verticalSpacerUvpEditorBellow = new System.Windows.Forms.Panel();
            this._headerUvProcessors = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this._verticalSpacerHeaderUvProcessorsBellow = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _headerDataCollector
            // 
            this._headerDataCollector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._headerDataCollector.Dock = System.Windows.Forms.DockStyle.Top;
            this._headerDataCollector.ForeColor = System.Drawing.SystemColors.WindowText;
            this._headerDataCollector.Location = new System.Drawing.Point(0, 0);
            this._headerDataCollector.Name = "_headerDataCollector";
            this._headerDataCollector.Size = new System.Drawing.Size(451, 23);
            this._headerDataCollector.TabIndex = 0;
            this._headerDataCollector.Text = "Select property";
            // 
            // _verticalSpacerHeaderDcBellow
            // 
            this._verticalSpacerHeaderDcBellow.Dock = System.Windows.Forms.DockStyle.Top;
            this._verticalSpacerHeaderDcBellow.Location = new System.Drawing.Point(0, 23);
            this._verticalSpacerHeaderDcBellow.Name = "_verticalSpacerHeaderDcBellow";
            this._verticalSpacerHeaderDcBellow.Size = new System.Drawing.Size(451, 15);
            this._verticalSpacerHeaderDcBellow.TabIndex = 1;
            // 
            // _placeHolder
            // 
            this._placeHolder.AutoSize = true;
            // 
            // 
            // 
            this._placeHolder.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this._placeHolder.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._placeHolder.BackgroundStyle.BorderBottomWidth = 1;
            this._placeHolder.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(89)))), ((int)(((byte)(94)))));
            this._placeHolder.BackgroundStyle.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this._placeHolder.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._placeHolder.BackgroundStyle.BorderLeftWidth = 1;
            this._placeHolder.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._placeHolder.BackgroundStyle.BorderRightWidth = 1;
            this._placeHolder.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._placeHolder.BackgroundStyle.BorderTopWidth = 1;
            this._placeHolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._placeHolder.ContainerControlProcessDialogKey = true;
            this._placeHolder.Dock = System.Windows.Forms.DockStyle.Top;
            this._placeHolder.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this._placeHolder.Location = new System.Drawing.Point(0, 38);
            this._placeHolder.Name = "_placeHolder";
            this._placeHolder.PathSeparator = ";";
            this._placeHolder.Size = new System.Drawing.Size(451, 22);
            this._placeHolder.TabIndex = 2;
            // 
            // _verticalSpacerUvpEditorBellow
            // 
            this._verticalSpacerUvpEditorBellow.Dock = System.Windows.Forms.DockStyle.Top;
            this._verticalSpacerUvpEditorBellow.Location = new System.Drawing.Point(0, 60);
            this._verticalSpacerUvpEditorBellow.Name = "_verticalSpacerUvpEditorBellow";
            this._verticalSpacerUvpEditorBellow.Size = new System.Drawing.Size(451, 15);
            this._verticalSpacerUvpEditorBellow.TabIndex = 4;
            // 
            // _headerUvProcessors
            // 
            this._headerUvProcessors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._headerUvProcessors.Dock = System.Windows.Forms.DockStyle.Top;
            this._headerUvProcessors.ForeColor = System.Drawing.SystemColors.WindowText;
            this._headerUvProcessors.Location = new System.Drawing.Point(0, 75);
            this._headerUvProcessors.Name = "_headerUvProcessors";
            this._headerUvProcessors.Size = new System.Drawing.Size(451, 23);
            this._headerUvProcessors.TabIndex = 0;
            this._headerUvProcessors.Text = "Edit processors";
            // 
            // _verticalSpacerHeaderUvProcessorsBellow
            // 
            this._verticalSpacerHeaderUvProcessorsBellow.Dock = System.Windows.Forms.DockStyle.Top;
            this._verticalSpacerHeaderUvProcessorsBellow.Location = new System.Drawing.Point(0, 98);
            this._verticalSpacerHeaderUvProcessorsBellow.Name = "_verticalSpacerHeaderUvProcessorsBellow";
            this._verticalSpacerHeaderUvProcessorsBellow.Size = new System.Drawing.Size(451, 15);
            this._verticalSpacerHeaderUvProcessorsBellow.TabIndex = 5;
            // 
            // UvpComplexEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._verticalSpacerHeaderUvProcessorsBellow);
            this.Controls.Add(this._headerUvProcessors);
            this.Controls.Add(this._verticalSpacerUvpEditorBellow);
            this.Controls.Add(this._placeHolder);
            this.Controls.Add(this._verticalSpacerHeaderDcBellow);
            this.Controls.Add(this._headerDataCollector);
            this.Name = "UvpComplexEditorControl";
            this.Size = new System.Drawing.Size(451, 183);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
