// Stand-in for the platform's native core: the opaque native objects of the checks and project messages that the
// managed EServices API holds by pointer. Each is one block whose first slot holds a handle to the managed object that
// keeps its state (NativeHandle).
using System.Runtime.InteropServices;

/// <summary>The core's proxy of a registered check (its state: EsVerificationState).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct XEsVerification
{
    private long storage;
}

/// <summary>A handle to a message of a project (its state: ProjectMessageState).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ProjectMessageHandle
{
    private long storage;
}

/// <summary>A message (its state: ProjectMessageState for a project message, EsVerificationState for a registered one).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EsMessage
{
    private long storage;
}

/// <summary>A cursor over the messages of a project (its state: ProjectMessagesCursor).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ProjectMessagesListWrapper
{
    private long storage;
}
