/*
 * Shows the properties shared by one or more property lists in a single editable grid, then merges
 * the user's edits back into each target list. SetValue compares the incoming lists and sorts each
 * shown property into one of two dictionaries: equal values across objects, or differing values
 * shown with a placeholder. PrepareValueForSetToObj must run after SetValue, once per target. It
 * moves placeholders the user replaced into the equal set, then copies every property in that set
 * from the grid into a clone of the target. Grid row deletions and modifications raise
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;

#nullable disable
namespace QUADATO.Harness.AppCore.Controls;

public class PECustomPCtrl : CustomPCtrl, IPropertyBarControl, IPropertyBarControlBase
{
	private readonly Dictionary<PropID, Property> _propertiesOfSameValues = new Dictionary<PropID, Property>();

	private readonly Dictionary<PropID, Property> _propertiesOfDifferentValues = new Dictionary<PropID, Property>();

	private readonly List<Property> _allProperties = new List<Property>();

	/// <summary>
	/// Placeholder shown for properties whose values differ; PrepareValueForSetToObj treats a
	/// property as still unedited while its holder compares equal to this one.
	/// </summary>
	private ValueHolder _defaultValueHolder = new ValueHolder(double.MaxValue, string.Empty);

	public event EventHandler ValueChanged;

	protected override void OnCreateControl()
	{
		Height = 200;
		base.OnCreateControl();
	}

	protected override void SetupGrid()
	{
		flexCustom.Cols.Fixed = 0;
		flexCustom.AfterDeleteRow += new RowColEventHandler(flexCustom_AfterDeleteRow);
	}

	private void flexCustom_AfterDeleteRow(object sender, RowColEventArgs e)
	{
		OnModifiedChanged();
	}

	protected override List<string> GetUsedNames()
	{
		// Names of collected properties that are not shown in the grid, that is, in neither
		// dictionary.
		return _allProperties.Where((Property prop) => !_propertiesOfSameValues.ContainsKey(prop.PropDef) && !_propertiesOfDifferentValues.ContainsKey(prop.PropDef))
			.Select((Property p) => p.PropertyName)
			.ToList();
	}

	public void SetValue(object[] vals, object[] senders)
	{
		PropertyList propertyList = new PropertyList();
		_allProperties.Clear();
		_propertiesOfDifferentValues.Clear();
		_propertiesOfSameValues.Clear();
		foreach (object val in vals)
		{
			if (!(val is PropertyList propList))
			{
				continue;
			}
			foreach (Property p in propList)
			{
				// With a single list, every property is shown as-is.
				if (vals.Length == 1)
				{
					_propertiesOfSameValues.Add(p.PropDef, p.Clone());
					propertyList.Add(p.Clone());
				}
				else
				{
					// A property is matched only against earlier entries with the same name and
					// PropDef, so one that occurs just once among all lists is never shown.
					foreach (Property item in _allProperties.Where((Property prop) => prop.PropertyName == p.PropertyName))
					{
						if (p.PropDef == item.PropDef)
						{
							// For example, X=5 in both objects lands in the equal set, while X=5
							// then X=7 replaces it with a placeholder in the differing set.
							if (p.ValueHolder == item.ValueHolder)
							{
								if (!_propertiesOfSameValues.ContainsKey(p.PropDef) && !_propertiesOfDifferentValues.ContainsKey(p.PropDef))
								{
									Property value = p.Clone();
									_propertiesOfSameValues.Add(value.PropDef, value);
									propertyList.Add(value);
								}
							}
							else if (!_propertiesOfDifferentValues.ContainsKey(p.PropDef))
							{
								// Replaces any equal-value entry already added for this PropDef,
								// so a later mismatch overrides an earlier match.
								_propertiesOfSameValues.Remove(p.PropDef);
								propertyList.RemoveAll((Property prop) => p.PropDef.Equals(prop.PropDef));
								Property property = p.Clone();
								property.ValueHolder = _defaultValueHolder.Clone();
								_propertiesOfDifferentValues.Add(property.PropDef, property);
								propertyList.Add(property);
							}
						}
					}
				}
				_allProperties.Add(p);
			}
		}
		PropList = propertyList;
	}

	protected override void OnModifiedChanged()
	{
		base.OnModifiedChanged();
		if (this.ValueChanged != null)
		{
			this.ValueChanged(this, EventArgs.Empty);
		}
	}

	public bool ReadOnly
	{
		get
		{
			return !base.AllowEdit;
		}
		set
		{
			base.AllowEdit = !value;
		}
	}

	public object PrepareValueForSetToObj(object valueinObj)
	{
		if (!(valueinObj is PropertyList propertyList))
		{
			return PropList.Clone();
		}
		PropertyList targetProperties = propertyList.Clone();
		List<PropID> propIDsToMove = new List<PropID>();
		foreach (KeyValuePair<PropID, Property> entry in _propertiesOfDifferentValues)
		{
			// A holder that no longer equals the placeholder means the user entered a value, which
			// now applies to every object.
			if (entry.Value.ValueHolder != _defaultValueHolder)
			{
				_propertiesOfSameValues.Add(entry.Key, entry.Value);
				propIDsToMove.Add(entry.Key);
			}
		}
		// Moved in a second pass because a Dictionary cannot be changed while it is being
		// enumerated.
		foreach (PropID item in propIDsToMove)
		{
			_propertiesOfDifferentValues.Remove(item);
		}
		// Differing properties whose rows are gone from the grid are dropped from the target;
		// those still present keep the target's own value.
		foreach (KeyValuePair<PropID, Property> kv in _propertiesOfDifferentValues.Where((KeyValuePair<PropID, Property> kvp) => PropList[kvp.Key] == null))
		{
			targetProperties.RemoveAll((Property prop) => kv.Key.Equals(prop.PropDef));
		}
		// Rows present in the grid but tracked by neither dictionary, such as newly added ones,
		// are treated as equal-value.
		PropList.Where((Property prop) => !_propertiesOfDifferentValues.ContainsKey(prop.PropDef) && !_propertiesOfSameValues.ContainsKey(prop.PropDef)).ForEach(delegate(Property prop)
		{
			_propertiesOfSameValues.Add(prop.PropDef, prop);
		});
		foreach (KeyValuePair<PropID, Property> kv in _propertiesOfSameValues)
		{
			// The target entry is removed even when the grid no longer has the row, so deleted
			// equal-value rows disappear from the result.
			targetProperties.RemoveAll((Property prop) => kv.Key.Equals(prop.PropDef));
			Property property = PropList.Find((Property prop) => kv.Key.Equals(prop.PropDef));
			if (property != null)
			{
				targetProperties.Add(property);
			}
		}
		return targetProperties;
	}
}
