/*
 * Declares the QuestionarioDocumentos application service as
 * IAppServiceBase<QuestionarioDocumentos> alone; Bootstraper binds it to
 * QuestionarioDocumentosAppService.
 */
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.Application.Interfaces
{
    public interface IQuestionarioDocumentosAppService : IAppServiceBase<QuestionarioDocumentos>
    {
    }
}
