/*
 * Holds the settings for a spider diagram drawn around a splice: a leg length, a string-to-string
 * column map, a placement flag and a decoration set tied to OccNSpliceSpider. Init calls the base
 * first and then gives each field a fresh default. CloneMe gives the target its own instances
 * through Clone or a new dictionary rather than shared references, then lets the base copy its own
 * state. ColumnsDictionary is a named Dictionary subclass, so the map carries its own serialized
 * class key ("coldic").
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Controls.Interfaces;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
	[ApiClass(ApiName = "SpliceSpiderDiagramSetting", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
	[SerializedClass("spiderDiagramSettings")]
	public class SpiderDiagramSettings : LineFontSettingsItem, IDecorationDefinition, IDecorable, IStylePlaceableDefinition
	{
		#region Fields

		[Serialized("legLength")]
		protected ValueHolder _legLength;

		[Serialized("columns")]
		protected ColumnsDictionary _columns;

		[Serialized("create")]
		protected bool _place;

		[Serialized("decorationSet")]
		protected DecorationSet _decorationSet;

		#endregion Fields

		#region Constructors

		public SpiderDiagramSettings()
		{
		}

		public override void Init()
		{
			base.Init();

			// The number 0.025 is paired with whatever length unit Settings reports as default
			// when Init runs, so its physical size depends on that configuration.
			_legLength = new ValueHolder(0.025, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_columns = new ColumnsDictionary();
			_place = false;
			// The decoration set is bound to OccNSpliceSpider, the same type that
			// DecorationContextType returns.
			_decorationSet = new DecorationSet(typeof(OccNSpliceSpider));
		}

		public override DisplayConfigurationSettingsItem CloneMe(DisplayConfigurationSettingsItem item)
		{
			// Precondition: item must be a SpiderDiagramSettings. Otherwise the cast yields null
			// and the next line throws.
			var it = item as SpiderDiagramSettings;
			it.Place = _place;
			it.LegLength = _legLength.Clone();
			// Builds a new dictionary from the source pairs, so later edits to either map stay
			// separate. Keys and values are strings and need no deeper copy.
			it.Columns = new ColumnsDictionary(_columns);
			it.Place = _place;
			it.DecorationSet = _decorationSet.Clone() as DecorationSet;

			// The filled target goes to the base CloneMe, and its result is returned.
			return base.CloneMe(it);
		}

		#endregion Constructors

		#region Public Section

		#region Properties

		[ApiProperty(ApiName = "LegLength", PropertyType = "LengthProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/LegLength/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
		[Editable(Name = "pgnLegLength", Description = "pgdLegLength", Category = "pgcStyleSet", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder LegLength
		{
			get => _legLength;
			set => _legLength = value;
		}

		public ColumnsDictionary Columns
		{
			get => _columns;
			set => _columns = value;
		}

		[ApiProperty(ApiName = "Place", PropertyType = "BooleanProperty",
			DocumentationFile = "../../../Documentation/docsDisplayConfig.xml", DocumentationPath =
			"docs/members[@name=\"DisplayConfigurations\"]/Place/*", DocumentSelection = ApiAttribute.DocumentSelectionFlags.DisplayConfiguration)]
		[Editable(Name = "pgnPlace", Description = "pgdPlace", Category = "pgcStyleSet")]
		public bool Place
		{
			get => _place;
			set => _place = value;
		}

		[Editable(
			Editor = "QUADATO.Harness.Studio.Controls.DecorationSetEditor, QUADATO.Harness.Studio",
			Name = "pgnDecoration", Description = "pgdDecoration", Category = "pgcStyleSet", Maximize = true)]
		public DecorationSet DecorationSet
		{
			get => _decorationSet;
			set => _decorationSet = value;
		}

		/// <summary>
		/// Always OccNSpliceSpider, whatever the state of the instance.
		/// </summary>
		public Type DecorationContextType => typeof(OccNSpliceSpider);

		#endregion Properties

		#endregion Public Section

		#region Serialized sub-classes

		#region ColumnsDictionary

		/// <summary>
		/// A Dictionary subclass with no members of its own. It exists so the map is serialized
		/// under its own class key.
		/// </summary>
		[SerializedClass("coldic")]
		public class ColumnsDictionary : Dictionary<string, string>
		{
			#region Constructors

			public ColumnsDictionary()
			{
			}

			/// <summary>
			/// Copy constructor that copies every pair of the given dictionary. A null source makes
			/// the Dictionary base throw ArgumentNullException.
			/// </summary>
			public ColumnsDictionary(IDictionary<string, string> dictionary) : base(dictionary)
			{
			}

			#endregion Constructors
		}

		#endregion ColumnsDictionary

		#endregion Serialized sub-classes
	}
}
