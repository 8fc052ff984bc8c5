using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Specializes the generic base for QuestionarioEstrategistaReportQuinzenal: the constructor
    /// hands the injected service to the base, which forwards every add, query, update, removal and
    /// save to it.
    /// </summary>
    public class QuestionarioEstrategistaReportQuinzenalAppService : AppServiceBase<QuestionarioEstrategistaReportQuinzenal>, IQuestionarioEstrategistaReportQuinzenalAppService
    {
        readonly IQuestionarioEstrategistaReportQuinzenalService _questionarioEstrategistaReportQuinzenalService;

        public QuestionarioEstrategistaReportQuinzenalAppService(IQuestionarioEstrategistaReportQuinzenalService questionarioEstrategistaReportQuinzenalService)
            : base(questionarioEstrategistaReportQuinzenalService)
        {
            // Same instance the base receives, retained here as
            // IQuestionarioEstrategistaReportQuinzenalService so its entity-specific members, not
            // only those of IServiceBase, can be called through this field.
            _questionarioEstrategistaReportQuinzenalService = questionarioEstrategistaReportQuinzenalService;
        }
    }
}
