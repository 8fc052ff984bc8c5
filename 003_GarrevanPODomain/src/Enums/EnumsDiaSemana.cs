/*
 * Numbers the weekdays from 1 for Sunday to 7 for Saturday, each with a lowercase Portuguese name
 * in its Description that DescriptionAttr returns. Each value is one higher than System.DayOfWeek,
 * where Sunday is 0, so a cast between them needs an offset.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public class EnumsDiaSemana
    {
        public enum Dia
        {
            [Description("domingo")]
            Domingo = 1,

            [Description("segunda-feira")]
            SegundaFeira = 2,

            [Description("terça-feira")]
            TercaFeira = 3,

            [Description("quarta-feira")]
            QuartaFeira = 4,

            [Description("quinta-feira")]
            QuintaFeira = 5,

            [Description("sexta-feira")]
            SextaFeira = 6,

            [Description("sábado")]
            Sabado = 7
        }
    }
}
