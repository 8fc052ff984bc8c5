/*
 * Menu entry mapped to the Menu table. It holds the controller and action it points to, an icon, a
 * level string, an active flag, an optional area and user, and three dates.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Garrevan.PO.Domain.Entities
{
    [Table("Menu")]
    public class Menu
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so an entry may belong to no area, and Area is then null.
        /// </summary>
        public int? IdArea { get; set; }
        [ForeignKey("IdArea")]
        public virtual Area Area { get; set; }
        /// <summary>
        /// StringLength caps the text during validation and sets the column's maximum length in
        /// Entity Framework.
        /// </summary>
        [StringLength(200)]
        public String Nome { get; set; }
        [StringLength(50)]
        public String Nivel { get; set; }
        [StringLength(100)]
        public String Controller { get; set; }
        [StringLength(50)]
        public String Acao { get; set; }
        [StringLength(50)]
        public String Icone { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// Shown as month/day/year when formatted for display.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Inclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Exclusao { get; set; }
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}")]
        public DateTime Dt_Alteracao { get; set; }

        public int? IdUsuario { get; set; }
        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }
    }
}
