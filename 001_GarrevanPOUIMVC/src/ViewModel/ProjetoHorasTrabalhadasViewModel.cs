/*
 * Holds one entry of time worked on a project. The date and the minute count carry Required rules
 * and display labels. The audit dates and user ids follow the nullable pattern used elsewhere. Two
 * NotMapped totals carry computed figures for display.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoHorasTrabalhadasViewModel
    {
        public int IdProjetoHorasTrabalhadas { get; set; }
        public int IdProjeto { get; set; }

        [Required(ErrorMessage = "Data é obrigatória")]
        [DisplayName("Data trabalhada:")]
        public DateTime DataTrabalhada { get; set; }

        [Required(ErrorMessage = "Minutos são obrigatórios")]
        [DisplayName("Minutos trabalhados:")]
        public int MinutosTrabalhados { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }
        public int? IdUsuarioExclusao { get; set; }

        /// <summary>
        /// The totals are separate integers for hours and minutes. NotMapped keeps them out of any
        /// Entity Framework mapping, so they are filled only by code, never loaded as columns.
        /// </summary>
        [NotMapped]
        public int TotalHorasTrabalhadas { get; set; }
        [NotMapped]
        public int TotalMinutosTrabalhados { get; set; }
    }
}
