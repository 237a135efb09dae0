// The other half of PrjMessagesCollection: the messages of the project as the core keeps them
// (count, adding, removing), and the enumerator's cursor over them.
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.EServices
{
    public partial class PrjMessagesCollection
    {
        private unsafe ushort projectId()
        {
            return NativeDataModel.GetProjectId(Handle.Fetch(this.m_oProject));
        }

        public virtual int Count
        {
            get { return NativeEServices.CountMessages(this.projectId()); }
        }

        public virtual void Clear()
        {
            if (this.m_isReadOnly)
                throw new System.NotSupportedException();
            NativeEServices.ClearMessages(this.projectId());
            this.setChangeCollection();
        }

        /// <summary>Removes the message of the project equal to the message; false when the project holds none.</summary>
        public virtual unsafe bool Remove(BaseProjectMessage message)
        {
            if (this.m_isReadOnly)
                throw new System.NotSupportedException();
            PrjMessagesEnumerator enumerator = this.GetPrjMsgEnumerator();
            while (enumerator.MoveNext())
            {
                ProjectMessage current = (ProjectMessage)enumerator.Current;
                if (message.Equals(current))
                {
                    NativeEServices.RemoveMessage(current.getProjectMessageHandle());
                    this.setChangeCollection();
                    return true;
                }
            }
            return false;
        }

        /// <summary>Adds a message about the objects (the second may be null) to the project.</summary>
        public unsafe ProjectMessage AddMessage(IMessage.Region eRegion, int nErrNr, string strErrTextParam, StorableObject oObject1, bool bImmediateShow,
            StorableObject oObject2, string strAdditionalInfo, short nCreationType)
        {
            ProjectMessageHandle* hMessage = NativeEServices.AddMessage(this.projectId(), (int)eRegion, nErrNr, strErrTextParam,
                oObject1 == null ? null : Handle.Fetch(oObject1), oObject2 == null ? null : Handle.Fetch(oObject2), null, null, strAdditionalInfo,
                nCreationType, this.m_bReuseMessage);
            this.setChangeCollection();
            return new ProjectMessage(hMessage);
        }

        /// <summary>Adds a message about the part of that number and variant to the project.</summary>
        public unsafe ProjectMessage AddMessage(IMessage.Region eRegion, int nErrNr, string strErrTextParam, string strPartNumber, string strPartVariant,
            bool bImmediateShow, string strAdditionalInfo, short nCreationType)
        {
            ProjectMessageHandle* hMessage = NativeEServices.AddMessage(this.projectId(), (int)eRegion, nErrNr, strErrTextParam, null, null,
                strPartNumber, strPartVariant, strAdditionalInfo, nCreationType, this.m_bReuseMessage);
            this.setChangeCollection();
            return new ProjectMessage(hMessage);
        }
    }

    public partial class PrjMessagesEnumerator
    {
        /// <summary>The message at the cursor; after the collection changed it is no longer read.</summary>
        public virtual unsafe object Current
        {
            get
            {
                if (!this.m_bIsCollectionValid)
                    throw new System.InvalidOperationException();
                return new ProjectMessage(NativeEServices.CurrentMessage(this.m_pProjectMessagesListWrapper));
            }
        }

        /// <summary>Points the cursor before the first message of the project (a collection without project: none).</summary>
        internal unsafe void SetProject(Project oProject)
        {
            this.mui();
            this.m_bIsCollectionValid = true;
            if (oProject != null)
            {
                this.m_pProjectMessagesListWrapper = NativeEServices.NewMessagesCursor(NativeDataModel.GetProjectId(Handle.Fetch(oProject)));
            }
        }

        /// <summary>Releases the cursor.</summary>
        private unsafe void mui()
        {
            NativeEServices.DeleteHandle(this.m_pProjectMessagesListWrapper);
            this.m_pProjectMessagesListWrapper = null;
        }
    }

    public partial class PrjMessagesRegisteredEnumerator
    {
        /// <summary>The messages the checks registered with the host (only those the licence grants, when asked).</summary>
        public unsafe void Init(bool bOnlyLicensed, Project oProject)
        {
            this.m_vpEPMsg = new System.Collections.ArrayList();
            foreach (System.IntPtr hMessage in NativeEServices.GetRegisteredMessages(bOnlyLicensed))
            {
                this.m_vpEPMsg.Add(new CalnezoMessage((EsMessage*)hMessage.ToPointer(), oProject));
            }
            this.m_nCount = this.m_vpEPMsg.Count;
            this.m_nCurrent = -1;
        }
    }
}
