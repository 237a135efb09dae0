/*
 * Wraps native master-data objects in managed classes: property values, property lists, parts
 * databases, database item child data, transactions, property ids and property definitions. Each
 * class holds raw native pointers or handles and implements IDisposable. Dispose() calls
 * Dispose(true) and then suppresses finalization, and Dispose(bool) sends both of its branches
 * toward ReleaseNative, either directly or through DisposeManaged. Edits to database items go
 * through SetModified. It enlists the parent item in the running transaction, or it creates, fills
 * and commits a transaction of its own. A transaction starts a native database transaction as it
 * is constructed, but only when its database holds a non-null pointer.
 */
using System;

namespace Quadato.DorvaLix.MasterData
{
public sealed partial class MDPropertyValue : IDisposable
{
  /// <summary>
  /// Native value wrapped by this object; it is null when the allocation in the public constructor
  /// returned null.
  /// </summary>
  private unsafe EPropertyValue* m_pPropValue;

  private unsafe EPropDescr* m_pPropDescr;

  /// <summary>
  /// Owning property list; getEPropertyList reads the native list through it.
  /// </summary>
  private PropertiesAndHandleObjectPropertyList m_pPropsList;

  /// <summary>
  /// Wraps an existing native value and sets neither a descriptor nor a parent list.
  /// </summary>
  private unsafe MDPropertyValue(EPropertyValue* pv)
  {
    m_pPropValue = pv;
    m_pPropDescr = null;
    m_pPropsList = null;
  }

  public unsafe MDPropertyValue()
  {
    m_pPropValue = null;
    m_pPropDescr = null;
    m_pPropsList = null;
    // A raw 40-byte block is allocated first, and ConstructPropertyValue then builds the value
    // inside it. That is why the finally block frees exactly 40 bytes when construction fails.
    EPropertyValue *pIPropertyValue = (EPropertyValue*)NativeMethods.@new(40ul);
    bool constructed = false;
    EPropertyValue *pv;
    try
    {
      if (pIPropertyValue != null)
      {
        pv = NativeMethods.ConstructPropertyValue(pIPropertyValue);
        constructed = true;
      }
      else
      {
        pv = null;
        constructed = true;
      }
    }
    finally
    {
      // constructed stays false only when ConstructPropertyValue throws. The raw block is then freed and
      // the exception propagates. A null allocation is not an error: the wrapper is left holding a
      // null value.
      if (!constructed)
      {
        NativeMethods.delete(pIPropertyValue, 40ul);
      }
    }
    // The field is assigned only after the try block finishes. If construction throws,
    // m_pPropValue keeps the null set above.
    m_pPropValue = pv;
  }

  private void DisposeManaged()
  {
    this.ReleaseNative();
  }

  /// <summary>
  /// Each implicit conversion forwards to the matching To… method. Converting a null reference
  /// throws a NullReferenceException, because the instance call is made on null.
  /// </summary>
  public static implicit operator int(MDPropertyValue p)
  {
    return p.ToInt();
  }

  public static implicit operator double(MDPropertyValue p)
  {
    return p.ToDouble();
  }

  public static implicit operator bool(MDPropertyValue p)
  {
    return p.ToBool();
  }

  /// <summary>
  /// Calls the parameterless ToString, not the language-aware overload below.
  /// </summary>
  public static implicit operator string(MDPropertyValue p)
  {
    return p.ToString();
  }

  public static implicit operator DateTime(MDPropertyValue p)
  {
    return p.ToTime();
  }

  public static implicit operator Quadato.DorvaLix.Base.MultiLangString(MDPropertyValue p)
  {
    return p.ToMultiLangString();
  }

  public static implicit operator Quadato.DorvaLix.Base.PointD(MDPropertyValue p)
  {
    return p.ToPointD();
  }

  /// <summary>
  /// Passes null as the second argument of the two-argument overload.
  /// </summary>
  public string ToString(Quadato.DorvaLix.Base.ISOCode.Language language)
  {
    return this.ToString(language, null);
  }

  /// <summary>
  /// Every access builds a new MDPropertyValue for the given index. Callers own each returned
  /// object and should dispose it.
  /// </summary>
  public MDPropertyValue this[int index]
  {
    get
    {
      return new MDPropertyValue(this, index);
    }
  }

  /// <summary>
  /// Reports the value of highestIndex under a public name.
  /// </summary>
  public int LastUsedIndex
  {
    get
    {
      return this.highestIndex();
    }
  }

  public PropertiesAndHandleObjectPropertyList Parent
  {
    get
    {
      return m_pPropsList;
    }
  }

  /// <summary>
  /// Returns null when the value has no parent list; otherwise it returns that list's native
  /// pointer, which may itself be null after the list is released.
  /// </summary>
  private unsafe EPropertyList *getEPropertyList()
  {
    PropertiesAndHandleObjectPropertyList pPropsList = m_pPropsList;
    if (pPropsList != null)
    {
      EPropertyList *propsList = pPropsList.getPropsList();
      return propsList;
    }
    return null;
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    // Both branches end in ReleaseNative, because DisposeManaged only calls ReleaseNative.
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    // Disposes first, then stops the finalizer, so native state is released once along this path.
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

public partial class PropertiesAndHandleObjectPropertyList : IDisposable
{
  /// <summary>
  /// Callbacks around property writes, set through the internal properties below; this class only
  /// stores them.
  /// </summary>
  private PropertySetNotification m_BeforeSetProperty;

  private PropertySetNotification m_AfterSetProperty;

  private PropertiesAndHandleObject m_ParentObject;

  /// <summary>
  /// Handle for the current property values.
  /// </summary>
  private Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle m_pPropsList;

  /// <summary>
  /// Separate handle that collects changed properties, kept apart from m_pPropsList.
  /// </summary>
  private Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle m_pChangedPropsList;

  public PropertiesAndHandleObjectPropertyList()
  {
    m_ParentObject = null;
    this.m_pPropsList = new Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle();
    this.m_pChangedPropsList = new Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle();
    // Both handles create their native lists at once, so a new list is usable without further
    // setup.
    m_pPropsList.createNativeMember();
    m_pChangedPropsList.createNativeMember();
  }

  private void DisposeManaged()
  {
    this.ReleaseNative();
  }

  /// <summary>
  /// Each handle is disposed and then set to null, so a second call finds null and disposes nothing
  /// again.
  /// </summary>
  private void ReleaseNative()
  {
    IDisposable pPropsList = m_pPropsList;
    if (pPropsList != null)
      pPropsList.Dispose();
    m_pPropsList = null;
    IDisposable pChangedPropsList = m_pChangedPropsList;
    if (pChangedPropsList != null)
      pChangedPropsList.Dispose();
    m_pChangedPropsList = null;
  }

  public PropertiesAndHandleObject Parent
  {
    get
    {
      return m_ParentObject;
    }
  }

  internal PropertySetNotification BeforeSetProperty
  {
    get
    {
      return m_BeforeSetProperty;
    }
    set
    {
      m_BeforeSetProperty = value;
    }
  }

  internal PropertySetNotification AfterSetProperty
  {
    get
    {
      return m_AfterSetProperty;
    }
    set
    {
      m_AfterSetProperty = value;
    }
  }

  internal unsafe EPropertyList *getChangedPropsList()
  {
    return Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle.op_AddressOf(m_pChangedPropsList);
  }

  /// <summary>
  /// After ReleaseNative has cleared the handle, this returns null.
  /// </summary>
  internal unsafe EPropertyList *getPropsList()
  {
    Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle pPropsList = m_pPropsList;
    if (pPropsList != null)
    {
      EPropertyList *pProperties = Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle.op_AddressOf(pPropsList);
      return pProperties;
    }
    return null;
  }

  /// <summary>
  /// Hook that does nothing here; derived classes override it to add entries to the given set.
  /// </summary>
  private protected virtual void addAttachedProperties(stl_set_for_ms_cpp array)
  {
  }

  /// <summary>
  /// True only when the handle exists and yields a non-null native list; after ReleaseNative it is
  /// false.
  /// </summary>
  private unsafe bool isTransient()
  {
    int num;
    Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle pPropsList = m_pPropsList;
    if (pPropsList != null && Quadato.DorvaLix.MasterData.Internal.NativePropertyListHandle.op_AddressOf(pPropsList) != null)
      num = 1;
    else
      num = 0;
    return (byte)num != 0;
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

public partial class MDPartsDatabase : IDisposable
{
  public enum MDPartsDatabaseType
  {
    INVALID = -1,
    ACCESS = 0,
    SQL_SERVER = 2
  }

  /// <summary>
  /// Native database that transactions begin on; it arrives through the internal constructor.
  /// </summary>
  private unsafe DbAdoDatabase* m_pAdoDatabase;

  private bool _bDelete;

  private void DisposeManaged()
  {
    this.ReleaseNative();
  }

  /// <summary>
  /// Creation goes through the singleton transaction manager, with this database as the target.
  /// </summary>
  public MDPartsDatabaseTransaction CreateTransaction()
  {
    return MDPartsDatabaseTransactionManager.getInstance().CreateTransaction(this);
  }

  /// <summary>
  /// The customer, manufacturer and exists helpers below all share GetAddresses, GetAddress or
  /// ExistsItem and differ only in the item type they pass.
  /// </summary>
  public MDAddress[] Customers
  {
    get
    {
      return GetAddresses(MDPartsDatabaseItem.Enums.Type.Customer);
    }
  }

  public MDAddress GetCustomer(string shortName)
  {
    return GetAddress(MDPartsDatabaseItem.Enums.Type.Customer, shortName);
  }

  public MDAddress[] Manufacturers
  {
    get
    {
      return GetAddresses(MDPartsDatabaseItem.Enums.Type.Manufacturer);
    }
  }

  public MDAddress GetManufacturer(string shortName)
  {
    return GetAddress(MDPartsDatabaseItem.Enums.Type.Manufacturer, shortName);
  }

  public bool ExistsPart(string partnr)
  {
    return ExistsItem(MDPartsDatabaseItem.Enums.Type.Component, partnr);
  }

  public bool ExistsManufacturer(string shortName)
  {
    return ExistsItem(MDPartsDatabaseItem.Enums.Type.Manufacturer, shortName);
  }

  public bool ExistsCustomer(string shortName)
  {
    return ExistsItem(MDPartsDatabaseItem.Enums.Type.Customer, shortName);
  }

  public bool ExistsConstruction(string name)
  {
    return ExistsItem(MDPartsDatabaseItem.Enums.Type.Construction, name);
  }

  public bool ExistsConnectionPointInfo(string name)
  {
    return ExistsItem(MDPartsDatabaseItem.Enums.Type.ConnectionPointInfo, name);
  }

  /// <summary>
  /// Wraps an existing native database and sets _bDelete to false.
  /// </summary>
  internal unsafe MDPartsDatabase(DbAdoDatabase* pAdoDatabase)
  {
    m_pAdoDatabase = null;
    _bDelete = false;
    m_pAdoDatabase = pAdoDatabase;
  }

  internal unsafe DbAdoDatabase* AdoDatabase
  {
    get
    {
      return m_pAdoDatabase;
    }
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Tracks removal and modification flags for data owned by a parts database item. Both of its
/// release methods are empty.
/// </summary>
public class MDPartsDatabaseItemChildData : IDisposable
{
  private MDPartsDatabaseItem m_Parent;

  private bool m_bRemoved;

  private bool m_bModified;

  private void DisposeManaged()
  {
  }

  private void ReleaseNative()
  {
  }

  internal MDPartsDatabaseItemChildData(MDPartsDatabaseItem parent)
  {
    m_Parent = parent;
    m_bRemoved = false;
    m_bModified = false;
  }

  /// <summary>
  /// The removal is only flagged, then passed to SetModified so that the parent item joins a
  /// transaction.
  /// </summary>
  internal void Remove()
  {
    m_bRemoved = true;
    SetModified();
  }

  internal bool IsRemoved()
  {
    return m_bRemoved;
  }

  /// <summary>
  /// Marks the data modified and enlists the parent item. With no transaction running, a new one is
  /// created on the parent's database, the item is added and the transaction is committed at once.
  /// With a transaction running, the item is added to it and committing is left to that
  /// transaction's owner.
  /// </summary>
  internal void SetModified()
  {
    m_bModified = true;
    MDPartsDatabaseTransaction CurrentTransaction;
    bool ownTransaction = false;
    if (!MDPartsDatabaseTransactionManager.getInstance().IsTransactionRunning)
    {
      // Requires m_Parent and its Database to be non-null; otherwise this throws a
      // NullReferenceException.
      CurrentTransaction = m_Parent.Database.CreateTransaction();
      ownTransaction = true;
    }
    else
      CurrentTransaction = MDPartsDatabaseTransactionManager.getInstance().CurrentTransaction;
    CurrentTransaction.Add(m_Parent);
    if (ownTransaction)
      CurrentTransaction.Commit();
  }

  internal MDPartsDatabaseItem Parent
  {
    get
    {
      return m_Parent;
    }
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

public partial class MDPartsDatabaseTransaction : IDisposable
{
  /// <summary>
  /// Database this transaction was opened on.
  /// </summary>
  private MDPartsDatabase m_Database;

  /// <summary>
  /// Items enlisted through Add while the transaction is open.
  /// </summary>
  private System.Collections.ArrayList m_Items;

  private void DisposeManaged()
  {
    IDisposable id = m_Items as IDisposable;
    if (id != null)
      id.Dispose();
    m_Items = null;
    this.ReleaseNative();
  }

  /// <summary>
  /// db must not be null, because its AdoDatabase is read at once. A null native pointer skips
  /// BeginDatabaseTransaction, but the item list is still created.
  /// </summary>
  internal unsafe MDPartsDatabaseTransaction(MDPartsDatabase db)
  {
    m_Database = db;
    m_Items = null;
    DbAdoDatabase *pAdoDatabase = db.AdoDatabase;
    if (pAdoDatabase != null)
    {
      NativeMethods.BeginDatabaseTransaction(pAdoDatabase);
    }
    m_Items = new System.Collections.ArrayList();
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

public sealed partial class MDAnyPropertyId : IDisposable
{
  private unsafe EPropDescr* m_pPropDescr;

  /// <summary>
  /// Each enum is converted to int and then to ushort. In an unchecked context, values outside
  /// 0–65535 wrap, so −1 becomes 65535.
  /// </summary>
  public static implicit operator MDAnyPropertyId(Properties.MDSymbolLibrary id)
  {
    return new MDAnyPropertyId((ushort)(int)id);
  }

  public static implicit operator MDAnyPropertyId(Properties.MDPartsDatabaseItem id)
  {
    return new MDAnyPropertyId((ushort)(int)id);
  }

  public static implicit operator MDAnyPropertyId(Properties.MDSymbolVariant id)
  {
    return new MDAnyPropertyId((ushort)(int)id);
  }

  public static implicit operator MDAnyPropertyId(Properties.MDSymbol id)
  {
    return new MDAnyPropertyId((ushort)(int)id);
  }

  /// <summary>
  /// The same Id can be read as any of the four property enums. Nothing checks which enum it was
  /// built from.
  /// </summary>
  public Properties.MDSymbol AsMDSymbol
  {
    get
    {
      return (Properties.MDSymbol)Id;
    }
  }

  public static implicit operator Properties.MDSymbol(MDAnyPropertyId id)
  {
    return (Properties.MDSymbol)id.Id;
  }

  public Properties.MDSymbolVariant AsMDSymbolVariant
  {
    get
    {
      return (Properties.MDSymbolVariant)Id;
    }
  }

  public static implicit operator Properties.MDSymbolVariant(MDAnyPropertyId id)
  {
    return (Properties.MDSymbolVariant)id.Id;
  }

  public Properties.MDPartsDatabaseItem AsMDPartsDatabaseItem
  {
    get
    {
      return (Properties.MDPartsDatabaseItem)Id;
    }
  }

  public static implicit operator Properties.MDPartsDatabaseItem(MDAnyPropertyId id)
  {
    return (Properties.MDPartsDatabaseItem)id.Id;
  }

  public Properties.MDSymbolLibrary AsMDSymbolLibrary
  {
    get
    {
      return (Properties.MDSymbolLibrary)Id;
    }
  }

  public static implicit operator Properties.MDSymbolLibrary(MDAnyPropertyId id)
  {
    return (Properties.MDSymbolLibrary)id.Id;
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    // Both branches call ReleaseNative, so disposal and finalization release the same way.
    if (disposing)
      this.ReleaseNative();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

public partial class MDPropertyDefinition : IDisposable
{
  /// <summary>
  /// Type codes for property definitions; the numbers are not consecutive, so keep them exactly as
  /// they are.
  /// </summary>
  public enum MDPropertyType
  {
    Bool = 1,
    Long = 4,
    Double = 6,
    String = 7,
    Point = 13,
    Time = 14,
    MultilangString = 15,
    ValueWithUnit = 26
  }

  /// <summary>
  /// Protected so that derived definition classes can reach the native definition.
  /// </summary>
  protected unsafe EPropertyDef* m_pDefinition;

  private void DisposeManaged()
  {
    this.ReleaseNative();
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.ReleaseNative();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
}
