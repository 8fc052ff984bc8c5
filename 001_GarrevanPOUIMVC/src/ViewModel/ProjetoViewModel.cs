/*
 * Backs the project create and edit forms. Validated fields (name, status, risk) carry Required
 * rules and labels. Plain date, user-id and cost fields are bound from the posted form. NotMapped
 * members carry display-only names, computed hours and cost, and the SelectListItem sequences that
 * feed dropdowns. The remaining NotMapped members are the comments list, a nested document model
 * and an uploaded file. Those lists travel only from controller to view, because a browser posts
 * back just the chosen values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Web.Mvc;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class ProjetoViewModel
    {
        public int IdProjeto { get; set; }

        [Required(ErrorMessage = "Nome é obrigatório")]
        [DisplayName("Nome do projeto:")]
        [MaxLength(100)]
        public string NomeProjeto { get; set; }

        /// <summary>
        /// Kept as a string, so any text binds here; no numeric range is enforced.
        /// </summary>
        public string PercentualConclusao { get; set; }

        [Required(ErrorMessage = "Status é obrigatório")]
        [DisplayName("Status:")]
        public int IdProjetoStatus { get; set; }

        /// <summary>
        /// Because the type is nullable, Required actually rejects a missing choice: an empty
        /// dropdown value binds to null and fails validation.
        /// </summary>
        [Required(ErrorMessage = "Risco é obrigatório")]
        [DisplayName("Risco:")]
        public int? IdRisco { get; set; }

        public DateTime DataAbertura { get; set; }

        /// <summary>
        /// The display format applies in edit mode as well, so date inputs show and expect
        /// day-month-year with dashes. Parsing the posted text depends on the request culture.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayName("Data Início:")]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        public DateTime? DataInicio { get; set; }
        public DateTime? DataEntega { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        public int? IdUsuarioExclusao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }

        [DisplayName("Analista:")]
        public Int32? IdUsuarioAnalista { get; set; }
        [DisplayName("Desenvolvedor Líder:")]
        public Int32? IdUsuarioDesenvolvedor { get; set; }
        [DisplayName("Número da OY:")]
        public string NumeroOY { get; set; }
        [DisplayName("Qual data fatal:")]
        public DateTime? DataFatal { get; set; }
        [DisplayName("Data Muro:")]
        public DateTime? DataMuro { get; set; }
        [DisplayName("Data Legal:")]
        public DateTime? DataLegal { get; set; }
        [DisplayName("Data Término:")]
        public DateTime? DataTermino { get; set; }
        public bool DemandaLegal { get; set; }
        [DisplayName("Ponto Focal:")]
        public Int32? IdUsuarioPontoFocal { get; set; }
        /// <summary>
        /// Non-nullable int, so it reads 0 when nothing is bound.
        /// </summary>
        [DisplayName("Nível da OY:")]
        public int ProjetoNivelOY { get; set; }
        /// <summary>
        /// Nullable decimals, so an empty hours or rate field binds to null rather than raising a
        /// conversion error.
        /// </summary>
        [DisplayName("Horas:")]
        public decimal? CustoHoras { get; set; }
        [DisplayName("Custo p/ hora:")]
        public decimal? CustoPorHora { get; set; }
        [DisplayName("Outras Informações:")]
        public string OutrasInformacoes { get; set; }


        [NotMapped]
        public string NomeStatus { get; set; }
        [NotMapped]
        public string NomeRisco { get; set; }
        [NotMapped]
        public string ComentarioRisco { get; set; }
        /// <summary>
        /// The n2 format shows group separators and two decimals; for example, 1234.5 renders as
        /// 1,234.50 under an English culture.
        /// </summary>
        [NotMapped]
        [DisplayName("Horas Trabalhadas:")]
        [DisplayFormat(DataFormatString = "{0:n2}")]
        public decimal HorasTrabalhadas { get; set; }
        /// <summary>
        /// Nullable, so a null cost renders as empty text instead of 0.00.
        /// </summary>
        [NotMapped]
        [DisplayName("Custo:")]
        [DisplayFormat(DataFormatString = "{0:n2}")]
        public decimal? CustoTotal { get; set; }

        /// <summary>
        /// Dropdown sources are never posted back by the browser. A controller returning the form
        /// after a failed validation must fill them again, or the helpers find no items.
        /// </summary>
        [NotMapped]
        public IEnumerable<SelectListItem> lstProjetoRiscoViewModel { get; set; }
        [NotMapped]
        public IEnumerable<SelectListItem> lstProjetoStatusViewModel { get; set; }
        [NotMapped]
        public IEnumerable<SelectListItem> lstUsuarioAnalistaViewModel { get; set; }
        /// <summary>
        /// Holds comment view models for display; nothing here validates or limits its entries.
        /// </summary>
        [NotMapped]
        public List<ProjetoComentarioViewModel> lstProjetoComentarioViewModel { get; set; }
        [NotMapped]
        public List<UsuarioViewModel> lstUsuarioDesenvolvedorViewModel { get; set; }
        [NotMapped]
        public IEnumerable<SelectListItem> lstUsuarioDesenvolvedorLiderViewModel { get; set; }
        [NotMapped]
        public IEnumerable<SelectListItem> lstUsuarioPontoFocalViewModel { get; set; }
        /// <summary>
        /// Nested document model; its fields bind only when inputs use prefixed names such as
        /// ProjetoDocumentoViewModel.FluxoPaliativo.
        /// </summary>
        [NotMapped]
        public ProjetoDocumentoViewModel ProjetoDocumentoViewModel { get; set; }
        /// <summary>
        /// Bound from a file input of the same name, and only when the form posts as
        /// multipart/form-data; otherwise it stays null.
        /// </summary>
        [NotMapped]
        public HttpPostedFileBase ProjetoDocumentoPaliativo { get; set; }
        /// <summary>
        /// Another dropdown source; like the other lists, it must be assigned before each render.
        /// </summary>
        [NotMapped]
        public IEnumerable<SelectListItem> lstEnumNivel { get; set; }

    }
}
