/*
 * QuestionarioEstrategista contract that adds ProcessaEnvioRelatorio, which returns a bool, to the
 * generic CRUD members.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IQuestionarioEstrategistaAppService : IAppServiceBase<QuestionarioEstrategista>
    {
        bool ProcessaEnvioRelatorio();
    }
}
