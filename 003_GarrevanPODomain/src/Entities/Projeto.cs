/*
 * Project record with a status, an optional risk, planning dates, cost figures and six user links,
 * each tied by a ForeignKey attribute to its id property. The inclusion user, the status and
 * ProjetoNivelOY are required values. The other user ids and most dates are nullable, so their
 * navigation properties may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    public class Projeto
    {
        public int IdProjeto { get; set; }
        public string NomeProjeto { get; set; }

        /// <summary>
        /// Stored as text, so comparing or summing completion needs parsing first; for example, "9"
        /// sorts after "10" as a string.
        /// </summary>
        public string PercentualConclusao { get; set; }
        public int IdProjetoStatus { get; set; }
        /// <summary>
        /// Optional link to ProjetoRisco; when it is null, ProjetoRisco stays unset.
        /// </summary>
        public int? IdRisco { get; set; }

        public DateTime DataAbertura { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataEntega { get; set; }
        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }

        public int? IdUsuarioExclusao { get; set; }
        public int IdUsuarioInclusao { get; set; }
        public int? IdUsuarioAlteracao { get; set; }

        public int? IdUsuarioAnalista { get; set; }
        public int? IdUsuarioDesenvolvedor { get; set; }

        public string NumeroOY { get; set; }

        public DateTime? DataFatal { get; set; }
        public DateTime? DataMuro { get; set; }
        public DateTime? DataLegal { get; set; }
        public DateTime? DataTermino { get; set; }

        public bool DemandaLegal { get; set; }

        public int? IdUsuarioPontoFocal { get; set; }

        public int ProjetoNivelOY { get; set; } //nivel

        /// <summary>
        /// Both are nullable, so a product such as CustoHoras * CustoPorHora is null whenever
        /// either one is null; for example, 10 * null gives null.
        /// </summary>
        public decimal? CustoHoras { get; set; } //total horas
        public decimal? CustoPorHora { get; set; } //custo por hora

        public string OutrasInformacoes { get; set; }

        [ForeignKey("IdUsuarioInclusao")]
        public virtual Usuario UsuarioInclusao { get; set; }

        [ForeignKey("IdUsuarioExclusao")]
        public virtual Usuario UsuarioExclusao { get; set; }

        [ForeignKey("IdUsuarioAlteracao")]
        public virtual Usuario UsuarioAlteracao { get; set; }

        [ForeignKey("IdUsuarioAnalista")]
        public virtual Usuario UsuarioAnalista { get; set; }

        [ForeignKey("IdUsuarioDesenvolvedor")]
        public virtual Usuario UsuarioDesenvolvedor { get; set; }

        [ForeignKey("IdUsuarioPontoFocal")]
        public virtual Usuario UsuarioPontoFocal { get; set; }

        [ForeignKey("IdProjetoStatus")]
        public virtual ProjetoStatus ProjetoStatus { get; set; }

        [ForeignKey("IdRisco")]
        public virtual ProjetoRisco ProjetoRisco { get; set; }


    }
}
