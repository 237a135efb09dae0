/*
 * Adds typed callbacks to `DataRequest`: values that pass an `is T` check are forwarded to a final
 * callback and, if given, to an immediate callback for continuous values. `AbortRequest` is a
 * fixed "Abort" request that simply runs a parameterless action.
 */
using QUADATO.Harness.Common;
using System;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public abstract class DataRequest<T> : DataRequest
    {
        /// <summary>
        /// `HandleContinuous` is true exactly when an immediate callback is supplied.
        /// </summary>
        protected DataRequest(IRecordableCommand requestor, string name, DataRequest<T>.InputHandler callback,
            DataRequest<T>.InputHandler immediateCallback = null) : base(requestor, name)
        {
            this._callback = callback;
            this._immediateCallback = immediateCallback;
            this.HandleContinuous = (this._immediateCallback != null);
        }

        /// <summary>
        /// Hides the untyped base property; a stored value that is not a `T` reads as `default(T)`.
        /// </summary>
        public new T DefaultValue
        {
            get
            {
                if (base.DefaultValue is T t)
                {
                    return t;
                }
                return default(T);
            }
            set
            {
                base.DefaultValue = value;
            }
        }

        /// <summary>
        /// Continuous values are dropped when no immediate callback exists or when the value is not
        /// a `T`.
        /// </summary>
        public override void SendContinuousValue(object input)
        {
            if (HandleContinuous && input is T value)
            {
                this._immediateCallback.Invoke(value);
            }
        }

        /// <summary>
        /// Both conditions are asserted, but the callback still runs only when it is set and the
        /// input is a `T`, so a failed assertion never invokes it.
        /// </summary>
        public override void SendInputValue(object input)
        {
            RedPillMod.Assert(this._callback != null, "dev.owner", "DataRequest: Callback not set!", false);
            RedPillMod.Assert(input is T, "dev.owner", "DataRequest: Input has inappropriate type!", false);
            if (this._callback != null && input is T value)
            {
                this._callback.Invoke(value);
            }
        }

        /// <summary>
        /// Callbacks are cleared before the base disposal, so a disposed request no longer holds on
        /// to its callback targets.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            if (disposing)
            {
                this._callback = null;
                this._immediateCallback = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A null input is never a `T`, so null is not accepted here, even for reference types.
        /// </summary>
        public override bool IsValueAcceptable(object input)
        {
            return input is T;
        }

        private DataRequest<T>.InputHandler _callback;

        private DataRequest<T>.InputHandler _immediateCallback;

        public delegate void InputHandler(T input);
    }

    public abstract class AbortRequest : DataRequest<AbortData>
    {
        /// <summary>
        /// The `AbortData` value is ignored and no immediate callback is given, so
        /// `HandleContinuous` stays false.
        /// </summary>
        protected AbortRequest(IRecordableCommand requestor, Action callback)
            : base(requestor, "Abort", delegate (AbortData d)
            {
                callback();
            }, null)
        {
        }
    }
}
