/*
 * Priority levels 1 to 3 whose Description holds display text; for example, MEDIO shows as MÉDIO.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsNivelPrioridade
    {
        [Description("BAIXO")]
        BAIXO=1,
        [Description("MÉDIO")]
        MEDIO=2,
        [Description("MODERADO")]
        MODERADO=3
    }
}
