/*
 * Registers AutoMapper maps that go from domain entities and DTOs back to view models. Controllers
 * use these maps to render data they get from the application services. For each map here, the
 * profile above defines the opposite direction, so every pair can be converted both ways. Matching
 * is by member name, so a view-model member with no counterpart in the source is left unset.
 */
using System;
using AutoMapper;
using Garrevan.PO.Domain.DTOs;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;

namespace Garrevan.PO.UI.MVC.AutoMapper
{
    public class ViewModelToDomainMappingProfile : Profile
    {
        /// <summary>
        /// The reported profile name matches the domain-to-view-model direction of the maps defined
        /// here.
        /// </summary>
        public override string ProfileName
        {
            get { return "DomainToViewModelMappings"; }
        }

        /// <summary>
        /// Mapper.Initialize builds these maps at startup when it adds this profile.
        /// </summary>
        public ViewModelToDomainMappingProfile()
        {
            CreateMap<Usuario, UsuarioViewModel>();
            CreateMap<Perfil, PerfilViewModel>();
            CreateMap<Area, AreaViewModel>();
            CreateMap<Post, PostViewModel>();
            // PostDTO can become either a PostViewModel or a HomePostViewModel, depending on the
            // target type requested in Map.
            CreateMap<PostDTO, PostViewModel>();
            CreateMap<PostDTO, HomePostViewModel>();
            CreateMap<NivelCompartilhamento, NivelCompartilhamentoViewModel>();
            CreateMap<Parametro, ParametroViewModel>();
            CreateMap<PostNivelCompartUsuario, PostNivelCompartUsuarioViewModel>();
            CreateMap<PostComentario, PostComentarioViewModel>();
            // Comments convert to PostComentarioViewModel from either the entity or the DTO.
            CreateMap<PostComentarioDTO, PostComentarioViewModel>();
            CreateMap<TemplateCategoria, TemplateCategoriaViewModel>();
            CreateMap<TemplateDocumento, TemplateDocumentoViewModel>();
            CreateMap<QuestionarioEstrategista, QuestionarioEstrategistaViewModel>();
            CreateMap<QuestionarioEstrategistaStatus, QuestionarioEstrategistaStatusViewModel>();
            CreateMap<QuestionarioEstrategistaReportQuinzenal, QuestionarioEstrategistaReportQuinzenalViewModel>();
            CreateMap<QuestionarioRisco, QuestionarioRiscoViewModel>();
            CreateMap<Carteira, CarteiraViewModel>();
            CreateMap<Assunto, AssuntoViewModel>();
            CreateMap<QuestionarioEtapa, QuestionarioEtapaViewModel>();
            CreateMap<QuestionarioDocumentos, QuestionarioDocumentosViewModel>();
            CreateMap<Projeto, ProjetoViewModel>();
            CreateMap<ProjetoComentario, ProjetoComentarioViewModel>();
            CreateMap<ProjetoHorasTrabalhadas, ProjetoHorasTrabalhadasViewModel>();
            CreateMap<ProjetoRisco, ProjetoRiscoViewModel>();
            CreateMap<ProjetoStatus, ProjetoStatusViewModel>();
            CreateMap<IntegrantesProjeto, IntegrantesProjetoViewModel>();
            CreateMap<ProjetoDocumento, ProjetoDocumentoViewModel>();
        }
    }
}
