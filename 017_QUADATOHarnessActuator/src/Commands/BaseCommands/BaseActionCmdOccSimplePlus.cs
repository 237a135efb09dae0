using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    /// <summary>
    /// Definice základního předka pro akční příkazy operující nad Occurrenceou.
    /// </summary>
    public abstract class BaseActionCmdOccSimplePlus : BaseActionCmdSimplePlus
    {
        /// <summary>
        /// Organizátor daného příkazu.
        /// </summary>
        protected FlexBaseOrganizer _organizer;

        /// <summary>
        /// Konstruktor třídy nad podanými parametry včetně prostředí.
        /// </summary>
        /// <param name="organizer">Organizér.</param>
        /// <param name="environment">Prostředí.</param>
        public BaseActionCmdOccSimplePlus(FlexBaseOrganizer organizer, CmdRunEnv environment) :
            base(organizer.CurrentView, environment)
        {
            // organizer must be non-null: its CurrentView is read in the base call.
            _organizer = organizer;
        }

        /// <summary>
        /// Konstruktor třídy nad podanými parametry včetně příznaku pro budování uživatelského rozhraní.
        /// </summary>
        /// <param name="organizer">Organizér.</param>
        /// <param name="needsUI">Budovat uživatelské rozhraní?</param>
        public BaseActionCmdOccSimplePlus(FlexBaseOrganizer organizer, bool needsUI) :
            base(organizer.CurrentView, needsUI)
        {
            _organizer = organizer;
        }
        #region Dispose

        /// <summary>
        /// Metoda provadi likvidaci promennych.
        /// </summary>
        public override void Dispose()
        {
            // The organizer is dropped before base disposal; delete must not run after this.
            _organizer = null;
            base.Dispose();
        }

        #endregion

        #region Vnitrni metody

        /// <summary>
        /// Vnitřní metoda pro operaci Kopírování.
        /// </summary>
        /// <param name="sender">Odesílatel.</param>
        /// <param name="e">Parametr události.</param>
        protected override void acCopy_Execute(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Vnitřní metoda pro operaci Vložení.
        /// </summary>
        /// <param name="sender">Odesílatel.</param>
        /// <param name="e">Parametr události.</param>
        protected override void acPaste_Execute(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Vnitřní metoda pro operaci Vyjmutí.
        /// </summary>
        /// <param name="sender">Odesílatel.</param>
        /// <param name="e">Parametr události.</param>
        protected override void acCut_Execute(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Vnitřní metoda pro operaci Smazat.
        /// </summary>
        /// <param name="sender">Odesílatel.</param>
        /// <param name="e">Parametr události.</param>
        protected override void actDelete_Execute(object sender, EventArgs e)
        {
            // An empty selection starts no command; the selection is filtered before deletion.
            if (_organizer.SelectSet.Count > 0)
            {
                _invoker.ExecuteCommand(new CmdDeleteOcc(_organizer, _graphicsControl, CmdDeleteOcc.FilterOccBeforeDelete(_organizer, _organizer.SelectSet)));
            }
        }

        #endregion
    }
}
