/*
 * Generic repository contract for any reference-type entity. It covers adding, updating and
 * removing by object or by predicate, querying by id, in full or by filter, and a Save that
 * returns an int.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garrevan.PO.Domain.Interfaces.IRepositories
{
    public interface IRepositoryBase<TEntity> where TEntity : class
    {
        void Add(TEntity obj);

        /// <summary>
        /// Returns the number of entries written.
        /// </summary>
        int AddGetCount(TEntity obj);

        TEntity GetById(int id);

        IEnumerable<TEntity> GetAll();

        void Update(TEntity obj);

        int UpdateGetCount(TEntity obj);

        void Remove(TEntity obj);

        /// <summary>
        /// Taking an expression tree lets an implementation translate the predicate into a query
        /// instead of only running it in memory.
        /// </summary>
        IEnumerable<TEntity> GetByFilter(Expression<Func<TEntity, bool>> lambda);

        void RemoveByFilter(Expression<Func<TEntity, bool>> lambda);

        int RemoveByFilterGetCount(Expression<Func<TEntity, bool>> lambda);

        int Save();
    }
}
