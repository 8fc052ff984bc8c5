/*
 * Six project statuses numbered 1 to 6, each with uppercase display text in its Description
 * attribute; the value 0 is not a defined member.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsStatusProjeto
    {
        [Description("EM ANDAMENTO")]
        EM_ANDAMENTO =1,
        [Description("PAUSADO")]
        PAUSADO =2,
        [Description("CANCELADO")]
        CANCELADO=3,
        [Description("DESENVOLVIMENTO")]
        DESENVOLVIMENTO=4,
        [Description("IMPLANTAÇÃO")]
        IMNPLANTACAO=5,
        [Description("HOMOLOGAÇÃO")]
        HOMOLOGACAO=6
    }
}
