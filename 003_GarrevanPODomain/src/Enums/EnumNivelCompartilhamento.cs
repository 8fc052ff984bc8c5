/*
 * Sharing levels numbered from 1, so the default value 0 names no member.
 */
namespace Garrevan.PO.Domain.Enums
{
    public enum EnumNivelCompartilhamento
    {
        Todos = 1,
        Gerencial = 2   
    }
}
