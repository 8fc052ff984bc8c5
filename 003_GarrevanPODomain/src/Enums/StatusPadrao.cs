/*
 * General record state: active is 1, inactive is 2 and excluded is 3, each with matching
 * Description text.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum StatusPadrao
    {
        [Description("ATIVO")]
        ATIVO=1,
        [Description("INATIVO")]
        INATIVO=2,
        [Description("EXCLUIDO")]
        EXCLUIDO=3
    }
}
