/*
 * Numbers the months from 1 for Janeiro to 12 for Dezembro, the same range as DateTime.Month, so a
 * month number casts straight across.
 */
namespace Garrevan.PO.Domain.Enums
{
    public class EnumsMeses
    {
        public enum Meses
        {
            Janeiro = 1,
            Fevereiro,
            Março,
            Abril,
            Maio,
            Junho,
            Julho,
            Agosto,
            Setembro,
            Outubro,
            Novembro,
            Dezembro
        }
    }
}
