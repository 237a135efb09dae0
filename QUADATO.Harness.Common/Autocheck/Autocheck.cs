using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.Common.Autocheck
{
    /// <summary>When a registered check runs.</summary>
    public enum Trigger
    {
        OnStart,
        OnLoad,
        After,
        AfterOperation,
    }

    /// <summary>What a check looks at (a document organizer).</summary>
    public interface IAutocheckContext
    {
    }

    /// <summary>A consistency check of the automatic self-check mode.</summary>
    public interface IAutocheck
    {
        Trigger CheckTrigger { get; }

        /// <summary>Text of the last failure.</summary>
        string LastMessage { get; }

        /// <summary>True when the context passes the check.</summary>
        bool Check(IAutocheckContext context);
    }

    public static class IAutocheckExtension
    {
        /// <summary>Registers the check; Autocheck runs it at its trigger.</summary>
        public static void Register(this IAutocheck check)
        {
            Singleton<Autocheck>.Instance.Add(check);
        }
    }

    /// <summary>
    /// Automatic self-check mode: "-autocheck" on the command line switches it on, "-autocheck:path"
    /// also names the report file. While it is on, TriggerEvent runs the registered checks of a
    /// trigger; failures are logged (and appended to the report file).
    /// </summary>
    public class Autocheck
    {
        private readonly List<IAutocheck> _checks = new List<IAutocheck>();

        protected Autocheck()
        {
        }

        public static bool IsActive { get; private set; }

        public static string ReportPath { get; private set; }

        public static string[] ParseArgs(string[] args)
        {
            if (args == null)
            {
                return null;
            }
            var rest = new List<string>();
            foreach (string arg in args)
            {
                string a = arg.TrimStart('-', '/');
                if (a.Equals("autocheck", System.StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                }
                else if (a.StartsWith("autocheck:", System.StringComparison.OrdinalIgnoreCase))
                {
                    IsActive = true;
                    ReportPath = a.Substring("autocheck:".Length);
                }
                else
                {
                    rest.Add(arg);
                }
            }
            return rest.ToArray();
        }

        internal void Add(IAutocheck check)
        {
            lock (_checks)
            {
                if (check != null && !_checks.Contains(check))
                {
                    _checks.Add(check);
                }
            }
        }

        /// <summary>Runs the checks of the trigger on the context (only in autocheck mode); false when one fails.</summary>
        public bool TriggerEvent(Trigger trigger, IAutocheckContext context)
        {
            if (!IsActive)
            {
                return true;
            }
            List<IAutocheck> checks;
            lock (_checks)
            {
                checks = _checks.Where(c => c.CheckTrigger == trigger).ToList();
            }
            bool ok = true;
            foreach (IAutocheck check in checks)
            {
                if (check.Check(context))
                {
                    continue;
                }
                ok = false;
                string line = "Autocheck " + check.GetType().Name + " (" + trigger + "): " + check.LastMessage;
                Log.Error(line, Log.VerbosityLevel.Error);
                if (!string.IsNullOrEmpty(ReportPath))
                {
                    try
                    {
                        File.AppendAllText(ReportPath, line + System.Environment.NewLine);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            return ok;
        }
    }
}
