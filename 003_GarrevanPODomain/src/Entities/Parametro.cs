/*
 * Named setting whose value is stored as free text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class Parametro
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// MaxLength with no size, together with the ntext column type, lets Valor hold text of any
        /// length.
        /// </summary>
        [MaxLength]
        [Column(TypeName = "ntext")]
        public string Valor { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
    }
}
