/*
 * Declares the ProjetoRisco domain service as IServiceBase<ProjetoRisco> alone; Bootstraper binds
 * it to ProjetoRiscoService.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Domain.Interfaces.IServices
{
    public interface IProjetoRiscoService : IServiceBase<ProjetoRisco>
    {
    }
}
