using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer {
  /// <summary>
  /// Switches the designer's active electrical configuration and re-renders; the command is not
  /// repeatable and cannot be cloned.
  /// </summary>
  public class CmdD3DChangeConfiguration : BasePointCmdOcc {
    private ElectricConfiguration _currentConfiguration;

    /// <summary>
    /// Z&aacute;kladn&iacute; konstruktor p&#345;&iacute;kazu zm&#283;ny elektrick&eacute; konfigurace v grafick&eacute;m editoru
    /// </summary>
    /// <param name="organizer">Organiz&eacute;r kam pat&#345;&iacute; objekt</param>
    /// <param name="currentConfiguration">Id elektrick&eacute; konfigurace</param>
    public CmdD3DChangeConfiguration(FlexBaseOrganizer organizer, ElectricConfiguration currentConfiguration)
      : base(organizer) {
      // Marked non-repeatable so the invoker does not replay a configuration switch.
      _repeatable = false;
      _currentConfiguration = currentConfiguration;
    }

    #region Overrides of BaseCommand

    /// <summary>
    /// Zm&#283;na elektrick&eacute; konfigurace
    /// </summary>
    public override void Execute() {
      base.Execute();
      // A null configuration makes Execute a no-op apart from base.Execute.
      if (_currentConfiguration == null)
        return;

      ((_organizer as FlexDesigner)).CurrentElConfigurationID = _currentConfiguration.Id;
      ((_organizer as FlexDesigner)).UpdateElConfigurations(_currentConfiguration, true);

      _organizer.CurrentView.Render();
      // Ends with Break instead of Finish, so this command does not finish through the normal
      // completion path.
      Break();
    }

    /// <summary>
    /// Uvolnuje zdroje
    /// </summary>
    public override void Dispose() {
      _currentConfiguration = null;
      base.Dispose();
    }

    public override object Clone() {
      // Returns null, so a caller that clones this command gets no copy.
      return null;
    }
    #endregion
  }
}
