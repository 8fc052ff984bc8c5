/*
 * Wraps one entity type's data operations for the application layer, forwarding add, lookup,
 * filtered query, update, removal and save calls to the IServiceBase given to the constructor and
 * returning its results unchanged. No logic runs here, so behaviour on null, missing ids or
 * failures is the service's. Filters travel as expression trees, so the service receives them as
 * inspectable data rather than compiled delegates.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;


namespace Garrevan.PO.Application.AppServices
{
    public class AppServiceBase<TEntity> : IAppServiceBase<TEntity> where TEntity : class
    {
        protected readonly IServiceBase<TEntity> _serviceBase;
        protected PortalOperacoesContext _context;

        public AppServiceBase(IServiceBase<TEntity> serviceBase)
        {
            _serviceBase = serviceBase;
        }

        public void Add(TEntity obj)
        {
            _serviceBase.Add(obj);
        }

        public IEnumerable<TEntity> GetAll()
        {
            return _serviceBase.GetAll();
        }

        public IEnumerable<TEntity> GetByFilter(Expression<System.Func<TEntity, bool>> lambda)
        {
            return _serviceBase.GetByFilter(lambda);
        }

        /// <summary>
        /// Only member marked virtual, so a derived app service can replace filtered removal while
        /// every other call stays a plain forward.
        /// </summary>
        public virtual void RemoveByFilter(Expression<System.Func<TEntity, bool>> lambda)
        {
            _serviceBase.RemoveByFilter(lambda); 
        }

        public TEntity GetById(int id)
        {
            return _serviceBase.GetById(id);
        }

        public void Remove(TEntity obj)
        {
            _serviceBase.Remove(obj);
        }

        public int Save()
        {
            // Returns whatever count the service reports for the save, unchanged.
            return _serviceBase.Save();
        }

        public void Update(TEntity obj)
        {
            _serviceBase.Update(obj);
        }

        public int UpdateGetCount(TEntity obj)
        {
            return _serviceBase.UpdateGetCount(obj);
        }
    }
}
