/*
 * Holds the metadata every document shares: name, type, author and timestamps, description,
 * preview, parent id, revision text and a list of custom properties, with fields keyed for the
 * project's serializer. Most setters raise PropertyChanged. Edits inside the custom property list
 * reach listeners through its NotifyChange event, forwarded as a "CustomProps" change, so that
 * handler has to move whenever the list is replaced and is removed in Dispose. CommonDocPropsList
 * is a serializable list of these objects. FlexSubRootDoc is a minimal document with only a name,
 * a fixed type and a fresh set of these properties.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props.Collections;


namespace QUADATO.Harness.ProjectCore
{
	[Serializable]
	[SerializedClass("commondocprops")]
	public class CommonDocProps : INotifyPropertyChanged, IDisposable
	{
		#region Member Variables

		[Serialized("name", true)]
		private string _name;
		[Serialized("type")]
		private FlexDocType _type;
		[Serialized("owner")]
		private string _createdBy;
		[Serialized("created")]
		private DateTime _createdDate;
		[Serialized("lmodifby")]
		private string _lastModifiedBy;
		[Serialized("lmodif")]
		private DateTime _lastModified;
		[Serialized("props")]
		private PropertyList _propList;
        [Serialized("epvw")]
        private bool _extPreview;
        /// <summary>
        /// Has no Serialized key and is marked NonSerialized, so the image lives only in memory;
        /// only the ExtPreview flag is stored.
        /// </summary>
        [NonSerialized]
	    private Image _preview;
	    [Serialized("desc")]
	    private string _desc = string.Empty;
	    [Serialized("parent")]
		private string _parentID;
	    [Serialized("rtx")]
	    protected string _revisionText = string.Empty;

		#endregion // Member Variables

		#region Accessors

		/// <summary>
		/// Both timestamps start at construction time, and the new list is subscribed at once so
		/// that edits to it are reported as a CustomProps change.
		/// </summary>
		public CommonDocProps()
		{
		    _extPreview = false;
			_createdDate = DateTime.Now;
			_lastModified = DateTime.Now;
			_propList = new PropertyList();
			_propList.NotifyChange += OnCustomPropsChanged;
		}

		public string Name
		{
			get { return _name; }
			set 
				{ 
                    _name = value;
				    OnPropertyChanged("Name");
				}
		}
		public FlexDocType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		public string CreatedBy
		{
			get { return _createdBy; }
			set
			{
			    _createdBy = value;
                OnPropertyChanged("CreatedBy");
			}
		}
		public DateTime CreatedDate
		{
			get { return _createdDate; }
			set
			{
			    _createdDate = value;
                OnPropertyChanged("CreatedDate");
			}
		}
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			set
			{
			    _lastModifiedBy = value;
                OnPropertyChanged("LastModifiedBy");
			}
		}
		public DateTime LastModified
		{
			get { return _lastModified; }
			set
			{
			    _lastModified = value;
                OnPropertyChanged("LastModified");
			}
		}
		public PropertyList CustomProps
		{
		    get { return _propList; }
		    set
		    {
                // Assigning the same list again does nothing: no handler churn and no change
                // event. The new value must not be null, since the handler is attached to it.
                if (_propList == value)
                    return;
		        _propList.NotifyChange -= OnCustomPropsChanged;
		        _propList = value;
				_propList.NotifyChange += OnCustomPropsChanged;
                OnPropertyChanged("CustomProps");
            }
		}
        public string Description
        {
            get { return _desc; }
            set
            {
                _desc = value;
                OnPropertyChanged("Description");
            }
        }
        public bool ExtPreview
        {
            get { return _extPreview; }
            set { _extPreview = value; }
        }
        public Image Preview
        {
            get { return _preview; }
            set { _preview = value; }
        }
		public string ParentID
		{
			get { return _parentID; }
			set { _parentID = value; }
		}

	    public string RevisionText
	    {
	        get { return _revisionText; }
	        set
	        {
	            _revisionText = value;
	            OnPropertyChanged("RevisionText");
	        }
	    }
		#endregion // Accessors

		#region Clone and Copy Methods

		/// <summary>
		/// Goes through the setters, so the copy gets its own cloned property list with its own
		/// subscription, while Preview is the same Image reference. PropertyChanged raised during
		/// initialisation reaches no one, because the new object has no subscribers yet.
		/// </summary>
		public CommonDocProps Clone()
		{
			return new CommonDocProps
			{
				Name = _name,
				Type = _type,
				CreatedBy = _createdBy,
				CreatedDate = _createdDate,
				LastModifiedBy = _lastModifiedBy,
				LastModified = _lastModified,
				CustomProps = _propList.Clone(),
                Description = _desc,
                ExtPreview = _extPreview,
                Preview = _preview,
                ParentID = _parentID,
				RevisionText = _revisionText
			};
		}

		/// <summary>
		/// Copies fields directly, so no PropertyChanged is raised. Type, ParentID and RevisionText
		/// are not copied. The NotifyChange handler moves from the old property list to the new
		/// clone.
		/// </summary>
		public void CopyFrom(CommonDocProps commonProps)
		{
			_name = commonProps._name;
			_createdBy = commonProps._createdBy;
			_createdDate = commonProps._createdDate;
			_lastModifiedBy = commonProps._lastModifiedBy;
			_lastModified = commonProps._lastModified;
			if (_propList != null)
				_propList.NotifyChange -= OnCustomPropsChanged;
			_propList = commonProps._propList.Clone();
			_propList.NotifyChange += OnCustomPropsChanged;
            _desc = commonProps._desc;
            _extPreview = commonProps._extPreview;
            _preview = commonProps._preview;
		}

		#endregion 

		/// <summary>
		/// Any change reported by the current property list, whatever it is, reaches listeners as a
		/// change of the CustomProps property.
		/// </summary>
		private void OnCustomPropsChanged(object sender, System.EventArgs eventArgs)
		{
			OnPropertyChanged("CustomProps");
		}

		#region IDisposable

		/// <summary>
		/// Only detaches the list handler; the list itself and the preview image are left as they
		/// are.
		/// </summary>
		public virtual void Dispose()
		{
			if (_propList != null)
			{
				_propList.NotifyChange -= OnCustomPropsChanged;
			}
		}
		#endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    [Serializable]
	[SerializedClass("commondocpropslst")]
	public class CommonDocPropsList : System.Collections.Generic.List<CommonDocProps>
	{
		public CommonDocPropsList() { }
		public CommonDocPropsList(System.Collections.Generic.IEnumerable<CommonDocProps> e) : base(e) { }
	}

    /// <summary>
    /// Type is fixed by the constructor, while Name can still be changed; Path and MsgPrefix are
    /// always empty strings.
    /// </summary>
    public class FlexSubRootDoc : ICommonDocProps
    {
        private string _name;
        private FlexDocType _type;
        private CommonDocProps _commonProps;

        public FlexSubRootDoc(string name, FlexDocType type)
		{
            _name = name;
            _type = type;
            _commonProps = new CommonDocProps();
        }

        #region ICommonDocProps

        public FlexDocType Type
        {
            get { return _type; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Path
        {
            get { return ""; }
        }

        public CommonDocProps CommonProps
        {
            get { return _commonProps; }
        }

        #endregion

        public string MsgPrefix
        {
            get { return ""; }
        }

        public override string ToString()
        {
            return _name;
        }

    }
}
