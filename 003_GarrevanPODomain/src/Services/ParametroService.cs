/*
 * Serves Parametro entities through ServiceBase. The repository goes to the base constructor and
 * is kept in a private typed field as well.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class ParametroService : ServiceBase<Parametro>, IParametroService
    {
        private IParametroRepository _paramRepository;

        public ParametroService(IParametroRepository paramRepository) : base(paramRepository)
        {
            _paramRepository = paramRepository;
        }
    }
}
