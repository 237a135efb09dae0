/*
 * Rules that rename data passed from one command to another. Each rule is keyed by publisher,
 * output name and consumer, and gives the input name the consumer should see.
 * TryAdjustInputForConsumer looks up an Input by its current RequestName and, on a match, rewrites
 * the name in place. ForCommands copies the rules onto other command instances through a map, and
 * MergeTo copies them into another coupling.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public class CommandBatchDataCoupling
    {
        #region Coupling Cache
        /// <summary>
        /// Composite key. Two keys are equal when their publishers and consumers are equal by their
        /// own Equals and the output names match exactly, case included.
        /// </summary>
        private class CouplingKey : IEquatable<CouplingKey>
        {
            private readonly ICommandDataPublisher _publisher;
            private readonly string _outputName;
            private readonly IRecordableCommand _consumer;

            public CouplingKey(ICommandDataPublisher publisher, string outputName, IRecordableCommand consumer)
            {
                _publisher = publisher;
                _outputName = outputName;
                _consumer = consumer;
            }

            public bool Equals(CouplingKey other)
            {
                if (other is null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                return _publisher.Equals(other._publisher) && string.Equals(_outputName, other._outputName) && _consumer.Equals(other._consumer);
            }

            public override bool Equals(object obj)
            {
                if (obj is null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;
                if (obj.GetType() != this.GetType())
                    return false;
                return Equals((CouplingKey)obj);
            }

            /// <summary>
            /// Combines the three hashes by multiplying by 397 and XOR-ing; unchecked lets the
            /// products wrap instead of throwing on overflow.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    var hashCode = _publisher.GetHashCode();
                    hashCode = (hashCode * 397) ^ _outputName.GetHashCode();
                    hashCode = (hashCode * 397) ^ _consumer.GetHashCode();
                    return hashCode;
                }
            }

            /// <summary>
            /// The same key for other commands: a publisher or consumer found in the map is
            /// replaced by the command it maps to.
            /// </summary>
            public CouplingKey ForCommands(IDictionary<object, object> map)
            {
                // A command missing from the map is kept, so only mapped commands are replaced; a
                // mapped value must be castable to the matching interface.
                return new CouplingKey(map.TryGetValue(_publisher, out var publisher) ? (ICommandDataPublisher)publisher : _publisher,
                    _outputName, map.TryGetValue(_consumer, out var consumer) ? (IRecordableCommand)consumer : _consumer);
            }

            public static bool operator ==(CouplingKey left, CouplingKey right)
            {
                return Equals(left, right);
            }

            public static bool operator !=(CouplingKey left, CouplingKey right)
            {
                return !Equals(left, right);
            }
        }
        #endregion

        private readonly Dictionary<CouplingKey, string> _renamePattern;

        public CommandBatchDataCoupling()
        {
            _renamePattern = new Dictionary<CouplingKey, string>();
        }

        public CommandBatchDataCoupling(IEnumerable<Tuple<ICommandDataPublisher, string, IRecordableCommand, string>> rules) : this()
        {
            foreach (var rule in rules)
            {
                Add(rule.Item1, rule.Item2, rule.Item3, rule.Item4);
            }
        }

        /// <summary>
        ///     Name change rule. If an input data from <paramref name="publisher" /> with name <paramref name="outputName" />
        ///     would end to command <paramref name="consumer" /> its name wll be changed to <paramref name="inputName" />.
        /// </summary>
        public void Add(ICommandDataPublisher publisher, string outputName, IRecordableCommand consumer, string inputName)
        {
            // The indexer overwrites, so a second rule for the same publisher, output and consumer
            // replaces the first instead of throwing.
            _renamePattern[new CouplingKey(publisher, outputName, consumer)] = inputName;
        }

        /// <summary>
        /// Example: after Add(p, "Point", c, "StartPoint"), an Input named "Point" from p bound for
        /// c is renamed "StartPoint". The same Input bound for another consumer, or an Input with
        /// another name, is left as it is.
        /// </summary>
        public void TryAdjustInputForConsumer(ICommandDataPublisher publisher, Input data, IRecordableCommand consumer)
        {
            var couplingKey = new CouplingKey(publisher, data.RequestName, consumer);
            if (_renamePattern.TryGetValue(couplingKey, out var inputName))
            {
                data.RequestName = inputName;
            }
        }

        /// <summary>
        /// The same rules for other commands, such as the clones of a batch; map takes each
        /// command to its counterpart.
        /// </summary>
        internal CommandBatchDataCoupling ForCommands(IDictionary<object, object> map)
        {
            var result = new CommandBatchDataCoupling();
            foreach (var rule in _renamePattern)
            {
                result._renamePattern[rule.Key.ForCommands(map)] = rule.Value;
            }
            return result;
        }

        /// <summary>
        /// Rules from this coupling replace rules in other with the same key; other's remaining
        /// rules stay.
        /// </summary>
        public void MergeTo(CommandBatchDataCoupling other)
        {
            foreach (var rule in _renamePattern)
            {
                other._renamePattern[rule.Key] = rule.Value;
            }
        }
    }
}
