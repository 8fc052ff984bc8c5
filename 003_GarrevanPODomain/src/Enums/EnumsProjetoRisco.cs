/*
 * Project progress states 1 to 5 with display text; EnumsQuestionarioRisco shares these names and
 * values, so casting through int keeps the same member.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsProjetoRisco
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
