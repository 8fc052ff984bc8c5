/*
 * Serves QuestionarioRisco entities through the inherited ServiceBase calls. Its constructor
 * passes the repository to the base and also stores it as the typed interface.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioRiscoService : ServiceBase<QuestionarioRisco>, IQuestionarioRiscoService
    {
        private IQuestionarioRiscoRepository _questionarioRiscoRepository;

        public QuestionarioRiscoService(IQuestionarioRiscoRepository questionarioRiscoRepository) : base(questionarioRiscoRepository)
        {
            _questionarioRiscoRepository = questionarioRiscoRepository;
        }
    }
}
