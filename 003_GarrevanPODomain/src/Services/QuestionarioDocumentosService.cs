/*
 * Gives the questionnaire file entity the ServiceBase operations, so file rows are added, fetched,
 * updated, removed and saved through the one repository passed to the constructor. That repository
 * is also held in a typed field.
 */
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;

namespace Garrevan.PO.Domain.Services
{
    public class QuestionarioDocumentosService : ServiceBase<QuestionarioDocumentos>, IQuestionarioDocumentosService
    {
        private IQuestionarioDocumentosRepository _questionarioDocumentosRepository;

        public QuestionarioDocumentosService(IQuestionarioDocumentosRepository questionarioDocumentosRepository) : base(questionarioDocumentosRepository)
        {
            _questionarioDocumentosRepository = questionarioDocumentosRepository;
        }
    }
}
