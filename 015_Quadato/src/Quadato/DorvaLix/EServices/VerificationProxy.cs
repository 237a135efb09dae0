// The check's side of its proxy in the host (XEsVerification). The host registers a check object
// through Register: the check tells its name, ordinal and message, keeps its proxy, and the host calls it through the
// registration when it runs an inspection.
using System;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.NativeCore.EServices;

namespace Quadato.DorvaLix.EServices
{
    /// <summary>
    /// Register fills an EsVerificationState whose delegates are bound to the check object; the
    /// host calls the check through them.
    /// </summary>
    internal static unsafe class VerificationProxy
    {
        internal static EsVerificationState Register(object oCheck)
        {
            EsVerificationState state = new EsVerificationState();
            // The proxy is created before the check is asked anything, so it can be handed to the
            // check by setXEsVerification below.
            XEsVerification* pProxy = NativeEServices.NewVerificationProxy(state);
            // oCheck must implement IVerificationBase and IMessage; either cast throws
            // InvalidCastException otherwise.
            IVerificationBase check = (IVerificationBase)oCheck;
            string strName = "";
            int iOrdinal = 0;
            // If the check leaves them untouched, the name stays empty and the ordinal stays 0.
            check.OnRegister(ref strName, ref iOrdinal);
            string strCreator = "";
            IMessage.Region eRegion = IMessage.Region.Undefined;
            int iMessageId = 0;
            IMessage.Classification eClassification = IMessage.Classification.Unknown;
            int iMessageOrdinal = 0;
            ((IMessage)oCheck).OnRegister(ref strCreator, ref eRegion, ref iMessageId, ref eClassification, ref iMessageOrdinal);
            // The region and classification enums are stored as their int values.
            state.Name = strName;
            state.Ordinal = iOrdinal;
            state.Creator = strCreator;
            state.Region = (int)eRegion;
            state.MessageId = iMessageId;
            state.Classification = (int)eClassification;
            state.Start = check.OnStartInspection;
            state.End = check.OnEndInspection;
            // Anything that is not a Verification must be a PartVerification, or the cast in the
            // else branch throws.
            Verification verification = oCheck as Verification;
            if (verification != null)
            {
                verification.Region = eRegion;
                verification.MessageId = iMessageId;
                verification.setXEsVerification(pProxy);
                state.OfflineOnly = verification.VerificationState == IVerificationBase.VerificationState.OfflineOnlyState;
                // The lambda captures verification, so each host call runs against this same check
                // object.
                state.Execute = handle => Execute(verification, handle);
            }
            else
            {
                PartVerification partVerification = (PartVerification)oCheck;
                partVerification.setRegion(eRegion);
                partVerification.setMessageId(iMessageId);
                partVerification.setXEsVerification(pProxy);
                state.OfflineOnly = partVerification.VerificationState == IVerificationBase.VerificationState.OfflineOnlyState;
                state.PartCheck = true;
                // An item that is not an MDPartsDatabaseItem makes this cast throw
                // InvalidCastException.
                state.ExecuteItem = item => partVerification.Execute((Quadato.DorvaLix.MasterData.MDPartsDatabaseItem)item);
            }
            return state;
        }

        /// <summary>Runs the check on the object when its filter names the object's class.</summary>
        private static void Execute(Verification verification, IntPtr handle)
        {
            StorableObject obj = InternalObjectFactory.CreateStorableObject((BaseHandle*)handle.ToPointer());
            // Runs the check at most once per object, because the first match returns. When
            // ObjectsFilter is empty, the additional filter is never tested and nothing runs.
            foreach (Type type in verification.ObjectsFilter)
            {
                if (type.IsInstanceOfType(obj) || (verification.AdditionalObjectsFilter != null && verification.AdditionalObjectsFilter.IsInstanceOfType(obj)))
                {
                    verification.Execute(obj);
                    return;
                }
            }
        }
    }
}
