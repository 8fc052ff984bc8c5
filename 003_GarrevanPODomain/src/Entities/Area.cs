/*
 * Organizational area record with a name, a description and audit dates; the exclusion and
 * alteration dates are nullable and stay null until they are set.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace Garrevan.PO.Domain.Entities
{
    public class Area
    {
        public int IdArea { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
    }
}
