/*
 * Command that creates a pattern support occurrence from a chosen occurrence and pattern settings.
 * CreateOccurrences, run by the base creation command, adds the pattern to the designer, attaches
 * it to the source's complex entities, sets its first relation to the source and refreshes the
 * tree view. The returned SortedOccurrences holds only the pattern.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	/// <summary>
	/// Represents command for creating pattern.
	/// </summary>
	internal class CmdD3DCreatePatternDynamic : CmdD3DBaseCreateOccDynamic
    {
        BaseOccurrence? _selectedOccurrence;
        PatternSettingsOcc? _settings;

        /// <summary>
        /// Initializes a new instance of the pattern creation command.
        /// </summary>
        /// <param name="designer">The designer of system.</param>
        /// <param name="patternedOcc">The occurrence to be patterned.</param>
        /// <param name="settings">Pattern settings.</param>
        public CmdD3DCreatePatternDynamic(FlexDesigner? designer, BaseOccurrence? patternedOcc, PatternSettingsOcc? settings)
            : base(designer)
        {
            _selectedOccurrence = patternedOcc; _settings = settings;
        }

        protected override SortedOccurrences? CreateOccurrences()
        {
			OccSupportPattern? patt = new (this.Designer, _settings);
			Designer.AddOccurrence(patt, false);

			// Each complex entity holding the patterned occurrence also receives the pattern.
			_selectedOccurrence.GetComplexEntities().ForEach(ce => ce.AddOccurrence(patt));

			patt.SetUpFirstRel(_selectedOccurrence);

			Designer.ReloadOccInTreeview(patt, HandleTreeviewUpdate);

			return new SortedOccurrences { Occurrence = patt };
		}

		public override void Dispose()
        {
            // Only the source reference is dropped here; the settings field is kept.
            _selectedOccurrence = null;
            base.Dispose();
        }
    }
}
