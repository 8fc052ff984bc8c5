/*
 * Declares the QuestionarioEtapa repository as IRepositoryBase<QuestionarioEtapa> alone;
 * Bootstraper binds it to QuestionarioEtapaRepository.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Domain.Interfaces.IRepositories
{
    public interface IQuestionarioEtapaRepository : IRepositoryBase<QuestionarioEtapa>
    {
    }
}
