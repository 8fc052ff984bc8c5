/*
 * User profile with a name, an active flag and a Comportamento string; Nullable<DateTime> is the
 * same type as the DateTime? used elsewhere.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class Perfil
    {
        public int IdPerfil { get; set; }
        public string  Nome { get; set; }
        public bool Ativo { get; set; }
        public string Comportamento { get; set; }
        public DateTime DataInclusao { get; set; }
        public Nullable<DateTime> DataExclusao { get; set; }
        public Nullable<DateTime> DataAlteracao { get; set; }

    }
}
