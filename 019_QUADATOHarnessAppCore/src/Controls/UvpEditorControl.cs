using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.AppCore.PropGrid;

namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Represents the control that houses UI elements for editing a UVP.
    /// </summary>
    public class UvpEditorControl : CrumbBar, IDisposable
    {
        protected enum CrumbItemType
        {
            PropertyItem = 1,
            AggregFuncItem = 2,
            UvProcessorItem = 3
        }

        #region Protected attributes
        /// <summary>
        /// List of possible base classes for a UVP.
        /// </summary>
        protected UvpClassInfo[] _baseClasses;

        /// <summary>
        /// Reference to UVP whose properties are edited by the control.
        /// </summary>
        protected Uvp _uvp;

        /// <summary>
        /// Type of value returned by UVP that is edited by the control.
        /// </summary>
        protected Type _ExpectedType;

        /// <summary>
        /// Current UVP environment.
        /// </summary>
        protected UVPEnvironment _environment;

        /// <summary>
        /// Reprezents the visual style of UI controls.
        /// </summary>
        protected VisualStyle _style;
        #endregion Protected attributes

        protected bool _initializing;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes instance of this class.
        /// </summary>
        private UvpEditorControl(UVPEnvironment environment)
        {
            _environment = environment;
            Style = eCrumbBarStyle.VisualStudio;
            _style = new VisualStyle("UvpEditor", (GlobalManager.Renderer as Office2007Renderer).ColorTable.RibbonBar.Default.TopBackground.Start);
            BackgroundStyle.Border = eStyleBorderType.Solid;
            BackgroundStyle.BorderBottomWidth = 1;
            BackgroundStyle.BorderTopWidth = 1;
            BackgroundStyle.BorderLeftWidth = 1;
            BackgroundStyle.BorderRightWidth = 1;
            BackgroundStyle.BorderColor = (GlobalManager.Renderer as Office2007Renderer).ColorTable.DataGridView.SelectorBorder;
        }

        /// <summary>
        /// Initializes instance of this class.
        /// </summary>
        /// <param name="BaseClasses">List of possible base classes for a UVP.</param>
        /// <param name="environment">TSystem environment as detected by application.</param>
        public UvpEditorControl(UvpClassInfo[] BaseClasses, UVPEnvironment environment)
            : this(environment)
        {
            // An empty array is rejected along with null, because Initialize selects the first
            // class item and would fail without one.
            if (BaseClasses == null || BaseClasses.Length == 0)
                throw new ArgumentNullException("BaseClass", "Base class for the control has not been supplied.");
            _baseClasses = BaseClasses;
            _uvp = new Uvp();

            Initialize();
        }

        /// <summary>
        /// Initializes instance of this class.
        /// </summary>
        /// <param name="Uvp">UVP to be edited by the control.</param>
        /// <param name="BaseClasses">List of possible base classes for a UVP.</param>
        /// <param name="TargetType">Type of value returned by UVP that is edited by the control.</param>
        /// <param name="environment">TSystem environment as detected by application.</param>
        public UvpEditorControl(Uvp Uvp, UvpClassInfo[] BaseClasses, Type TargetType, UVPEnvironment environment)
            : this(environment)
        {
            if (Uvp == null)
                throw new ArgumentNullException("DataCollector", "Data collector that the control edits cannot be null.");
            if (BaseClasses == null)
                throw new ArgumentNullException("BaseClasses", "Base classes for a data collector must be specified.");

            _uvp = Uvp;
            _ExpectedType = TargetType;

            // The source class of the UVP must be among the base classes; it is added when absent,
            // or moved to the front when present. Initialize(Uvp) treats only the first entry of
            // its sorted list as the class that holds the saved first property.
            if (!BaseClasses.Contains(_uvp.DataCollector.SourceClassInfo, UvpClassInfoEqualityComparer.Instance))
                _baseClasses = (new UvpClassInfo[] { _uvp.DataCollector.SourceClassInfo }).Union(BaseClasses).ToArray();
            else
                _baseClasses = MakeItemFirst(_uvp.DataCollector.SourceClassInfo, BaseClasses);

            Initialize(Uvp);
        }

        /// <summary>
        /// Releases all controls resources.
        /// </summary>
        public new void Dispose()
        {
            // This hides Control.Dispose without GC.SuppressFinalize and calls the protected
            // overload directly.
            base.Dispose(true);
        }

        /// <summary>
        /// Makes specified item the first in an array.
        /// </summary>
        /// <param name="FirstItem">The item to be the first.</param>
        /// <param name="Array">The array to be reordered.</param>
        protected static UvpClassInfo[] MakeItemFirst(UvpClassInfo FirstItem, UvpClassInfo[] Array)
        {
            // The array is reordered in place and also returned. If FirstItem is not found, or is
            // already at the front, the order is left as it is.
            if (Array == null)
                return null;
            if (FirstItem == null)
                return Array;

            int index = -1;

            for (int i = 0, count = Array.Length; i < count; i++)
            {
                if (UvpClassInfoEqualityComparer.Instance.Equals(Array[i], FirstItem))
                {
                    index = i;
                    break;
                }
            }
            // This is a swap, not a shift, so the old first item moves to the matching item's
            // former index.
            if (index > 0)
            {
                UvpClassInfo temp = Array[0];
                Array[0] = Array[index];
                Array[index] = temp;
            }

            return Array;
        }

        /// <summary>
        /// Classifies the newly selected crumb. A property item that carries a selected aggregation
        /// function counts as a function selection. Unknown items map to the default value 0, which
        /// is not one of the named members.
        /// </summary>
        protected static CrumbItemType DetermineCrumbItemType(CrumbBarSelectionEventArgs Args)
        {
            if (Args.NewSelectedItem is UvpCrumbPropertyItem)
            {
                if ((Args.NewSelectedItem as UvpCrumbPropertyItem).SelectedAggregationFunctionItem == null)
                    return CrumbItemType.PropertyItem;
                else
                    return CrumbItemType.AggregFuncItem;
            }
            else if (Args.NewSelectedItem is UvpCrumbAggregFuncItem)
                return CrumbItemType.AggregFuncItem;
            else if (Args.NewSelectedItem is UvpCrumbUvProcessorItem)
                return CrumbItemType.UvProcessorItem;
            return default(CrumbItemType);
        }

        /// <summary>
        /// Conducts control initialization.
        /// </summary>
        protected virtual void Initialize()
        {
            try
            {
                _initializing = true;

                // root crumb item
                CrumbBarItem rootItem = new CrumbBarItem();
                rootItem.Text = string.Empty;
                rootItem.Visible = false;
                this.Items.Add(rootItem);
                // first level meta item
                UvpCrumbClassItem metaItem = null;
                UvpCrumbTwoColumnItemGroup group = new UvpCrumbTwoColumnItemGroup(this);

                //the list of base classes for a data collector sorted by ui names
                List<UvpClassInfo> baseClassList = new List<UvpClassInfo>(_baseClasses);
                baseClassList.Sort(UvpClassInfo.ComparerByUiName);

                for (int i = 0, count = baseClassList.Count; i < count; i++)
                {
                    //each base class is added as a meta item to the crumb control
                    metaItem = new UvpCrumbClassItem(group, baseClassList[i]);
                    rootItem.SubItems.Add(metaItem);

                    UvpCrumbTwoColumnItemGroup propGroup = new UvpCrumbTwoColumnItemGroup(this);
                    foreach (UvpPropertyInfo pInfo in baseClassList[i].Properties)
                    {
                        UvpCrumbPropertyItem uvpItem = new UvpCrumbPropertyItem(propGroup, pInfo);
                        uvpItem.ParentControl = this;
                        uvpItem.AddContextItems(ReturnsArray: false);
                        metaItem.SubItems.Add(uvpItem);
                    }
                }
                // The first class by UI name is selected while _initializing is set, so the UVP is
                // not reset here.
                SelectedItem = (rootItem.SubItems[0] as CrumbBarItem);
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Fills two-column user interface of the editor control in order to represent a given UVP.
        /// </summary>
        /// <param name="Uvp">UVP to be presented by the control</param>
        protected virtual bool Initialize(Uvp Uvp)
        {

            try
            {
                if (Uvp == null)
                    return false;
                //root crumb item
                CrumbBarItem rootItem = new CrumbBarItem();
                rootItem.Text = string.Empty;
                rootItem.Visible = false;
                this.Items.Add(rootItem);

                //the list of base classes for a data collector sorted by ui names
                List<UvpClassInfo> baseClassList = new List<UvpClassInfo>(_baseClasses);
                baseClassList.Sort(UvpClassInfo.ComparerByUiName);
                baseClassList = new List<UvpClassInfo>(MakeItemFirst(Uvp.DataCollector.SourceClassInfo, baseClassList.ToArray()));

                UvpPropertyInfo firstProperty = Uvp.DataCollector.GetPropertyInfo(0);

                UvpCrumbClassItem metaItem = null;
                CrumbBarItem firstCrumbItem = null;
                UvpCrumbTwoColumnItemGroup group = new UvpCrumbTwoColumnItemGroup(this);

                for (int i = 0, count = baseClassList.Count; i < count; i++)
                {
                    //each base class is added as a meta item to the crumb control
                    metaItem = new UvpCrumbClassItem(group, baseClassList[i]);
                    rootItem.SubItems.Add(metaItem);

                    UvpCrumbTwoColumnItemGroup propGroup = new UvpCrumbTwoColumnItemGroup(this);
                    //Sort properties by UI name so that their sequence is the same as in the property grid.
                    List<UvpPropertyInfo> properties = new List<UvpPropertyInfo>(baseClassList[i].Properties);
                    properties.Sort(UvpPropertyInfo.ComparerByUiName);
                    foreach (UvpPropertyInfo pInfo in properties)
                    {
                        UvpCrumbPropertyItem uvpItem = new UvpCrumbPropertyItem(propGroup, pInfo);
                        uvpItem.ParentControl = this;
                        uvpItem.AddContextItems(ReturnsArray: false);
                        metaItem.SubItems.Add(uvpItem);

                        //If the property that was looked for is found should find and cache its CrumbItem child.
                        if (i == 0 && UvpPropertyInfoEqualityComparer.Instance.Equals(pInfo, firstProperty))
                        {
                            DcAggregationFunctions firstAggregation = Uvp.DataCollector.GetAggregationFunction(0);
                            if (firstAggregation != DcAggregationFunctions.None)
                                firstCrumbItem = uvpItem.GetContextItem(firstAggregation);
                            else firstCrumbItem = uvpItem;
                        }
                    }
                }
                metaItem = rootItem.SubItems[0] as UvpCrumbClassItem;
                //If the first property in the UVP is not null then select the item that corresponds to it
                if (Uvp.DataCollector.Length == 0)
                {
                    //Set SelectedItem is pretty heavy opperation. To imporve Vizual response setting SelctedItem to default one.
                    _initializing = true;
                    this.SelectedItem = metaItem;
                    _initializing = false;
                    return true;
                }
                // The replay starts at ItemIndex 1, since element 0 is already resolved to
                // firstCrumbItem.
                UvpEditorSelectionArgs args = new UvpEditorSelectionArgs(firstCrumbItem);
                args.Uvp = Uvp;
                args.ItemIndex = 1;
                
                //Expand as many aggregation functions and UvProcessors (if any) contained in the UVP as possible.
                OnSelectedItemChanging(args);

                if (args.Failure)
                    return false;
                else
                {
                    // The last crumb reached by the replay is selected with handling suppressed,
                    // so the selection does not edit the UVP a second time.
                    _initializing = true;
                    SelectedItem = args.LastItem;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                _initializing = false;
            }
        }

        /// <summary>
        /// Returns crumb elements of the currently displayed UVP edit path.
        /// </summary>
        internal IList<UvpCrumbItem> GetSelectedPath()
        {
            UvpCrumbItem item = SelectedItem as UvpCrumbItem;

            if (item == null)
                return new List<UvpCrumbItem>().AsReadOnly();

            List<UvpCrumbItem> list = new List<UvpCrumbItem>();

            // Walks from the selected crumb up through its parents and builds the path root-first.
            // It stops at the first parent that is not a UvpCrumbItem, so the hidden root is left
            // out.
            while (item != null)
            {
                list.Insert(0, item);
                item = item.Parent as UvpCrumbItem;
            }

            return list.AsReadOnly();
        }

        #region Properties

        /// <summary>
        /// Gets type of data collectors source object.
        /// </summary>
        public UvpClassInfo BaseClass
        {
            get
            {
                return _uvp.DataCollector.SourceClassInfo;
            }
        }

        /// <summary>
        /// Gets the UVP edited by the UVP Editor control.
        /// </summary>
        public Uvp EditedUvp
        {
            get
            {
                return _uvp;
            }
        }

        /// <summary>
        /// Returns whether only the placeholder cell with no text is left in the view.
        /// </summary>
        public bool PlaceholderItemPresent
        {
            get
            {
                // The hidden root item added during initialization has empty text; this checks
                // that only that item remains.
                return (Items.Count == 1 && Items[0].Text.Length == 0);
            }
        }

        /// <summary>
        /// Type of value returned by UVP that is edited by the control.
        /// </summary>
        public Type ExpectedType
        {
            get
            {
                return _ExpectedType;
            }
            set
            {
                _ExpectedType = value;
            }
        }

        internal IList<UvpCrumbItem> SelectedPath
        {
            get
            {
                return GetSelectedPath();
            }
        }

        internal VisualStyle VisualStyle
        {
            get
            {
                return _style;
            }
        }

        #endregion Properties

        #region CrumbBar overrides

        /// <summary>
        /// Raises the SelectedItemChanging event.
        /// </summary>
        /// <param name="e">A CrumbBarSelectionEventArgs object that contains the event data.</param>
        protected override void OnSelectedItemChanging(CrumbBarSelectionEventArgs e)
        {
            // Set while the control itself fills or selects items, so that the programmatic
            // SelectedItem changes and sub-item edits made during setup do not edit the UVP again
            // or re-enter this handler.
            if (_initializing)
                return;

            //Check whether event is result of selection of crumb item or automated UVP expansion.
            var arg = e is UvpEditorSelectionArgs;

            //Determine type of selected UVP element.
            CrumbItemType itemType;

            Type outputType = null;

            UvpEditorSelectionArgs args = null;
            UvpCrumbPropertyItem propertyItem = null;
            UvpCrumbAggregFuncItem aggrFuncItem = null;
            UvpCrumbUvProcessorItem uvPrcssorItem = null;

            if (e.NewSelectedItem is UvpCrumbClassItem)
            {
                //Change base class of specified UVP.
                UvpCrumbClassItem item = e.NewSelectedItem as UvpCrumbClassItem;
                // Choosing another base class resets the UVP source. Nothing else is rebuilt here,
                // because the class item already holds its properties.
                _uvp.ResetSource(item.UvpClass);

                return;
            }
            else if (!(e.NewSelectedItem is UvpCrumbPropertyItem)
                && !(e.NewSelectedItem is UvpCrumbAggregFuncItem)
                && !(e.NewSelectedItem is UvpCrumbUvProcessorItem))
            {
                // Only class, property, aggregation function and UVP processor items are valid
                // selections; anything else is cancelled.
                e.Cancel = true;
                base.OnSelectedItemChanging(e);
                return;
            }

            itemType = DetermineCrumbItemType(e);

            if (arg)
                args = e as UvpEditorSelectionArgs;

            if (itemType == CrumbItemType.PropertyItem)
            {
                propertyItem = e.NewSelectedItem as UvpCrumbPropertyItem;
            }
            else if (itemType == CrumbItemType.AggregFuncItem)
            {
                aggrFuncItem = e.NewSelectedItem as UvpCrumbAggregFuncItem;
                if (aggrFuncItem != null)
                {
                    propertyItem = aggrFuncItem.ParentCrumbItem as UvpCrumbPropertyItem;
                    // The chosen function is stored on its owning property item.
                    // DetermineCrumbItemType reads it back later to classify that property as an
                    // aggregation item.
                    propertyItem.SelectedAggregationFunctionItem = aggrFuncItem;
                }
                else
                {
                    propertyItem = e.NewSelectedItem as UvpCrumbPropertyItem;
                    aggrFuncItem = propertyItem.SelectedAggregationFunctionItem;
                }
            }
            else
            {
                uvPrcssorItem = e.NewSelectedItem as UvpCrumbUvProcessorItem;
            }
            
            if (propertyItem == null && uvPrcssorItem == null)
                return;

            if (!arg && propertyItem != null)
            {
                //If the new property is not at the end of the UVP, cut UVP before adding new element.
                if (propertyItem.Position - 2 < _uvp.DataCollector.Length)
                {
                    _uvp.DataCollector.RemoveFrom(propertyItem.Position - 1);
                    _uvp.RemoveUvProcessors(0);
                }
            }

            bool eventHandlerExitedWithSuccess;
            if (!arg)
            {
                if (itemType == CrumbItemType.AggregFuncItem)
                    eventHandlerExitedWithSuccess = _uvp.DataCollector.Add(propertyItem.UvpProperty.Property, aggrFuncItem.AggregationFunction);
                else if (itemType == CrumbItemType.PropertyItem)
                    eventHandlerExitedWithSuccess = _uvp.DataCollector.Add(propertyItem.UvpProperty.Property);
                else
                {
                    // A processor whose Position lies past the data collector length is appended
                    // or inserted at its offset into the processor list. For example, with Length
                    // 3 and Position 5, the index is 5 - 3 - 1 = 1.
                    if (_uvp.DataCollector.Length < uvPrcssorItem.Position)
                        eventHandlerExitedWithSuccess = _uvp.AddOrInsertAndCutUvProcessor(uvPrcssorItem.UvProcessor, uvPrcssorItem.Position - _uvp.DataCollector.Length - 1);
                    else
                    {
                        // A processor chosen at a position still inside the data collector cuts
                        // the collector there and becomes the first processor.
                        _uvp.DataCollector.RemoveFrom(uvPrcssorItem.Position - 1);
                        eventHandlerExitedWithSuccess = _uvp.AddOrInsertAndCutUvProcessor(uvPrcssorItem.UvProcessor, 0);
                    }
                }
            }
            else
                eventHandlerExitedWithSuccess = true;

            //Set initial value for the item to be expanded to choose its children
            UvpCrumbItem itemToBeExpanded = null;
            if (itemType == CrumbItemType.AggregFuncItem || itemType == CrumbItemType.PropertyItem)
                itemToBeExpanded = propertyItem;
            else
                itemToBeExpanded = uvPrcssorItem;

            if (eventHandlerExitedWithSuccess)
            {
                //if an aggregation function is selected then add the text to the original property name
                //      i.e.: "Length"        -> "Length (MIN)"
                if (itemType == CrumbItemType.AggregFuncItem)
                {
                    propertyItem.AddAggregationFunctionText(aggrFuncItem.AggregationFunction);
                    // The selection moves to the property item, which now shows the function name
                    // appended to the property name.
                    e.NewSelectedItem = propertyItem;
                }

                //Check whether the output type of the UVP has been changed.
                if (!arg)
                {
                    outputType = _uvp.OutputType;
                    // A ValueHolder result carries no concrete type, so the concrete type is
                    // derived from the expected type and the data collector's unit class.
                    if (outputType == typeof(ValueHolder))
                        outputType = UvpUtilities.GetReturnTypeForValueHolder(_ExpectedType, _uvp.DataCollector.UnitClass);

                    // For enumerable results the element type is used, so child properties and
                    // processors are offered for single items, not for the collection.
                    if (ReflectionUtilities.IsEnumerable(outputType))
                        outputType = ReflectionUtilities.GetEnumeratedType(outputType);
                }
                else
                {
                    // ItemIndex is one-based while the replay walks the saved UVP. Indexes up to
                    // Length refer to data collector elements; the ones after that refer to UVP
                    // processors. For example, with Length 2, ItemIndex 3 reads UvProcessors[0].
                    if (args.ItemIndex - 1 < _uvp.DataCollector.Length)
                    {
                        outputType = args.Uvp.DataCollector.GetReturnType(args.ItemIndex - 1);
                    }
                    else
                    {
                        outputType = args.Uvp.UvProcessors[args.ItemIndex - 1 - args.Uvp.DataCollector.Length].ReturnType;
                    }

                    if (outputType == typeof(ValueHolder))
                        outputType = UvpUtilities.GetReturnTypeForValueHolder(_ExpectedType, _uvp.DataCollector.UnitClass);

                    if (ReflectionUtilities.IsEnumerable(outputType))
                        outputType = ReflectionUtilities.GetEnumerableType(outputType);
                }

                //save type information of the selected property
                UvpClassInfo propertyMetaInfo = UvpClassInfo.CreateInstance(outputType);

                //If the selected property is not of standard type (i.e.: Int, String, etc...) then continue to fill property grid with its properties
                if (itemType == CrumbItemType.PropertyItem || itemType == CrumbItemType.AggregFuncItem)
                {
                    if (propertyMetaInfo != null)
                    {
                        bool? expectsArray;
                        expectsArray = null;
                        if (!arg)
                            expectsArray = _uvp.DataCollector.ReturnsEnumeration;
                        else
                            expectsArray = ReflectionUtilities.IsEnumerable(args.Uvp.DataCollector.GetReturnType(args.ItemIndex - 1));

                        if (expectsArray != null)
                        {
                            _initializing = true;
                            propertyItem.FillChildProperties((bool)expectsArray, _environment);
                            _initializing = false;
                        }//If the value of the expectsArray field was not determined correctly then continue to expect non-array property
                        else
                        {
                            _initializing = true;
                            propertyItem.FillChildProperties(false, _environment);
                            _initializing = false;
                        }
                    }
                    // If item's property type(out) is not a standard type then its sub properties are cleared
                    else
                    {
                        _initializing = true;
                        propertyItem.SubItems.Clear();
                        _initializing = false;
                    }
                }

                // The processor lookup needs the array form when the UVP as a whole yields an
                // enumeration, so that processors taking collections are also offered.
                Type outputTypeToUse = outputType;
                if (!arg)
                {
                    //If the current property returns enumeration then the UVP.OutputType is of array type.
                    if (ReflectionUtilities.IsEnumerable(_uvp.OutputType))
                        outputTypeToUse = ReflectionUtilities.CreateArrayType(outputType);
                }
                else
                {
                    //The last aggregation in the UVP determines whether the UVP returns enumerable object (OutputType is array) or single intance.
                    if (args.ItemIndex < args.Uvp.DataCollector.Length + 1)
                    {
                        bool? isEnum = args.Uvp.DataCollector.ReturnsEnumeration;
                        if (isEnum != null && (bool)isEnum == true)
                            outputTypeToUse = ReflectionUtilities.CreateArrayType(outputType);
                    }
                    else
                    //The return type of the last UvpProcessor in the Uvp determines whether the UVP returns enumerable object (OutputType is array) or single intance.
                    if (args.ItemIndex - args.Uvp.DataCollector.Length < _uvp.UvProcessors.Count)
                    {
                        if (ReflectionUtilities.IsEnumerable(args.Uvp.UvProcessors[args.ItemIndex - args.Uvp.DataCollector.Length].ReturnType))
                            outputTypeToUse = ReflectionUtilities.CreateArrayType(outputType);
                    }
                }

                //Acquire a list UVP processors applicable to object of the selected property
                IList<UvProcessorInfo> processors = new List<UvProcessorInfo>(QUADATO.Harness.Core.Uvp.UvProcessor.GetUvProcessors(outputTypeToUse));
                if (processors.Count > 0)
                {
                    //Append list of UVP processors to the crumb bar
                    _initializing = true;
                    itemToBeExpanded.AddUvProcessorItems(processors);
                    _initializing = false;
                }
            }
            else
            {
                // If adding to the UVP failed, the selection change is cancelled and the crumb bar
                // keeps the previous item.
                e.Cancel = true;
                return;
            }
            

            if (arg)
            {
                //On initial configuration of UVP expand crumb bar one item per time.
                if (args.ItemIndex < args.Uvp.DataCollector.Length)
                {
                    DcAggregationFunctions funcType = args.Uvp.DataCollector.GetAggregationFunction(args.ItemIndex);
                    propertyItem = propertyItem.GetSubpropertyItem(args.Uvp.DataCollector.GetPropertyInfo(args.ItemIndex));
                    if (propertyItem == null)
                    {
                        // The saved path names a property that is no longer a child of the
                        // previous crumb item, so the saved UVP cannot be shown; Initialize(Uvp)
                        // then returns false.
                        args.Failure = true;
                        return;
                    }
                    
                    if (funcType != DcAggregationFunctions.None)
                    {
                        UvpCrumbAggregFuncItem afItem = propertyItem.GetContextItem(funcType);
                        if (afItem == null)
                        {
                            args.Failure = true;
                            return;
                        }
                        
                        args.NewSelectedItem = afItem;
                    }
                    else
                    {
                        args.NewSelectedItem = propertyItem;
                    }
                    //prepare for recursive call that always follows after 2 lines
                    args.ItemIndex = args.ItemIndex + 1;
                    args.LastItem = propertyItem;
                    
                    // Recursive step of the replay: each call adds one more UVP element to the
                    // crumb path. Depth is bounded by the number of data collector elements plus
                    // the UVP processors.
                    OnSelectedItemChanging(args);
                    
                    return;
                }
                else if (_uvp.UvProcessors.Count > 0)
                {
                    if (args.ItemIndex - args.Uvp.DataCollector.Length < args.Uvp.UvProcessors.Count)
                    {
                        UvpCrumbUvProcessorItem uvPrcsrItem = itemToBeExpanded.GetUvProcessorItem(args.Uvp.UvProcessors[args.ItemIndex - args.Uvp.DataCollector.Length]);
                        if (uvPrcsrItem != null)
                        {
                            args.NewSelectedItem = uvPrcsrItem;
                            args.LastItem = uvPrcsrItem;
                            
                            //prepare for recursive call that always follows after 2 lines
                            args.ItemIndex = args.ItemIndex + 1;
                            // Recursion continues with the next UVP processor; ItemIndex has been
                            // advanced first so the next call reads the following element.
                            OnSelectedItemChanging(args);
                            
                            return;
                        }
                        args.Failure = true;
                        return;
                    }
                    else
                    {
                        args.LastItem = itemToBeExpanded;
                    }
                }
                else
                {
                    args.LastItem = itemToBeExpanded;
                }
            }
        }

        /// <summary>
        /// Raise the SelectedItemChanged event.
        /// </summary>
        /// <param name="e">A CrumbBarSelectionEventArgs object that contains the event data.</param>
        protected override void OnSelectedItemChanged(CrumbBarSelectionEventArgs e)
        {
            //The event might be event on UvpItem.
            if (e.NewSelectedItem is UvpCrumbUvProcessorItem)
                base.OnSelectedItemChanged(new UvpCrumbBarSelectionEventArgs(e.NewSelectedItem, UvpEditorSelectedPart.UvProcessor));
            else if (e.NewSelectedItem is UvpCrumbPropertyItem)
                base.OnSelectedItemChanged(new UvpCrumbBarSelectionEventArgs(e.NewSelectedItem, UvpEditorSelectedPart.Property));
            else if (e.NewSelectedItem is UvpCrumbClassItem)
                base.OnSelectedItemChanged(new UvpCrumbBarSelectionEventArgs(e.NewSelectedItem, UvpEditorSelectedPart.Class));
            else base.OnSelectedItemChanged(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the UvpEditorControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // _style is created in every constructor, so it is disposed whenever managed resources
            // are released.
            if (disposing)
                _style.Dispose();

            base.Dispose(disposing);
        }
        #endregion CrumbBar overrides

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }

    /// <summary>
    /// Carries the replay state through the recursive OnSelectedItemChanging calls: the UVP being
    /// shown, the one-based index of the element to expand next, the last crumb reached, and
    /// whether the saved path could not be matched.
    /// </summary>
    class UvpEditorSelectionArgs : CrumbBarSelectionEventArgs
    {
        #region Attributes

        protected int _itemIndex;
        protected Uvp _uvp;
        protected CrumbBarItem _lastItem;
        protected bool _failure;

        #endregion Attributes

        /// <summary>
        /// Initializes instance of thsi class with a given tree item.
        /// </summary>
        /// <param name="NewSelectedItem">Item that will be the selected item in the event.</param>
        public UvpEditorSelectionArgs(CrumbBarItem NewSelectedItem)
            : base(NewSelectedItem)
        {
            _failure = false;
        }

        #region Properties
        /// <summary>
        /// A property with the selected item within UVP.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                return _itemIndex;
            }
            set
            {
                _itemIndex = value;
            }
        }

        public Uvp Uvp
        {
            get
            {
                return _uvp;
            }
            set
            {
                _uvp = value;
            }
        }

        public CrumbBarItem LastItem
        {
            get
            {
                return _lastItem;
            }
            set
            {
                _lastItem = value;
            }
        }

        public bool Failure
        {
            get
            {
                return _failure;
            }
            set
            {
                _failure = value;
            }
        }

        #endregion Properties
    }

    class UvpCrumbBarSelectionEventArgs : CrumbBarSelectionEventArgs
    {
        #region Attributes

        protected UvpEditorSelectedPart _selectedPart;

        #endregion Attributes

        /// <summary>
        /// Initializes instance of thsi class with a given tree item.
        /// </summary>
        /// <param name="NewSelectedItem">Item that will be the selected item in the event.</param>
        public UvpCrumbBarSelectionEventArgs(CrumbBarItem NewSelectedItem, UvpEditorSelectedPart SelectedPart)
            : base(NewSelectedItem)
        {
            _selectedPart = SelectedPart;
        }

        #region Properties
        /// <summary>
        /// A property with the selected item within UVP.
        /// </summary>
        public UvpEditorSelectedPart SelectedPart
        {
            get
            {
                return _selectedPart;
            }
        }

        #endregion Properties
    }
}
