/*
 * Base class for commands whose input is gathered through an IUserInputProvider. Every request
 * goes to that provider under the command's RequestToken, a Guid made once per instance, so
 * Suspend, Awake and the cancel in Finish or Break reach only this command's requests. Subclasses
 * supply the data requests, the abort request and the cloning steps. Execute sends info-panel and
 * parallel requests at once and queues the main data requests in a Requestor. A command not marked
 * as slave acts as master: when it starts, it may have the invoker end other running and suspended
 * commands, and it wakes the suspended ones when it finishes or breaks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public abstract class BaseRecordableCommand : Command, IRecordableCommand, ICommandDataPublisher
    {
        private Guid _requestToken;

        protected Requestor _requestor;

        protected bool _abortable;

        private bool _isSlaveCommand;

        private ICommandContext _context;
        private IUserInputProvider _inputProvider;
        public bool PassOutputDataToNextRecordableCommand { get; set; } = true;

        #region Constructor

        /// <summary>
        /// Each instance, clones included, gets a fresh token; abortable starts true, so a master
        /// command registers an abort request in Execute.
        /// </summary>
        protected BaseRecordableCommand()
        {
            _requestToken = Guid.NewGuid();
            _abortable = true;
        }

        #endregion

        #region Constructor's helpers

        public IUserInputProvider InputProvider
        {
            get { return _inputProvider; }
            private set { _inputProvider = value; }
        }

        public void SetInputProvider(IUserInputProvider prov)
        {
            this._inputProvider = prov;
        }

        /// <summary>
        /// Fluent form of SetInputProvider that returns this, so it can be chained after
        /// construction.
        /// </summary>
        public BaseRecordableCommand WithInputProvider(IUserInputProvider prov)
        {
            SetInputProvider(prov);
            return this;
        }

        public override CommandInvoker ParentInvoker
        {
            get { return base.ParentInvoker; }
            // A non-null invoker replaces the input provider with the invoker's, overwriting one
            // set earlier through SetInputProvider or WithInputProvider; null leaves the provider
            // as it is.
            set
            {
                base.ParentInvoker = value;
                if (value != null)
                    SetInputProvider(value.InputProvider);
            }
        }

        public bool IsSlaveCommand
        {
            get { return _isSlaveCommand; }
            set { _isSlaveCommand = value; }
        }

        public Guid RequestToken
        {
            get { return _requestToken; }
        }

        protected ICommandContext Context
        {
            get { return _context; }
            private set { _context = value; }
        }

        public void SetContext(ICommandContext context)
        {
            this.Context = context;
        }

        #endregion

        #region Abstract Members

        protected abstract IEnumerable<DataRequest> CreateDataRequests();
        protected abstract DataRequest<AbortData> CreateAbortRequest();
        protected abstract BaseRecordableCommand CreateClone();
        protected abstract BaseRecordableCommand FillClone(BaseRecordableCommand brc);

        #endregion

        #region
        protected virtual IEnumerable<CommandDataOutput> CreateDataOutputs()
        {
            return Enumerable.Empty<CommandDataOutput>();
        }

        #endregion

        #region Input / Output

        /// <summary>
        /// Every request is tagged with this command's token, which later suspend, awake and cancel
        /// calls use.
        /// </summary>
        private void RequestData(DataRequest req)
        {
            _inputProvider.RequestInput(req, _requestToken);
        }

        protected void PrepareCommandData(IEnumerable<Input> inputs, bool prepend = true)
        {
            PrepareCommandData(inputs, RequestToken, prepend);
        }

        /// <summary>
        /// With prepend true the inputs go ahead of any already queued for the token; with false
        /// they go after them.
        /// </summary>
        private void PrepareCommandData(IEnumerable<Input> inputs, Guid token, bool prepend)
        {
            if (prepend)
            {
                _inputProvider.PrependInputs(token, inputs);
            }
            else
            {
                _inputProvider.AppendInputs(token, inputs);
            }
        }

        /// <summary>
        ///     Co-command Communication
        /// </summary>
        /// 
        public List<Input> PreparedInputs { get; set; }

        #endregion

        #region ICommandDataPublisher Helpers

        public IEnumerable<CommandDataOutput> OutputData { get; private set; }

        /// <summary>
        /// Output counts as collectable once the command has finished; OutputData itself is set in
        /// Finish.
        /// </summary>
        public bool DataReadyToCollect => IsFinished;

        #endregion

        #region Command Name & Description

        /// <summary>
        /// The setters ignore the value, so the undo name is always the runtime type's short name
        /// and the description its full name.
        /// </summary>
        public override string UndoName
        {
            get { return GetType().Name; }
            set { }
        }

        public override string UndoDescription
        {
            get { return GetType().FullName; }
            set { }
        }

        #endregion

        #region Command Overriden Implementation

        public override void Execute()
        {
            base.Execute();


            // Without a provider every later request call would have no target, so FailByPET gets
            // a message with the type name and a new InputProvider is used instead.
            if (_inputProvider == null) 
            {
				RedPillMod.FailByPET("Input provider not set in command '{0}'!\nUsing fake provider...".FormatMe(GetType().Name));
				_inputProvider = new InputProvider();
            }

            // This runs before the cancel check, so an abortable master has its abort request in
            // place even when it returns early.
            if (!IsSlaveCommand && _abortable)
            {
                // register for aborting during input
                RequestData(CreateAbortRequest());
            }

            // A cancel found here stops before prepared inputs are sent and before the Requestor
            // is created.
            if (IsCanceled)
                return;

            // send prepared data to provider
            if (PreparedInputs != null)
            {
                // Prepended so that inputs handed over from another command come before anything
                // already queued under this token.
                PrepareCommandData(PreparedInputs, prepend: true);
            }

            // end all other running and suspended commands if we are the master
            if (!IsSlaveCommand)
            {
                // The invoker is asked to end the other commands only if the provider implements
                // IExposeAction and its ExposeActions is true.
                var c = _inputProvider as IExposeAction;

                if (c != null && c.ExposeActions)
                {
                    _invoker?.KillAllRunningAndSuspendedCommands(this);
                }
            }

            // outine data req
            CreateInfoPanel().ForEach(RequestData);
            // Info-panel and parallel requests skip the Requestor and go straight to the provider,
            // before the main data requests start.
            CreateParallelRequests().ForEach(RequestData);

            // secondary request should not show a command panel
            _requestor = new Requestor(_inputProvider);
            _requestor.AddRequests(CreateDataRequests().BeforeEach(dataRequest =>
            {
                if (IsSlaveCommand)
                    // only the main command should have a command panel
                    dataRequest.WithCommandPanel = false;

            }));
            // Hook for subclasses. It runs after the Requestor holds all data requests and before
            // it starts asking.
            BeforeRequestorStart();

            // start asking for input
            _requestor.Start();
        }

        protected virtual void BeforeRequestorStart()
        {
        }

        protected virtual IEnumerable<DataRequest> CreateParallelRequests()
        {
            yield break;
        }

        protected virtual IEnumerable<DataRequest> CreateInfoPanel()
        {
            yield break;
        }

        /// <summary>
        /// Suspend and Awake only pause or resume this token's requests at the provider, and set
        /// the status field directly.
        /// </summary>
        public override void Suspend()
        {
            _inputProvider.SuspedRequests(_requestToken);
            _cmdStatus = CommandStatus.SUSPENDED;
        }

        public override void Awake()
        {
            _inputProvider.AwakeRequests(_requestToken);
            _cmdStatus = CommandStatus.WORKING;
        }

        /// <summary>
        /// ToArray builds the outputs now, before the requests are cancelled and the Requestor
        /// disposed, so later reads of OutputData do not run CreateDataOutputs again.
        /// </summary>
        public override void Finish()
        {
            // calculate output data before disposing the requestor
            OutputData = CreateDataOutputs().ToArray();

            FinalizeRequesting();
            base.Finish();

            // restart suspended commands if the main command has finished
            if (!IsSlaveCommand)
            {
                _invoker?.AwakeSuspendCommands(this);
            }
        }

        /// <summary>
        /// Ends requesting the same way Finish does, but does not compute OutputData.
        /// </summary>
        public override void Break()
        {
            FinalizeRequesting();
            base.Break();

            // restart suspended commands if the main command has finished
            if (!IsSlaveCommand)
            {
                _invoker?.AwakeSuspendCommands(this);
            }
        }

        /// <summary>
        /// Cancels everything still pending under the token, then disposes the Requestor, which is
        /// null if Execute returned before creating it.
        /// </summary>
        private void FinalizeRequesting()
        {
            _inputProvider.CancelRequests(_requestToken);
            _requestor?.Dispose();
        }

        /// <summary>
        /// Needs the Requestor that Execute created. Only a master registers a new abort request
        /// afterwards.
        /// </summary>
        public virtual void Restart()
        {
            _requestor.Restart();

            if (!IsSlaveCommand)
            {
                // register for aborting after restart
                RequestData(CreateAbortRequest());
            }
        }

        public override void Dispose()
        {
            _requestor?.Dispose();

			base.Dispose();
        }

        /// <summary>
        /// The subclass creates a bare instance and then copies its state into it; because the
        /// clone is a new object, it has its own RequestToken.
        /// </summary>
        public override object Clone()
        {
            var cmd = CreateClone();
            return FillClone(cmd);
        }

        #endregion

        #region Command Description

        /// <summary>
        /// Setting, clearing and updating the description do nothing for recordable commands.
        /// </summary>
        protected override void SetDescription(string msg)
        { }

        protected override void ClearDescription()
        { }

        protected override void UpdateDescription()
        { }

        #endregion
    }
}
