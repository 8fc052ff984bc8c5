/*
 * Generic service layer over one repository for any class entity. Every method is virtual and
 * passes its argument straight to the same-named repository call, returning that result untouched.
 * Subclasses hand their typed repository to this constructor and may override any method. Add,
 * Update, Remove and RemoveByFilter return nothing. Their GetCount variants, like Save, return the
 * repository's int.
 */
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Garrevan.PO.Domain.Services
{
    public class ServiceBase<TEntity> : IServiceBase<TEntity> where TEntity : class
    {
        /// <summary>
        /// Protected so subclasses can reach it. Every method below forwards to this one instance.
        /// </summary>
        protected IRepositoryBase<TEntity> _repositoryBase;

        public ServiceBase(IRepositoryBase<TEntity> repositoryBase)
        {
            _repositoryBase = repositoryBase;
        }

        public virtual void Add(TEntity obj)
        {
            _repositoryBase.Add(obj);
        }

        /// <summary>
        /// Returns the repository's AddGetCount result, the number of entries written.
        /// </summary>
        public virtual int AddGetCount(TEntity obj)
        {
            return _repositoryBase.AddGetCount(obj);
        }

        public virtual IEnumerable<TEntity> GetAll()
        {
            return _repositoryBase.GetAll();
        }

        public virtual IEnumerable<TEntity> GetByFilter(Expression<System.Func<TEntity, bool>> lambda)
        {
            return _repositoryBase.GetByFilter(lambda);

        }

        public virtual void RemoveByFilter(Expression<System.Func<TEntity, bool>> lambda)
        {
            _repositoryBase.RemoveByFilter(lambda);
        }

        public virtual int RemoveByFilterGetCount(Expression<System.Func<TEntity, bool>> lambda)
        {
            return _repositoryBase.RemoveByFilterGetCount(lambda);
        }

        public virtual TEntity GetById(int id)
        {
            return _repositoryBase.GetById(id);
        }

        public virtual void Remove(TEntity obj)
        {
            _repositoryBase.Remove(obj);
        }

        /// <summary>
        /// Returns whatever int the repository's Save produces. This class adds no ordering between
        /// Save and the other calls; any such rule belongs to the repository.
        /// </summary>
        public virtual int Save()
        {
            return _repositoryBase.Save();
        }

        public virtual void Update(TEntity obj)
        {
            _repositoryBase.Update(obj);
        }

        public virtual int UpdateGetCount(TEntity obj)
        {
            return _repositoryBase.UpdateGetCount(obj);
        }

    }
}
