/*
 * Holds the state shared by CommandPlayer and CommandRecorder: the invoker, the input provider,
 * and a static two-way map between record keys and command classes. The static constructor fills
 * the map once, scanning every type in the assemblies from Utils.GetAssemblies for
 * CommandRecordAttribute. The recorder looks up keys by type, and the player looks up types by
 * key.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder
{
    public abstract class CommandRecorderBase
    {
        protected readonly CommandInvoker _invoker;
        protected readonly IUserInputProvider _input;

        /// <summary>
        /// Static, so every recorder and player share one registry.
        /// </summary>
        protected static readonly DictionaryBidirectional<string, Type> _commands = new DictionaryBidirectional<string, Type>();

        static CommandRecorderBase()
        {
            Utils.Utils.GetAssemblies().ForEach(LoadAssembly);
        }

        private static void LoadAssembly(Assembly asm)
        {
            foreach (var type in asm.GetTypes())
            {
                // Inherit is false, so only attributes declared on the type itself count; a class
                // is registered once for each attribute it carries.
                foreach (var rattr in type.GetCustomAttributes(typeof(CommandRecordAttribute), false).Cast<CommandRecordAttribute>())
                {
                    // Types that carry the attribute but lack the interface are asserted and
                    // skipped.
                    if (!type.GetInterfaces().Contains(typeof(IRecordableCommand))){
                        RedPillMod.Assert(false, "dev.reviewer", "Command Player - command {0} does not implement interface IRecordableCommand".FormatMe(type.Name));
                        continue;
                    }

                    _commands.Add(rattr.Key, type);

                    Log.WriteVerbose($"Command Recoreder: Registered {rattr.Key} - {type.Name}");
                }
            }
        }

        protected CommandRecorderBase(CommandInvoker invoker, IUserInputProvider inputProvider)
        {
            _invoker = invoker;
            _input = inputProvider;
        }
    }
}
