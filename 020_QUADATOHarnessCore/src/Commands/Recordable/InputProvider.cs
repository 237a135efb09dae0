/*
 * Answers data requests for commands in one of two ways. A request is answered at once from inputs
 * loaded ahead under its request token, or from a default value the request accepts. Otherwise it
 * is answered later, after user-input operators are created for it and one of them confirms a
 * value. Pending requests are kept per token in _reqTokens, and _requestLookup ties each request
 * to its operators so an operator's events can be traced back to the request that made it. Tokens
 * in _suspended have their operators detached and are left out of GetActiveRequests until
 * AwakeRequests reattaches them. Values flagged RecordInput are reported through InputAcquired,
 * and subclasses hook in through OnInputRequested, OnOperatorCreate and OnOperatorClear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Events;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class InputProvider : IUserInputProvider
    {
        public InputProvider()
        {
            _requestLookup = new DictionaryMultiMap<DataRequest, IUserInputOperator>();
            _reqTokens = new DictionaryKeyList<Guid, DataRequest>();
            _suspended = new HashSet<Guid>();
        }

        /// <summary>
        /// Created on first access by the ?? assignment, so every read goes through this property
        /// rather than the field, which stays null until then.
        /// </summary>
        private Dictionary<Guid, CommandInputs> FetchedInputs => _fetchedInputs ??
                                                                 (_fetchedInputs =
                                                                     new Dictionary<Guid, CommandInputs>());

        /// <summary>
        /// Loaded inputs for the token are tried before the default, and in either case the value
        /// is sent straight back without creating any operator. Only when both fail is the request
        /// registered under its token and left waiting for an operator to confirm a value.
        /// </summary>
        public void RequestInput(DataRequest req, Guid requestToken)
        {
            Input input;
            object value;
            if (TryGetFetchedInput(req, requestToken, out input, out value) ||
                TryGetDefaultValue(req, out input, out value))
            {
                // Reports only inputs flagged RecordInput and skips a null input.
                if (input != null && input.RecordInput)
                {
                    RaiseInputAcquired(req.Requestor, input);
                }
                req.SendInputValue(value);
                return;
            }

            // The request goes into _reqTokens before its operators exist, so op_ValueConfirmed
            // can find the token's pending list as soon as an operator fires. After that the
            // request is begun, its operators are created and attached, and only then are
            // subclasses told.
            _reqTokens.Add(requestToken, req);
            BeforeInputRequested(req);
            CreateOps(req);
            OnInputRequested(req);
        }

        /// <summary>
        /// A null request returns before OnRequestBegin. A request with ShowDescription pushes its
        /// text to the description display.
        /// </summary>
        protected void BeforeInputRequested(DataRequest req)
        {
            if (req == null)
            {
                return;
            }

            req.OnRequestBegin();

            if (req.ShowDescription)
            {
                SetCommandDescription(req.Description);
            }
        }

        protected virtual void OnInputRequested(DataRequest req)
        {
        }

        /// <summary>
        /// Ends every request still pending under the token by unhooking and disposing its
        /// operators and raising OnRequestEnd. It then drops the token and clears the displayed
        /// description with an empty string. An unknown token is ignored, and neither loaded inputs
        /// nor the suspended set are touched.
        /// </summary>
        public void CancelRequests(Guid requestToken)
        {
            List<DataRequest> reqs;
            if (!_reqTokens.TryGetValue(requestToken, out reqs))
            {
                return;
            }

            reqs.ForEach(dr =>
            {
                ClearOps(dr);
                dr.OnRequestEnd();
            });

            _reqTokens.Remove(requestToken);
            SetCommandDescription(string.Empty);
        }

        /// <summary>
        /// Lazy: the requests of every token not in _suspended are flattened again each time the
        /// result is enumerated.
        /// </summary>
        protected IEnumerable<DataRequest> GetActiveRequests()
        {
            return _reqTokens
                .Where(kvp => !_suspended.Contains(kvp.Key))
                .SelectMany(kvp => kvp.Value);
        }

        private void SetCommandDescription(string msg)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Description_Display, this, msg);
        }

        /// <summary>
        /// Both outs are reset first so a token with no loaded inputs leaves them null. The result
        /// is true only when inputs were loaded for the token and CommandInputs finds a match for
        /// req.
        /// </summary>
        private bool TryGetFetchedInput(DataRequest req, Guid token, out Input input, out object value)
        {
            input = null;
            value = null;
            CommandInputs inputs;
            return GetFetchedInputs(token, out inputs) && inputs.TryGetInput(req, out input, out value);
        }

        /// <summary>
        /// The default counts only if the request accepts its own DefaultValue. It is then turned
        /// into an Input so it can be recorded like a value the user entered.
        /// </summary>
        private bool TryGetDefaultValue(DataRequest req, out Input input, out object value)
        {
            input = null;
            value = null;
            if (req == null || !req.IsValueAcceptable(req.DefaultValue))
            {
                return false;
            }

            value = req.DefaultValue;
            input = RecordableInputUtils.ConvertToInput(req, value);
            return true;
        }

        private bool GetFetchedInputs(Guid token, out CommandInputs inputs)
        {
            return FetchedInputs.TryGetValue(token, out inputs);
        }

        /// <summary>
        /// Replaces whatever was loaded under this token before.
        /// </summary>
        public void LoadInputs(Guid requestToken, IEnumerable<Input> inputs)
        {
            FetchedInputs[requestToken] = new CommandInputs(inputs);
        }

        /// <summary>
        /// When the token has nothing loaded yet, the given inputs become its collection. Otherwise
        /// each one is added at the end in the given order.
        /// </summary>
        public void AppendInputs(Guid requestToken, IEnumerable<Input> inputs)
        {
            ForeachInput(requestToken, inputs, (l, inps) => inps.ForEach(l.AddLast));
        }

        public void PrependInputs(Guid requestToken, IEnumerable<Input> inputs)
        {
            // Reversing and then adding each at the front keeps the given order. For example,
            // prepending A, B to [X] first adds B, giving [B, X], then A, giving [A, B, X].
            ForeachInput(requestToken, inputs, (l, inps) => inps.Reverse().ForEach(l.AddFirst));
        }

        /// <summary>
        /// Shared by AppendInputs and PrependInputs. For a token with no inputs yet, the inputs
        /// become the whole collection and act is not called.
        /// </summary>
        private void ForeachInput(Guid requestToken, IEnumerable<Input> inputs, Action<CommandInputs, IEnumerable<Input>> act)
        {
            CommandInputs ci;
            if (!GetFetchedInputs(requestToken, out ci))
            {
                FetchedInputs.Add(requestToken, new CommandInputs(inputs));
            }
            else
            {
                act(ci, inputs);
            }
        }

        public void ClearInputs(Guid requestToken)
        {
            if (!FetchedInputs.ContainsKey(requestToken))
            {
                return;
            }

            FetchedInputs.Remove(requestToken);
        }

        /// <summary>
        /// True only when inputs were loaded for the token and they contain one for req, meaning
        /// RequestInput would answer at once from them.
        /// </summary>
        public bool IsInputPrepared(DataRequest req, Guid requestToken)
        {
            CommandInputs inputs;
            return GetFetchedInputs(requestToken, out inputs) && inputs.ContainsInput(req);
        }

        /// <summary>
        /// Detaches, without disposing, the operators of every request pending under the token, so
        /// AwakeRequests can reattach them later. The requests stay in _reqTokens and only drop out
        /// of GetActiveRequests.
        /// </summary>
        public void SuspedRequests(Guid requestToken)
        {
            RedPillMod.Assert(!_suspended.Contains(requestToken), "dev.owner",
                "Input provider: This request was already suspended");
            ForeachOp(requestToken, op => op.Detach());
            _suspended.Add(requestToken);
        }

        public void AwakeRequests(Guid requestToken)
        {
            RedPillMod.Assert(_suspended.Contains(requestToken), "dev.owner", "Input provider: This request wasn't suspended");
            ForeachOp(requestToken, op => op.Attach());
            _suspended.Remove(requestToken);
        }

        /// <summary>
        /// Live values are forwarded only to requests that opt in through HandleContinuous. Events
        /// from operators not in _requestLookup, or with a null input, are dropped.
        /// </summary>
        private void op_ContinuousValue(object sender, Input userInput)
        {
            var opr = sender as IUserInputOperator;
            if (opr == null || userInput == null)
            {
                return;
            }

            DataRequest dr;
            if (_requestLookup.TryGetBySecond(opr, out dr) && dr.HandleContinuous)
            {
                dr.SendContinuousValue(RecordableInputUtils.ConvertToObject(dr, userInput));
            }
        }

        /// <summary>
        /// An operator confirmed a value, so the request behind it is found through _requestLookup
        /// and its token's pending list through the requestor's token.
        /// </summary>
        private void op_ValueConfirmed(object sender, Input userInput)
        {
            var opr = sender as IUserInputOperator;
            if (opr == null)
            {
                return;
            }

            DataRequest dr;
            if (!_requestLookup.TryGetBySecond(opr, out dr))
            {
                return;
            }

            List<DataRequest> requests;
            _reqTokens.TryGetValue(dr.Requestor.RequestToken, out requests);

            // An AbortInput goes to the first AbortRequest pending under the same token, if one
            // exists, instead of the request whose operator produced it. In that case the
            // confirming request keeps its operators and stays pending.
            if (userInput is AbortInput)
            {
                var abortReq = requests.EmptyIfNull().OfType<AbortRequest>().FirstOrDefault();
                if (abortReq != null)
                {
                    RaiseInputAcquired(abortReq.Requestor, userInput);
                    abortReq.SendInputValue(RecordableInputUtils.ConvertToObject(abortReq, userInput));
                    return;
                }
            }

            if (userInput.RecordInput)
            {
                RaiseInputAcquired(dr.Requestor, userInput);
            }
            
            // Operators are unhooked and the request is taken out of its token's list before its
            // value is sent. Code reacting to SendInputValue therefore no longer sees this request
            // as pending.
            ClearOps(dr);
            if (requests != null)
            {
                requests.Remove(dr);
            }

            dr.SendInputValue(RecordableInputUtils.ConvertToObject(dr, userInput));
            dr.OnRequestEnd();
        }

        /// <summary>
        /// For each operator: record it against the request, subscribe ValueConfirmed and, for
        /// continuous operators, ContinuousValue, and let subclasses see it. Attach comes last, so
        /// the operator starts working only after every handler is in place.
        /// </summary>
        private void CreateOps(DataRequest req)
        {
            if (req == null)
            {
                return;
            }

            req.CreateOperators().ForEach(op =>
            {
                _requestLookup.Add(req, op);
                op.ValueConfirmed += op_ValueConfirmed;

                var contOp = op as IUserInputOperatorContinuous;
                if (contOp != null)
                {
                    contOp.ContinuousValue += op_ContinuousValue;
                }
                
                OnOperatorCreate(op);
                op.Attach();
            });
        }

        /// <summary>
        /// Undoes CreateOps in reverse: unsubscribe, detach, let subclasses see it, then dispose.
        /// The request's mapping is removed afterwards, once the loop over its operators is done.
        /// </summary>
        private void ClearOps(DataRequest dr)
        {
            ForeachOp(dr, o =>
            {
                o.ValueConfirmed -= op_ValueConfirmed;
                var contOp = o as IUserInputOperatorContinuous;
                if (contOp != null)
                {
                    contOp.ContinuousValue -= op_ContinuousValue;
                }

                o.Detach();
                OnOperatorClear(o);
                o.Dispose();
            });
            if (dr != null)
            {
                _requestLookup.RemoveByFirst(dr);
            }
        }

        public event UserInputAcquired InputAcquired;

        /// <summary>
        /// The requestor is passed as the first argument of the event.
        /// </summary>
        protected void RaiseInputAcquired(ICommand requestor, Input data)
        {
            if (InputAcquired != null)
            {
                InputAcquired(requestor, data);
            }
        }

        protected virtual void OnOperatorCreate(IUserInputOperator op)
        {
        }

        protected virtual void OnOperatorClear(IUserInputOperator op)
        {
        }

        /// <summary>
        /// A null or unknown request yields an empty list, so callers can loop over the result
        /// without checks.
        /// </summary>
        protected List<IUserInputOperator> GetOperators(DataRequest req)
        {
            if (req == null)
            {
                return new List<IUserInputOperator>(0);
            }

            List<IUserInputOperator> ops;
            if (!_requestLookup.TryGetByFirst(req, out ops))
            {
                return new List<IUserInputOperator>(0);
            }

            return ops;
        }

        /// <summary>
        /// Runs the action on the operators of each request pending under the token, and does
        /// nothing for an unknown token.
        /// </summary>
        private void ForeachOp(Guid token, Action<IUserInputOperator> opAction)
        {
            List<DataRequest> reqs;
            if (!_reqTokens.TryGetValue(token, out reqs))
            {
                return;
            }

            reqs.ForEach(r => ForeachOp(r, opAction));
        }

        private void ForeachOp(DataRequest req, Action<IUserInputOperator> opAction)
        {
            GetOperators(req).ForEach(opAction);
        }

        /// <summary>
        /// Pending requests per token. Confirmed requests are removed one by one, and
        /// CancelRequests drops the whole token.
        /// </summary>
        private readonly DictionaryKeyList<Guid, DataRequest> _reqTokens;

        /// <summary>
        /// Request-to-operators map, searched by request to reach operators and by operator to
        /// reach the request.
        /// </summary>
        private readonly DictionaryMultiMap<DataRequest, IUserInputOperator> _requestLookup;
        /// <summary>
        /// Tokens whose operators are detached through SuspedRequests.
        /// </summary>
        private readonly HashSet<Guid> _suspended;
        private Dictionary<Guid, CommandInputs> _fetchedInputs;
    }
}
