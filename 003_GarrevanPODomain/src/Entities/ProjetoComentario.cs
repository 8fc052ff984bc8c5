/*
 * Stores a text comment on a project together with its audit trail. The author's id and the
 * inclusion time are required. The alteration and exclusion times, and the ids of the users who
 * made them, are nullable. Each ForeignKey attribute names the int property that backs the Usuario
 * or Projeto navigation placed under it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class ProjetoComentario
    {
        public int IdProjetoComentario { get; set; }
        public int IdProjeto { get; set; }
        public int IdUsuarioComentario { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        [ForeignKey("IdUsuarioComentario")]
        public virtual Usuario UsuarioComentario { get; set; }
        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }
        [ForeignKey("IdProjeto")]
        public virtual Projeto Projeto { get; set; }
    }
}
