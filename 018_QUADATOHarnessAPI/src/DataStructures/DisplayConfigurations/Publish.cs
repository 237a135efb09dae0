/*
 * Wraps a harness-project decoration set and dimension display options in API objects that callers
 * edit, validate and convert back. DecorationController keeps a working list of DecorationSetting
 * objects built from a DecorationSet, and writes that list back into the set only in
 * CreateHpdDecoSet, which export runs first. Each DecorationSetting keeps its values in fields,
 * checks edits in its setters and reports them through its parent setting's OnPropertyChanged, so
 * notifications begin once a parent is assigned. DimensionSetting copies a DimensionSettings item
 * on construction, notifies only when a value actually differs, and builds a new item in ToHpd.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.Studio.Controls;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.API.Internal;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using System;
using System.IO;
using System.Drawing;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Holds an editable list of decorations for one decorable setting, alongside the DecorationSet
    /// it came from. Edits go to the list first, and the set is rebuilt from the list only when
    /// CreateHpdDecoSet runs.
    /// </summary>
    public class DecorationController
    {
        #region constants
        /// <summary>
        /// Import and export both compare the file extension against this with the ordinal string
        /// operator, so "deco.HPDDS" is rejected while "deco.hpdds" is accepted.
        /// </summary>
        internal const string DecorationSetFileExtension = ".hpdds";
        #endregion

        #region constructor
        /// <summary>
        /// The working list starts as one DecorationSetting per decoration already in the set, each
        /// parented to the same decorated setting.
        /// </summary>
        internal DecorationController(DecorationSet hpDDecorationSet, IDecorableDisplayConfigSetting decoratedSetting)
        {
            HpDDecorationSet = hpDDecorationSet;
            // The cast uses "as", so a decorable setting that does not derive from
            // BaseDisplayConfigurationSetting leaves DecoratedSetting null.
            DecoratedSetting = decoratedSetting as BaseDisplayConfigurationSetting;
            Decorations = HpDDecorationSet.Decorations.Select(deco => new DecorationSetting(deco, decoratedSetting)).ToList();
            // Captured once here and never reassigned. Formula setters on decorations compare
            // their UVP source class against this type.
            UvpContextType = hpDDecorationSet.UvpContextType;
        }
        #endregion

        #region properties
        /// <summary>
        /// Replaced wholesale on import, so any reference to the previous set held elsewhere stops
        /// tracking this controller.
        /// </summary>
        internal DecorationSet HpDDecorationSet { get; set; }
        internal BaseDisplayConfigurationSetting DecoratedSetting { get; set; }
        internal Type UvpContextType { get; }
        internal List<DecorationSetting> Decorations { get; }
        #endregion

        #region methods
        /// <summary>
        /// Copies the working list into HpDDecorationSet. The validity check runs before Clear, so
        /// an invalid list throws and leaves the set's existing decorations untouched.
        /// </summary>
        internal void CreateHpdDecoSet()
        {
            try
            {
                // for each DecorationSetting crate a Decoration setting in the HpDDecoSet and copy the contents
                var invalidDecorationNames = string.Join(", ", Decorations.WhereNot(d => d.IsValid()).Select(d => d.Name.ToString()).ToArray());
                // The names are joined into one string, and a non-empty result means at least one
                // decoration failed IsValid. For example, two invalid decorations "A" and "B"
                // produce the message text "A, B".
                if (invalidDecorationNames.Any())
                {
                    throw new Harness.API.Exceptions.ArgumentException(
                        $"Decorations \"{invalidDecorationNames}\" are invalid. See documentation for validity requirements.");
                }
                HpDDecorationSet.Decorations.Clear();
                // Each decoration is converted with a back-reference to this set, so the rebuilt
                // Decoration objects point at the set that now contains them.
                HpDDecorationSet.Decorations.AddRange(Decorations.Select(deco => deco.ToHpD(HpDDecorationSet)));
            }
            catch (Exception e)
            {
                // Every public and internal operation here rethrows through ResolveAllExceptions,
                // so callers receive whatever that extension produces rather than the raw
                // exception.
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Exports harness project decorations
        /// </summary>
        /// <param name="outputFilePath">The output file path</param>
        public void ExportDecorations(string outputFilePath)
        {
            try
            {
                var file = new FileInfo(outputFilePath);
                // Checked before anything is built, so a wrong extension fails without touching
                // HpDDecorationSet.
                if (Path.GetExtension(file.Name) != DecorationSetFileExtension) throw new Harness.API.Exceptions.ArgumentException(@"Provided file has not valid type. Please use fie with .hpdds extension");
                // Refuses an existing path, so export never overwrites a file. The caller has to
                // delete the file or pick a new name.
                if (file.Exists) throw new Harness.API.Exceptions.ArgumentException(@"Provided file name is an existing file. Please choose new file name.");
                // Must run before writing. Otherwise the file would hold the set as it was when
                // last synced, without edits made to the working list since then.
                CreateHpdDecoSet();
                DisplayConfiguratiopnCtrl.WriteDecorationSet(HpDDecorationSet, outputFilePath);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Imports harness project decorations
        /// </summary>
        /// <param name="inputFilePath">The input file path</param>
        public void ImportDecorations(string inputFilePath)
        {
            try
            {
                var file = new FileInfo(inputFilePath);
                if (Path.GetExtension(file.Name) != DecorationSetFileExtension) throw new Harness.API.Exceptions.ArgumentException(@"Provided file has not valid type. Please use fie with .hpdds extension");
                if (!file.Exists) throw new Harness.API.Exceptions.ArgumentException(@"Provided file does not exist. Please choose new file name.");
                // The UVP context of the current set is saved and put back on the loaded set, so
                // formulas keep being checked against the same context as before the import.
                var uvpContext = HpDDecorationSet.UvpContextType;
                HpDDecorationSet = DisplayConfiguratiopnCtrl.ReadDecorationSet(inputFilePath);
                HpDDecorationSet.UvpContextType = uvpContext;
                Decorations.Clear();
                // The working list is rebuilt from the loaded set, which discards any unsaved
                // additions or edits. The decorated setting is cast back to the decorable
                // interface for the new decorations' parent.
                Decorations.AddRange(HpDDecorationSet.Decorations.Select(deco => new DecorationSetting(deco, DecoratedSetting as IDecorableDisplayConfigSetting)).ToList());
                // A single notification, named after the method, stands for the whole list
                // replacement. Listeners do not receive one notification per decoration.
                DecoratedSetting.OnPropertyChanged(nameof(ImportDecorations));
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Adds a decoration in the setting
        /// </summary>
        /// <param name="decoration">The decoration</param>
        public void AddDecoration(DecorationSetting decoration)
        {
            try
            {
                if (Decorations.Any(d => d.Name == decoration.Name))
                {
                    throw new Harness.API.Exceptions.ArgumentException($"Decoration with name {decoration.Name} cannot be added, it is already contained in the list.");
                }
                if (!decoration.IsValid())
                {
                    throw new Harness.API.Exceptions.ArgumentException($"Decoration with name {decoration.Name} is invalid and cannot be added. See documentation for validity requirements.");
                }
                // A decoration with no parent, such as one made with the public constructor and no
                // parentSetting, skips the type check and is accepted.
                if (decoration._parentSetting != null && decoration._parentSetting.GetType() != DecoratedSetting.GetType())
                {
                    throw new Harness.API.Exceptions.ArgumentException(
                        $"Decoration with name {decoration.Name} cannot be added, because it is a decoration of {decoration._parentSetting.GetType().Name} type and cannot be added to {DecoratedSetting.GetType().Name} type setting.");
                }
                // Re-parenting happens before the add, so later property edits on this object
                // notify this controller's setting.
                decoration._parentSetting = DecoratedSetting;
                Decorations.Add(decoration);
                DecoratedSetting.OnPropertyChanged(nameof(AddDecoration));
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Removes decoration from the setting
        /// </summary>
        /// <param name="decoration">The decoration</param>
        public void RemoveDecoration(DecorationSetting decoration)
        {
            try
            {
                if (!Decorations.Any(d => d.Name == decoration.Name))
                {
                    throw new Harness.API.Exceptions.ArgumentException($"Decoration with name {decoration.Name} cannot be removed, it is not contained in the list.");
                }
                Decorations.Remove(Decorations.FirstOrDefault(d => d.Name == decoration.Name));
                DecoratedSetting.OnPropertyChanged(nameof(RemoveDecoration));
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Get all contained decorations
        /// </summary>
        /// <returns>Readonly list of contained decorations</returns>
        public IReadOnlyList<DecorationSetting> GetAllDecorations()
        {
            try
            {
                // Returns a read-only view, so callers must use AddDecoration and RemoveDecoration
                // to change the list and trigger notifications.
                return Decorations.ToReadOnlyList();
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }
        #endregion
    }

    /// <summary>
    /// Defines decorations
    /// </summary>
    public class DecorationSetting
    {
        /// <summary>
        /// These fields are read directly by ToHpD and IsValid, which bypasses the checks in the
        /// property setters.
        /// </summary>
        internal string _name; 
        internal string _displayConditionFormula;
        internal ApiDecorationType _decorationType;
        internal string _text;
        internal string _externalValueFormula; 
        internal ApiGuidVer _symbolGuid;
        internal string _symbolViewName;
        internal ValueHolder _rotation;
        internal ValueHolder _margin;
        internal Color _color;
        ApiFont _font;
        ApiHorizontalVerticalAlignment _location;
        internal bool _displayCondition;
        internal ApiDecorationOrientation _orientation;
        internal int _priority;
        /// <summary>
        /// Null until the decoration is attached. While it is null, setters skip notifications, and
        /// the two formula setters refuse any value.
        /// </summary>
        internal BaseDisplayConfigurationSetting _parentSetting;

        /// <summary>
        /// Unique decoration name
        /// </summary>
        public TextProperty Name
        {
            // TextProperty converts implicitly to and from string here, and the setter stores the
            // converted string.
            get => _name;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _name = value;
                // Renaming does not check for uniqueness against sibling decorations. That check
                // happens only in AddDecoration.
                _parentSetting?.OnPropertyChanged(nameof(Name));
            }
        }
        /// <summary>
        /// Whether <see cref="DisplayConditionFormula"/> will be used
        /// </summary>
        public BooleanProperty DisplayCondition
        {
            // Turning this off does not clear the stored formula. IsValid just stops checking it.
            get => _displayCondition;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _displayCondition = value;
                _parentSetting?.OnPropertyChanged(nameof(DisplayCondition));
            }
        }
        /// <summary>
        /// Defines decoration orientation
        /// </summary>
        public ApiDecorationOrientation Orientation
        {
            get => _orientation;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _orientation = value;
                _parentSetting?.OnPropertyChanged(nameof(Orientation));
            }
        }
        /// <summary>
        /// Defines priority of decoration
        /// </summary>
        public IntegerProperty Priority
        {
            get => _priority;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _priority = value;
                _parentSetting?.OnPropertyChanged(nameof(Priority));
            }
        }
        /// <summary>
        /// Uvp formula that must be resolved so that the decoration is displayed on entities
        /// </summary>
        public TextProperty DisplayConditionFormula
        {
            get => _displayConditionFormula;
            set
            {
                // The checks run in a fixed order: a parent must exist, DisplayCondition must
                // already be true, and the value must be non-null. Set DisplayCondition to true
                // before assigning the formula.
                if(_parentSetting == null) 
                    throw new PropertyIsNotEnabledException("Decoration is not assigned to a setting yet. UvP formulas are not enabled.");
                if(!_displayCondition) 
                    throw new PropertyIsNotEnabledException("Display formula is not being used. To modify this property set DisplayCondition to true.");
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var uvp = QUADATO.Harness.Core.Uvp.Uvp.Deserialize(value.ToString(), true);
                var context = (_parentSetting as IDecorableDisplayConfigSetting)?.DecorationController.UvpContextType;
                // The formula is accepted only if it deserializes, returns bool, and its data
                // collector's source class equals the controller's UvpContextType.
                if(uvp == null || uvp.OutputType != typeof(bool) || uvp.DataCollector.SourceClassInfo.Type != context)
                    throw new Harness.API.Exceptions.ArgumentException("Display condition UVP formula is not valid.");
                _displayConditionFormula = value;
                _parentSetting?.OnPropertyChanged(nameof(DisplayConditionFormula));
            }
        }
        /// <summary>
        /// Uvp formula that must be resolved so that the decoration is displayed on entities and the uvp can return value that will be used in the 
        /// decoration currently displayed
        /// </summary>
        public TextProperty ExternalValueFormula
        {
            get => _externalValueFormula;
            set
            {
                if(_parentSetting == null) 
                    throw new PropertyIsNotEnabledException("Decoration is not assigned to a setting yet. UvP formulas are not enabled.");
                Validations.ValidateNonNullArguments(() => new object[] { value });
                var uvp = QUADATO.Harness.Core.Uvp.Uvp.Deserialize(value.ToString(), true);
                var context = (_parentSetting as IDecorableDisplayConfigSetting)?.DecorationController.UvpContextType;
                // Unlike the display condition, any output type is allowed here. Only
                // deserialization and the source class are checked.
                if(uvp == null  || uvp.DataCollector.SourceClassInfo.Type != context)
                    throw new Harness.API.Exceptions.ArgumentException("External value UVP formula is not valid.");
                // Assigning a formula switches the decoration to ExternalValue, which replaces a
                // static-text or symbol type chosen earlier.
                _decorationType=ApiDecorationType.ExternalValue;
                _externalValueFormula = value;
                _parentSetting?.OnPropertyChanged(nameof(ExternalValueFormula));
            }
        }
        /// <summary>
        /// Sets staticText of decoration, and automatically changes decoration to staticText type
        /// </summary>
        public TextProperty Text
        {
            get => _text;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Setting text always switches the type to StaticText, even after SetSymbol was
                // called. The stored symbol fields are kept but no longer apply.
                _decorationType= ApiDecorationType.StaticText;
                _text = value;
                _parentSetting?.OnPropertyChanged(nameof(Text));
            }
        }
        /// <summary>
        /// Gets the symbol lib part guid, but does not specify version
        /// </summary>
        public string SymbolLibraryId => _symbolGuid.GUID;
        /// <summary>
        /// Rotation of the decoration
        /// </summary>
        public AngleProperty Rotation
        {
            // Each read wraps the stored holder in a new AngleProperty. Changing the returned
            // object alone does not notify the parent; assign it back through the setter.
            get => new AngleProperty(_rotation);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _rotation = value.GetValueHolder();
                _parentSetting?.OnPropertyChanged(nameof(Rotation));
            }
        }
        /// <summary>
        /// New color of the decoration
        /// </summary>
        public ColorProperty Color
        {
            get => _color;
            set
            {
                // Color, Font and Location are locked while the type is Symbol. Assign Text or
                // ExternalValueFormula first to unlock them.
                if(_decorationType == ApiDecorationType.Symbol)
                    throw new PropertyIsNotEnabledException("Symbol is being used - not possible to set property.");
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // The wrapper's Value is cast to Color, so a value that is not a
                // System.Drawing.Color throws InvalidCastException here.
                _color = (Color)value.Value;
                _parentSetting?.OnPropertyChanged(nameof(Color));
            }
        }
        /// <summary>
        /// Margin of the decoration
        /// </summary>
        public LengthProperty Margin
        {
            get => new LengthProperty(_margin);
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _margin = value.GetValueHolder();
                _parentSetting?.OnPropertyChanged(nameof(Margin));
            }
        }
        /// <summary>
        /// Gets new font of decoration
        /// </summary>
        public ApiFont Font
        {
            get
            {
                // The getter returns the stored font itself and attaches a handler on each read.
                // Any later change to that font is routed back through the Font setter, which
                // notifies the parent and is still subject to the Symbol lock.
                var font = _font;
                font.PropertyChanged+= (sender, arg)=> Font = sender as ApiFont;
                return font;
            }
            set
            {
                if(_decorationType == ApiDecorationType.Symbol)
                    throw new PropertyIsNotEnabledException("Symbol is being used - not possible to set property.");
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _font = value;
                _parentSetting?.OnPropertyChanged(nameof(Font));
            }
        }
        /// <summary>
        /// New horizontal/vertical position of decoration related to original alignment
        /// </summary>
        public ApiHorizontalVerticalAlignment Location
        {
            get => _location;
            set
            {
                if(_decorationType == ApiDecorationType.Symbol)
                    throw new PropertyIsNotEnabledException("Symbol is being used - not possible to set property.");
                Validations.ValidateNonNullArguments(() => new object[] { value });
                _location = value;
                _parentSetting?.OnPropertyChanged(nameof(Location));
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Unique decoration name</param>
        public DecorationSetting(string name, IDecorableDisplayConfigSetting parentSetting = null)
        {
            _name = name;
            _font = new ApiFont("Arial", 14f);
            _margin= new ValueHolderLight(0,UNIT.MILLIMETER);
            _rotation = new ValueHolder();
            _color = System.Drawing.Color.Black;
            _decorationType = ApiDecorationType.StaticText;
            _text = name;
            _parentSetting = parentSetting as BaseDisplayConfigurationSetting;
        }

        /// <summary>
        /// Copies every field from a project Decoration. The position and type enums are converted
        /// by their underlying numeric values, and the location goes through the helper mapping.
        /// </summary>
        internal DecorationSetting(Decoration hpdDecoration, IDecorableDisplayConfigSetting parentSetting)
        {
            _name = hpdDecoration.Name;
            _displayCondition = hpdDecoration.DisplayCondition;
            _orientation = (QUADATO.Harness.API.Common.Enums.ApiDecorationOrientation)hpdDecoration.DecorationPosition;
            _priority = hpdDecoration.Priority;
            _displayConditionFormula = hpdDecoration.DisplayConditionUVPFormula;
            _font = new ApiFont(hpdDecoration.Font);
            _margin = hpdDecoration.Margin;
            _rotation = hpdDecoration.Rotation;
            _location = HelperFunctions.MapHpDLocation(hpdDecoration.TextLocation);
            _color = hpdDecoration.Color.Color;
            _externalValueFormula = hpdDecoration.UVPFormula;
            _text = hpdDecoration.StaticText;
            // Always reads LibrarySymbol, even when the decoration is not of Symbol type.
            _symbolGuid = new ApiGuidVer(hpdDecoration.LibrarySymbol.LibPartID.GUID, hpdDecoration.LibrarySymbol.LibPartID.Version);
            _symbolViewName = hpdDecoration.LibrarySymbol.ViewName;
            _decorationType = (QUADATO.Harness.API.Common.Enums.ApiDecorationType)hpdDecoration.DecorationType;
            _parentSetting = parentSetting as BaseDisplayConfigurationSetting;
        }

        /// <summary>
        /// The reverse of the internal constructor. It uses the same enum casts and helper mapping
        /// in the other direction and links the result to the given set.
        /// </summary>
        internal Decoration ToHpD(DecorationSet decorationSet)
        {
            return new Decoration
            {
                Name = _name, 
                DisplayCondition= _displayCondition,
                DecorationPosition = (QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations.DecorationPosition)_orientation,
                Priority = _priority,
                DisplayConditionUVPFormula = _displayConditionFormula,
                Font = _font.ToHpd(),
                Margin = _margin,
                Rotation = _rotation,
                TextLocation = HelperFunctions.MapApiAlignment(_location),
                Color = new FlexColor(_color),
                UVPFormula = _externalValueFormula,
                StaticText = _text,
                LibrarySymbol = new ViewReference(new GUIDVer(_symbolGuid.GUID, _symbolGuid.Version), _symbolViewName),
                DecorationType = (QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations.DecorationType)_decorationType,
                DecorationSet = decorationSet
            };
        }

        /// <summary>
        /// The checks are: the name must be non-empty; StaticText needs text; Symbol needs both a
        /// GUID and a view name; ExternalValue needs a formula that deserializes; and an enabled
        /// display condition needs a formula that deserializes to a bool-returning UVP.
        /// </summary>
        internal bool IsValid()
        {
            if (_name.IsNullOrEmpty())
            {
                return false;
            }
            if (_decorationType == ApiDecorationType.StaticText && _text.IsNullOrEmpty())
            {
                return false;
            }
            if (_decorationType == ApiDecorationType.Symbol && (_symbolGuid.GUID.IsNullOrEmpty() || _symbolViewName.IsNullOrEmpty()))
            {
                return false;
            }
            // Both formulas are deserialized on every call, even when the current type or
            // condition does not use them.
            var exNal = QUADATO.Harness.Core.Uvp.Uvp.Deserialize(ExternalValueFormula?.ToString(), true);
            if (_decorationType == ApiDecorationType.ExternalValue && exNal == null)
            {
                return false;
            }
            var condition = QUADATO.Harness.Core.Uvp.Uvp.Deserialize(DisplayConditionFormula?.ToString(), true);
            if ( DisplayCondition && (condition == null || condition.OutputType != typeof(bool)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the library symbol on decoration
        /// </summary>
        /// <param name="libPart">The lib part symbol that will be set as decoration</param>
        /// <param name="view">The view of symbol that is used, if view is not set, first view of the symbol is set</param>
        public void SetSymbol(Lib2DSymbol libPart, LibPartViewInfo view=null)
        {
            Validations.ValidateNonNullArguments(() => new object[] { libPart });
            if (view == null)
            {
                view = libPart.Views.FirstOrDefault() ?? throw new Harness.API.Exceptions.ArgumentException($"Symbol {libPart.PartNumber} does not have any view.");
            }

            if (!libPart.Views.Any(v => v.Name == view.Name))
            {
                throw new Harness.API.Exceptions.ArgumentException($"View {view.Name} is not contained in views of symbol {libPart.PartNumber}.");
            }

            // Switching to Symbol does not clear text or formulas, so setting Text or
            // ExternalValueFormula later switches the type back.
            _decorationType= ApiDecorationType.Symbol;
            _symbolGuid = libPart.GuidVer;
            _symbolViewName = view.Name;
        }
    }

    /// <summary>
    /// Mirrors one DimensionSettings item as editable fields. ToHpd builds a new item from the
    /// current fields and does not update the item passed to the constructor.
    /// </summary>
    public class DimensionSetting : BaseDisplayConfigurationSetting
    {
        internal string _prefix;
        internal string _suffix;
        internal bool _showUnits;
        internal bool _showLines;
        internal ApiFont _font;
        internal Color _color;

        internal DimensionSetting(DimensionSettings hpdSetting) : base(hpdSetting)
        {
            _color = hpdSetting.Color.Color;
            _font = new ApiFont(hpdSetting.Font);
            _prefix = hpdSetting.Prefix;
            _suffix = hpdSetting.Suffix;
            _showUnits = hpdSetting.ShowUnits;
            _showLines = hpdSetting.ShowLines;
        }

        internal override DisplayConfigurationSettingsItem ToHpd()
        {
            return new DimensionSettings()
            {
                Color = new FlexColor(_color),
                Font = _font.ToHpd(),
                Prefix = _prefix,
                Suffix = _suffix,
                ShowUnits = _showUnits,
                ShowLines = _showLines
            };
        }

        /// <summary>
        /// Gets or Sets dimension Prefix
        /// </summary>
        public TextProperty Prefix
        {
            get => _prefix;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Returning early on an unchanged value means assigning the same text raises no
                // notification.
                if (_prefix == value) return;
                _prefix = value;
                OnPropertyChanged(nameof(Prefix));
            }
        }

        /// <summary>
        /// Gets or Sets dimension Suffix
        /// </summary>
        public TextProperty Suffix
        {
            get => _suffix;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_suffix == value) return;
                _suffix = value;
                OnPropertyChanged(nameof(Suffix));
            }
        }

        /// <summary>
        /// Gets or Sets whether to show dimension units
        /// </summary>
        public BooleanProperty ShowUnits
        {
            get => _showUnits;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showUnits == value) return;
                _showUnits = value;
                OnPropertyChanged(nameof(ShowUnits));
            }
        }

        /// <summary>
        /// Gets or Sets whether to show auxiliary dimension lines
        /// </summary>
        public BooleanProperty ShowLines
        {
            get => _showLines;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                if (_showLines == value) return;
                _showLines = value;
                OnPropertyChanged(nameof(ShowLines));
            }
        }

        /// <summary>
        /// Gets or Sets dimension Font
        /// </summary>
        public ApiFont Font
        {
            get
            {
                var font = _font;
                // A handler is attached on each read. The explicit OnPropertyChanged is needed
                // because the setter returns early when the same font object is assigned back, so
                // it would not notify on its own.
                font.PropertyChanged += (sender, arg) =>
                {
                    Font = sender as ApiFont;
                    OnPropertyChanged(nameof(Font));
                };
                return font;
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // The setter compares by reference, so assigning an equal but different font
                // object still counts as a change and notifies.
                if (ReferenceEquals(_font, value)) return;
                _font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        /// <summary>
        /// Gets or Sets dimension color
        /// </summary>
        public ColorProperty Color
        {
            get => _color;
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                // Compares the cast color with the stored one. The same color assigned again is
                // ignored, while a value that is not a Color throws on the cast.
                if (_color == (Color)value.Value) return;
                _color = (Color)value.Value;
                OnPropertyChanged(nameof(Color));
            }
        }

    }
}
