/*
 * Holds a template category for forms. Nome and Descricao are Required with their own messages.
 * The audit dates and user ids follow the nullable pattern. It also carries a list of domain
 * TemplateDocumento entities belonging to the category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class TemplateCategoriaViewModel
    {
        /// <summary>
        /// Two separate id properties; nothing in this class keeps IdCategoria and
        /// IdTemplateCategoria in step.
        /// </summary>
        public Int32 IdCategoria { get; set; }
        public int IdTemplateCategoria { get; set; }


        [Required(ErrorMessage = "Nome obrigatório")]
        [DisplayName("Nome")]
        public string Nome { get; set; }

        [Required(ErrorMessage = "Descrição obrigatória")]
        [DisplayName("Descrição")]
        public string Descricao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        /// <summary>
        /// Domain entities rather than view models, so a view rendering them works against the
        /// entity shape directly.
        /// </summary>
        public List<TemplateDocumento> lstTemplateDocumento { get; set; }
    }
}
