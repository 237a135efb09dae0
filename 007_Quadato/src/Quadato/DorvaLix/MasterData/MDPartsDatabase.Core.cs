// The parts of MDPartsDatabase, its transactions and items: the items of a database by type and
// name, each wrapped in the class of its type; a transaction writes the changed values of the items it holds to the
// database when committed, and takes the database back to its start when it ends without commit.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartsDatabase
    {
        ~MDPartsDatabase()
        {
            this.Dispose(false);
        }

        private unsafe MDAddress[] GetAddresses(MDPartsDatabaseItem.Enums.Type type)
        {
            List<MDAddress> addresses = new List<MDAddress>();
            foreach (IntPtr handle in NativeMasterData.GetItems(this.m_pAdoDatabase, (int)type))
            {
                addresses.Add((MDAddress)this.wrapAndRelease((BaseHandle*)handle.ToPointer()));
            }
            return addresses.ToArray();
        }

        private MDAddress GetAddress(MDPartsDatabaseItem.Enums.Type type, string shortName)
        {
            return (MDAddress)this.GetItem(type, shortName);
        }

        private unsafe MDPartsDatabaseItem GetItem(MDPartsDatabaseItem.Enums.Type type, string name)
        {
            return this.wrapAndRelease(NativeMasterData.FindItem(this.m_pAdoDatabase, (int)type, name));
        }

        private unsafe bool ExistsItem(MDPartsDatabaseItem.Enums.Type type, string name)
        {
            return NativeMasterData.ExistsItem(this.m_pAdoDatabase, (int)type, name);
        }

        private unsafe MDPartsDatabaseItem wrapAndRelease(BaseHandle* handle)
        {
            if (handle == null)
            {
                return null;
            }
            try
            {
                return MDPartsDatabase.wrapItem(this, handle);
            }
            finally
            {
                Module1.DeleteHandle(handle);
            }
        }

        /// <summary>The item of the handle, wrapped in the class of its type (the handle stays the caller's).</summary>
        internal static unsafe MDPartsDatabaseItem wrapItem(MDPartsDatabase db, BaseHandle* handle)
        {
            if (db == null)
            {
                db = new MDPartsDatabase(NativeMasterData.GetItemDatabase(handle));
                db._bDelete = true;
            }
            MDPartsDatabaseItem item;
            switch ((MDPartsDatabaseItem.Enums.Type)NativeMasterData.GetItemType(handle))
            {
                case MDPartsDatabaseItem.Enums.Type.Component:
                case MDPartsDatabaseItem.Enums.Type.Assembly:
                case MDPartsDatabaseItem.Enums.Type.Module:
                    item = new MDPart(db);
                    break;
                case MDPartsDatabaseItem.Enums.Type.Customer:
                case MDPartsDatabaseItem.Enums.Type.Manufacturer:
                    item = create(typeof(MDAddress));
                    break;
                case MDPartsDatabaseItem.Enums.Type.Construction:
                    item = create(typeof(MDConstruction));
                    break;
                case MDPartsDatabaseItem.Enums.Type.ConnectionPointInfo:
                    item = create(typeof(MDConnectionPointInfo));
                    break;
                case MDPartsDatabaseItem.Enums.Type.AccessoryList:
                    item = create(typeof(MDAccessoryList));
                    break;
                case MDPartsDatabaseItem.Enums.Type.AccessoryPlacement:
                    item = create(typeof(MDAccessoryPlacement));
                    break;
                default:
                    item = new MDPartsDatabaseItem(db);
                    break;
            }
            item.setDatabase(db);
            Internal.Handle.Set(item, handle);
            return item;
        }

        /// <summary>
        /// Creates an item of a class whose only constructor takes a part handle and leaves every field at its default
        /// (reflection under Mono cannot pass a pointer to it): the object is made with its fields at their defaults,
        /// and the caller sets the handle.
        /// </summary>
        private static MDPartsDatabaseItem create(Type type)
        {
            return (MDPartsDatabaseItem)FormatterServices.GetUninitializedObject(type);
        }

        private unsafe void ReleaseNative()
        {
            if (this._bDelete && this.m_pAdoDatabase != null)
            {
                NativeMasterData.CloseDatabase(this.m_pAdoDatabase);
            }
            this.m_pAdoDatabase = null;
        }
    }

    public partial class MDPartsDatabaseTransaction
    {
        private bool m_bFinished;

        /// <summary>The items held, kept apart from m_Items, which the managed dispose drops before the rollback.</summary>
        private readonly List<MDPartsDatabaseItem> m_Enlisted = new List<MDPartsDatabaseItem>();

        ~MDPartsDatabaseTransaction()
        {
            this.Dispose(false);
        }

        /// <summary>Holds the item in the transaction: its changed values are written when the transaction commits.</summary>
        internal void Add(MDPartsDatabaseItem item)
        {
            if (this.m_Items != null && !this.m_Items.Contains(item))
            {
                this.m_Items.Add(item);
                this.m_Enlisted.Add(item);
            }
        }

        /// <summary>Writes the changed values of the items to the database and makes them final.</summary>
        public unsafe void Commit()
        {
            if (this.m_bFinished)
            {
                return;
            }
            foreach (MDPartsDatabaseItem item in this.m_Items)
            {
                item.BeforeCommit();
                item.storeChanges();
            }
            if (this.m_Database.AdoDatabase != null)
            {
                NativeMasterData.CommitTransaction(this.m_Database.AdoDatabase);
            }
            this.finish();
        }

        /// <summary>Takes the database back to the start of the transaction; the items forget their changed values.</summary>
        public unsafe void Rollback()
        {
            if (this.m_bFinished)
            {
                return;
            }
            if (this.m_Database.AdoDatabase != null)
            {
                NativeMasterData.RollbackTransaction(this.m_Database.AdoDatabase);
            }
            foreach (MDPartsDatabaseItem item in this.m_Enlisted)
            {
                item.discardChanges();
            }
            this.finish();
        }

        private void finish()
        {
            this.m_bFinished = true;
            MDPartsDatabaseTransactionManager.getInstance().transactionFinished(this);
        }

        /// <summary>A transaction that ends without commit is rolled back.</summary>
        private void ReleaseNative()
        {
            this.Rollback();
        }
    }

    internal partial class MDPartsDatabaseTransactionManager
    {
        internal MDPartsDatabaseTransaction CreateTransaction(MDPartsDatabase db)
        {
            this.m_CurrentTransaction = new MDPartsDatabaseTransaction(db);
            return this.m_CurrentTransaction;
        }

        internal void transactionFinished(MDPartsDatabaseTransaction transaction)
        {
            if (this.m_CurrentTransaction == transaction)
            {
                this.m_CurrentTransaction = null;
            }
        }
    }

    public partial class MDPartsDatabaseItem
    {
        internal void setDatabase(MDPartsDatabase db)
        {
            this.m_Database = db;
        }

        /// <summary>The database the item belongs to.</summary>
        internal MDPartsDatabase Database
        {
            get
            {
                return this.m_Database;
            }
        }

        /// <summary>The item's type, as the database holds it.</summary>
        internal virtual unsafe MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return this.m_phObject == null ? MDPartsDatabaseItem.Enums.Type.Undefined : (MDPartsDatabaseItem.Enums.Type)NativeMasterData.GetItemType(this.m_phObject);
            }
        }
    }
}
