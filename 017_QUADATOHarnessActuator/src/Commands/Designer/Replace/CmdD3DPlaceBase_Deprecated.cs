/*
 * Runs a placement-style command over occurrences of type T in one of two ways. When items are
 * available and immediate running is allowed, it applies the change at once through Redo and
 * Finish. Otherwise it builds an operator and waits for its OperatorFinished event to do the same.
 * Subclasses steer the flow with the BeforeSSTest and AfterSSTest hooks, which can set _quit to
 * abort through Break, and filter the selection with GetItemFromSeleSet and TestOcc.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
    using QUADATO.Harness.Actuator.Operators.Designer;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.Primitives.ActionControls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Action = QUADATO.Harness.Common.Actions.Action;

    public abstract partial class CmdD3DPlaceBase_Deprecated<T> : CmdD3DBase<T>
        where T : BaseOccurrence
    {
        /// <summary>
        /// Stays null unless CreateOperator assigns it; Suspend, Awake, Break and Dispose check it
        /// for null before use.
        /// </summary>
        protected OpD3DSelect<T> _oper;

        /// <summary>
        /// When true after BeforeSSTest or after AfterSSTest, Execute calls Break and returns
        /// without running anything.
        /// </summary>
        protected bool _quit;
        // Actions
        protected Action acFinish;
        /// <summary>
        /// Decides whether GetAditionalExposedActions adds an OK button bound to acFinish.
        /// </summary>
        protected bool _showFinish;

        /// <summary>
        /// Runs one CmdD3DSwitchOccurrenceMasterRelations per attached part in enumeration order;
        /// designer is cast with as, so an organizer that is not a FlexDesigner reaches the command
        /// as null.
        /// </summary>
        public static void SwitchAttachedParts(FlexBaseOrganizer designer, IEnumerable<BaseOccurrence> attPartToSwitch, 
            BaseOccurrence master1, BaseOccurrence master2)
        {
            foreach (BaseOccurrence attPart in attPartToSwitch)
            {
                new CmdD3DSwitchOccurrenceMasterRelations(designer as FlexDesigner, attPart, master1, master2).Execute();
            }
        }

        /// <summary>
        /// When false, Execute takes the operator path even if items were found.
        /// </summary>
        protected bool _allowRunImediate = true;

        #region Ctor

        protected CmdD3DPlaceBase_Deprecated(FlexBaseOrganizer org) : base(org, null)
        {
        }

        #endregion Ctor

        #region Command

        #region Execution control

        public sealed override void Execute()
        {
            base.Execute();

            Log.WriteVerbose("Cmd {0} executing", GetType().Name);

            BeforeSSTest();
            if (_quit)
            {
                Break();
                return;
            }
            
            // The selection is read only when the list exists and is still empty, so items
            // supplied beforehand are kept and not merged with the selection.
            if (_occurrences != null && _occurrences.Count == 0)
            {
                FillItemListFromSS();
            }
            AfterSSTest();
            if (_quit)
            {
                Break();
                return;
            }

            // Example: two accepted items with _allowRunImediate true run at once; no items, or
            // the flag false, starts the operator instead.
            if (_occurrences.Count == 0 || !_allowRunImediate)
            {
                CreateOperator();
                SetUpOperator();
            }
            else
                RunImediate();
        }

        #endregion Execution control

        /// <summary>
        /// The undo name is the runtime type name; assigned values are ignored here and in
        /// UndoDescription.
        /// </summary>
        public override string UndoName
        {
            get
            {
                return GetType().Name;
            }
            set
            {
            }
        }

        public override string UndoDescription
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        #region Clearing

        /// <summary>
        /// The operator is disposed only while the command is not yet disposed, and before the base
        /// teardown.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed && _oper != null)
                _oper.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Suspend detaches and Awake reattaches the same operator instance, so it is kept rather
        /// than rebuilt across a suspension.
        /// </summary>
        public override void Suspend()
        {
            if (_oper != null)
                _oper.Detach();
        }

        public override void Awake()
        {
            if (_oper != null)
                _oper.Attach();
        }

        public override void Break()
        {
            if (_oper != null)
                _oper.Dispose();
            base.Break();
        }

        #endregion Clearing

        #endregion Command

        #region Actions and Controls

        protected override void SetUpActions()
        {
            // The Finish action starts disabled and is created before base.SetUpActions runs.
            acFinish = new Action("Finish", "Finish", _actionListProvider);
            acFinish.ToolTipText = "fin";
            acFinish.Enabled = false;
            acFinish.Execute += acFinish_Execute;

            base.SetUpActions();
        }

        protected override IEnumerable<ActionControlBase> GetAditionalExposedActions()
        {
            var actions = base.GetAditionalExposedActions();
            if (_showFinish)
                actions = actions.Append(new ActionControl_OK_Button(acFinish, ACTION_GROUP_COMMAND, "Fin"));

            return actions;
        }

        #endregion Actions and Controls

        #region Adm

        /// <summary>
        /// Iterates a copied array of the selection; keying by ID keeps the first occurrence with
        /// each ID, so an ID selected twice adds one item, and entries mapped to null or rejected
        /// by TestOcc are skipped.
        /// </summary>
        protected virtual void FillItemListFromSS()
        {
            var added = new Dictionary<string, bool>();
            foreach (BaseOccurrence occ in _organizer.SelectSet.ToArray())
            {
                var toAdd = GetItemFromSeleSet(occ);
                if (toAdd != null && !added.ContainsKey(toAdd.ID) && TestOcc(toAdd))
                {
                    _occurrences.Add(toAdd);
                    added[toAdd.ID] = true;
                }
            }
            added.Clear();
        }

        #region Event handlers

        protected virtual void acFinish_Execute(object sender, EventArgs e)
        {
        }

        protected virtual void RunImediate()
        {
            // Finish is skipped when Redo leaves the command canceled.
            Redo();
            if (!IsCanceled)
                Finish();
        }

        protected virtual T GetItemFromSeleSet(BaseOccurrence occ)
        {
            return occ as T;
        }

        protected virtual void CreateOperator()
        {
        }

        protected virtual void SetUpOperator()
        {
            // Dereferences _oper, which the default CreateOperator does not assign, so the
            // operator path needs an override that sets it.
            _oper.OperatorFinished += _oper_OperatorFinished;
        }

        /// <summary>
        /// Unsubscribes first so the handler runs once per operator, then applies the change
        /// through OnOperatorFinish and only then disposes the operator.
        /// </summary>
        protected void _oper_OperatorFinished(object sender, EventArgs e)
        {
            _oper.OperatorFinished -= _oper_OperatorFinished;
            OnOperatorFinish();

            _oper.Dispose();
        }

        protected virtual void OnOperatorFinish()
        {
            Redo();
            Finish();
        }

        protected virtual void BeforeSSTest()
        {
        }

        protected virtual void AfterSSTest()
        {
        }

        protected virtual bool TestOcc(BaseOccurrence occ)
        {
            return true;
        }

        #endregion Event handlers
        #endregion Adm

        #region Accessors

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<T> Items { get { return _occurrences; } }

        #endregion Accessors
    }
}
