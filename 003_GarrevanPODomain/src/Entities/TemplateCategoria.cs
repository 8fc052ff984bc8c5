/*
 * Template category with a name, a description and an audit trail; the creating user is required,
 * the alteration and exclusion users are optional, and each is linked by a ForeignKey attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class TemplateCategoria
    {
        public int IdCategoria { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// All three dates display as month/day/year when they are formatted for display.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime DataInclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataExclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime? DataAlteracao { get; set; }

        /// <summary>
        /// Non-nullable, so the creating user is a required column, while the other two ids stay
        /// null until they are set.
        /// </summary>
        public int IdUsuarioCriacao { get; set; }
        [ForeignKey("IdUsuarioCriacao")]
        public virtual Usuario UsuarioCriacao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }
    }
}
