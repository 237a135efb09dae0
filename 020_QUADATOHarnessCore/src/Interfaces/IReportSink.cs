/*
 * A sink is bound to an IReportable data source and loads from it through Load. The reportable
 * exposes its items as an enumerable, a Count, and a DataChanged event with OnDataChange. Derived
 * contracts add index-based moving, deletion and empty-item creation for reference types, or
 * incremental adding with an ItemAdded event.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IReportSink<T>
    {
        IReportable<T> DataSource { get; set; }

        bool Load();
    }

    public interface IReportable<T>
    {
        IEnumerable<T> Iterator { get; }

        int Count { get; }

        event EventHandler DataChanged;

        void OnDataChange();
    }

    public interface IReordableReportable<T> : IReportable<T>
    {
        void MoveTo(int index, T what);
    }

    public interface IUpdatableReportable<T> : IReportable<T> where T : class
    {
        void Delete(T what);

        T AddEmptyItem();
    }

    public interface IReportableInc<T> : IReportable<T>
    {
        void Add(T item);

        event EventHandler<EventArgs<T>> ItemAdded;
    }
}
