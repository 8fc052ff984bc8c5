/*
 * Generic Entity Framework repository from which the entity repositories here derive. It takes the
 * context, looks up the entity's set once in the constructor, and sends every write through Save.
 * Save commits the context's pending changes and, on a validation failure, prints each failing
 * entity and property to the console before rethrowing. Read methods return sequences whose
 * database query runs only when the caller enumerates them.
 */
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Infra.Data.Context;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Garrevan.PO.Infra.Data.Repositories
{
    public class RepositoryBase<TEntity> : IRepositoryBase<TEntity> where TEntity : class
    {
        protected PortalOperacoesContext _context;
        protected readonly IDbSet<TEntity> _dbset;

        public RepositoryBase(PortalOperacoesContext context)
        {
            _context = context;
            _dbset = context.Set<TEntity>();
        }

        public virtual void Add(TEntity obj)
        {
            _dbset.Add(obj);
            Save();
        }

        /// <summary>
        /// Returns the count SaveChanges reports of state entries written, so the caller can check
        /// that the insert reached the database.
        /// </summary>
        public virtual int AddGetCount(TEntity obj)
        {
            _dbset.Add(obj);
            return Save();
        }

        public virtual IEnumerable<TEntity> GetAll()
        {
            return _dbset.AsEnumerable();
        }

        public virtual IEnumerable<TEntity> GetByFilter(Expression<Func<TEntity, bool>> lambda)
        {
            return _dbset.Where(lambda).AsEnumerable();
        }

        public virtual void RemoveByFilter(Expression<Func<TEntity, bool>> lambda)
        {
            var response = _dbset.Where(lambda).ToList();

            foreach (var p in response)
            {
                _dbset.Remove(p);
                Save();
            }
        }

        /// <summary>
        /// Marks every match for deletion and then commits once, so the returned count covers all
        /// rows removed in that single save; with no matches it saves nothing and returns zero.
        /// </summary>
        public virtual int RemoveByFilterGetCount(Expression<Func<TEntity, bool>> lambda)
        {
            var response = _dbset.Where(lambda).AsEnumerable();

            foreach (var p in response)
            {
                _dbset.Remove(p);
            }

            return Save();
        }

        /// <summary>
        /// Find looks first among entities the context already tracks and queries the database only
        /// if none match. It returns null when no row has the key, which must be a single int.
        /// </summary>
        public virtual TEntity GetById(int id)
        {
            return _dbset.Find(id);
        }

        public virtual void Remove(TEntity obj)
        {
            _dbset.Remove(obj);
            Save();
        }

        /// <summary>
        /// Because the context may be shared by several repositories, this commits every pending
        /// change on it, not only the entity the calling method touched.
        /// </summary>
        public virtual int Save()
        {
            try
            {
                return _context.SaveChanges();
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
            {
                foreach (var validationErrors in dbEx.EntityValidationErrors)
                {
                    Console.WriteLine("Entidade do tipo \"{0}\" no estado \"{1}\" tem os seguintes erros de validação:",
                        validationErrors.Entry.Entity.GetType().Name, validationErrors.Entry.State);

                    foreach (var validationError in validationErrors.ValidationErrors)
                    {
                        Console.WriteLine("- Property: \"{0}\", Erro: \"{1}\"",
                            validationError.PropertyName, validationError.ErrorMessage);
                    }
                }
                throw;
            }
        }
        private static string getAmbiente()
        {
            string codAmbiente = Environment.GetEnvironmentVariable("COD_AMBI_EXO");
            codAmbiente = string.IsNullOrEmpty(codAmbiente) ? "DES" : codAmbiente; //Default Dev
            return "Sql_Token_" + codAmbiente;
        }

        /// <summary>
        /// Marking the entity Modified makes SaveChanges write every mapped column, not only the
        /// ones that changed.
        /// </summary>
        public virtual void Update(TEntity obj)
        {
            _context.Entry(obj).State = EntityState.Modified;
            Save();
        }

        public virtual int UpdateGetCount(TEntity obj)
        {
            _context.Entry(obj).State = EntityState.Unchanged;
            _context.Entry(obj).State = EntityState.Modified;
            return Save();
        }
    }
}
