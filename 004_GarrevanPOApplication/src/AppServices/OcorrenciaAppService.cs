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
        private readonly IOcorrenciaService _ocorrenciaService;

        /// <summary>
        /// The domain service is handed to the base class and also stored locally.
        /// </summary>
        public OcorrenciaAppService(IOcorrenciaService ocorrenciaService)
            : base(ocorrenciaService)
        {
            _ocorrenciaService = ocorrenciaService;
        }

       
    }
}
