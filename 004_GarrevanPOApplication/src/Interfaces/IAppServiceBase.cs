/*
 * Generic CRUD contract that every entity's application service extends. It covers adding,
 * fetching by id, fetching all or by an expression filter, updating, removing one entity or by
 * filter, and Save.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IAppServiceBase<TEntity> where TEntity : class
    {
        void Add(TEntity obj);
        TEntity GetById(int id);
        IEnumerable<TEntity> GetAll();
        void Update(TEntity obj);
        /// <summary>
        /// Same input as Update, but returns an int.
        /// </summary>
        int UpdateGetCount(TEntity obj); 
        void Remove(TEntity obj);
        IEnumerable<TEntity> GetByFilter(Expression<System.Func<TEntity, bool>> lambda);
        void RemoveByFilter(Expression<System.Func<TEntity, bool>> lambda);
        int Save();
    }
}
