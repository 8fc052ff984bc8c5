/*
 * Gives TemplateCategoria the ServiceBase operations by handing its repository to the base
 * constructor. It also keeps that repository in a private typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class TemplateCategoriaService : ServiceBase<TemplateCategoria>, ITemplateCategoriaService
    {
        private ITemplateCategoriaRepository _templateCategoriaRepository;

        public TemplateCategoriaService(ITemplateCategoriaRepository templateCategoriaRepository) : base(templateCategoriaRepository)
        {
            _templateCategoriaRepository = templateCategoriaRepository;
        }
    }
}
