/*
 * Base type for a named request for input made by a recordable command. Subclasses decide which
 * operators collect the value, how continuous and final values are delivered, and which values are
 * acceptable. The description is either a text set directly or a text looked up in `LRS` under the
 * "Commands" section by `DescriptionLRSKey`. Disposal uses the finalizer and `Dispose(bool)`
 * pattern, and disposing only lets go of the requestor.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public abstract class DataRequest : IDisposable
    {
        public IRecordableCommand Requestor { get; private set; }

        protected DataRequest(IRecordableCommand requestor, string name)
        {
            this.Requestor = requestor;
            this.Name = name;
        }

        public bool HandleContinuous { get; protected set; }

        public bool WithCommandPanel { get; set; }

        public bool WithGraphicsControl { get; set; }

        public object DefaultValue { get; protected set; }

        public string Name { get; private set; }

        public abstract IEnumerable<IUserInputOperator> CreateOperators();

        public abstract void SendContinuousValue(object input);

        public abstract void SendInputValue(object input);

        /// <summary>
        /// `CommandInputs` uses this to decide whether a queued input's converted value may answer
        /// the request.
        /// </summary>
        public abstract bool IsValueAcceptable(object input);

        ~DataRequest()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once; only an explicit `Dispose` clears `Requestor`, while the
        /// finalizer path just marks the request as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            if (disposing)
            {
                this.Requestor = null;
            }
            this.disposed = true;
        }

        public virtual void OnRequestBegin()
        {
        }

        public virtual void OnRequestEnd()
        {
        }

        /// <summary>
        /// True exactly when `Description` returns non-null text.
        /// </summary>
        public virtual bool ShowDescription
        {
            get { return (Description != null); }
        }

        protected bool disposed;

        private string _desc = null;
        public string DescriptionLRSKey { get; set; }

        /// <summary>
        /// A directly set text takes priority. Otherwise a non-blank LRS key is looked up, with a
        /// "Missing Command description" text naming the command type and key as the fallback. With
        /// neither, the result is null.
        /// </summary>
        public virtual string Description
        {
            get
            {
                if (_desc != null)
                {
                    return _desc;
                }
                if (!DescriptionLRSKey.IsNullOrWhiteSpace())
                {
                    return LRS.Instance["Commands", DescriptionLRSKey, "Missing Command description ({0})".FormatMe(GetLRSMessage())];
                }

                return null;
            }
            set
            {
                // A directly set text and an LRS key are not meant to be combined, so setting the
                // text asserts that no key has been assigned.
                RedPillMod.Assert(DescriptionLRSKey == null, "dev.owner", "Should not set description when LRS key is already used ({0})".FormatMe(GetLRSMessage()), true);
                _desc = value;
            }
        }

        private string GetLRSMessage()
        {
            return "cmd: {0} key:{1}".FormatMe(this.Requestor.GetType().Name, DescriptionLRSKey);
        }
    }
}
