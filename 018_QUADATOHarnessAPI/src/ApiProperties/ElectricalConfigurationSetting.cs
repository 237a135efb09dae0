using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;

using HpdProjectCore = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.ApiProperties {
    /// <summary>
    /// @since 2.3
    /// Represents electrical configuration setting, which is connected to <see cref="FlexLifecycle"/>.
    /// </summary>
    public class ElectricalConfigurationSetting {
        #region Private fields

        private string _name;

        private string _partNumber;

        private string _description;

        private BindingList<ElectricalOption> _electricalOptions;

        #endregion

        #region Public properties

        /// <summary>
        /// Electrical configuration name.
        /// </summary>
        /// <exception cref="ArgumentException">If argument is null.</exception>
        public string Name {
            get {
                return _name;
            }
            set {
                // Runs before the equality check, so assigning null throws even when the current
                // value is also null.
                Validations.ValidateNonNullArguments(() => new[] { value });

                if (_name == value) {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Electrical configuration part number.
        /// </summary>
        /// <exception cref="ArgumentException">If argument is null.</exception>
        public string PartNumber {
            get {
                return _partNumber;
            }
            set {
                Validations.ValidateNonNullArguments(() => new[] { value });

                if (_partNumber == value) {
                    return;
                }

                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        /// <summary>
        /// Electrical configuration description.
        /// </summary>
        /// <exception cref="ArgumentException">If argument is null.</exception>
        public string Description {
            get {
                return _description;
            }
            set {
                Validations.ValidateNonNullArguments(() => new[] { value });

                if (_description == value) {
                    return;
                }

                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Electrical options list.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions {
            get {
                // Created lazily so the getter never returns null, even if neither constructor
                // filled the field.
                if (_electricalOptions != null) {
                    return _electricalOptions;
                }

                _electricalOptions = new BindingList<ElectricalOption>();
                return _electricalOptions;
            }
            // The assigned value is ignored; the setter only raises the "ElOptions" change event.
            // OnElOptionChanged uses it as the notification path.
            internal set {
                OnPropertyChanged("ElOptions");
            }
        }

        #endregion

        #region Internal events

        internal event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribes to every option before wrapping the list, so a later IsUsed change raises
        /// PropertyChanged on this configuration. The list must not be null.
        /// </summary>
        internal ElectricalConfigurationSetting(string name, string partNumber, string description, List<ElectricalOption> electricalOptions) {
            Name = name;
            PartNumber = partNumber;
            Description = description;
            electricalOptions.ForEach(o => o.PropertyChanged += OnElOptionChanged);
            _electricalOptions = new BindingList<ElectricalOption>(electricalOptions.ToArray());
        }

        /// <summary>
        /// Create new electrical configuration with use of already created electrical options.
        /// </summary>
        /// <param name="name">Electrical configuration name.</param>
        /// <param name="partNumber">Electrical configuration part number.</param>
        /// <param name="description">Electrical configuration description.</param>
        /// <exception cref="ProjectClosedException">If project is closed.</exception>
        /// <exception cref="ArgumentNullException">If some of the mandatory arguments is null.</exception>
        public ElectricalConfigurationSetting(string name, string partNumber = "", string description = "") {
            Name = name;
            PartNumber = partNumber;
            Description = description;
            // Any failure, including the closed-project case, is passed through ExceptionResolver
            // before it reaches the caller.
            try {
                var flexProject = HpdProjectCore.FlexProject.CurrentProject;
                // Each project option is copied with IsUsed false, so a new configuration starts
                // with no option selected. A null project yields null here instead of throwing.
                var elOptions = flexProject?.ElOptions.Select(eo => new ElectricalOption(eo.Id, eo.Name, eo.Description, false)).ToList();
                if (elOptions == null) {
                    throw new ProjectClosedException("Project is closed.");
                }
                elOptions.ForEach(o => o.PropertyChanged += OnElOptionChanged);
                _electricalOptions = new BindingList<ElectricalOption>(elOptions.ToArray());
            } catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region Private Methods

        private void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Internal Methods

        internal HpdProjectCore.ElectricConfiguration CreateHpdElConfiguration() {
            // Works on a clone of the project options so setting IsUsed does not change the
            // project's own list. Ids not found in the clone are skipped.
            var elOptions = HpdProjectCore.FlexProject.CurrentProject.ElOptions.Clone();

            foreach (var eo in _electricalOptions) {
                foreach (var hpdEo in elOptions) {
                    if (hpdEo.Id == eo.Id) {
                        hpdEo.IsUsed = eo.IsUsed;
                        break;
                    }
                }
            }

            return new HpdProjectCore.ElectricConfiguration(Name, PartNumber, Description, elOptions);
        }

        private void OnElOptionChanged(object sender, PropertyChangedEventArgs e) {
            // Assigns the list to itself purely to raise the "ElOptions" event through the
            // internal setter.
            ElectricalOptions = _electricalOptions;
        }

        #endregion
    }

    /// <summary>
    /// Represents electrical option setting used in electrical configuration.
    /// </summary>
    public class ElectricalOption {
        #region Private fields

        internal string Id;
        private bool _isUsed;

        #endregion

        #region Public fields

        /// <summary>
        /// True if electrical option is used.
        /// </summary>
        public bool IsUsed {
            get {
                return _isUsed;
            }
            set {
                if (_isUsed == value) {
                    return;
                }

                _isUsed = value;
                OnPropertyChanged(nameof(IsUsed));
            }
        }

        /// <summary>
        /// Electrical option name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Electrical option description.
        /// </summary>
        public string Description { get; }

        #endregion

        #region Internal events

        internal event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        internal ElectricalOption(string id, string name, string description, bool isUsed) {
            Id = id;
            Name = name;
            Description = description;
            _isUsed = isUsed;
        }

        #endregion

        #region Private Methods

        private void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    /// <summary>
    /// @since 2.3
    /// Represents electrical option setting which is connected to <see cref="FlexLifecycle"/>.
    /// </summary>
    public class ElectricalOptionSetting {
        #region Private fields

        internal string Id;
        private string _name;
        private string _description;

        #endregion

        #region Public properties

        /// <summary>
        /// Electrical option name.
        /// </summary>
        /// <exception cref="ArgumentNullException">If argument is null.</exception>
        /// <exception cref="DuplicateElectricalOptionException">If option name already exists.</exception>
        public string Name {
            get {
                return _name;
            }
            set {
                if (_name == value) {
                    return;
                }

                // Only runs when the name actually changes, so resetting the same name never fails
                // as a duplicate, but it needs an open project.
                CheckNameForDuplicity(value);

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Electrical option description.
        /// </summary>
        /// <exception cref="ArgumentNullException">If argument is null.</exception>
        public string Description {
            get {
                return _description;
            }
            set {
                if (_description == value) {
                    return;
                }

                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        #endregion

        #region Internal events

        internal event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new electrical option with given signal name.
        /// </summary>
        /// <param name="name">Electrical option name.</param>
        /// <param name="description">Electrical option description.</param>
        /// <exception cref="ProjectClosedException">If project is closed.</exception>
        /// <exception cref="ArgumentNullException">If some of the mandatory arguments is null.</exception>
        /// <exception cref="DuplicateElectricalOptionException">If option name already exists.</exception>
        public ElectricalOptionSetting(string name, string description = "") {
            try {
                Name = name;
                Description = description;
            } catch (Exception ex) {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Compares exact, case-sensitive names against all options of the current project.
        /// </summary>
        private void CheckNameForDuplicity(string name) {
            var flexProject = HpdProjectCore.FlexProject.CurrentProject;
            if (flexProject == null) {
                throw new ProjectClosedException("Project is closed.");
            }
            if (flexProject.ElOptions.Any(eo => eo.Name == name)) {
                throw new DuplicateElectricalOptionException($"Electrical option: '{name}' already exists.");
            }
        }

        /// <summary>
        /// Internal constructor used while getting electrical option setting from domain object.
        /// Connected to external API API demand while getting electrical option configuration (configuration "owns" option object).
        /// </summary>
        /// <param name="id">Electrial option unique string identifier.</param>
        /// <param name="name">Electrical option name.</param>
        /// <param name="description">Electrical option description.</param>
        internal ElectricalOptionSetting(string id, string name, string description = "") {
            // Writes _name directly to skip the duplicate check, because an option read from the
            // project always finds its own name already there.
            Id = id;
            _name = name;
            Description = description;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Event invoker.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Internal Methods

        internal HpdProjectCore.ElectricOption CreateHpdElOption() {
            var option = new HpdProjectCore.ElectricOption(Name, Description);
            // A null Id means an option not yet in the project, so the domain object keeps
            // whatever Id its own constructor gave it.
            if (Id != null) {
                option.Id = Id;
            }
            return option;
        }

        #endregion
    }

}
