/*
 * Shapes the home page feed. HomeViewModel wraps a sequence of HomePostViewModel items. Each item
 * is a post with its creator, dates and sharing level. It also carries a list of domain Usuario
 * entities, a list of PostComentarioDTO comments, and photo and user-name strings for display.
 */
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Web;
using Garrevan.PO.Domain.DTOs;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class HomePostViewModel
    {
        public Int32 IdPost { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public Int32 IdUsuarioCriacao { get; set; }
        public string NomeUsuarioCriacao { get; set; }
        public Int32 IdNivelCompartilhamento { get; set; }
        /// <summary>
        /// Holds domain Usuario entities directly rather than view models, so views reach entity
        /// properties through it.
        /// </summary>
        public List<Usuario> lstUsuariosGerencia { get; set; }
        public List<PostComentarioDTO> lstPostComentario { get; set; }
        public string urlFoto { get; set; }
        public string usuarioNome { get; set; }
    }

    public class HomeViewModel
    {
        /// <summary>
        /// Typed as IEnumerable, so any sequence fits. A view that enumerates it more than once
        /// walks the sequence again each time.
        /// </summary>
        public IEnumerable<HomePostViewModel> HomePostViewModel { get; set; }
    }
}
