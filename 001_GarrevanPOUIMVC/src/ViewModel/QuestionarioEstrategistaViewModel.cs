/*
 * Backs the questionnaire form and detail pages. The plain fields hold the questionnaire's dates,
 * stage, priority, portfolio, subject, risk and responsible users. Each stage's responsible user
 * has a matching SLA integer. The NotMapped members carry display names and SelectList dropdown
 * sources, which are not posted back. They also carry the attached document models and the
 * uploaded files posted with the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Web.Mvc;
using Garrevan.PO.Domain.Entities;

namespace Garrevan.PO.UI.MVC.ViewModel
{
    public class QuestionarioEstrategistaViewModel
    {
        public int IdQuestionarioEstrategista { get; set; }
        public string NomeQuestionario { get; set; }

        public DateTime? DataPriorizacao { get; set; }
        public DateTime? DataAbertura { get; set; }
        public int IdQuestionarioEtapa { get; set; }
        public int Prioridade { get; set; }
        public bool NecessarioTreinamento { get; set; }
        public int DiasTotais { get; set; }
        public string Descricao { get; set; }
        public int IdCarteira { get; set; }
        public int IdAssunto { get; set; }
        public int IdQuestionarioRisco { get; set; }
        /// <summary>
        /// Nullable, so a questionnaire can exist without a prioritizing user; the two NotMapped
        /// name fields are then left empty.
        /// </summary>
        public int? IdUsuarioPriorizacao { get; set; }


        [NotMapped]
        public string NomeUsuarioPriorizacao { get; set; }

        [NotMapped]
        public string NomeCargoUsuarioPriorizacao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataImplantacao { get; set; }
        /// <summary>
        /// Parametrization, homologation and implantation responsibles are non-nullable ints and
        /// read 0 if not bound. The treinamento responsible is nullable, like SLATreinamento, so
        /// both can be absent together.
        /// </summary>
        public int IdResponsavelParametrizacao { get; set; }
        public int IdResponsavelHomologacao { get; set; }
        public int? IdResponsavelTreinamento { get; set; }
        public int IdResponsavelImplantacao { get; set; }
        public int IdUsuarioCriacao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        /// <summary>
        /// SLA values are plain integers; nothing here fixes their unit or range.
        /// </summary>
        public int SLAParametrizacao { get; set; }
        public int SLAHomologacao { get; set; }
        public int? SLATreinamento { get; set; }
        public int SLAImplantacao { get; set; }

        [NotMapped]
        public string NomeAreaUsuario { get; set; }
        [NotMapped]
        public string NomeQuestionarioRisco { get; set; }
        [NotMapped]
        public string NomeUsuarioCriacao { get; set; }
        /// <summary>
        /// SelectList instances feed the responsible dropdowns. The browser posts back only the
        /// chosen id, so these must be rebuilt before the form is shown again.
        /// </summary>
        [NotMapped]
        public SelectList lstUsuarioResponsavelImplantacao { get; set; }
        [NotMapped]
        public SelectList lstUsuarioResponsavelTreinamento { get; set; }
        [NotMapped]
        public SelectList lstUsuarioResponsavelHomologacao { get; set; }
        [NotMapped]
        public SelectList lstUsuarioResponsavelParametrizacao { get; set; }
        [NotMapped]
        public SelectList lstCarteira { get; set; }
        [NotMapped]
        public SelectList lstAssunto { get; set; }
        [NotMapped]
        public string NomeAssunto { get; set; }
        [NotMapped]
        public string NomeCarteira { get; set; }
        [NotMapped]
        public string NomeQuestionarioEtapa { get; set; }
        /// <summary>
        /// Documents already stored for this questionnaire, as view models carrying the file bytes.
        /// </summary>
        [NotMapped]
        public List<QuestionarioDocumentosViewModel> lstQuestionarioDocumentos { get; set; }
        /// <summary>
        /// Bound from a multiple-file input named lstFile; it needs multipart/form-data encoding.
        /// When no file is chosen, the list can hold a null entry, so each item needs a null check.
        /// </summary>
        [NotMapped]
        public List<HttpPostedFileBase> lstFile { get; set; }
    }
}
