/*
 * Adapts the global occurrence search to the designer. It fills the searched-by combo with five
 * criteria, picks occurrence prefixes by organizer type, and filters occurrences by the selected
 * occurrence types. LoadData seeds the combo before handing off to the base loader. CreateForm
 * opens a type picker whose confirmed result replaces SelectedTypes, which UseByType reads when
 * deciding whether an occurrence is included.
 */
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.StudioCommon;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Designer.Controls
{
    class NvgGlobalSearch : GlobalSearch
    {
        #region Constructors
        public NvgGlobalSearch()
        { }

        public NvgGlobalSearch(FlexBaseOrganizer org)
            : base(org)
        { }
        #endregion

        #region Methods
        protected override List<OCC_TYPE> LoadData()
        {
            // The combo is filled before SelectedIndex is set, so index 0 selects EXPRESSION, the
            // first criterion added.
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.EXPRESSION));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.NAME));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.PART_DESC));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.PARTNUMBER));
            CmbSearchedBy.Items.Add(new SearchedByItem(ITEM_TYPE.SPEC_NAME));
            CmbSearchedBy.SelectedIndex = 0;

            return base.LoadData();
        }

        protected override string[] GetOccPrefix()
        {
            // A FlexWorkdesk organizer gets both "w" and "d"; any other organizer, including a
            // null one, gets only "w".
            if (!(_org is FlexWorkdesk))
                return new string[] { "w" };
            else
                return new string[] { "w", "d" };
        }

        protected override string GetLRSNamespace()
        {
            return "Studio";
        }

        protected override int GetIconIndex(OCC_TYPE type)
        {
            // The same lookup is handed to the type picker in CreateForm as IconIndexFunct, so
            // both views share one icon mapping.
            return ctrl3Dwnd.GetTreeViewImgIndexByType(type);
        }

        protected override void CreateForm()
        {
            SearchTypeForm<OCC_TYPE> frm = new SearchTypeForm<OCC_TYPE>();
            frm.ImgStreamer = BaseStudioControl.GetImageList16Stream();
            frm.IconIndexFunct = GetIconIndex;
            frm.LoadItems(OccType, SelectedTypes, GetLRSNamespace());
            // SelectedTypes is replaced only on OK; cancelling keeps the previous selection.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.SelectedTypes = frm.SelectedVals();
            }
        }

        protected override bool UseByType(BaseOccurrence bo)
        {
            // An occurrence outside the designer's configuration is rejected before any type test.
            if (!(_org as FlexDesigner).IsPartOfConfiguration(bo))
                return false;

            // A connector whose ConnectableObjectType is NotSet is treated as a ghost. With GHOST
            // unselected it is rejected here, even if its own type is selected.
            if (bo is OccConnector && ((OccConnector)bo).ConnectableObjectType == Core.LibEntities.Enums.ConnectableObjectType.NotSet)
            {
                if (!SelectedTypes.Contains(OCC_TYPE.GHOST))
                    return false;
            }
            if (SelectedTypes.Contains(bo.Type))
                return true;

            // Reached when GHOST is selected but the connector's own type is not. For example,
            // with SelectedTypes = {GHOST}, an unset connector is accepted here.
            if (bo is OccConnector && ((OccConnector)bo).ConnectableObjectType == Core.LibEntities.Enums.ConnectableObjectType.NotSet
                && SelectedTypes.Contains(OCC_TYPE.GHOST))
                return true;

            return false;
        }
        #endregion
    }
}
