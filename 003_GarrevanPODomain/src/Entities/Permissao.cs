/*
 * Links an optional Perfil to an optional Menu entry through four action flags, an active flag and
 * three dates, and is mapped to the Permissao table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Garrevan.PO.Domain.Entities
{
    [Table("Permissao")]
    public class Permissao
    {
        [Key]
        public int Id { get; set; }
        public int? IdPerfil { get; set; }
        /// <summary>
        /// This attribute applies to the Perfil property after the blank line and names IdPerfil as
        /// its foreign key.
        /// </summary>
        [ForeignKey("IdPerfil")]

        public virtual Perfil Perfil { get; set; }

        public int? IdMenu { get; set; }
        [ForeignKey("IdMenu")]
        public virtual Menu Menu { get; set; }

        /// <summary>
        /// Required rejects a null or empty name during validation, and StringLength caps it at 200
        /// characters.
        /// </summary>
        [Required]
        [StringLength(200)]
        public String Nome { get; set; }

        public bool Visualizar { get; set; }

        public bool Adicionar { get; set; }

        public bool Editar { get; set; }

        public bool Deletar { get; set; }

        public bool Ativo { get; set; }


        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Inclusao { get; set; }


        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Exclusao { get; set; }


        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Alteracao { get; set; }

    }
}
