/*
 * Wraps one occurrence as a grid row. The Reportable attributes declare three columns in order:
 * the icon, the occurrence's name and the searched data string. Style supplies the row style, and
 * clearing IsRegistered switches it to "x-missing" and raises a change notification so that bound
 * views restyle the row.
 */
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Binding;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.StudioCommon
{
    public class SearchTypeItemModel : NotifyPropertyBase
    {
        BaseOccurrence _occ;
        string _data;
        bool _registered;   

        /// <summary>
        /// occ must not be null, because Occ.Type is read here; the tooltip is resolved once and
        /// does not follow later changes, and every row starts as registered.
        /// </summary>
        public SearchTypeItemModel(Image icon, BaseOccurrence occ, string data)
        {
            Icon = icon;
            _occ = occ;
            _data = data;
            _registered = true;
            ObjectTypeTooltip = Singleton<LRS>.Instance.GetEnum("Studio", Occ.Type);
        }

        [Reportable(null, "Controls", 0, Width = 24, AllowSorting = true, AllowResize = false )]
        public Image Icon { get; set; }

        [Reportable("globalName", "Controls", 1, AllowEditing = false, AllowResize = true, AllowSorting = true)]
        public string Name { get { return Occ.Name; } }

        [Reportable("PartNumber", "Controls", 2, AllowEditing = false, AllowResize = false, AllowSorting = true)]
        public string SearchedData { get { return _data; } }



        /// <summary>
        /// Null leaves the row with its default style.
        /// </summary>
        [ReportableRowStyle]
        public string Style
        {
            get
            {
                if (!_registered)
                    return "x-missing";
                else
                    return null;
            }
        }

        public bool IsRegistered
        {
            get { return _registered; }
            // Raises the notification for Style, not for IsRegistered, and does so even when the
            // value does not change.
            set
            {
                _registered = value;
                OnPropertyChanged("Style");
            }
        }
        /// <summary>
        /// Gets the tooltip for the item's object type
        /// </summary>
        public string ObjectTypeTooltip { get; }
        public BaseOccurrence Occ { get { return _occ; } }
    }

}
