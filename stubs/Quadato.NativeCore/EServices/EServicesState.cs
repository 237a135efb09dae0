// Stand-in for the platform's native core: the state behind the checks and project messages. The core holds the
// checks registered with it and runs them over the objects of a project (an inspection); the messages they report are
// kept per project.
using System;
using System.Collections.Generic;

namespace Quadato.NativeCore.EServices
{
    /// <summary>A registered check: what it registered with, and the calls into it.</summary>
    public sealed class EsVerificationState
    {
        /// <summary>The class of the registered check object.</summary>
        public Type CheckType;
        public string Name = "";
        public string Creator = "";
        public int Ordinal;
        public int Region;
        public int MessageId;
        public int Classification;

        /// <summary>The check may only run in an offline inspection.</summary>
        public bool OfflineOnly;

        /// <summary>Messages of checks that the licence does not grant are not listed as licensed.</summary>
        public bool Licensed;

        public Action<bool> Start;

        /// <summary>Runs the check on the object of the handle.</summary>
        public Action<IntPtr> Execute;
        public Action End;

        /// <summary>Runs a parts check on the parts-database item.</summary>
        public Action<object> ExecuteItem;

        /// <summary>The check runs over parts-database items, not over the objects of a project.</summary>
        public bool PartCheck;

        /// <summary>The project the running inspection goes over (its database id); 0 outside an inspection.</summary>
        public ushort ProjectId;
    }

    /// <summary>A message of a project.</summary>
    public sealed class ProjectMessageState
    {
        public ushort ProjectId;
        public int Region;
        public int Id;
        public int Classification;
        public string TextParameter;
        public object Object1;
        public object Object2;
        public string PartNumber;
        public string PartVariant;
        public string AdditionalInfo;
        public short CreationType;
        public bool Done;
    }

    /// <summary>A cursor over a copy of the messages of a project.</summary>
    public sealed class ProjectMessagesCursor
    {
        public List<ProjectMessageState> Messages;
        public int Current = -1;
    }
}
