namespace Garrevan.PO.Application.AppServices
{
    using Interfaces;
    using Domain.Entities;
    using Domain.Interfaces.IServices;

    /// <summary>
    /// Application service for occurrences. All behaviour comes from the generic base operations
    /// over IOcorrenciaService.
    /// </summary>
    public class OcorrenciaAppService : AppServiceBase<Ocorrencia>, IOcorrenciaAppService
    {
        private readonly IOcorrenciaService _ocorrenciaAppService;

        /// <summary>
        /// The domain service is handed to the base class and also stored locally, even though the
        /// field's name says app service.
        /// </summary>
        public OcorrenciaAppService(IOcorrenciaService ocorrenciaAppService)
            : base(ocorrenciaAppService)
        {
            _ocorrenciaAppService = ocorrenciaAppService;
        }

       
    }
}
