// Stand-in for the platform's native core: decisions, contexts, progress and file-select contexts.
// The stand-in host has no screen to ask on: in batch mode it answers with the batch answer, otherwise with
// the preselected default answer.
using System.Collections.Generic;

public static unsafe partial class Module1
{
    public static EDecision Decide(int nType, string strText, string strTitle, EDecision eDefault, EDecision eBatch,
        string strRememberSetting, bool bRemember, EDecisionIcon eIcon)
    {
        Module1.TraceMessage((strTitle ?? "") + ": " + strText);
        return NativeCoreHost.BatchMode ? eBatch : eDefault;
    }

    /// <summary>Constructs a context (named values) in memory the caller allocated.</summary>
    public static NativeContext* ConstructContext(NativeContext* p)
    {
        NativeHandle.Attach(p, new Dictionary<string, object>());
        return p;
    }

    public static void DestroyContext(NativeContext* p)
    {
        NativeHandle.Detach(p);
    }

    public static void ProgressShowLevel(EProgress* p, int nLevel)
    {
        NativeHandle.Get<ProgressState>(p).Level = nLevel;
    }

    public static void ProgressEndPart(EProgress* p)
    {
        NativeHandle.Get<ProgressState>(p).Level++;
    }

    public static void ProgressSetNeededParts(EProgress* p, ulong nParts)
    {
        NativeHandle.Get<ProgressState>(p).Parts = nParts;
    }

    public static void ProgressSetAllowCancel(EProgress* p, bool bAllow)
    {
        NativeHandle.Get<ProgressState>(p).AllowCancel = bAllow;
    }

    public static void ProgressSetAskOnCancel(EProgress* p, bool bAsk)
    {
        NativeHandle.Get<ProgressState>(p).AskOnCancel = bAsk;
    }

    public static void ProgressSetNeededSteps(EProgress* p, ulong nSteps)
    {
        ProgressState state = NativeHandle.Get<ProgressState>(p);
        state.Steps = nSteps;
        state.StepsDone = 0;
    }

    public static void ProgressStep(EProgress* p, ulong nSteps)
    {
        NativeHandle.Get<ProgressState>(p).StepsDone += nSteps;
    }

    /// <summary>Nobody cancels in the stand-in host.</summary>
    public static bool ProgressCanceled(EProgress* p)
    {
        return NativeHandle.Get<ProgressState>(p).Canceled;
    }

    public static void ProgressShowImmediately(EProgress* p)
    {
    }

    public static EProgress* CreateProgress()
    {
        return NativeHandle.New<EProgress>(new ProgressState());
    }

    public static void DestroyProgress(EProgress* p)
    {
        NativeHandle.Delete(p);
    }

    public static bool GetOpenFileFlag(EFileSelectDecisionContext* p)
    {
        return NativeHandle.Get<uint[]>(p)[1] != 0;
    }

    public static void SetOpenFileFlag(EFileSelectDecisionContext* p, bool bOpen)
    {
        NativeHandle.Get<uint[]>(p)[1] = bOpen ? 1u : 0u;
    }

    public static bool IsOptionSet(EFileSelectDecisionContext* p, uint nOption)
    {
        return (NativeHandle.Get<uint[]>(p)[0] & nOption) != 0;
    }

    public static void SetOption(EFileSelectDecisionContext* p, uint nOption)
    {
        NativeHandle.Get<uint[]>(p)[0] |= nOption;
    }

    public static void ResetOption(EFileSelectDecisionContext* p, uint nOption)
    {
        NativeHandle.Get<uint[]>(p)[0] &= ~nOption;
    }

    public static void DestroyFileSelectDecisionContext(EFileSelectDecisionContext* p)
    {
        NativeHandle.Delete(p);
    }
}

internal sealed class ProgressState
{
    public int Level;
    public ulong Parts;
    public ulong Steps;
    public ulong StepsDone;
    public bool AllowCancel;
    public bool AskOnCancel;
    public bool Canceled;
}
