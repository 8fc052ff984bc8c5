/*
 * Links a user to a project as a member. It records the user who added the link and when, plus an
 * optional exclusion date and user. Each foreign id has a matching virtual navigation property.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class IntegrantesProjeto
    {
        public int IdIntegranteProjeto { get; set; }
        public int IdProjeto { get; set; }
        public int IdUsuarioIntegrante { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public virtual Usuario UsuarioInclusao { get; set; }
        public virtual Usuario UsuarioExclusao { get; set; }
        public virtual Usuario UsuarioIntegrante { get; set; }
        public virtual Projeto Projeto { get; set; }
    }
}
