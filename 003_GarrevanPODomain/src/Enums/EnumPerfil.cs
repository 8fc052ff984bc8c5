/*
 * Profile kinds with Description text that can be read through reflection; the numbering starts at
 * 1.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumPerfil
    {
        [Description("Master")]
        Master = 1,
        [Description("Gerente")]
        Gerente = 2,
    }
}
