/*
 * View model for pattern settings, built on a PatternSettings object that is never null.
 * Distances, odd-row offset, counts, naming direction and separator read from and write to that
 * object through SetValue. Prefix, suffix and start index are kept only in this view model. The
 * Bind overloads connect UI controls to these properties by key, and ResolvePrefix fills the
 * naming fields from the first selected node's name.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    internal class PatternSettingsViewModel : CommandViewModelBase
    {
        #region Properties

        /// <summary>
        /// Each key is passed to SetValue and to the Bind helpers to name the property being
        /// changed or bound.
        /// </summary>
        private const string DISTANCE_X = "DistanceX";
        private const string DISTANCE_Y = "DistanceY";
        private const string DISTANCE_Z = "DistanceZ";
        private const string ODD_ROW_OFFSET = "OddRowOffset";
        private const string COUNT_X = "CountX";
        private const string COUNT_Y = "CountY";
        private const string COUNT_Z = "CountZ";
        private const string PREFIX = "Prefix";
        private const string SEPARATOR = "Separator";
        private const string START_INDEX = "StartIndex";
        private const string SUFFIX = "Suffix";
        private const string NAMING_GENERATION_DIRECTION = "NamingGenerationDirection";

        private const string SettingsId = "PatternSettings";
        /// <summary>
        /// Never null after construction, because a null argument is replaced by the default
        /// settings.
        /// </summary>
        internal readonly PatternSettings _settings;

        // pattern name detection
        private int _index;
        /// <summary>
        /// These naming values are held in the view model only; they are never copied into
        /// _settings.
        /// </summary>
        private string _prefix;
        private string _suffix;

        /// <summary>
        /// Besides replacing null settings with the defaults, the constructor fills a null
        /// separator with the common NameSeparator setting, or with ":" when that is null too.
        /// </summary>
        public PatternSettingsViewModel(PatternSettings settings = null)
        {
            _settings = settings;

            if (_settings == null)
                _settings = PatternSettings.CreateDefaultPatternSettings();

            if (_settings.Separator == null)
                _settings.Separator = 
                    Settings.Common.NameSeparator ??
                    ":";
        }

        /// <summary>
        /// Passed as the last argument of BindLength for the matching distance; OddRowOffset is
        /// bound without one.
        /// </summary>
        public ValueHolderLight DistanceXBB { get; set; }
        public ValueHolderLight DistanceYBB { get; set; }
        public ValueHolderLight DistanceZBB { get; set; }

        /// <summary>
        /// The X and Y distances and counts are always bound. The Z distance, the odd-row offset
        /// and the Z count are bound only when their controls are given, so a null control leaves
        /// that property unbound.
        /// </summary>
        public void Bind(
            Primitives.ActionControls.ActionControlTextBox dx,
            Primitives.ActionControls.ActionControlTextBox dy,
            Primitives.ActionControls.ActionControlTextBox dz,
            Primitives.ActionControls.ActionControlTextBox ofs,
            Primitives.ActionControls.ActionControlNUD cx,
            Primitives.ActionControls.ActionControlNUD cy,
            Primitives.ActionControls.ActionControlNUD cz)
        {
            BindLength(DISTANCE_X, dx, () => DistanceX, v => DistanceX = v, () => DistanceXBB);
            BindLength(DISTANCE_Y, dy, () => DistanceY, v => DistanceY = v, () => DistanceYBB);
            
            if(dz != null)
                BindLength(DISTANCE_Z, dz, () => DistanceZ, v => DistanceZ = v, () => DistanceZBB);
            
            if(ofs != null)
                BindLength(ODD_ROW_OFFSET, ofs, () => OddRowOffset, v => OddRowOffset = v);

            BindInt(COUNT_X, cx, () => CountX, v => CountX = v);
            BindInt(COUNT_Y, cy, () => CountY, v => CountY = v);

            if (cz != null)
                BindInt(COUNT_Z, cz, () => CountZ, v => CountZ = v);
        }

        /// <summary>
        /// Binds the layout controls first, then the naming controls; the start index is bound as
        /// an integer through a text box.
        /// </summary>
        public void Bind(Primitives.ActionControls.ActionControlTextBox dx,
            Primitives.ActionControls.ActionControlTextBox dy,
            Primitives.ActionControls.ActionControlTextBox dz,
            Primitives.ActionControls.ActionControlTextBox ofs,
            Primitives.ActionControls.ActionControlNUD cx,
            Primitives.ActionControls.ActionControlNUD cy,
            Primitives.ActionControls.ActionControlNUD cz,
            Primitives.ActionControls.ActionControlTextBox txtPrefix,
            Primitives.ActionControls.ActionControlTextBox txtSep,
            Primitives.ActionControls.ActionControlTextBox txtFirstIndex)
        {
            Bind(dx, dy, dz, ofs, cx, cy, cz);

            BindTextBox(PREFIX, txtPrefix, () => Prefix, s => Prefix = s);
            BindTextBox(SEPARATOR, txtSep, () => Separator, s => Separator = s);
            BindInt(START_INDEX, txtFirstIndex, () => StartIndex, v => StartIndex = v);
        }

        public PatternNamingGenerationDirection NamingGenerationDirection
        {
            get
            {
                return _settings.NamingDirection;
            }

            set
            {
                // Passes the key, the new value, a getter and a setter that writes to _settings,
                // so the change is stored in the shared settings object.
                SetValue(NAMING_GENERATION_DIRECTION, value, () => NamingGenerationDirection,
                    o => _settings.NamingDirection = o);
            }
        }

        public ValueHolderLight DistanceX
        {
            get
            {
                // The getter reads straight from _settings, so it also shows changes made by any
                // other code that holds the same object.
                return _settings.DistanceX;
            }

            set
            {
                SetValue(DISTANCE_X, value, () => DistanceX,
                    o => _settings.DistanceX = o);
            }
        }

        public ValueHolderLight DistanceY
        {
            get
            {
                return _settings.DistanceY;
            }

            set
            {
                SetValue(DISTANCE_Y, value, () => DistanceY,
                    o => _settings.DistanceY = o);
            }
        }

        public ValueHolderLight DistanceZ
        {
            get
            {
                return _settings.DistanceZ;
            }

            set
            {
                SetValue(DISTANCE_Z, value, () => DistanceZ,
                    o => _settings.DistanceZ = o);
            }
        }

        public ValueHolderLight OddRowOffset
        {
            get
            {
                return _settings.OddRowOffset;
            }

            set
            {
                SetValue(ODD_ROW_OFFSET, value, () => OddRowOffset,
                    o => _settings.OddRowOffset = o);
            }
        }

        public int CountX
        {
            get
            {
                return _settings.CountX;
            }

            set
            {
                SetValue(COUNT_X, value, () => CountX,
                    o => _settings.CountX = o);
            }
        }

        public int CountY
        {
            get
            {
                return _settings.CountY;
            }

            set
            {
                SetValue(COUNT_Y, value, () => CountY,
                    o => _settings.CountY = o);
            }
        }
        public int CountZ
        {
            get
            {
                return _settings.CountZ;
            }

            set
            {
                SetValue(COUNT_Z, value, () => CountZ,
                    o => _settings.CountZ = o);
            }
        }

        public virtual int StartIndex
        {
            get { return _index; }
            // Unlike the layout properties, the getter and setter here work on the local field
            // rather than on _settings.
            set { SetValue(START_INDEX, value, () => _index, o => _index = o); }
        }

        public virtual string Prefix
        {
            get { return _prefix; }
            set { SetValue(PREFIX, value, () => _prefix, o => _prefix = o); }
        }

        public string Separator
        {
            get
            {
                // Separator is stored in _settings, while Prefix and Suffix are not.
                return _settings.Separator;
            }

            set
            {
                SetValue(SEPARATOR, value, () => Separator,
                    o => _settings.Separator = o);
            }
        }

        public string Suffix
        {
            get { return _suffix; }
            set { SetValue(SUFFIX, value, () => _suffix, o => _suffix = o); }
        }

        #endregion Properties

        /// <summary>
        /// Uses the first selected node as the template and leaves the fields unchanged when
        /// nothing is selected. The prefix is built first because BuildStartIndex needs it, and
        /// both use the current Separator. Assigning through the properties sends both values
        /// through SetValue.
        /// </summary>
        public virtual void ResolvePrefix(List<SceneNode> selectedNodes, SceneNode root)
        {
            SceneNode template = selectedNodes.FirstOrDefault();
            if (template == null)
                return;

            Prefix = PatternSettingsOcc.BuildPrefix(template.Name, Separator);
            StartIndex = PatternSettingsOcc.BuildStartIndex(template.Name, Prefix, Separator);
        }
    }
}
