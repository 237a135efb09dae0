/*
 * Keeps a drawing-header symbol's text fields filled with values taken from project, variant,
 * workspace and drawing properties. Each DHItem ties a text renderable, through its Key (the
 * text's ID), to a property source. UpdateMe resets assigned items whose source has gone, then
 * recomputes every item's value and writes it into the matching texts. DHItemsList holds those
 * items and also builds the shared view used to edit several headers at once.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;

using System.Linq;
using System.Xml.Serialization;
using System.Data;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;



namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{   
    /// <summary>
    /// Drawing header occurrence. Serves for setting dependent texts - in this case it is showing relevant project data
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "OccNbDrawingHeader", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiClass(ApiName = "OccCdDrawingHeader", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [SerializedClass("o2_drhead")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration", "Color", "Manufacturer", "Supplier", "Width_VH" })]
    public class OccNDrawingHeader : OccBaseNailSymbol, ITextOccurrence
    {

        #region UserInterface

        /// <summary>
        /// Deriving of drawing header symbol for property grid editor
        /// </summary>
        [SerializedAttribute("dhitems")]
        DHItemsList _dhItems;
        [SerializedAttribute("dhfulldt")]
        bool _dhFullDate;

        // Hands the whole occurrence to the named property-grid editor, so the editor works on
        // this object directly; assigning the property has no effect.
        [EditableAttribute(Editor = "QUADATO.Harness.Nailboard.Controls.DHEditor, QUADATO.Harness.Nailboard", Name = "pgnDH", Description = "pgdDH", Category = "pgcAdvanced")]
        public OccNDrawingHeader DHItems_UI
        {
            get { return this; }
            set
            {
            }
        }

        // Items linking header text IDs to their value sources; UpdateMe, FillDrawingHeader and
        // AfterRenumber all walk this list.
        public DHItemsList DHItems
        {
            get
            {
                return _dhItems;
            }
            set
            {
                _dhItems = value;
            }
        }

        // When set, UpdateDrawingHeaderData passes it to every item's SetValueByType along with
        // the property sources.
        [ApiProperty(ApiName = "EnterDateTime",
            PropertyType = "BooleanProperty",
            DocumentationPath = "docs/members[@name='Properties']/EnterDateTime/*",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DataRequest = ApiDataReaderRequest.None)]
        public bool DHFullDate { get => _dhFullDate; set => _dhFullDate = value; }
        #endregion UserInterface

        public OccNDrawingHeader()
        {
        }

        // Builds a header from its library entity: copies the library ID, version and user-defined
        // properties, starts with no items and full date off, and makes the symbol unselectable.
        public OccNDrawingHeader(Flex2DDrawing drawing, DrawingHeader libEntity)
            : base(drawing)
        {
            _libID = libEntity.GUID;
            _libVersion = libEntity.GuidVer.Version;
            _properties = libEntity.PropertiesUserDefined.ToPropertyList();
            _dhItems = new DHItemsList();
            _dhFullDate = false;
            _type = OCC_TYPE.nDRAWING_HEADER;
            _selectable = false;
        }


        // Copies library identity from a master header and clones its properties, so later
        // property edits on either copy do not affect the other.
        public OccNDrawingHeader(Flex2DDrawing drawing, OccNDrawingHeader occMasterDH)
            : base(drawing)
        {

            _libID = occMasterDH.LibID;
            _libVersion = occMasterDH.LibVersion;
            _properties = occMasterDH.Properties.Clone();
            _type = OCC_TYPE.nDRAWING_HEADER;            
            _selectable = false;
        }

        /// <summary>
        /// Skips autoscaling of this occurrence.
        /// </summary>
        protected override bool DisabledScale
        {
            get
            {
                return false;
            }
        }


        // Maps each item's Key to its new ID after renumbering; items with a null Key or an ID not
        // in the map keep their Key.
        public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
        {
            foreach (DHItem item in _dhItems)
            {
                if (item.Key != null && oldNewIDs.ContainsKey(item.Key))
                {
                    item.Key = oldNewIDs[item.Key];
                }
            }
        }

        public override void EvaluateUVP(object context = null)
        {
            base.EvaluateUVP(context);
        }

        // Runs in two phases: first reset assigned items whose source is gone, then compute values
        // and push them into the texts. Values must be computed before FillDrawingHeader writes
        // them.
        public override void UpdateMe()
        {
            // remove any deleted items
            foreach (DHItem item in _dhItems)
            {
                // Only Assigned items are checked. toRemove starts true, so an entity type without
                // a case here is always reset.
                if (item.Type == DHItem.DHItemType.Assigned)
                {
                    bool toRemove = true;

                    switch (item.RelEntity)
                    {
                        case DHItem.DHEntityType.Project:
                            // A custom property is kept only if the project's custom props still
                            // contain it by name; a built-in property is always kept.
                            if (item.RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
                            {
                                toRemove = !IsInCustomProps(Drawing.ProjCommonProps, item.RelProp.Name);
                            }
                            else
                            {
                                toRemove = false;
                            }
                            break;

                        case DHItem.DHEntityType.Variant:
                            if (item.RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
                            {
                                toRemove = !IsInCustomProps(Drawing.VarCommonProps, item.RelProp.Name);
                            }
                            else
                            {
                                toRemove = false;
                            }
                            break;

                        // Nailboard and cable drawing items share one rule. A custom prop must
                        // exist on the drawing, and a data-list prop needs offline storage for its
                        // DataSourceID.
                        case DHItem.DHEntityType.Nailboard:
                        case DHItem.DHEntityType.CableDrawing:
                            if (item.RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
                            {
                                toRemove = !IsInCustomProps(Drawing.CommonProps, item.RelProp.Name);
                            }
                            else if (item.RelProp.Type.HasFlag(PROP_TYPE.DATA_LIST))
                            {
                                toRemove = (DHItem.GetDataSourceOffLineStorage(item.DataSourceID, Drawing) == null);
                            }
                            else
                            {
                                toRemove = false;
                            }
                            break;

                        // Looks for the workspace whose ParentID equals the item's RelId. If none
                        // matches, toRemove stays true and the item is reset.
                        case DHItem.DHEntityType.Workspace:
                            foreach (CommonDocProps cp in Drawing.WorksCommonProps)
                            {
                                if (item.RelId == cp.ParentID)
                                {
                                    if (item.RelProp.Type.HasFlag(PROP_TYPE.CUSTOM))
                                    {
                                        toRemove = !IsInCustomProps(cp, item.RelProp.Name);
                                    }
                                    else
                                    {
                                        toRemove = false;
                                    }
                                    // Leaves the workspace loop only; the outer switch break
                                    // follows.
                                    break;
                                }
                            }

                            break;
                    }
                    if (toRemove)
                        item.Reset();
                }
            }


            UpdateDrawingHeaderData();
            FillDrawingHeader();
        }

        // LibraryName is always shown for this symbol; every other name falls back to the base
        // rule.
        public override bool ShowProperty(string name)
        {
            if (@"LibraryName" == name)
            {
                return true;
            }
            return base.ShowProperty(name);
        }

        // Matching ignores case through ToUpper on both sides, and a null name on either side
        // never matches. For example, "Revision" matches a prop named "REVISION".
        private bool IsInCustomProps(CommonDocProps commonProps, string name)
        {
            foreach (var prop in commonProps.CustomProps)
            {
                if (prop.PropDef.Name != null && name != null && prop.PropDef.Name.ToUpper() == name.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }


        // Rebuilds the item list from the renderable's current texts and returns it without
        // replacing _dhItems. Each text becomes an item whose Text and Value are the text's
        // content. Settings of an existing item with the same Key are copied over, so texts that
        // have disappeared drop out and new texts start with default settings.
        public DHItemsList GetUpdatedDHStructure()
        {
            DHItemsList newDH = new DHItemsList();
            IRenderable parent = GetRenderable();
            FindTexts(parent, newDH);
            foreach (DHItem updatingItem in _dhItems)
            {
                foreach (DHItem item in newDH)
                {
                    if (updatingItem.Key == item.Key)
                    {
                        item.Text = updatingItem.Text;
                        item.Value = updatingItem.Value;
                        item.DataSourceID = updatingItem.DataSourceID;
                        item.Type = updatingItem.Type;
                        item.RelEntity = updatingItem.RelEntity;
                        item.RelId = updatingItem.RelId;
                        item.RelProp = updatingItem.RelProp;
                        break;
                    }
                }
            }
            return newDH;
        }

        // Depth-first walk that also searches inside text renderables, so nested texts are
        // collected as well.
        private void FindTexts(IRenderable parent, DHItemsList items)
        {
            if (parent != null)
            {
                foreach (IRenderable rndr in parent.Children)
                {
                    R2DText txt = rndr as R2DText;
                    if (txt != null)
                    {
                        items.Add(new DHItem(txt.ID, txt.Name, txt.Text, txt.Text));
                    }
                    FindTexts(rndr, items);
                }
            }
        }

        // Recomputes every item's Value from the drawing's project, variant, workspace and drawing
        // props plus the full-date flag. It writes nothing to the graphics.
        public void UpdateDrawingHeaderData()
        {
            foreach (DHItem item in _dhItems)
            {
                item.SetValueByType(Drawing.ProjCommonProps, Drawing.VarCommonProps, Drawing.WorksCommonProps, Drawing.CommonProps, _dhFullDate, Drawing);
            }
        }

        public void FillDrawingHeader()
        {
            FillDrawingHeader(GetRenderable());
        }

        // Writes each item's Value into the text whose ID equals the item's Key. Items without
        // such a text are skipped.
        public void FillDrawingHeader(IRenderable brndr)
        {
            Dictionary<string, R2DText> dict = new Dictionary<string, R2DText>();
            FindRndrs(brndr, dict);
            foreach (DHItem item in _dhItems)
            {
                if (dict.ContainsKey(item.Key))
                {
                    dict[item.Key].Text = item.Value;
                }
            }
            dict = null;
        }

        // Indexes all nested texts by ID. On duplicate IDs the first text met depth-first is kept,
        // so later duplicates never receive values.
        private void FindRndrs(IRenderable parent, Dictionary<string, R2DText> texts)
        {
            if (parent != null)
            {
                foreach (IRenderable rndr in parent.Children)
                {
                    R2DText txt = rndr as R2DText;
                    if (txt != null && !texts.ContainsKey(txt.ID))
                    {
                        texts.Add(txt.ID, txt);
                    }
                    FindRndrs(rndr, texts);
                }
            }
        }

        // Returns an empty string when the root renderable is not a
        // BaseTransform2DVHSyncRenderable.
        public string GetText()
        {
            BaseTransform2DVHSyncRenderable _baseRndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (_baseRndr != null)
            {
                return GetTexts(_baseRndr);
            }
            return "";
        }

        // Concatenates the text of every child with no separators, recursing only into children of
        // BaseTransform2DVHSyncRenderable type. Texts, annotations and table cells all contribute.
        private string GetTexts(BaseTransform2DVHSyncRenderable rndr)
        {
            string txt = "";
            foreach (IRenderable childRndr in rndr.Children)
            {
                BaseTransform2DVHSyncRenderable trndr = childRndr as BaseTransform2DVHSyncRenderable;
                if (trndr != null)
                {
                    if (childRndr is R2DText)
                    {
                        txt += (childRndr as R2DText).Text;
                    }
                    if (childRndr is R2DAnnotation)
                    {
                        txt += (childRndr as R2DAnnotation).Text;
                    }
                    if (childRndr is R2DTable)
                    {
                        var tContent = (childRndr as R2DTable).TableConfigurationUI;
                        if (tContent != null)
                        {
                            string[,] content = tContent.TContent;
                            // The first dimension is walked in the outer loop. For example, cells
                            // {{"a","b"},{"c","d"}} add "abcd".
                            int ncol = content.GetUpperBound(0);
                            int nrow = content.GetUpperBound(1);
                            for (int i = content.GetLowerBound(0); i <= ncol; i++)
                            {
                                for (int j = content.GetLowerBound(1); j <= nrow; j++)
                                {
                                    string val = content[i, j];
                                    txt += val;
                                }
                            }
                        }
                    }
                    // Recursion runs after the child's own text, so a parent's text precedes its
                    // descendants'.
                    txt += GetTexts(childRndr as BaseTransform2DVHSyncRenderable);
                }
            }
            return txt;
        }

    }

    /// <summary>
    /// Item list replacement for derived CustomParams UI
    /// </summary>
    [Serializable]
    [SerializedClass("dhitemslist")]
    public class DHItemsList : List<DHItem>, IUpdatableReportable<DHItem>
    {
        #region Properties
        /// <summary>
        /// Exposes the list itself as an enumerable, without copying it.
        /// </summary>
        public IEnumerable<DHItem> Iterator
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region Construction
        public DHItemsList()
        {
        }
        #endregion Construction


        #region Public Methods

        #region Renumbering by Import
        /// <summary>
        /// Replace all contents according to renumbering vocabulary.
        /// </summary>
        /// <param name="vocab"></param>
        public void Renumber(Dictionary<string, string> vocab)
        {
            // Swaps each item's Key for its new value when the vocabulary holds that Key.
            foreach (var item in this)
            {
                if (vocab.ContainsKey(item.Key))
                    item.Key = vocab[item.Key];
            }
        }
        #endregion

        public void Delete(DHItem what)
        {
        }
        #endregion

        public DHItem AddEmptyItem()
        {
            return null;
        }

        #region handshake mechanism for updating of drawing header fields - difference between them is main goal
        /// <summary>
        /// Builds a new list from each item's own Clone, so changing items in the copy leaves this
        /// list's items untouched.
        /// </summary>
        public DHItemsList Clone()
        {
            DHItemsList newDH = new DHItemsList();
            foreach (var item in this)
            {
                newDH.Add(item.Clone());
            }
            return newDH;
        }


        /// <summary>
        /// Occurs if some DH param has changed
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Raises DataChanged with empty event args, and only when a handler is attached.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <returns>intersection of document headers or null if there is nothing to intersect</returns>
        public static DHItemsList FindDHItemsIntersection(List<DHItemsList> itemsToIntersect, out Dictionary<string, bool> itemModificators, out List<DHItemsList> oldDHsItems)
        {
            // A null input gives null for the result and both out lists.
            if (itemsToIntersect is null)
            {
                itemModificators = null;
                oldDHsItems      = null;
                return null;
            }
            oldDHsItems = new List<DHItemsList>();
            // With a single list, every Key maps to false (nothing differs), and that same list
            // instance is returned and recorded, not a copy. Duplicate Keys make ToDictionary
            // throw.
            if (itemsToIntersect.Count == 1)
            {
                itemModificators = itemsToIntersect
                                               .First()
                                               .Select(k => k.Key)
                                               .Zip(QUADATO.Harness.Common.Extensions.EnumerableExtension.RepeatCall<bool>(mod => false,
                                                           itemsToIntersect.First().Count)
                                                           .ToList(),
                                                    (k, v) => new { k, v })
                                               .ToDictionary(x => x.k, x => x.v);
                oldDHsItems.Add(itemsToIntersect.First());                                               
                return itemsToIntersect.First();
            }

            DHItemsList intersectedDH = new DHItemsList();
            itemModificators = new Dictionary<string, bool>();
            // Holds references to the caller's lists, so the Remove further down changes those
            // lists themselves.
            List<DHItemsList> diffDHs = itemsToIntersect.Skip(1).ToList();
            DHItemsList itemsToMatch  = new DHItemsList();
            // One bucket per input list. Index 0 collects items from the first list, and index k
            // collects the items matched in list k.
            oldDHsItems.AddRange(QUADATO.Harness.Common.Extensions.EnumerableExtension.RepeatCall<DHItemsList>(item => new DHItemsList(), itemsToIntersect.Count));
            // An item is kept only if every other list has an item with the same Name.
            // FindClosestItem picks among such candidates. Example: first list [Date="1", Rev="2"]
            // and second [Date="3"]: only Date is kept, its modificator is true because the values
            // differ, and Rev is dropped.
            foreach (DHItem mainItem in itemsToIntersect.FirstOrDefault())
            {   
                bool isIntersected = true;                
                bool switchToModifier = false;
                itemsToMatch.Clear();

                foreach (DHItemsList list in diffDHs)
                {
                    var matchingElement = mainItem.FindClosestItem(list.FindAll(item => item.Name == mainItem.Name));
                    if (matchingElement == null)
                    {
                        isIntersected = false;
                        break;
                    }
                    else
                    {
                        // Set when any other list holds a different value for this item; the
                        // editor can use it to mark the field as mixed.
                        switchToModifier |= !mainItem.Value.Equals(matchingElement.Value);
                        itemsToMatch.Add(matchingElement);
                    }
                }
                if (isIntersected == true)
                {
                    var newItem = mainItem.Clone();
                    intersectedDH.Add(newItem);
                    // Keyed by the clone's Key, so two kept items sharing a Key would make Add
                    // throw.
                    itemModificators.Add(newItem.Key, switchToModifier);

                    for (int matchingItemsIndex = 0; matchingItemsIndex < oldDHsItems.Count; matchingItemsIndex++)
                    {
                        if (matchingItemsIndex == 0)
                        {
                            oldDHsItems[matchingItemsIndex].Add(mainItem);    
                        }
                        else
                        {
                            oldDHsItems[matchingItemsIndex].Add(itemsToMatch[matchingItemsIndex - 1]);
                            // Removing the matched item means a later item with the same Name in
                            // the first list must match a different item in that list.
                            diffDHs[matchingItemsIndex    - 1].Remove(itemsToMatch[matchingItemsIndex - 1]);                            
                        }                        
                    }
                }
            }
            return intersectedDH;
        }
        #endregion


        /// <summary>
        /// Function that sets only values of renamed items from DHItemsUpdateList.
        /// </summary>
        /// <param name="DHItemsUpdateList"></param>
        /// <param name="newDHItems">List of items that were set from updatelist</param>
        public void UpdateItemsFromList(DHItemsList DHItemsUpdateList, out DHItemsList newDHItems)
        {
            // Works on a clone, so removing matched entries never touches the caller's list. The
            // matched clones are what newDHItems returns.
            var itemsUpdateList = DHItemsUpdateList.Clone();
            newDHItems = new DHItemsList();
            for (var index = 0; index < Count; index++)
            {
                // Matches by Name in order. Removing each match lets repeated names pair up in
                // sequence: for [A, B, A] and updates [A=v1, A=v2], the first A gets v1 and the
                // second A gets v2.
                var matchingElement = itemsUpdateList.Find(i => i.Name == this[index].Name);
                if (matchingElement != null)
                {
                    this[index].Value = matchingElement.Value;
                    itemsUpdateList.Remove(matchingElement);
                    newDHItems.Add(matchingElement);
                }
                // Stops once every update entry has been used, since no further match is possible.
                if (newDHItems.Count == DHItemsUpdateList.Count)
                    break;
            }
        }
    }
}
