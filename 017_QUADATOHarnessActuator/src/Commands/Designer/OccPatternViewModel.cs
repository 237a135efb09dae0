/*
 * View model for pattern settings on an occurrence. It takes the name prefix and start index from
 * the patterned occurrence's name, and it copies every Prefix and StartIndex change into the
 * PatternSettingsOcc settings.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  internal class OccPatternViewModel : PatternSettingsViewModel
  {
    private const string MANDATORY = "Mandatory parts";
    private const string OPTIONAL = "Optional parts";

    internal const string SettingsId = "PatternSettingsOcc";

    public OccPatternViewModel(PatternSettings settings) : base(settings)
    {
    }

    public BaseOccurrence PatternedOccurrence { get; set; }

    /// <summary>
    /// This is null unless the settings given to the constructor are a PatternSettingsOcc, which
    /// the setters below rely on.
    /// </summary>
    private PatternSettingsOcc Settings { get { return _settings as PatternSettingsOcc; } }

    public override void ResolvePrefix(List<SceneNode> selectedNodes, SceneNode root)
    {
      base.ResolvePrefix(selectedNodes, root);

      // Prefix is set first because BuildStartIndex reads it, and PatternedOccurrence must be set
      // before this method runs.
      Prefix = PatternSettingsOcc.BuildPrefix(PatternedOccurrence.Name, Separator);
      StartIndex = PatternSettingsOcc.BuildStartIndex(PatternedOccurrence.Name, Prefix, Separator);
    }

    public override int StartIndex
    {
      get { return base.StartIndex; }
      set {
        base.StartIndex = value;
        Settings.StartIndex = value;
      }
    }

    public override string Prefix
    {
      get { return base.Prefix; }
      set {
        base.Prefix = value;
        Settings.Prefix = value;
      }
    }
  }
}
