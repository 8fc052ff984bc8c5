/*
 * Maps three file kinds to MIME type strings held in their Description attributes, which are read
 * by reflection.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsMimeTypes
    {
        [Description("application/vnd.ms-oulook")]
        Oulook=1,
        [Description("application/pdf")]
        pdf =2,
        [Description("application/vnd.ms-excel")]
        Excel =3

    }
}
