/*
 * Property attribute describing one field of a positional text layout: its position, data type,
 * whether it is required, its length and an optional mask.
 */
using System;

namespace Garrevan.PO.Common.TXT
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MapLayout : Attribute
    {
        public MapLayout(){}

        public MapLayout(int pPosicao , Type pTipoDado , bool pObrigatorio, Int16 pTamanho, string pMascara)
        {
            this.Posicao = pPosicao;
            this.Tipo = pTipoDado;
            this.Obrigatorio = pObrigatorio;
            this.Tamanho = pTamanho;
            this.Mascara = pMascara;
        }

        /// <summary>
        /// This constructor leaves Mascara null. Both constructors take the length as Int16 and
        /// store it in an int property.
        /// </summary>
        public MapLayout(int pPosicao, Type pTipoDado, bool pObrigatorio, Int16 pTamanho)
        {
            this.Posicao = pPosicao;
            this.Tipo = pTipoDado;
            this.Obrigatorio = pObrigatorio;
            this.Tamanho = pTamanho;
        }

        public int Posicao { get; set; }

        public Type Tipo {get; set;}

        public bool Obrigatorio { get; set; }

        public int Tamanho { get; set; }

        public string Mascara { get; set; }
    }
}
