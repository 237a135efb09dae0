// What every check registers with the host and how the host runs it in an inspection.
namespace Quadato.DorvaLix.EServices
{
    public interface IVerificationBase
    {
        void OnRegister(ref string strName, ref int iOrdinal);

        void OnStartInspection(bool bOnline);

        void OnEndInspection();

        /// <summary>The settings path of the filter that the check's object list uses.</summary>
        string FilterConfigPath { get; }

        /// <summary>Whether the check runs in online inspections (while editing) or only in offline ones.</summary>
        public enum VerificationState
        {
            OnlineOfflineState,
            OfflineOnlyState
        }

        /// <summary>Whether the check may be set to run online.</summary>
        public enum Permission
        {
            OnlineOfflinePermitted,
            OfflineOnlyPermitted
        }
    }
}
