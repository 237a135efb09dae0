/*
 * Base class for verifications run on parts-database items. Subclasses supply registration data,
 * message text, help and the per-item Execute step, and report failures through DoErrorMessage.
 * Region and message id are read-only in public and are set through the internal setters. Every
 * instance starts in the offline-only state and permission.
 */
using Quadato.DorvaLix.MasterData;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices
{
  public abstract partial class PartVerification : IPartVerification
  {
    public abstract void OnRegister(ref string strName, ref int iOrdinal);

    public abstract void OnRegister(ref string strCreator, ref IMessage.Region eRegion, ref int iMessageId, ref IMessage.Classification eClassification, ref int iOrdinal);

    public abstract string GetMessageText();

    public abstract void DoHelp();

    public abstract void OnStartInspection([MarshalAs(UnmanagedType.U1)] bool bOnline);

    public abstract void OnEndInspection();

    public abstract void Execute(MDPartsDatabaseItem oMDPartItem);

    /// <summary>
    /// Only MDPart items are supported. Any other item type throws NotImplementedException before a
    /// message is raised, and a null item fails the same test and also throws. A match forwards its
    /// part number and variant to the three-argument overload.
    /// </summary>
    public virtual void DoErrorMessage(MDPartsDatabaseItem oMDPartDBItem, string strTextParameter)
    {
      if (!(oMDPartDBItem is MDPart mdPart))
        throw new NotImplementedException();
      this.DoErrorMessage(mdPart.PartNr, mdPart.Variant, strTextParameter);
    }

    public virtual void DoErrorMessage(MDPartsDatabaseItem oMDPartItem)
    {
      // Passes a null text parameter, so the message is raised with no text substitution.
      this.DoErrorMessage(oMDPartItem, null);
    }

    public IMessage.Region Region
    {
      get
      {
        return this.m_eRegion;
      }
    }

    public int MessageId
    {
      get
      {
        return this.m_iMessageId;
      }
    }

    public IVerificationBase.VerificationState VerificationState
    {
      get
      {
        return this.m_iVerificationState;
      }
      set
      {
        this.m_iVerificationState = value;
      }
    }

    public IVerificationBase.Permission VerificationPermission
    {
      // No setter exists, so the permission stays at the constructor's OfflineOnlyPermitted unless
      // code inside this class changes the field.
      get
      {
        return this.m_iVerificationPermission;
      }
    }

    public virtual string FilterConfigPath
    {
      get
      {
        // Default settings path for the field filter; subclasses such as PotentialVerification
        // override it with their own path.
        return "USER.PartsManagementGui.FieldFilterConfig";
      }
    }

    internal unsafe void setXEsVerification(XEsVerification* pVerificationProxy)
    {
      this.m_pVerificationProxy = pVerificationProxy;
    }

    internal void setMessageId(int value)
    {
      this.m_iMessageId = value;
    }

    internal void setRegion(IMessage.Region value)
    {
      this.m_eRegion = value;
    }

    public unsafe PartVerification()
    {
      // New verifications begin offline-only. VerificationState has a public setter, but the
      // permission below does not.
      this.m_iVerificationState = IVerificationBase.VerificationState.OfflineOnlyState;
      this.m_iVerificationPermission = IVerificationBase.Permission.OfflineOnlyPermitted;
      this.m_pVerificationProxy = null;
    }

    private IMessage.Region m_eRegion;
    private int m_iMessageId;
    private IVerificationBase.VerificationState m_iVerificationState;
    private IVerificationBase.Permission m_iVerificationPermission;
    private unsafe XEsVerification* m_pVerificationProxy;
  }
}
