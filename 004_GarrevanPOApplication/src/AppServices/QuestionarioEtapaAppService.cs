using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Application service for QuestionarioEtapa; all operations are inherited and forward to the
    /// IQuestionarioEtapaService handed to the base constructor.
    /// </summary>
    public class QuestionarioEtapaAppService : AppServiceBase<QuestionarioEtapa>, IQuestionarioEtapaAppService
    {
        readonly IQuestionarioEtapaService _questionarioEtapaService;

        public QuestionarioEtapaAppService(IQuestionarioEtapaService questionarioEtapaService)
            : base(questionarioEtapaService)
        {
            // Same object as the base's service, held here under its narrower QuestionarioEtapa
            // interface.
            _questionarioEtapaService = questionarioEtapaService;
        }
    }
}
