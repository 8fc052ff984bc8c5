/*
 * Flattened form of QuestionarioEstrategista. The lookup ids sit next to their resolved names, and
 * the prioritizing user's name, area and cargo are copied in as text. Each responsible role
 * becomes a list of Usuario instead of a single id. The per-stage SLA values and the deletion user
 * are not carried, and Selecionado has no entity counterpart.
 */
using System;
using System.Collections.Generic;
using Garrevan.PO.Domain.Entities;
using System.ComponentModel.DataAnnotations.Schema;

namespace Garrevan.PO.Domain.DTOs
{
    public class QuestionarioEstrategistaDTO
    {
        public int IdQuestionarioEstrategista { get; set; }
        public string NomeQuestionario { get; set; }

        /// <summary>
        /// These dates are non-nullable here, but DataPriorizacao and DataAbertura are nullable in
        /// the entity, so copying an entity that lacks them needs a fallback value.
        /// </summary>
        public DateTime DataPriorizacao { get; set; }
        public DateTime DataAbertura { get; set; }

        public int IdQuestionarioEtapa { get; set; }

        public int Prioridade { get; set; }

        public bool NecessarioTreinamento { get; set; }

        public int DiasTotais { get; set; }

        public string Descricao { get; set; }

        public int IdCarteira { get; set; }
        public int IdAssunto { get; set; }
        public int IdQuestionarioRisco { get; set; }

        public int? IdUsuarioPriorizacao { get; set; }
        public string NomeUsuarioPriorizacao { get; set; }
        public string NomeAreaUsuarioPriorizacao { get; set; }
        public string NomeCargoUsuarioPriorizacao { get; set; }

        public DateTime DataInclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public DateTime DataAlteracao { get; set; }

        public DateTime? DataImplantacao { get; set; }

        public int IdUsuarioCriacao { get; set; }
        public string NomeAreaUsuario { get; set; }
        public string NomeQuestionarioRisco { get; set; }

        public string NomeUsuarioCriacao { get; set; }

        public List<Usuario> lstUsuarioResponsavelImplantacao { get; set; }
        public List<Usuario> lstUsuarioResponsavelTreinamento { get; set; }
        public List<Usuario> lstUsuarioResponsavelHomologacao { get; set; }
        public List<Usuario> lstUsuarioResponsavelParametrizacao { get; set; }

        public string NomeAssunto { get; set; }
        public string NomeCarteira { get; set; }
        public string NomeQuestionarioEtapa { get; set; }

        /// <summary>
        /// Plain flag that is not stored on the entity; the code that builds a list of these DTOs
        /// sets it per item.
        /// </summary>
        public bool Selecionado { get; set; }
    }
}
