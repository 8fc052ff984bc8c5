/*
 * Questionnaire stages with display text; AIniciar takes the value 5, so sorting by value puts it
 * after the four working stages.
 */
using System.ComponentModel;

namespace Garrevan.PO.Domain.Enums
{
    public enum EnumsQuestionarioEtapa
    {
        [Description("Paramentrização")]
        Parametrizacao=1,
        [Description("Homologação")]
        Homologacao=2,
        [Description("Treinamento")]
        Treinamento=3,
        [Description("Implantação")]
        Implantacao=4,
        [Description("A Iniciar")]
        AIniciar= 5
    }
}
