/*
 * Gives the id-only QuestionarioEstrategistaReportQuinzenal entity the ServiceBase operations by
 * passing its repository to the base constructor. The same repository is also stored in a private
 * typed field, so base calls and any code in this class reach one instance.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioEstrategistaReportQuinzenalService : ServiceBase<QuestionarioEstrategistaReportQuinzenal>, IQuestionarioEstrategistaReportQuinzenalService
    {
        private IQuestionarioEstrategistaReportQuinzenalRepository _questionarioEstrategistaReportQuinzenalRepository;

        public QuestionarioEstrategistaReportQuinzenalService(IQuestionarioEstrategistaReportQuinzenalRepository questionarioEstrategistaReportQuinzenalRepository) : base(questionarioEstrategistaReportQuinzenalRepository)
        {
            _questionarioEstrategistaReportQuinzenalRepository = questionarioEstrategistaReportQuinzenalRepository;
        }
    }
}
