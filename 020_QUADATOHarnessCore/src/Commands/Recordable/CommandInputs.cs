/*
 * Queues inputs by request name, with a null name stored under the empty string, and serves them
 * to data requests first-in first-out. A lookup tries the queue named after the request, then the
 * unnamed queue as a fallback. A queue is removed from the dictionary as soon as it is emptied, so
 * the fallback applies when no named inputs are left.
 */
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    internal class CommandInputs : Dictionary<string, LinkedList<Input>>
    {
        public CommandInputs()
        {
        }

        public CommandInputs(IEnumerable<Input> inputs) : this()
        {
            inputs.EmptyIfNull<Input>().ForEach(new System.Action<Input>(this.AddLast));
        }

        public void AddLast(Input input)
        {
            LinkedList<Input> inputByNameList;
            string requestName = input.RequestName ?? string.Empty;
            if (!TryGetValue(requestName, out inputByNameList))
            {
                Add(requestName, inputByNameList = new LinkedList<Input>());
            }
            inputByNameList.AddLast(input);
        }

        /// <summary>
        /// Puts the input in front of the others with the same name, so it is served before inputs
        /// added earlier.
        /// </summary>
        public void AddFirst(Input input)
        {
            LinkedList<Input> inputByNameList;
            string requestName = input.RequestName ?? string.Empty;
            if (!TryGetValue(requestName, out inputByNameList))
            {
                Add(requestName, inputByNameList = new LinkedList<Input>());
            }
            inputByNameList.AddFirst(input);
        }

        /// <summary>
        /// Only checks for a match: the conversion is not asserted and nothing is removed from a
        /// queue.
        /// </summary>
        public bool ContainsInput(DataRequest req)
        {
            Input input;
            object obj;
            return TryGetInput(req, out input, out obj, false, false);
        }

        /// <summary>
        /// Example: for a request named "Point", the first input under "Point" is tried; if there
        /// is none, or its converted value is not acceptable, the first unnamed input is tried
        /// instead.
        /// </summary>
        public bool TryGetInput(DataRequest req, out Input input, out object value, bool assertConversion = true,
            bool removeFromQueue = true)
        {
            input = null;
            value = null;

            LinkedList<Input> inputByNameList;
            if (TryGetValue(req.Name, out inputByNameList))
            {
                if (TryGetFirstInput(inputByNameList, req, out input, out value, assertConversion, removeFromQueue))
                    return true;
            }
            if (TryGetValue(string.Empty, out inputByNameList))
            {
                if (TryGetFirstInput(inputByNameList, req, out input, out value, assertConversion, removeFromQueue))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the head of the queue is looked at; inputs further back are never checked, even if
        /// the head is rejected.
        /// </summary>
        public bool TryGetFirstInput(LinkedList<Input> inputs, DataRequest req, out Input input, out object value,
            bool assertConversion, bool removeFromQueue)
        {
            value = null;
            input = inputs.FirstOrDefault<Input>();
            object converted = RecordableInputUtils.ConvertToObject(req, input, assertConversion);
            if (!req.IsValueAcceptable(converted))
            {
                return false;
            }
            value = converted;
            if (removeFromQueue && input != null)
            {
                inputs.RemoveFirst();
                // Removing the emptied key lets later lookups go on to the unnamed queue instead
                // of finding an empty named list.
                if (inputs.Count == 0)
                {
                    Remove(input.RequestName ?? string.Empty);
                }
            }
            return true;
        }
    }
}
