/*
 * Gives QuestionarioEtapa the generic service operations. Each inherited call forwards to the
 * repository passed in, which this class also keeps in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioEtapaService : ServiceBase<QuestionarioEtapa>, IQuestionarioEtapaService
    {
        private IQuestionarioEtapaRepository _questionarioEtapaRepository;

        public QuestionarioEtapaService(IQuestionarioEtapaRepository questionarioEtapaRepository) : base(questionarioEtapaRepository)
        {
            _questionarioEtapaRepository = questionarioEtapaRepository;
        }
    }
}
