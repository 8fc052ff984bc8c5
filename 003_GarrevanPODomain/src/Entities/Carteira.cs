/*
 * Holds a named record with a numeric id, a name, a nullable exclusion date and an active flag.
 */
using System;

namespace Garrevan.PO.Domain.Entities
{
    public class Carteira
    {
        public int IdCarteira { get; set; }
        public string NomeCarteira { get; set; }
        public DateTime? DataExclusao { get; set; }
        public bool Ativo { get; set; }
    }
}
