/*
 * Serves QuestionarioEstrategista entities, the parent of the questionnaire files, through
 * ServiceBase. The constructor hands its repository to the base and stores it in a typed field as
 * well.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioEstrategistaService : ServiceBase<QuestionarioEstrategista>, IQuestionarioEstrategistaService
    {
        private IQuestionarioEstrategistaRepository _questionarioEstrategistaRepository;

        public QuestionarioEstrategistaService(IQuestionarioEstrategistaRepository questionarioEstrategistaRepository) : base(questionarioEstrategistaRepository)
        {
            _questionarioEstrategistaRepository = questionarioEstrategistaRepository;
        }
    }
}
