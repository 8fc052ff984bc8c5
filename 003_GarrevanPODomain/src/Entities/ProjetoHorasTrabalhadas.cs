/*
 * Records time worked on a project on one date, with audit fields like those of the other project
 * entities. The inclusion user and date are required, while alteration and exclusion data are
 * nullable. Each ForeignKey attribute pairs a navigation with its id property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class ProjetoHorasTrabalhadas
    {
        public int IdProjetoHorasTrabalhadas { get; set; }
        public int IdProjeto { get; set; }
        public DateTime DataTrabalhada { get; set; }
        /// <summary>
        /// Kept as whole minutes, so one hour and a half is stored as 90.
        /// </summary>
        public int MinutosTrabalhados { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        [ForeignKey("IdUsuarioInclusao")]
        public virtual Usuario UsuarioInclusao { get; set; }
        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }
        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }
        [ForeignKey("IdProjeto")]
        public virtual Projeto Projeto { get; set; }
    }
}
