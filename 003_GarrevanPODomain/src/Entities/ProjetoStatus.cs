/*
 * Holds a status label as text, with the same audit columns. The inclusion user and date are
 * required, and alteration and exclusion are nullable. Each ForeignKey attribute names the int
 * property that backs the Usuario navigation below it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class ProjetoStatus
    {
        public int IdProjetoStatus { get; set; }
        public string DescricaoProjetoStatus { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        [ForeignKey("IdUsuarioInclusao")]
        public virtual Usuario UsuarioInclusao { get; set; }
        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }
    }
}
