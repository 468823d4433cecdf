/*
 * A DbSet test double backed by an ObservableCollection. LINQ queries run as LINQ to Objects over
 * the list, Add appends to it, and Local exposes that same collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Fennotor.WorkPlan.Data.EFModels.Tests
{
    /// <summary>
    /// A DbSet double over a list, for code that only queries and adds.
    /// </summary>
    internal class InMemoryDbSet<T> : DbSet<T>, IQueryable<T> where T : class
    {
        private readonly ObservableCollection<T> items;
        private readonly IQueryable<T> query;

        public InMemoryDbSet(params T[] existing)
        {
            items = new ObservableCollection<T>(existing);
            // AsQueryable wraps the live collection, so entities added later show up in queries
            // run afterwards.
            query = items.AsQueryable();
        }

        public override ObservableCollection<T> Local => items;

        public override T Add(T entity)
        {
            items.Add(entity);
            return entity;
        }

        /// <summary>
        /// Re-implementing IQueryable&lt;T&gt; on this class makes these explicit members replace
        /// DbSet's own, so LINQ calls reach the list's provider instead of EF's.
        /// </summary>
        Type IQueryable.ElementType => query.ElementType;

        Expression IQueryable.Expression => query.Expression;

        IQueryProvider IQueryable.Provider => query.Provider;

        IEnumerator<T> IEnumerable<T>.GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
