/*
 * Same five states and values as EnumsProjetoRisco, each with display text in its Description and
 * numbered from 1, so 0 names no member.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsQuestionarioRisco
    {
        [Description("A iniciar")]
        A_iniciar = 1,
        [Description("Em andamento")]
        Em_andamento = 2,
        [Description("Risco de atraso")]
        Risco_atraso = 3,
        [Description("Atrasado")]
        Atrasado = 4,
        [Description("Concluído")]
        Concluido = 5
    }
}
