/*
 * Registers AutoMapper maps that go from view models to domain entities and DTOs. Controllers use
 * these maps to turn bound form data into objects for the application services. Each map copies
 * members whose names match. Only the listed direction is set up, and the profile below supplies
 * the reverse direction. Some view models have two targets: a map to the entity and a map to the
 * matching DTO.
 */
using System;
using AutoMapper;
using Garrevan.PO.Domain.DTOs;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.UI.MVC.ViewModel;

namespace Garrevan.PO.UI.MVC.AutoMapper
{
    public class DomainToViewModelMappingProfile : Profile
    {
        /// <summary>
        /// The reported profile name matches the view-model-to-domain direction of the maps defined
        /// here.
        /// </summary>
        public override string ProfileName
        {
            get { return "ViewModelToDomainMappings"; }
        }

        /// <summary>
        /// Each mapping is registered when the profile is constructed, which happens when
        /// Mapper.Initialize calls AddProfile.
        /// </summary>
        public DomainToViewModelMappingProfile()
        {
            CreateMap<UsuarioViewModel, Usuario>();
            CreateMap<PerfilViewModel, Perfil>();
            CreateMap<AreaViewModel, Area>();
            CreateMap<PostViewModel, Post>();
            // PostViewModel maps both to the Post entity and to PostDTO, and HomePostViewModel
            // maps only to PostDTO.
            CreateMap<PostViewModel, PostDTO>();
            CreateMap<HomePostViewModel, PostDTO>();
            CreateMap<NivelCompartilhamentoViewModel, NivelCompartilhamento>();
            CreateMap<ParametroViewModel, Parametro>();
            CreateMap<PostNivelCompartUsuarioViewModel, PostNivelCompartUsuario>();
            CreateMap<PostComentarioViewModel, PostComentario>();
            // Comment view models likewise map both to the entity and to the DTO.
            CreateMap<PostComentarioViewModel, PostComentarioDTO>();
            CreateMap<TemplateCategoriaViewModel, TemplateCategoria>();
            CreateMap<TemplateDocumentoViewModel, TemplateDocumento>();
            CreateMap<QuestionarioEstrategistaViewModel, QuestionarioEstrategista>();
            CreateMap<QuestionarioEstrategistaStatusViewModel, QuestionarioEstrategistaStatus>();
            CreateMap<QuestionarioEstrategistaReportQuinzenalViewModel, QuestionarioEstrategistaReportQuinzenal>();
            CreateMap<QuestionarioRiscoViewModel, QuestionarioRisco>();
            CreateMap<CarteiraViewModel, Carteira>();
            CreateMap<AssuntoViewModel, Assunto>();
            CreateMap<QuestionarioEtapaViewModel, QuestionarioEtapa>();
            CreateMap<QuestionarioDocumentosViewModel, QuestionarioDocumentos>();
            CreateMap<ProjetoViewModel, Projeto>();
            CreateMap<ProjetoComentarioViewModel, ProjetoComentario>();
            CreateMap<ProjetoHorasTrabalhadasViewModel, ProjetoHorasTrabalhadas>();
            CreateMap<ProjetoRiscoViewModel, ProjetoRisco>();
            CreateMap<ProjetoStatusViewModel, ProjetoStatus>();
            CreateMap<IntegrantesProjetoViewModel, IntegrantesProjeto>();
            CreateMap<ProjetoDocumentoViewModel, ProjetoDocumento>();
        }

    }
}
