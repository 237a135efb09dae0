/*
 * Generic base for selection requests whose result is an array of T. It keeps the selection
 * options in an argument object and leaves conversion between recorded Input and result objects to
 * subclasses.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public abstract class BaseSelectRequest<T> : BaseWithCameraRequest<T[]>, IDataRequestConvertor
        where T : class
    {
        /// <summary>
        /// Options passed at construction, kept as given.
        /// </summary>
        protected ArgsBase _selArgs;

        protected BaseSelectRequest(IRecordableCommand requestor, string name, InputHandler callback, ArgsBase selectArgs, InputHandler immediateCallback = null)
            : base(requestor, name, callback, immediateCallback)
        {
            _selArgs = selectArgs;
        }

        public class ArgsBase
        {
            public ArgsBase()
            {
                // Preselection may be empty by default, while AllowEmpty and AllowMultiselect
                // start false as plain bools.
                AllowPreselectEmpty = true;
            }

            public bool AllowEmpty { get; set; }
            public bool AllowMultiselect { get; set; }
            public bool AllowPreselectEmpty { get; set; }
        }

        #region IDataRequestConvertor Members

        /// <summary>
        /// Paired with ConvertToInput to map between recorded Input and the request's data.
        /// </summary>
        public abstract object ConvertToObject(Input input);

        public abstract Input ConvertToInput(object data);

        #endregion
    }
}
