using System.Linq.Expressions;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.Data.Context;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Application service for QuestionarioDocumentos that adds nothing to the inherited
    /// operations; each one forwards to the IQuestionarioDocumentosService passed to the base.
    /// </summary>
    public class QuestionarioDocumentosAppService : AppServiceBase<QuestionarioDocumentos>, IQuestionarioDocumentosAppService
    {
        readonly IQuestionarioDocumentosService _questionarioDocumentosService;

        public QuestionarioDocumentosAppService(IQuestionarioDocumentosService questionarioDocumentosService)
            : base(questionarioDocumentosService)
        {
            // Stores the identical service object under its entity-specific interface, beside the
            // base's IServiceBase reference.
            _questionarioDocumentosService = questionarioDocumentosService;
        }
    }
}
