/*
 * Sharing level record with a description, audit dates and the id of the user who created it,
 * which is also reachable through UsuarioInclusao.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class NivelCompartilhamento
    {
        public int IdNivelCompartilhamento { get; set; }
        public string Descricao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int IdUsuarioInclusao { get; set; }

        /* Usuários */
        public virtual Usuario UsuarioInclusao { get; set; }

    }
}
