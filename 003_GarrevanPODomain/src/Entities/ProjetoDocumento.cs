/*
 * Document record attached to a project, with a FluxoPaliativo flag and a full audit trail. The
 * inclusion user is required, while the alteration and exclusion users are nullable, and each is
 * tied by an attribute to its navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class ProjetoDocumento
    {
        public int IdProjetoDocumento { get; set; }

        /// <summary>
        /// Non-nullable and linked through the ForeignKey on Projeto below, so each row needs a
        /// project.
        /// </summary>
        public int IdProjeto { get; set; }

        public bool FluxoPaliativo { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataExclusao { get; set; }

        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }

        [ForeignKey("IdProjeto")]
        public virtual Projeto Projeto { get; set; }

        [ForeignKey("IdUsuarioInclusao")]
        public virtual Usuario UsuarioInclusao { get; set; }

        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }

        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }
    }
}
