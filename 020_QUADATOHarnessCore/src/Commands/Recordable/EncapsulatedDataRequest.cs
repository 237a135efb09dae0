using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    /// <summary>
    /// In most scenarios you need to pass data to another command via the callback from another data-request.
    /// But you might encounter the use-case where the callback it self is not what you want, but the original
    /// Data-Request already handles the neccessary callbacks. Here you can use encapsulate the original data-
    /// request and add a new or additional callback.
    /// </summary>
    public class EncapsulatedDataRequest : DataRequest
    {
        public DataRequest OriginalRequest { get; set; }

        private readonly Action<object> _callback;

        /// <summary>
        /// Copies the continuous flag and default value once, so later changes to the original are
        /// not seen here.
        /// </summary>
        public EncapsulatedDataRequest(DataRequest originalRequest, Action<object> callback) : base(
            originalRequest.Requestor, originalRequest.Name)
        {
            _callback = callback;
            this.OriginalRequest = originalRequest;
            HandleContinuous = originalRequest.HandleContinuous;
            DefaultValue = originalRequest.DefaultValue;
        }

        public override void OnRequestBegin()
        {
            this.OriginalRequest.OnRequestBegin();
            base.OnRequestBegin();
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            return OriginalRequest.CreateOperators();
        }

        public override bool IsValueAcceptable(object input)
        {
            return OriginalRequest.IsValueAcceptable(input);
        }

        public override void SendContinuousValue(object input)
        {
            this.OriginalRequest.SendContinuousValue(input);
        }

        /// <summary>
        /// The original request handles the value first, then the extra callback runs with the same
        /// untyped value.
        /// </summary>
        public override void SendInputValue(object input)
        {
            this.OriginalRequest.SendInputValue(input);
            this._callback.Invoke(input);
        }

        public override void OnRequestEnd()
        {
            this.OriginalRequest.OnRequestEnd();
            base.OnRequestEnd();
        }

        public override bool ShowDescription
        {
            get { return (OriginalRequest.Description != null); }
        }

        /// <summary>
        /// Reads and writes go to the original request, so both share one description.
        /// </summary>
        public override string Description
        {
            get { return OriginalRequest.Description; }
            set { OriginalRequest.Description = value; }
        }
    }
}
