using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.Entities
{
    /// <summary>
    /// Strategy questionnaire. The four responsible users pair with the four SLA fields by stage.
    /// </summary>
    public class QuestionarioEstrategista
    {
        public int IdQuestionarioEstrategista { get; set; }
        public string NomeQuestionario { get; set; }

        public DateTime? DataPriorizacao { get; set; }
        public DateTime? DataAbertura { get; set; }

        /// <summary>
        /// Plain int, unconstrained here.
        /// </summary>
        public int Prioridade { get; set; }

        public bool NecessarioTreinamento { get; set; }

        public int DiasTotais { get; set; }

        public string Descricao { get; set; }

        public int IdCarteira { get; set; }
        public int IdAssunto { get; set; }
        public int IdQuestionarioRisco { get; set; }

        public int IdResponsavelParametrizacao { get; set; }
        public int IdResponsavelHomologacao { get; set; }
        /// <summary>
        /// Training is optional: its responsible user and SLA are nullable, unlike the other three
        /// stages.
        /// </summary>
        public int? IdResponsavelTreinamento { get; set; }
        public int IdResponsavelImplantacao { get; set; }

        public int IdQuestionarioEtapa { get; set; }

        public int IdUsuarioCriacao { get; set; }
        public int? IdUsuarioExclusao { get; set; }
        public int? IdUsuarioPriorizacao { get; set; }

        /// <summary>
        /// SLA values are ints per stage, matching EnumSLAParametroQuestionario.
        /// </summary>
        public int SLAParametrizacao { get; set; }
        public int SLAHomologacao { get; set; }
        public int? SLATreinamento { get; set; }
        public int SLAImplantacao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataImplantacao { get; set; }


        /* Usuários */
        public virtual Usuario UsuarioExclusao { get; set; }
        public virtual Usuario UsuarioCriacao { get; set; }
        public virtual Usuario UsuarioResponsavelImplantacao { get; set; }
        public virtual Usuario UsuarioResponsavelTreinamento { get; set; }
        public virtual Usuario UsuarioResponsavelHomologaçao { get; set; }
        public virtual Usuario UsuarioResponsavelParametrizacao { get; set; }
        public virtual Usuario UsuarioPriorizacao { get; set; }

        public virtual QuestionarioRisco QuestionarioRisco { get; set; }

        public virtual Assunto Assunto { get; set; }
        public virtual Carteira Carteira { get; set; }

        public virtual QuestionarioEtapa QuestionarioEtapa { get; set; }
    }
}
