/*
 * Base for UI providers that show and hide the actions exposed by registered IExposeAction owners.
 * Add subscribes to four of an owner's action events and records the owner with a
 * SHOW_ACTION_LEVEL. The private handlers forward those events to the abstract ShowActions,
 * HideActions and UpdateOneAction that subclasses implement. Remove detaches the handlers, lets
 * the subclass drop its items through RemoveItems and forgets the owner. Layout saving and
 * loading, item-modifier changes and plugin registration are left entirely to subclasses.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.UIProvider
{
    public abstract class BaseUIProvider
    {
        public const char HIDE = '@';
        public const char HIDE_SUB = '$';
        public const char HIDE_SUPER = '§';
        public const char DISABLE = '#';
        #region fields

        /// <summary>
        /// Registered owners mapped to the level given in Add; while an owner is a key here, its
        /// four handlers are attached.
        /// </summary>
        protected Dictionary<IExposeAction, SHOW_ACTION_LEVEL> _ctrs;
        #endregion

        #region properties
        public abstract bool SuspendLayout { get; set; }

        #endregion
        #region protected methods

        protected abstract void ShowActions(IExposeAction ie, bool setFocus);

        protected abstract void HideActions(IExposeAction ie);

        protected abstract void UpdateOneAction(ActionControlBase acb);
        #endregion
        #region public methods
        public abstract void RefreshOwnerStructure();

        public abstract void SaveLayout(string name);

        public abstract void LoadLayout(string name);

        public abstract void ChangeItemModifier(IEnumerable<string> names, char prefix_Before, char prefix_After);

        public abstract void RegisterPlugins(HpDModule module);

        public abstract void DeRegisterPlugins();
        #endregion
        #region constructors

        public BaseUIProvider()
        {
            _ctrs = new Dictionary<IExposeAction, SHOW_ACTION_LEVEL>();
        }

        #endregion

        #region private/protected methods

        /// <summary>
        /// Hook called by Remove after the handlers are detached and before the owner is forgotten;
        /// it does nothing by default.
        /// </summary>
        protected virtual void RemoveItems(IExposeAction ie)
        {
        }

        #endregion

        #region public methods

        public void Add(IExposeAction ie, SHOW_ACTION_LEVEL level = SHOW_ACTION_LEVEL.Main)
        {
            // Null owners, already registered owners and owners whose ExposeActions is false are
            // ignored, so handlers are never attached twice.
            if (ie == null)
            {
                return;
            }

            if (_ctrs.ContainsKey(ie))
            {
                return;
            }

            if (!ie.ExposeActions)
            {
                return;
            }
            
            _ctrs.Add(ie, level);
            ie.HideActions += ie_HideActions;
            ie.ShowActions += ie_ShowActions;
            ie.ExposedActionsChanged += ie_ExposedActionsChanged;
            ie.ExposedOneActionChanged += ie_ExposedOneActionChanged;
        }

        public void Remove(IExposeAction ie)
        {
            // Null or unregistered owners are ignored, which makes repeated Remove calls harmless.
            if (ie == null || !_ctrs.ContainsKey(ie))
            {
                return;
            }

            ie.HideActions -= ie_HideActions;
            ie.ShowActions -= ie_ShowActions;
            ie.ExposedActionsChanged -= ie_ExposedActionsChanged;
            ie.ExposedOneActionChanged -= ie_ExposedOneActionChanged;
            RemoveItems(ie);
            _ctrs.Remove(ie);
        }

        #endregion

        #region private methods

        private void ie_ExposedActionsChanged(object sender, Common.Actions.ActionEventArgs ae)
        {
            // Events from a sender that is not an IExposeAction are ignored here and in the show
            // and hide handlers.
            if (!(sender is IExposeAction owner))
            {
                return;
            }

            // A change in the exposed set is handled as a full hide followed by a show, with the
            // focus request passed along.
            HideActions(owner);
            ShowActions(owner, ae.SetFocus);
        }

        private void ie_ExposedOneActionChanged(object sender, Common.Events.EventArgs<ActionControlBase> e)
        {
            UpdateOneAction(e.Object);
        }

        private void ie_ShowActions(object sender, Common.Actions.ActionEventArgs ae)
        {
            if (!(sender is IExposeAction owner))
            {
                return;
            }

            ShowActions(owner, ae.SetFocus);
        }

        private void ie_HideActions(object sender, Common.Actions.ActionEventArgs ae)
        {
            if (!(sender is IExposeAction owner))
            {
                return;
            }

            HideActions(owner);
        }

        #endregion
    }
}
