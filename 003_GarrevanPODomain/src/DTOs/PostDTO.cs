/*
 * Bundles a post with its author's name and id, its sharing level id, the users linked to it and
 * its comments as PostComentarioDTO items, so one object carries the post and its related data.
 */
using Garrevan.PO.Domain.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.DTOs
{
    public class PostDTO
    {

        public int IdPost { get; set; }
        public string Titulo { get; set; }

        public string NomeUsuarioCriacao { get; set; }
        public string Descricao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }


        public int IdUsuarioCriacao { get; set; }


        public int IdNivelCompartilhamento { get; set; }


        /// <summary>
        /// Holds full Usuario entities rather than DTOs, unlike the comment list below.
        /// </summary>
        public List<Usuario> lstUsuariosGerencia { get; set; }
        public List<PostComentarioDTO> lstPostComentario { get; set; }
        public string urlFoto { get; set; }
        public string usuarioNome { get; set; }
    }

}
