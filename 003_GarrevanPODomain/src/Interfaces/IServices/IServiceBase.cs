/*
 * Generic service contract for any reference-type entity, offering void and int-returning variants
 * of add, update and remove, predicate-based query and removal, and a Save returning an int.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garrevan.PO.Domain.Interfaces.IServices
{
    public interface IServiceBase<TEntity> where TEntity : class
    {
        void Add(TEntity obj);
        int AddGetCount(TEntity obj);
        TEntity GetById(int id);
        IEnumerable<TEntity> GetAll();
        void Update(TEntity obj);
        int UpdateGetCount(TEntity obj);
        void Remove(TEntity obj);
        /// <summary>
        /// Takes an expression tree rather than a compiled delegate, so an implementation can
        /// inspect or translate the predicate.
        /// </summary>
        IEnumerable<TEntity> GetByFilter(Expression<Func<TEntity, bool>> lambda);
        void RemoveByFilter(Expression<Func<TEntity, bool>> lambda);
        int RemoveByFilterGetCount(Expression<Func<TEntity, bool>> lambda);
        int Save();
    }
}
