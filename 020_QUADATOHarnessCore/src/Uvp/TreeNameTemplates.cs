/*
 * Builds display names for tree nodes from serializable templates chosen by the object's UVP class
 * name. Each template item is either literal text or a serialized UVP whose value is read from the
 * object. The pieces are joined in list order. Change tracking compares a string built from all
 * templates against a snapshot: CountOriginalHash takes the snapshot, IsValueChanged compares
 * against it, and Clone snapshots the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Uvp
{
	[SerializedClass("treeNameTemplates")]
	public class TreeNameTemplates : ICloneable
	{
		/// <summary>
		/// Null until CountOriginalHash runs. Because GetMyHash always starts with "h:",
		/// IsValueChanged returns true before the first snapshot.
		/// </summary>
		private string _originalHash;

		[Serialized("templatesList")]
		private List<TreeNameTemplate> _templates;
		public List<TreeNameTemplate> Templates
		{
			get
			{
				// Created lazily, so readers never see null, even when deserialization or the
				// setter leaves the field null.
				if (_templates == null) _templates = new List<TreeNameTemplate>();
				return _templates;
			}
			set { _templates = value; }
		}
		/// <summary>
		/// One template "Pump" with a single separator " - " gives
		/// "h:#Tm\nPump#ITp\nSeparator#ITx\n - ", so any change to a name, item type or item text
		/// changes the string.
		/// </summary>
		private string GetMyHash() // udělá hash z kolekce
		{
			var hash = "h:";
			foreach (var template in Templates)
			{
				hash += "#Tm\n";
				hash += template.OccTypeName;
				foreach (var treeNameItem in template.TreeNameItems)
				{
					hash += "#ITp\n";
					hash += treeNameItem.ItemType;
					hash += "#ITx\n";
					hash += treeNameItem.ItemText;
				}
			}

			return hash;
		}

		public string GetTreeViewName(object occurrence)
		{
			if (occurrence == null || Templates.IsNullOrEmpty()) return string.Empty;
			string uvpClassName = null;
			var uvpClassAttr = occurrence.GetType().GetCustomAttribute(typeof(UvpClassAttribute)) as UvpClassAttribute;
			// The class's own attribute is used only when it passes TestFlag for Server|Plugin.
			// Otherwise the first direct interface's attribute supplies the name, and no name
			// gives an empty result.
			if (uvpClassAttr != null &&
			    uvpClassAttr.TreeNameEnvironment.TestFlag(UVPEnvironment.Server | UVPEnvironment.Plugin))
				uvpClassName = uvpClassAttr.Name;
			else
			{
				uvpClassAttr = occurrence.GetType().GetAttributeOfFirstDirectInterface<UvpClassAttribute>();
				if (uvpClassAttr != null) uvpClassName = uvpClassAttr.Name;
			}

			if (uvpClassName.IsNullOrEmpty()) return string.Empty;
			// The first template with a matching name wins. With no match the item list is empty,
			// so the name is empty.
			var treeNameItems =
			(from template in Templates where template.OccTypeName == uvpClassName select template.TreeNameItems)
			.FirstOrDefault() ?? new List<TreeNameItem>(0);
			var occurrenceTreeName = string.Empty;
			foreach (var treeNameItem in treeNameItems) // pokládat to dohromady
				switch (treeNameItem.ItemType)
				{
					case TreeNameItemType.Separator:
						occurrenceTreeName += treeNameItem.ItemText;
						break;
					case TreeNameItemType.UvProperty:
						string propValue = null;
						var uvp = Uvp.Deserialize(treeNameItem.ItemText, false);
						var value = uvp?.GetValue(occurrence);
						// Only strings and ValueHolders contribute. A ValueHolder is formatted
						// through a Property built from its Clone and the UVP's unit class, and
						// any other value, or a null UVP, adds nothing.
						switch (value)
						{
							case string stringValue:
								propValue = stringValue;
								break;

							case ValueHolder asValueHolder:
								var clone = asValueHolder.Clone();
								var prop = new Property(uvp.UnitClass, clone);
								propValue = prop.GetDisplayValue();
								break;
						}

						// Separators are still appended around an empty value, so separator "[",
						// empty property, separator "]" gives "[]".
						if (propValue.IsNotNullOrEmpty()) occurrenceTreeName += propValue;
						break;
				}

			return occurrenceTreeName;
		}


		public bool IsValueChanged()
		{
			var myHash = GetMyHash();
			return _originalHash != myHash;
		}

		public void CountOriginalHash()
		{
			_originalHash = GetMyHash();
		}

		public object Clone()
		{
			// The copy is snapshotted at once, so it reports no change until it is edited.
			var clone = new TreeNameTemplates { Templates = Templates.Clone() };
			clone.CountOriginalHash();
			return clone;
		}
	}

	[SerializedClass("treeNameTemplate")]
	public class TreeNameTemplate : ICloneable
	{
		[Serialized("occTypeName")] public string OccTypeName;

		[Serialized("treeNameItems")] private List<TreeNameItem> _treeNameItems;
		public List<TreeNameItem> TreeNameItems
		{
			get
			{
				if (_treeNameItems == null) _treeNameItems = new List<TreeNameItem>();
				return _treeNameItems;
			}
			set { _treeNameItems = value; }
		}

		public TreeNameTemplate()
		{
		}

		public TreeNameTemplate(string occTypeName)
		{
			OccTypeName = occTypeName;
		}

		public object Clone()
		{
			return new TreeNameTemplate(OccTypeName) { TreeNameItems = TreeNameItems.Clone() };
		}
	}

	[SerializedClass("treeNameItem")]
	public class TreeNameItem : ICloneable
	{
		[Serialized("treeNameItemType")] public TreeNameItemType ItemType;
		[Serialized("treeNameItemText")] public string ItemText;
		/// <summary>
		/// Property items show the last property name of the serialized UVP as visible text and its
		/// localized string as tooltip, and both fall back to an empty string.
		/// </summary>
		public string VisibleText => (ItemType == TreeNameItemType.UvProperty ? Uvp.GetLastPropertyName(ItemText) : ItemText) ?? string.Empty;
		public string Tooltip => (ItemType == TreeNameItemType.UvProperty ? Uvp.CreateLocalizedString(ItemText) : ItemText) ?? string.Empty;

		public object Clone()
		{
			return new TreeNameItem() { ItemType = ItemType, ItemText = ItemText };
		}
	}
}
