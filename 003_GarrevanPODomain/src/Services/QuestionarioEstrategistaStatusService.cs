/*
 * Exposes the ServiceBase operations for QuestionarioEstrategistaStatus. The repository given to
 * the constructor becomes the base's forwarding target and is also kept as its typed interface, so
 * both refer to the same object.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioEstrategistaStatusService : ServiceBase<QuestionarioEstrategistaStatus>, IQuestionarioEstrategistaStatusService
    {
        private IQuestionarioEstrategistaStatusRepository _questionarioEstrategistaStatusRepository;

        public QuestionarioEstrategistaStatusService(IQuestionarioEstrategistaStatusRepository questionarioEstrategistaStatusRepository) : base(questionarioEstrategistaStatusRepository)
        {
            _questionarioEstrategistaStatusRepository = questionarioEstrategistaStatusRepository;
        }
    }
}
