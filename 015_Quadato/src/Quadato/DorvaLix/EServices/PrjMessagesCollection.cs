/*
 * Writable collection of a project's messages in which adding routes each message to a part-based
 * or an object-based AddMessage overload. Enumeration creates a fresh enumerator bound to the
 * project, and each enumerator subscribes to an internal change event so that a later
 * setChangeCollection call can mark it invalid. The event holder stores handlers in a list and
 * drops them all after one raise, so each enumerator is invalidated at most once. Read-only state,
 * immediate display and message reuse are per-collection flags, and the convenience AddMessage
 * overloads fill in a default variant "1" and creation type 3.
 */
using Quadato.DorvaLix.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices
{
  public partial class PrjMessagesCollection : 
    ICollection<BaseProjectMessage>,
    IEnumerable<BaseProjectMessage>,
    IEnumerable
  {
    IEnumerator<BaseProjectMessage> IEnumerable<BaseProjectMessage>.GetEnumerator()
    {
      return this.GetEnumerator2();
    }

    public virtual IEnumerator<BaseProjectMessage> GetEnumerator2()
    {
      return this.GetPrjMsgEnumerator();
    }

    public virtual IEnumerator GetEnumerator()
    {
      return this.GetPrjMsgEnumerator();
    }

    public PrjMessagesEnumerator GetPrjMsgEnumerator()
    {
      // Each call makes a new enumerator, so concurrent loops never share a position.
      PrjMessagesEnumerator enumerator = new PrjMessagesEnumerator();
      enumerator.SetProject(this.m_oProject);
      // The holder is null only after the protected constructor; in that case enumerators are
      // never subscribed and are not invalidated by later changes.
      if (this.m_EnumeratorEvent != null)
        this.m_EnumeratorEvent.NewDataArrived += new PrjMessagesEnumerator.CollectionChangesEventHandler(enumerator.setInvalidCollection);
      return enumerator;
    }

    public virtual bool IsReadOnly
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return this.m_isReadOnly;
      }
    }

    public virtual void Add(BaseProjectMessage item)
    {
      // Read-only collections reject additions with NotSupportedException, in line with the
      // ICollection contract.
      if (this.m_isReadOnly)
        throw new NotSupportedException();
      IMessage.Region group;
      int id;
      string textParameter;
      string partNumber;
      string variant;
      bool immediately1;
      string additionalInfo;
      // A null or empty part number selects the object-based overload using the item's two
      // objects; otherwise the part number and variant are used. Both paths take the display flag
      // from this collection rather than from the item, and both pass creation type 3. A null item
      // throws at this call.
      if (string.IsNullOrEmpty(item.GetPartNumber()))
      {
        group = item.GetGroup();
        id = item.GetId();
        textParameter = item.GetErrorTextParameter();
        StorableObject object1 = item.GetObject1();
        bool immediately2 = this.m_showImmediately;
        StorableObject object2 = item.GetObject2();
        additionalInfo = item.GetAdditionalInfo();
        this.AddMessage(group, id, textParameter, object1, immediately2, object2, additionalInfo, 3);
      }
      else
      {
        variant = item.GetPartVariant();
        partNumber = item.GetPartNumber();
        textParameter = item.GetErrorTextParameter();
        id = item.GetId();
        group = item.GetGroup();
        immediately1 = this.m_showImmediately;
        additionalInfo = item.GetAdditionalInfo();
        this.AddMessage(group, id, textParameter, partNumber, variant, immediately1, additionalInfo, 3);
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Contains(BaseProjectMessage message)
    {
      // Linear scan through a fresh enumerator, so the cost grows with the number of messages. The
      // call also adds one more subscriber to the change event, and a null message throws on
      // Equals.
      PrjMessagesEnumerator enumerator = this.GetPrjMsgEnumerator();
      while (enumerator.MoveNext())
      {
        if (message.Equals(enumerator.Current))
          return true;
      }
      return false;
    }

    public virtual void CopyTo(BaseProjectMessage[] messages, int arrayIndex)
    {
      if (messages == null)
        throw new ArgumentNullException();
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException();
      // Checks that every message fits after arrayIndex. For example, with length 10, arrayIndex 7
      // and Count 4, 4 > 10 - 7 = 3, so ArgumentException is thrown before anything is written.
      if (messages.Rank != 1 || arrayIndex > messages.Length || this.Count > messages.Length - arrayIndex)
        throw new ArgumentException();
      PrjMessagesEnumerator enumerator = this.GetPrjMsgEnumerator();
      // An empty collection returns without writing anything.
      if (!enumerator.MoveNext())
        return;
      do
      {
        // Current is typed object on this enumerator, hence the cast.
        messages[arrayIndex] = (BaseProjectMessage) enumerator.Current;
        arrayIndex = arrayIndex + 1;
      }
      while (enumerator.MoveNext());
    }

    public bool ShowImmediately
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return this.m_showImmediately;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this.m_showImmediately = value;
      }
    }

    public ProjectMessage AddMessage(
      IMessage.Region eRegion,
      int nErrNr,
      string strErrTextParam,
      string strPartNumber,
      [MarshalAs(UnmanagedType.U1)] bool bImmediateShow,
      string strAdditionalInfo,
      short nCreationType)
    {
      // Without a variant the part-number overloads default it to "1".
      return this.AddMessage(eRegion, nErrNr, strErrTextParam, strPartNumber, "1", bImmediateShow, strAdditionalInfo, nCreationType);
    }

    public ProjectMessage AddMessage(
      IMessage.Region eRegion,
      int nErrNr,
      string strErrTextParam,
      string strPartNumber,
      string strPartVariant,
      [MarshalAs(UnmanagedType.U1)] bool bImmediateShow,
      string strAdditionalInfo)
    {
      // Without a creation type the overloads default it to 3, the same value Add uses.
      return this.AddMessage(eRegion, nErrNr, strErrTextParam, strPartNumber, strPartVariant, bImmediateShow, strAdditionalInfo, 3);
    }

    public ProjectMessage AddMessage(
      IMessage.Region eRegion,
      int nErrNr,
      string strErrTextParam,
      string strPartNumber,
      [MarshalAs(UnmanagedType.U1)] bool bImmediateShow,
      string strAdditionalInfo)
    {
      return this.AddMessage(eRegion, nErrNr, strErrTextParam, strPartNumber, "1", bImmediateShow, strAdditionalInfo, 3);
    }

    public ProjectMessage AddMessage(
      IMessage.Region eRegion,
      int nErrNr,
      string strErrTextParam,
      StorableObject oObject1,
      [MarshalAs(UnmanagedType.U1)] bool bImmediateShow,
      StorableObject oObject2,
      string strAdditionalInfo)
    {
      return this.AddMessage(eRegion, nErrNr, strErrTextParam, oObject1, bImmediateShow, oObject2, strAdditionalInfo, 3);
    }

    public bool ReuseMessages
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        return this.m_bReuseMessage;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this.m_bReuseMessage = value;
      }
    }

    private void setChangeCollection()
    {
      // Without an event holder there is nothing to notify; otherwise every enumerator created so
      // far is invalidated.
      if (this.m_EnumeratorEvent == null)
        return;
      this.m_EnumeratorEvent.raise_NewDataArrived();
    }

    protected PrjMessagesCollection()
    {
    }

    public PrjMessagesCollection(Project oProject)
    {
      this.m_oProject = oProject;
      this.m_isReadOnly = false;
      this.m_showImmediately = false;
      // A new project-bound collection starts writable, not showing messages immediately, and
      // reusing messages.
      this.m_bReuseMessage = true;
      this.m_EnumeratorEvent = new PrjMessagesCollection.PrjMessagesCollectionEvent();
    }

    private PrjMessagesCollection.PrjMessagesCollectionEvent m_EnumeratorEvent;
    private Project m_oProject;
    private bool m_isReadOnly;
    private bool m_showImmediately;
    private bool m_bReuseMessage;

    /// <summary>
    /// Hand-rolled event storage. The list lets the raise method run every subscriber in the order
    /// it was added and then drop them all at once.
    /// </summary>
    private class PrjMessagesCollectionEvent
    {
      public event PrjMessagesEnumerator.CollectionChangesEventHandler NewDataArrived
      {
        add
        {
          // Duplicates are allowed, and each added copy is called on raise; remove takes out only
          // the first matching copy.
          this.m_EnumeratorEventList.Add(value);
        }
        remove
        {
          this.m_EnumeratorEventList.Remove(value);
        }
      }

      [SpecialName]
      public void raise_NewDataArrived()
      {
        // Handlers run in subscription order, and any exception from one stops the loop before the
        // list is reset.
        List<PrjMessagesEnumerator.CollectionChangesEventHandler>.Enumerator enumerator = this.m_EnumeratorEventList.GetEnumerator();
        if (enumerator.MoveNext())
        {
          do
          {
            enumerator.Current();
          }
          while (enumerator.MoveNext());
        }
        // Replacing the list drops every subscriber, so each enumerator is invalidated at most
        // once and only enumerators created afterwards hear the next change.
        this.m_EnumeratorEventList = new List<PrjMessagesEnumerator.CollectionChangesEventHandler>();
      }

      public PrjMessagesCollectionEvent()
      {
        this.m_EnumeratorEventList = new List<PrjMessagesEnumerator.CollectionChangesEventHandler>();
      }

      private List<PrjMessagesEnumerator.CollectionChangesEventHandler> m_EnumeratorEventList;
    }
  }
}
