/*
 * Models project messages as objects that can be compared and disposed. BaseProjectMessage keeps
 * region, number, text parameter, two related objects and extra text in fields and exposes them
 * through virtual getters. Equals compares two messages only through those getters, so a subclass
 * that overrides them changes what gets compared. ProjectMessage overrides region, number and
 * validity to read them through Module1 from a native handle, and reads category, done flag and
 * creation type the same way. CalnezoMessage only holds a native message pointer and an optional
 * Project.
 */
using System;
using System.Runtime.CompilerServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices
{
    public class BaseProjectMessage : IDisposable
    {
        private IMessage.Region eRegion;
        private int id;
        private string param;
        private StorableObject object1;
        private StorableObject object2;
        private string additionalInfo;
        private string m_strPartNumber;
        private string m_strPartVariant;

        public virtual IMessage.Region GetGroup() { return eRegion; }
        public virtual int GetId() { return id; }
        public virtual StorableObject GetObject1() { return object1; }
        public virtual StorableObject GetObject2() { return object2; }
        public virtual string GetPartNumber() { return m_strPartNumber; }
        public virtual string GetPartVariant() { return m_strPartVariant; }
        public virtual string GetAdditionalInfo() { return additionalInfo; }
        public virtual string GetErrorTextParameter() { return param; }

        /// <summary>
        /// Leaves every field at its default (null, 0 or the zero enum value), for subclasses that
        /// supply their values by overriding the getters.
        /// </summary>
        protected BaseProjectMessage()
        {
        }

        public BaseProjectMessage(IMessage.Region eRegion, int nErrNr, string strErrTextParam, StorableObject oObject1, StorableObject oObject2, string strAdditionalInf)
        {
            this.eRegion = eRegion;
            id = nErrNr;
            param = strErrTextParam;
            object1 = oObject1;
            object2 = oObject2;
            additionalInfo = strAdditionalInf;
            // Part number and variant start empty rather than null, and nothing in this class
            // changes them, so two messages built here always match on these two parts.
            m_strPartNumber = string.Empty;
            m_strPartVariant = string.Empty;
        }

        public override bool Equals(object obj)
        {
            // Both sides must pass isValid; for ProjectMessage that checks the native handle, so a
            // message whose handle fails the check equals nothing, not even itself.
            if (this.isValid() && obj is BaseProjectMessage && ((BaseProjectMessage)obj).isValid())
            {
                // Scalar parts go through the virtual getters; the static string.Equals compares
                // ordinally and treats two null strings as equal.
                if (((BaseProjectMessage)obj).GetGroup() == this.GetGroup()
                    && ((BaseProjectMessage)obj).GetId() == this.GetId()
                    && string.Equals(((BaseProjectMessage)obj).GetErrorTextParameter(), this.GetErrorTextParameter())
                    && string.Equals(((BaseProjectMessage)obj).GetAdditionalInfo(), this.GetAdditionalInfo())
                    && string.Equals(((BaseProjectMessage)obj).GetPartNumber(), this.GetPartNumber())
                    && string.Equals(((BaseProjectMessage)obj).GetPartVariant(), this.GetPartVariant()))
                {
                    StorableObject secondObj = ((BaseProjectMessage)obj).GetObject1();
                    StorableObject thisObj1 = this.GetObject1();
                    // Null-aware match of Object1: both null counts as equal, exactly one null
                    // gives false, otherwise StorableObject.Equals decides. Example: this null and
                    // other null continues on to Object2, while this null and other set returns
                    // false.
                    if ((thisObj1 == null && secondObj != null) || (thisObj1 != null && secondObj == null) || (thisObj1 != null && secondObj != null && !secondObj.Equals(thisObj1)))
                        return false;
                    // Object2 follows the same rule, and reaching the final true means every part
                    // matched.
                    secondObj = ((BaseProjectMessage)obj).GetObject2();
                    StorableObject thisObj2 = this.GetObject2();
                    if ((thisObj2 == null && secondObj != null) || (thisObj2 != null && secondObj == null) || (thisObj2 != null && secondObj != null && !secondObj.Equals(thisObj2)))
                        return false;
                    return true;
                }
                return false;
            }
            return false;
        }

        internal virtual bool isValid() { return true; }

        protected virtual void Dispose(bool bDisposing)
        {
        }

        /// <summary>
        /// Calls the virtual Dispose(true) so a subclass can add cleanup, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class ProjectMessage : BaseProjectMessage
    {
        /* unmanaged reference */
        private unsafe ProjectMessageHandle* m_hPMsg;

        public override IMessage.Region GetGroup() 
	{ 
	  unsafe
	  {
        // The native integer is cast to Region without a range check, unlike GetCategory below.
        return (IMessage.Region)Module1.jdv(Module1.jdu(this.m_hPMsg));
	  }
 	}
        public override int GetId() 
	{ 
	  unsafe
	  {
        return Module1.jdt(Module1.jdu(this.m_hPMsg));
	  }
 	}

        public IMessage.Classification GetCategory()
        {
            unsafe
            {
                int nClassification = Module1.jds(Module1.jdu(this.m_hPMsg));
                // An integer that names no Classification member maps to Unknown; any defined
                // value is cast through unchanged.
                return System.Enum.IsDefined(typeof(IMessage.Classification), nClassification) ? (IMessage.Classification)nClassification : IMessage.Classification.Unknown;
            }
        }

        public bool GetDone()
        {
            unsafe
            {
                return Module1.jcd(Module1.jdu(this.m_hPMsg));
            }
        }

        public unsafe IMessage.ProjectMessageCreationType CreationType
        {
            get
            {
                return (IMessage.ProjectMessageCreationType)Module1.jbw(Module1.jdu(this.m_hPMsg));
            }
        }

        /// <summary>
        /// Returns the raw handle without checking it; isValid is the call that performs the check.
        /// </summary>
        internal unsafe ProjectMessageHandle* getProjectMessageHandle()
        {
            return this.m_hPMsg;
        }

        internal override bool isValid()
        {
            unsafe
            {
                // Checks the handle with the connection check turned on, and Equals depends on
                // this result.
                return Module1.jea((DMHandleBase*)this.m_hPMsg, /* bCheckConnection */ true);
            }
        }

        protected override void Dispose(bool bDisposing)
        {
            // Adds no cleanup of its own and defers to the base implementation, which is empty.
            base.Dispose(bDisposing);
        }

    }

    public class CalnezoMessage : IDisposable
    {
        /* unmanaged reference */
        private unsafe EsMessage* m_pMsg;
        private Project m_oProject;

        /* constructor */
        public unsafe CalnezoMessage(EsMessage* pMsg, Project oProject)
        {
            // Pointer and project are stored as given, with no null check.
            m_pMsg = pMsg;
            m_oProject = oProject;
        }

        public unsafe CalnezoMessage(EsMessage* pMsg)
        {
            m_pMsg = pMsg;
            // This overload leaves the project null.
            m_oProject = null;
        }

        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
