/*
 * Walks a sequence of data requests one at a time for one input provider. Requests already
 * answerable from loaded inputs or an acceptable default are passed straight to the provider. The
 * first one that needs the user is wrapped in an EncapsulatedDataRequest whose callback schedules
 * the next step on the UI message loop. Requests can be added only before Start, and Dispose
 * cancels whatever is pending under the current request's token.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class Requestor
    {
        public Requestor(IUserInputProvider provider)
        {
            _requests = new List<DataRequest>(0);
            _inputProv = provider;

        }

        /// <summary>
        /// The enumerator doubles as the started flag, so a second call does nothing.
        /// </summary>
        public void Start()
        {
            if (Started)
            {
                return;
            }

            _enumerator = _requests.GetEnumerator();
            MoveNext();
        }

        public void Dispose()
        {
            Cancel();
            _requests = null;
            _enumerator = null;
        }

        public DataRequest ActiveRequest
        {
            get { return _enumerator.Current; }
        }

        /// <summary>
        /// Concat is lazy, so the added sequence is read only when the walk enumerates it, and
        /// calls after Start are ignored.
        /// </summary>
        public void AddRequests(IEnumerable<DataRequest> reqs)
        {
            if (Started)
            {
                return;
            }

            _requests = _requests.Concat(reqs);
        }

        #region

        /// <summary>
        /// Cancels what is pending and rewinds to before the first request without requesting
        /// anything.
        /// </summary>
        internal void Restart()
        {
            Cancel();
            _enumerator = _requests.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Requests with prepared inputs or an acceptable default are requested in the loop and
        /// answered at once. The loop stops at the first other request, which waits for its wrapper
        /// callback. The result is false when the enumerator has been cleared, for example by
        /// Dispose.
        /// </summary>
        private bool MoveNext()
        {
            while (_enumerator != null && _enumerator.MoveNext())
            {
                var req = _enumerator.Current;
                if (!_inputProv.IsInputPrepared(req, req.Requestor.RequestToken) && !req.IsValueAcceptable(req.DefaultValue))
                {
                    var encReq = new EncapsulatedDataRequest(_enumerator.Current,
                        (ob) => InvokeNextRequest());
                    _inputProv.RequestInput(encReq, encReq.Requestor.RequestToken);
                    return _enumerator != null;
                }

                _inputProv.RequestInput(req, req.Requestor.RequestToken);
            }
            return _enumerator != null;
        }

        delegate bool MoveNextDelegate();

        /// <summary>
        /// BeginInvoke on the first open form runs MoveNext after the current handler returns
        /// rather than nested inside it. With no open form, the failure is reported and MoveNext
        /// runs at once.
        /// </summary>
        private void InvokeNextRequest()
        {
            var topForm = Application.OpenForms.OfType<Control>().FirstOrDefault();
            if (topForm != null)
            {
                var md = new MoveNextDelegate(MoveNext);
                topForm.BeginInvoke(md);
            }
            else
            {
                RedPillMod.FailByPET("Could not invoke next input assynchronously");
                MoveNext();
            }
        }
        
        private bool Started
        {
            get { return _enumerator != null; }
        }

        /// <summary>
        /// Uses the current request's token, so every request pending under that token is
        /// cancelled, and nothing happens before the first request.
        /// </summary>
        private void Cancel()
        {
            if (_enumerator != null && _enumerator.Current != null)
            {
                _inputProv.CancelRequests(_enumerator.Current.Requestor.RequestToken);
            }
        }

        private IEnumerable<DataRequest> _requests;
        private IEnumerator<DataRequest> _enumerator;
        private readonly IUserInputProvider _inputProv;
    }
}
