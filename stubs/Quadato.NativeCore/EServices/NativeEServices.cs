// Stand-in for the platform's native core: the checks registered with the host, the inspection that runs them over a
// project, and the project messages (see EServicesState.cs). A check is registered as the host does it: the API's
// own proxy (Quadato.DorvaLix.EServices.VerificationProxy) is asked to register the check object and hand back its
// registration.
using System;
using System.Collections.Generic;
using System.Reflection;
using Quadato.DorvaLix.DataModel;
using Quadato.NativeCore.EServices;

public static unsafe class NativeEServices
{
    private static readonly List<EsVerificationState> s_verifications = new List<EsVerificationState>();
    private static readonly List<ProjectMessageState> s_messages = new List<ProjectMessageState>();

    // --- checks ---

    /// <summary>
    /// The host's part: registers the check object through the proxy of the API that declares its base class (a check
    /// class registered already stays registered once).
    /// </summary>
    public static void RegisterVerification(object oVerification)
    {
        lock (s_verifications)
        {
            if (s_verifications.Exists(v => v.CheckType == oVerification.GetType()))
            {
                return;
            }
        }
        Type proxy = null;
        for (Type type = oVerification.GetType(); type != null && proxy == null; type = type.BaseType)
        {
            proxy = type.Assembly.GetType("Quadato.DorvaLix.EServices.VerificationProxy");
        }
        MethodInfo register = proxy.GetMethod("Register", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        EsVerificationState state = (EsVerificationState)register.Invoke(null, new object[] { oVerification });
        // the licence stand-in grants no check's messages
        state.Licensed = false;
        state.CheckType = oVerification.GetType();
        lock (s_verifications)
        {
            s_verifications.Add(state);
        }
    }

    public static XEsVerification* NewVerificationProxy(EsVerificationState state)
    {
        return NativeHandle.New<XEsVerification>(state);
    }

    private static EsVerificationState Verification(void* p)
    {
        return NativeHandle.Get<EsVerificationState>(p);
    }

    /// <summary>
    /// Runs the registered checks, in the order of their ordinals, over the objects of the open project of the id;
    /// an online inspection leaves out the checks that may only run offline.
    /// </summary>
    public static void RunInspection(ushort nProjectId, bool bOnline)
    {
        RunInspection(nProjectId, bOnline, null);
    }

    /// <summary>The inspection over those objects of the project that the filter lets through (none: all).</summary>
    public static void RunInspection(ushort nProjectId, bool bOnline, Predicate<ObjectState> filter)
    {
        List<EsVerificationState> verifications;
        lock (s_verifications)
        {
            verifications = new List<EsVerificationState>(s_verifications);
        }
        verifications.Sort((a, b) => a.Ordinal.CompareTo(b.Ordinal));
        foreach (EsVerificationState verification in verifications)
        {
            if ((bOnline && verification.OfflineOnly) || verification.PartCheck)
            {
                continue;
            }
            verification.ProjectId = nProjectId;
            try
            {
                verification.Start(bOnline);
                foreach (IntPtr handle in NativeDataModel.GetProjectObjectHandles(nProjectId, 0))
                {
                    try
                    {
                        if (filter == null || filter(NativeDataModel.Object(handle.ToPointer())))
                        {
                            verification.Execute(handle);
                        }
                    }
                    finally
                    {
                        NativeDataModel.DeleteHandle(handle.ToPointer());
                    }
                }
                verification.End();
            }
            finally
            {
                verification.ProjectId = 0;
            }
        }
    }

    /// <summary>
    /// Runs the registered parts checks over the parts-database items, their messages going to the project; with
    /// bCompletedMessagesOnly the checks only start and end (they finish the messages they hold).
    /// </summary>
    public static void RunPartInspection(ushort nProjectId, System.Collections.IEnumerable items, bool bCompletedMessagesOnly)
    {
        List<EsVerificationState> verifications;
        lock (s_verifications)
        {
            verifications = s_verifications.FindAll(v => v.PartCheck);
        }
        verifications.Sort((a, b) => a.Ordinal.CompareTo(b.Ordinal));
        foreach (EsVerificationState verification in verifications)
        {
            verification.ProjectId = nProjectId;
            try
            {
                verification.Start(false);
                if (!bCompletedMessagesOnly)
                {
                    foreach (object item in items)
                    {
                        verification.ExecuteItem(item);
                    }
                }
                verification.End();
            }
            finally
            {
                verification.ProjectId = 0;
            }
        }
    }

    /// <summary>A message of the check about the objects (handles, or null), in the project its inspection goes over.</summary>
    public static void ReportMessage(XEsVerification* pVerification, void* hObject1, void* hObject2, string strTextParameter, string strPartNumber, string strPartVariant)
    {
        EsVerificationState verification = Verification(pVerification);
        ProjectMessageState message = new ProjectMessageState
        {
            ProjectId = verification.ProjectId,
            Region = verification.Region,
            Id = verification.MessageId,
            Classification = verification.Classification,
            TextParameter = strTextParameter,
            Object1 = hObject1 == null ? null : NativeDataModel.Object(hObject1),
            Object2 = hObject2 == null ? null : NativeDataModel.Object(hObject2),
            PartNumber = strPartNumber,
            PartVariant = strPartVariant,
            CreationType = VerificationCreationType
        };
        lock (s_messages)
        {
            s_messages.Add(message);
        }
    }

    /// <summary>The creation type of a message a check reported.</summary>
    public const short VerificationCreationType = 1;

    /// <summary>The registered checks' messages: new handles; only the licensed ones when asked.</summary>
    public static IntPtr[] GetRegisteredMessages(bool bOnlyLicensed)
    {
        List<IntPtr> result = new List<IntPtr>();
        lock (s_verifications)
        {
            foreach (EsVerificationState verification in s_verifications)
            {
                if (!bOnlyLicensed || verification.Licensed)
                {
                    result.Add(new IntPtr(NativeHandle.New<EsMessage>(verification)));
                }
            }
        }
        return result.ToArray();
    }

    // --- project messages ---

    private static ProjectMessageState Message(void* p)
    {
        return NativeHandle.Get<ProjectMessageState>(p);
    }

    /// <summary>
    /// Adds a message to the project (about the objects of the handles, or about a part); with bReuse an equal
    /// message the project holds already is given instead. A new handle to the message.
    /// </summary>
    public static ProjectMessageHandle* AddMessage(ushort nProjectId, int nRegion, int nId, string strTextParameter, void* hObject1, void* hObject2,
        string strPartNumber, string strPartVariant, string strAdditionalInfo, short nCreationType, bool bReuse)
    {
        ProjectMessageState message = new ProjectMessageState
        {
            ProjectId = nProjectId,
            Region = nRegion,
            Id = nId,
            TextParameter = strTextParameter,
            Object1 = hObject1 == null ? null : NativeDataModel.Object(hObject1),
            Object2 = hObject2 == null ? null : NativeDataModel.Object(hObject2),
            PartNumber = strPartNumber,
            PartVariant = strPartVariant,
            AdditionalInfo = strAdditionalInfo,
            CreationType = nCreationType
        };
        lock (s_messages)
        {
            ProjectMessageState same = bReuse ? s_messages.Find(m => m.ProjectId == nProjectId && m.Region == nRegion && m.Id == nId
                && m.TextParameter == strTextParameter && m.Object1 == message.Object1 && m.Object2 == message.Object2
                && m.PartNumber == strPartNumber && m.PartVariant == strPartVariant && m.AdditionalInfo == strAdditionalInfo) : null;
            if (same != null)
            {
                message = same;
            }
            else
            {
                s_messages.Add(message);
            }
        }
        return NativeHandle.New<ProjectMessageHandle>(message);
    }

    public static int CountMessages(ushort nProjectId)
    {
        lock (s_messages)
        {
            return s_messages.FindAll(m => m.ProjectId == nProjectId).Count;
        }
    }

    public static void RemoveMessage(ProjectMessageHandle* p)
    {
        lock (s_messages)
        {
            s_messages.Remove(Message(p));
        }
    }

    public static void ClearMessages(ushort nProjectId)
    {
        lock (s_messages)
        {
            s_messages.RemoveAll(m => m.ProjectId == nProjectId);
        }
    }

    /// <summary>The message still belongs to its project.</summary>
    public static bool IsValidMessage(void* p)
    {
        ProjectMessageState message = Message(p);
        lock (s_messages)
        {
            return message != null && s_messages.Contains(message) && NativeDataModel.Project(message.ProjectId) != null;
        }
    }

    public static ProjectMessageState GetMessage(void* p)
    {
        return Message(p);
    }

    /// <summary>A new handle to the object the message is about (its first or second); null for none.</summary>
    public static void* GetMessageObject(void* p, bool bSecond)
    {
        ObjectState obj = (ObjectState)(bSecond ? Message(p).Object2 : Message(p).Object1);
        return obj == null ? null : NativeDataModel.NewHandle(obj);
    }

    public static EsVerificationState GetRegisteredMessage(EsMessage* p)
    {
        return Verification(p);
    }

    /// <summary>A cursor over the messages of the project as they are now.</summary>
    public static ProjectMessagesListWrapper* NewMessagesCursor(ushort nProjectId)
    {
        lock (s_messages)
        {
            return NativeHandle.New<ProjectMessagesListWrapper>(new ProjectMessagesCursor { Messages = s_messages.FindAll(m => m.ProjectId == nProjectId) });
        }
    }

    public static bool MoveNext(ProjectMessagesListWrapper* p)
    {
        ProjectMessagesCursor cursor = NativeHandle.Get<ProjectMessagesCursor>(p);
        if (cursor.Current + 1 >= cursor.Messages.Count)
        {
            return false;
        }
        cursor.Current++;
        return true;
    }

    /// <summary>A new handle to the message at the cursor.</summary>
    public static ProjectMessageHandle* CurrentMessage(ProjectMessagesListWrapper* p)
    {
        ProjectMessagesCursor cursor = NativeHandle.Get<ProjectMessagesCursor>(p);
        return NativeHandle.New<ProjectMessageHandle>(cursor.Messages[cursor.Current]);
    }

    public static void DeleteHandle(void* p)
    {
        NativeHandle.Delete(p);
    }

    // --- sub-projects ---

    private static readonly List<KeyValuePair<ushort, KeyValuePair<string, int>>> s_subProjects = new List<KeyValuePair<ushort, KeyValuePair<string, int>>>();

    /// <summary>The host's part: the project gets a sub-project (the path of its scheme and its number).</summary>
    public static void AddSubProject(ushort nProjectId, string strSchemePath, int nNumber)
    {
        lock (s_subProjects)
        {
            s_subProjects.Add(new KeyValuePair<ushort, KeyValuePair<string, int>>(nProjectId, new KeyValuePair<string, int>(strSchemePath, nNumber)));
        }
    }

    /// <summary>The sub-projects of the project: the path of its scheme and its number, in the order they were made.</summary>
    public static KeyValuePair<string, int>[] GetSubProjects(ushort nProjectId)
    {
        lock (s_subProjects)
        {
            return s_subProjects.FindAll(s => s.Key == nProjectId).ConvertAll(s => s.Value).ToArray();
        }
    }
}
