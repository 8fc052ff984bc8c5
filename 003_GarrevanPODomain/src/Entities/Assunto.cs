/*
 * Holds a subject record: numeric id, name, optional exclusion date and an active flag.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class Assunto
    {
        public int IdAssunto { get; set; }
        public string NomeAssunto { get; set; }
        public DateTime? DataExclusao { get; set; }
        public bool Ativo { get; set; }
    }
}
