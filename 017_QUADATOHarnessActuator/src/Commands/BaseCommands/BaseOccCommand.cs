using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    /// <summary>
    /// Předek pro všechny dílčí příkazy operující s graficckými daty a měnící organizátora. Definuje základní rozhraní a dodává i výchozí práci s akcemi.
    /// </summary>
    /// <typeparam name="T">Definice typu nad jakou bude práce s occurrencemi.</typeparam>
    public abstract class BaseOccCommand<T> : BaseActionCmd where T : BaseOccurrence
    {
        protected FlexBaseOrganizer _organizer;
        /// <summary>
        /// Use only for iteration
        /// </summary>
        [System.Obsolete("Use _sortedOccs instead")]
        protected List<T> _occurrences;
        protected SortedOccurrences _sortedOccs;

        protected BaseOccCommand(FlexBaseOrganizer organizer, BaseOccurrence occurrence = null)
            : base(organizer.CurrentView, organizer.CurrentView.Scene, FlexBaseOrganizer.GetEnvironmentFromOrg(organizer))
        {
            _organizer = organizer;
            // An occurrence not of type T is cast to null and a null entry is stored.
            _occurrences = new List<T>();

            // Actions are set up only after the organizer is assigned, since they may read it.
            SetUpActions_AfterOrgSet();

            if (occurrence != null)
                _occurrences.Add(occurrence as T);
        }

        #region enumerators

        /// <summary>
        /// Settings of the main created occurrence
        /// Should be accessed only if the command creates only one occurrence.
        /// In case the command creates multiple related occurrences, the _sortedOccs should be used.
        /// </summary>
        public virtual T Occurrence
        {
            get
            {
                // Returns the first tracked occurrence; with none it reports failure and returns
                // null.
                if (_occurrences != null && _occurrences.Count > 0)
                {
                    return _occurrences[0];
                }

                RedPillMod.FailByPET($"Occurrence is null, perhaps command {GetType().Name} uses SortedOccurrences");

                return default(T);
            }
            protected set
            {
                // Null values and ones already in the list are ignored; otherwise slot 0 is filled
                // or replaced.
                if (_occurrences != null && value != null && !_occurrences.Contains(value))
                    if (_occurrences.Count == 0)
                        _occurrences.Add(value);
                    else
                        _occurrences[0] = value;
            }
        }

        internal IEnumerable<T> Occurrences => _occurrences;

        /// <summary>
        /// Command created multiple related occcurrences.
        /// It contains a main one, which is also accecible via Occurrence, but this one should be used.
        /// </summary>
        public SortedOccurrences CreatedOccurrenceSorted => _sortedOccs;

        #endregion

        #region override

        /// <summary>
        /// Název akce pro undo zásobník.
        /// </summary>
        public override string UndoName
        {
            get
            {
                // Both texts are empty when no occurrence is set, but the Occurrence getter still
                // reports a failure then.
                return (Occurrence != null) ? Occurrence.Name : string.Empty;
            }

            // Assignments are ignored; the value always comes from the occurrence.
            set
            {
                // make setter public
            }
        }

        /// <summary>
        /// Popis akce pro undo zásobník.
        /// </summary>
        public override string UndoDescription
        {
            get { return (Occurrence != null) ? Occurrence.ID.ToString() : string.Empty; }
            set
            {
                // make setter public
            }
        }

        /// <summary>
        /// Budu pozastaven?
        /// </summary>
        public override void Suspend()
        {
            DoHideActions();
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        /// <summary>
        /// Budu obnoven z pozastaveného stavu.
        /// </summary>
        public override void Awake()
        {
            DoShowActions();
            _cmdStatus = CommandStatus.READY;
        }

        /// <summary>
        /// Uvolní instance definované v příkazu.
        /// </summary>
        public override void Dispose()
        {
            _organizer = null;

            // The list is set to null, so Occurrence after disposal reports failure.
            if (_occurrences != null)
            {
                _occurrences.Clear();
                _occurrences = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Vytvoření listu akcí pro příkaz.
        /// </summary>
        /// <returns></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>();
        }

        #endregion

        /// <summary>
        /// Sets up actions after organizer is set.
        /// Important because if changes some attributes, which is used in SetUpActions
        /// it is better to call it manually after organizer is set.
        /// </summary>
        protected virtual void SetUpActions_AfterOrgSet()
        {
        }

        protected void DetachAndRemove(SortedOccurrences sorted, bool recursive = true, bool removeFromOrg = true)
        {
            if (sorted == null)
                return;
            DetachAndRemove(recursive ? sorted.AllOccurrences : sorted.AllOccurrencesButMainSubordered.Prepend(sorted.Occurrence), removeFromOrg);
        }

        /// <summary>
        /// With removeFromOrg false the items stay in the organizer with graphics detached only.
        /// </summary>
        protected void DetachAndRemove(IEnumerable<BaseOccurrence> occs, bool removeFromOrg = true)
        {
            occs.EmptyIfNull().ForEach(bo =>
            {
                bo.DetachGraphics();
                // Unlike the recordable variant, selection is not touched here.
                if (removeFromOrg)
                    _organizer.RemoveOccurrence(bo);
            });
        }

        protected void AddAndAttach(SortedOccurrences sorted, IRenderable parent = null, bool recursive = true, System.Func<BaseOccurrence, bool> treeviewVisible = null)
        {
            if (sorted == null)
                return;
            AddAndAttach(recursive ? sorted.AllOccurrences : sorted.AllOccurrencesButMainSubordered.Prepend(sorted.Occurrence), parent, treeviewVisible);
        }


        protected void AddAndAttach(IEnumerable<BaseOccurrence> occs, IRenderable parent = null, System.Func<BaseOccurrence, bool> treeviewVisible = null)
        {
            occs.EmptyIfNull().ForEach(bo =>
            {
                _organizer.AddOccurrence(bo, treeviewVisible == null || treeviewVisible(bo));
                bo.AttachGraphics(parent);
            });
        }

        /// <summary>
        /// Holds the flag from the last block call; blocking twice without unblocking overwrites it
        /// with false.
        /// </summary>
        bool __prevRaiseDirtyFlag;
        protected void BlockDocDirtyChange()
        {
            // Block and unblock must be paired so the organizer's original flag is restored.
            __prevRaiseDirtyFlag = _organizer.RaiseOnDataModified;
            _organizer.RaiseOnDataModified = false;
        }

        protected void UnblockDocDirtyChange()
        {
            _organizer.RaiseOnDataModified = __prevRaiseDirtyFlag;
        }
    }
}
