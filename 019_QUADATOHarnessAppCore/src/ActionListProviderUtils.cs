/*
 * Sends a mappable action to the action list provider behind the active control of a selected
 * document in an open application form, and does nothing when no such provider is found.
 */
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore;

[IoCRegister(typeof(IMappableActionExecutor), LifeDefinition.Singleton)]
public class ActionListProviderUtils : IMappableActionExecutor
{
    public ActionListProviderUtils()
    {
    }

    /// <summary>
    /// Walks open BaseApp forms in order and keeps each selected document's active control that is
    /// an action list proxy. It returns the first provider, skipping disabled ones when enabledOnly
    /// is true, or null when none matches.
    /// </summary>
    private static ActionListProvider FindActiveActiveALP(bool enabledOnly = false)
    {
        return Application.OpenForms.OfType<BaseApp>()
                          .Select(f => f.SelectedDocument.ActiveControl)
                          .OfType<IActionListProxy>()
                          .Select(proxy => proxy.ActionProvider)
                          .FirstOrDefault(alp => !enabledOnly || alp.Enabled);
    }

    public void Execute(MappableAction mapAction)
    {
        var alp = FindActiveActiveALP(true);
        // The action is passed by its string form, with this executor as the sender.
        alp?.ExecuteAction(mapAction.ToString(), this, null);
    }
}
