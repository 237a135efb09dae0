/*
 * Requests a GUIDVer value from the user through a single part-browser operator that starts from
 * the caller's initial value. Recorded inputs are converted to and from objects through
 * InputConvertor, and a null value passes through as null.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class GuidVerRequest : DataRequest<GUIDVer>, IDataRequestConvertor
    {
        public class Args
        {
            public CategoryType[] Categories { get; set; }
            public BookmarkList Bookmarks { get; set; }
            public GUIDVer InitialValue { get; set; }
        }

        /// <summary>
        /// The Args object is kept whole and handed to the browser operator. Its InitialValue
        /// becomes DefaultValue, so pbParams must not be null.
        /// </summary>
        public GuidVerRequest(IRecordableCommand requestor, string name, InputHandler callback, Args pbParams) : base(requestor, name, callback, null)
        {
            _params = pbParams;
            DefaultValue = pbParams.InitialValue;
        }

        public override bool IsValueAcceptable(object input)
        {
            // Only a GUIDVer whose isValid check passes is accepted. Any other type, or null,
            // yields false.
            return input is GUIDVer ver ? ver.isValid() : false;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield return new OpInputPartBrowser(Requestor, _params);
        }

        public object ConvertToObject(Input input)
        {
            return input == null ? null : InputConvertor.ToObject(input);
        }

        public Input ConvertToInput(object data)
        {
            return data == null ? null : InputConvertor.ToInput(data);
        }

        private readonly Args _params;
    }
}
