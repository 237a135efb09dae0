/*
 * Ordered collection of commands, each paired with an optional sequence of inputs. A list keeps
 * the order in which commands were added, and a dictionary maps each command to its inputs.
 * AddCommand writes both, and enumeration walks the list, yielding (command, inputs) tuples in
 * that order. Disposing the batch disposes each command it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class CommandBatch<T> : IEnumerable<Tuple<T, IEnumerable<Input>>>, IDisposable where T : ICommand
    {
        private readonly List<T> _cmds;
        private readonly Dictionary<T, IEnumerable<Input>> _inputs;

        public CommandBatch(int capacity = 4)
        {
            _cmds = new List<T>(capacity);
            _inputs = new Dictionary<T, IEnumerable<Input>>(capacity);
        }

        /// <summary>
        /// Uses the default capacity, then adds each tuple in order.
        /// </summary>
        public CommandBatch(IEnumerable<Tuple<T, IEnumerable<Input>>> collection) : this()
        {
            foreach (var t in collection)
            {
                AddCommand(t.Item1, t.Item2);
            }
        }

        /// <summary>
        /// Returns null both for a null command and for one that is not in the batch.
        /// </summary>
        public IEnumerable<Input> this[T cmd] => cmd != null && TryGetValue(cmd, out var ret)
            ? ret
            : null;

        public void Dispose()
        {
            _cmds.EmptyIfNull().ForEach(c => c.Dispose());
        }

        public IEnumerable<T> Commands => _cmds;

        public void AddCommand(T cmd, IEnumerable<Input> data = null)
        {
            _cmds.Add(cmd);
            // Adding a command that is already in the batch makes Dictionary.Add throw.
            _inputs.Add(cmd, data);
        }

        public bool TryGetValue(T key, out IEnumerable<Input> value)
        {
            return _inputs.TryGetValue(key, out value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<Tuple<T, IEnumerable<Input>>> GetEnumerator()
        {
            return _cmds.Select(cmd => new Tuple<T, IEnumerable<Input>>(cmd, _inputs[cmd])).GetEnumerator();
        }
    }
}
