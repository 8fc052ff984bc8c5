/*
 * Wires the program's three layers into a Simple Injector container: the application services, the
 * domain services and the repositories, with each interface bound to one class, plus the data
 * context bound to its own type. That comes to 79 registrations (1 + 26 × 3), all with
 * Lifestyle.Scoped. Within one scope, each type resolves to a single instance, and any component
 * that takes PortalOperacoesContext gets that scope's one context. Nothing is resolved here. The
 * caller creates the container, sets its default scoped lifestyle, calls Register once, and only
 * after that resolves anything.
 */
using Garrevan.PO.Application.AppServices;
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Interfaces.IRepositories;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Domain.Services;
using Garrevan.PO.Infra.Data.Context;
using Garrevan.PO.Infra.Data.Repositories;
using SimpleInjector;

namespace IoC
{
    /// <summary>
    /// Registers the context (one per scope) and every repository, domain service and application
    /// service against its interface.
    /// </summary>
    public static class Bootstraper
    {
        /// <summary>
        /// This must run before the container's first GetInstance or Verify, because Simple
        /// Injector locks a container on first use and any later Register call throws. By default a
        /// service type may be registered only once, so calling this twice on one container, or
        /// adding a second line for the same interface, throws rather than replacing the first
        /// registration. The order of the lines does not matter, because dependencies are looked up
        /// when an instance is built, not when it is registered.
        /// </summary>
        public static void Register(Container container)
        {
            // The context is registered by its own class, not by an interface, so consumers must
            // ask for PortalOperacoesContext itself. Lifestyle.Scoped takes its meaning from the
            // container's DefaultScopedLifestyle, and resolving the context, or anything that
            // depends on it, with no active scope throws. If the context is disposable, Simple
            // Injector disposes it when its scope ends, so no component should keep it beyond that
            // scope.
            container.Register<PortalOperacoesContext>(Lifestyle.Scoped);

            // Application services, one line per entity (26 lines). Simple Injector builds each
            // class through its constructor and resolves that constructor's parameters from these
            // same registrations. Any interface those constructors take must therefore be
            // registered somewhere in this method, or building the class fails. The domain-service
            // and repository blocks below list the same 26 entities in the same order.
            container.Register<IAreaAppService, AreaAppService>(Lifestyle.Scoped);
            container.Register<IAssuntoAppService, AssuntoAppService>(Lifestyle.Scoped);
            container.Register<ICarteiraAppService, CarteiraAppService>(Lifestyle.Scoped);
            container.Register<IIntegrantesProjetoAppService, IntegrantesProjetoAppService>(Lifestyle.Scoped);
            container.Register<INivelCompartilhamentoAppService, NivelCompartilhamentoAppService>(Lifestyle.Scoped);
            container.Register<IOcorrenciaAppService, OcorrenciaAppService>(Lifestyle.Scoped);
            container.Register<IParametroAppService, ParametroAppService>(Lifestyle.Scoped);
            container.Register<IPerfilAppService, PerfilAppService>(Lifestyle.Scoped);
            container.Register<IPostAppService, PostAppService>(Lifestyle.Scoped);
            container.Register<IPostComentarioAppService, PostComentarioAppService>(Lifestyle.Scoped);
            container.Register<IPostNivelCompartUsuarioAppService, PostNivelCompartUsuarioAppService>(Lifestyle.Scoped);
            container.Register<IProjetoAppService, ProjetoAppService>(Lifestyle.Scoped);
            container.Register<IProjetoComentarioAppService, ProjetoComentarioAppService>(Lifestyle.Scoped);
            container.Register<IProjetoDocumentoAppService, ProjetoDocumentoAppService>(Lifestyle.Scoped);
            container.Register<IProjetoHorasTrabalhadasAppService, ProjetoHorasTrabalhadasAppService>(Lifestyle.Scoped);
            container.Register<IProjetoRiscoAppService, ProjetoRiscoAppService>(Lifestyle.Scoped);
            container.Register<IProjetoStatusAppService, ProjetoStatusAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioDocumentosAppService, QuestionarioDocumentosAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaAppService, QuestionarioEstrategistaAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaReportQuinzenalAppService, QuestionarioEstrategistaReportQuinzenalAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaStatusAppService, QuestionarioEstrategistaStatusAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEtapaAppService, QuestionarioEtapaAppService>(Lifestyle.Scoped);
            container.Register<IQuestionarioRiscoAppService, QuestionarioRiscoAppService>(Lifestyle.Scoped);
            container.Register<ITemplateCategoriaAppService, TemplateCategoriaAppService>(Lifestyle.Scoped);
            container.Register<ITemplateDocumentoAppService, TemplateDocumentoAppService>(Lifestyle.Scoped);
            container.Register<IUsuarioAppService, UsuarioAppService>(Lifestyle.Scoped);

            // Domain services, the middle layer, listing the same entities in the same order as
            // above, each interface bound to one class. They must stay Scoped like the rest: if
            // one were made Singleton while depending on a Scoped repository, Simple Injector's
            // diagnostics would report a lifestyle mismatch, because that singleton would keep one
            // scope's instance for good.
            container.Register<IAreaService, AreaService>(Lifestyle.Scoped);
            container.Register<IAssuntoService, AssuntoService>(Lifestyle.Scoped);
            container.Register<ICarteiraService, CarteiraService>(Lifestyle.Scoped);
            container.Register<IIntegrantesProjetoService, IntegrantesProjetoService>(Lifestyle.Scoped);
            container.Register<INivelCompartilhamentoService, NivelCompartilhamentoService>(Lifestyle.Scoped);
            container.Register<IOcorrenciaService, OcorrenciaService>(Lifestyle.Scoped);
            container.Register<IParametroService, ParametroService>(Lifestyle.Scoped);
            container.Register<IPerfilService, PerfilService>(Lifestyle.Scoped);
            container.Register<IPostService, PostService>(Lifestyle.Scoped);
            container.Register<IPostComentarioService, PostComentarioService>(Lifestyle.Scoped);
            container.Register<IPostNivelCompartUsuarioService, PostNivelCompartilhamentoService>(Lifestyle.Scoped);
            container.Register<IProjetoService, ProjetoService>(Lifestyle.Scoped);
            container.Register<IProjetoComentarioService, ProjetoComentarioService>(Lifestyle.Scoped);
            container.Register<IProjetoDocumentoService, ProjetoDocumentoService>(Lifestyle.Scoped);
            container.Register<IProjetoHorasTrabalhadasService, ProjetoHorasTrabalhadasService>(Lifestyle.Scoped);
            container.Register<IProjetoRiscoService, ProjetoRiscoService>(Lifestyle.Scoped);
            container.Register<IProjetoStatusService, ProjetoStatusService>(Lifestyle.Scoped);
            container.Register<IQuestionarioDocumentosService, QuestionarioDocumentosService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaService, QuestionarioEstrategistaService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaReportQuinzenalService, QuestionarioEstrategistaReportQuinzenalService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaStatusService, QuestionarioEstrategistaStatusService>(Lifestyle.Scoped);
            container.Register<IQuestionarioEtapaService, QuestionarioEtapaService>(Lifestyle.Scoped);
            container.Register<IQuestionarioRiscoService, QuestionarioRiscoService>(Lifestyle.Scoped);
            container.Register<ITemplateCategoriaService, TemplateCategoriaService>(Lifestyle.Scoped);
            container.Register<ITemplateDocumentoService, TemplateDocumentoService>(Lifestyle.Scoped);
            container.Register<IUsuarioService, UsuarioService>(Lifestyle.Scoped);

            // Repositories, the layer that sits next to PortalOperacoesContext, one per entity in
            // the same order as the two blocks above. Any repository whose constructor takes the
            // context receives that scope's single instance, so all repositories resolved in one
            // scope work on the same context object.
            container.Register<IAreaRepository, AreaRepository>(Lifestyle.Scoped);
            container.Register<IAssuntoRepository, AssuntoRepository>(Lifestyle.Scoped);
            container.Register<ICarteiraRepository, CarteiraRepository>(Lifestyle.Scoped);
            container.Register<IIntegrantesProjetoRepository, IntegrantesProjetoRepository>(Lifestyle.Scoped);
            container.Register<INivelCompartilhamentoRepository, NivelCompartilhamentoRepository>(Lifestyle.Scoped);
            container.Register<IOcorrenciaRepository, OcorrenciaRepository>(Lifestyle.Scoped);
            container.Register<IParametroRepository, ParametroRepository>(Lifestyle.Scoped);
            container.Register<IPerfilRepository, PerfilRepository>(Lifestyle.Scoped);
            container.Register<IPostRepository, PostRepository>(Lifestyle.Scoped);
            container.Register<IPostComentarioRepository, PostComentarioRepository>(Lifestyle.Scoped);
            container.Register<IPostNivelCompartUsuarioRepository, PostNivelCompartUsuarioRepository>(Lifestyle.Scoped);
            container.Register<IProjetoRepository, ProjetoRepository>(Lifestyle.Scoped);
            container.Register<IProjetoComentarioRepository, ProjetoComentarioRepository>(Lifestyle.Scoped);
            container.Register<IProjetoDocumentoRepository, ProjetoDocumentoRepository>(Lifestyle.Scoped);
            container.Register<IProjetoHorasTrabalhadasRepository, ProjetoHorasTrabalhadasRepository>(Lifestyle.Scoped);
            container.Register<IProjetoRiscoRepository, ProjetoRiscoRepository>(Lifestyle.Scoped);
            container.Register<IProjetoStatusRepository, ProjetoStatusRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioDocumentosRepository, QuestionarioDocumentosRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaRepository, QuestionarioEstrategistaRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaReportQuinzenalRepository, QuestionarioEstrategistaReportQuinzenalRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioEstrategistaStatusRepository, QuestionarioEstrategistaStatusRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioEtapaRepository, QuestionarioEtapaRepository>(Lifestyle.Scoped);
            container.Register<IQuestionarioRiscoRepository, QuestionarioRiscoRepository>(Lifestyle.Scoped);
            container.Register<ITemplateCategoriaRepository, TemplateCategoriaRepository>(Lifestyle.Scoped);
            container.Register<ITemplateDocumentoRepository, TemplateDocumentoRepository>(Lifestyle.Scoped);
            container.Register<IUsuarioRepository, UsuarioRepository>(Lifestyle.Scoped);
        }
    }
}
