using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.IO;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore.Exports;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// A class that is used for storing a custom view for a document and is used in 
	/// <see cref="FlexBaseOrganizer">FlexBaseOrganizer</see>.
	/// </summary>
	[SerializedClass("cviewa")]
	[Serializable]
	public class CustomView
	{
		/// <summary>
		/// Gets the preview size for this custom view.
		/// </summary>
		public const int PreviewSize = 96;
		/// <summary>
		/// Gets number of custom views that can be mapped to CustomView0-8.
		/// </summary>
		public const int MappedSlots = 8;
		/// <summary>
		/// Since 2.8.0
		/// Gets the ID for this custom view.
		/// </summary>
		[Serialized("id")]
		private string _ID;
		/// <summary>
		/// Gets the name for this custom view.
		/// </summary>
		[Serialized("name")]
		private string _name;
		/// <summary>
		/// Gets the camera for this custom view.
		/// </summary>
		[Serialized("cm")]
		private Camera _camera;
		/// <summary>
		/// Gets whether or not to load the visibility for this custom view.
		/// </summary>
		[Serialized("uv")]
		private bool _useVisibility;
		/// <summary>
		/// Gets whether or not to load the camera for this custom view.
		/// </summary>
		[Serialized("uc")]
		private bool _useCamera;
		/// <summary>
		/// Gets the preview for this custom view.
		/// </summary>
		[Serialized("bm")]
		private Bitmap _preview;
		/// <summary>
		/// Gets the slot ID for mapping to structure custom views.
		/// </summary>
		[Serialized("sid")]
		private int _slotID;
		/// <summary>
		/// Gets the visibility for this custom view.
		/// </summary>
		[Serialized("visl")]
		private Dictionary<string, bool> _visibility;
		/// <summary>
		/// Initializes a new instance of the CustomView class.
		/// </summary>
		public CustomView()
		{
			// The ID is a GUID in "N" format, 32 hex digits with no dashes, so it stays unique
			// across documents.
			_ID = Guid.NewGuid().ToString("N");
			// A slot of -1 marks the view as unmapped; IsMapped accepts only 0 to MappedSlots - 1.
			_slotID = -1;
		}
		/// <summary>
		/// Initializes a new instance of the CustomView class with a name specified.
		/// </summary>
		/// <param name="name">Name for this custom view.</param>
		public CustomView(string name)
			: this()
		{
			// Only the named constructors turn on camera and visibility loading; the parameterless
			// one leaves both false, which is also what a deserialized view starts with.
			_name = name;
			_useCamera = true;
			_useVisibility = true;
		}
		/// <summary>
		/// Initializes a new instance of the CustomView class with a name, camera and preview specified.
		/// </summary>
		/// <param name="name">Name for this custom view.</param>
		/// <param name="camera">Camera for this custom view.</param>
		/// <param name="bitmap">Preview for this custom view.</param>
		public CustomView(string name, Camera camera, Bitmap bitmap)
			: this(name)
		{
			_camera = camera;
			_preview = bitmap;
		}
		/// <summary>
		/// Initializes a new instance of the CustomView class with a name, camera, preview and slotID specified.
		/// </summary>
		/// <param name="name">Name for this custom view.</param>
		/// <param name="camera">Camera for this custom view.</param>
		/// <param name="bitmap">Preview for this custom view.</param>
		/// <param name="slotID">Slot ID for this custom view.</param>
		public CustomView(string name, Camera camera, Bitmap bitmap, int slotID)
			: this(name, camera, bitmap)
		{
			_slotID = slotID;
		}
		#region Properties
		/// <summary>
		/// Gets the ID of this custom view.
		/// </summary>
		public string ID
		{
			get { return _ID; }
		}
		/// <summary>
		/// Gets/sets the name for this custom view.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Gets/sets the camera for this custom view.
		/// </summary>
		public Camera Camera
		{
			set { _camera = value; }
			get { return _camera; }
		}
		/// <summary>
		/// Gets/sets whether or not to load the visibility for this custom view.
		/// </summary>
		public bool UseVisibility
		{
			get { return _useVisibility; }
			set { _useVisibility = value; }
		}
		/// <summary>
		/// Gets/sets whether or not to load the camera for this custom view.
		/// </summary>
		public bool UseCamera
		{
			get { return _useCamera; }
			set { _useCamera = value; }
		}
		/// <summary>
		/// Gets/sets the preview for this custom view.
		/// </summary>
		public Bitmap Preview
		{
			get { return _preview; }
			set { _preview = value; }
		}
		/// <summary>
		/// Gets/sets the slot ID for this custom view.
		/// </summary>
		public int SlotID
		{
			get { return _slotID; }
			set { _slotID = value; }
		}
		/// <summary>
		/// Gets/sets the visibiltiy for 
		/// <see cref="BaseOccurrence"/> for this custom view.
		/// </summary>
		public Dictionary<string, bool> Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		/// <summary>
		/// Gets whether or not this custom view is mapped to a structure custom view.
		/// </summary>
		public bool IsMapped
		{
			// With MappedSlots at 8 the valid slots are 0 to 7, so slot 8 or any negative slot
			// counts as unmapped.
			get { return _slotID >= 0 && _slotID < MappedSlots; }
		}
		#endregion
		#region Methods to work with custom views
		/// <summary>
		/// Gets the settings from 
		/// <see cref="FlexBaseOrganizer"/>.
		/// </summary>
		/// <param name="org">This organizer's settings are saved in this custom view.</param>
		public void GetSettingsFromDocument(FlexBaseOrganizer org)
		{
			if (org == null)
				return;
			// The visibility snapshot is taken even when the organizer has no current view.
			_visibility = org.CreateVisibilitySnapshot();
			// The camera is cloned so that later navigation in the live view does not change the
			// stored camera.
			if (org.CurrentView != null && org.CurrentView.Camera != null)
				_camera = org.CurrentView.Camera.Clone() as Camera;
			// The preview is only rendered when the organizer has a current view, and when the view
			// has no camera it renders with whatever camera this object already held. The
			// preview is a 96 by 96 square.
			if (org.CurrentView != null)
				_preview = org.CurrentView.GetPreviewImage(new Size(PreviewSize, PreviewSize), _camera, org.CurrentView.Scene) as Bitmap;
		}
		#endregion
		#region Methods to work with custom views
		/// <summary>
		/// Re-numbers the hash and cleans the visibility.
		/// </summary>
		/// <param name="oldNewHash">The hash is is used for translating the old IDs to new IDs.</param>
		public void ReNumberAndClean(Dictionary<string, string> oldNewHash)
		{
			// Entries whose old ID has no translation are dropped, so the visibility map ends up
			// holding only IDs present in oldNewHash. Two old IDs mapping to the same new ID make
			// Add throw.
			if (_visibility == null)
				return;
			Dictionary<string, bool> newVisibility = new Dictionary<string, bool>();
			foreach (KeyValuePair<string, bool> pair in _visibility)
			{
				string newId;
				if (oldNewHash.TryGetValue(pair.Key, out newId))
					newVisibility.Add(newId, pair.Value);
			}
			_visibility = newVisibility;
		}
		/// <summary>
		/// Re-numbers the hash and retains missing items.
		/// </summary>
		/// <param name="oldNewHash">The hash is is used for translating the old IDs to new IDs.</param>
		public void ReNumber(Dictionary<string, string> oldNewHash)
		{
			// Unlike ReNumberAndClean, entries without a translation are kept under their old key.
			// The map is changed in place while oldNewHash is enumerated, so a new ID that equals
			// a later old key can be moved a second time.
			if (_visibility == null)
				return;
			foreach (KeyValuePair<string, string> pair in oldNewHash)
				if (_visibility.ContainsKey(pair.Key))
					// UpdateKey removes the old key before it sets the new one, so an ID that maps
					// to itself keeps its entry.
					_visibility.UpdateKey(pair.Key, pair.Value);
		}
		#endregion
	}
}
