using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Commands
{
    /// <summary>
    /// Fluent setup helpers for recordable commands; each returns the same command so calls can be
    /// chained, and a null command passes through unchanged.
    /// </summary>
    public static class BaseRecordableCommandExtension
    {
        /// <summary>
        /// Adds a new <see cref="Input">input</see> to the list of prepared inputs of the command
        /// and causes the command to consume this input instead of reading an input source.
        /// </summary>
        /// <typeparam name="T">Type of command being prepared.</typeparam>
        /// <param name="cmdR">Command being prepared.</param>
        /// <param name="input">Input to be prepared.</param>
        /// <returns>Command being prepared.</returns>
        public static T WithInput<T>(this T cmdR, Input input) where T :BaseRecordableCommand
        {
            // A null input is ignored rather than added; the prepared list is created on first use
            // so commands without inputs keep it null.
            if (cmdR != null && input != null)
            {
                (cmdR.PreparedInputs ?? (cmdR.PreparedInputs = new List<Input>())).Add(input);
            }

            return cmdR;
        }

        /// <summary>
        /// Sets the input provider used by this command for querying inputs from user.
        /// </summary>
        /// <typeparam name="T">Type of command being prepared.</typeparam>
        /// <param name="cmdR">Command being prepared.</param>
        /// <param name="provider">Input provider to be prepared.</param>
        /// <returns>Command being prepared.</returns>
        public static T WithInputProvider<T>(this T cmdR, InputProvider provider) where T : BaseRecordableCommand
        {
            // A null provider leaves the command's current provider in place instead of clearing
            // it.
            if (cmdR != null && provider != null)
            {
                cmdR.SetInputProvider(provider);
            }

            return cmdR;
        }

        /// <summary>
        /// Sets the "IsSlaveCommand" flag on the command.
        /// </summary>
        /// <typeparam name="T">Type of command being prepared.</typeparam>
        /// <param name="cmdR">Command being prepared.</param>
        /// <returns>Command being prepared.</returns>
        public static T AsSlaveCommand<T>(this T cmdR) where T : BaseRecordableCommand
        {
            // The flag can only be switched on here; there is no way to clear it through these
            // helpers.
            if (cmdR != null)
            {
                cmdR.IsSlaveCommand = true;
            }
            return cmdR;
        }
    }
}
