/*
 * Four questionnaire stages numbered 1 to 4 in order; the value 0 matches no member.
 */
namespace Garrevan.PO.Domain.Enums
{
    public enum EnumSLAParametroQuestionario
    {
        Parametrizacao = 1,
        Homologacao = 2,
        Treinamento = 3,
        Implantacao = 4,

    }
}
