/*
 * Model for one record with a required Nome, an active flag and audit dates. It also carries two
 * collections of UsuarioViewModel and an int id that a view can bind to alongside the record's own
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class PerfilViewModel
    {
        public int IdPerfil { get; set; }
        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        public string Nome { get; set; }
        public bool Ativo { get; set; }
        public string Comportamento { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        /// <summary>
        /// Both collections stay null unless a caller assigns them, so a view must check before
        /// iterating.
        /// </summary>
        public List<UsuarioViewModel> lstUsuariosGerencia { get; set; }
        public IEnumerable<UsuarioViewModel> lstGerencias { get; set; }
        /// <summary>
        /// A single int, so it binds one chosen value on post-back, and it is 0 when nothing is
        /// posted.
        /// </summary>
        public int idGerencia { get; set; }
    }
}
