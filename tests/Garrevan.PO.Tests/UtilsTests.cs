/*
 * Calls static helpers from Utils, Util and UtilExtensions directly with fixed inputs, with no
 * site or database, and compares each result with a hand-checked value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.Enums;
using Xunit;

namespace Garrevan.PO.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void Dia15ouUltimoDiaDoMes_SoNoDia15ENoUltimoDia()
        {
            // Both 30 April and 29 February 2028 count as last days; 30 May does not, because May
            // has 31 days.
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 3, 15)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 4, 30)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 5, 31)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2028, 2, 29)));
            Assert.False(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 5, 30)));
            Assert.False(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 3, 14)));
        }

        [Fact]
        public void CpfCnpjEPis_AceitamOsDigitosCertos_ERecusamOsErrados()
        {
            Assert.True(Util.ValidaCpf("529.982.247-25"));
            // The test expects this ten-digit, unpunctuated value to be accepted.
            Assert.True(Util.ValidaCpf("1234567890"));
            Assert.False(Util.ValidaCpf("529.982.247-24"));
            Assert.True(Util.ValidaCnpj("11.222.333/0001-81"));
            Assert.False(Util.ValidaCnpj("11.222.333/0001-80"));
            Assert.True(Util.ValidaPis("12056412545"));
            Assert.False(Util.ValidaPis("12056412546"));
            // The same PIS digits in punctuated form are refused.
            Assert.False(Util.ValidaPis("120.56412.54-5"));
        }

        [Fact]
        public void Flags_DecompoemESomamPotenciasDeDois()
        {
            // 13 = 1 + 4 + 8. For 6 the string lists bits from the lowest up: bit 0 is off, bits 1
            // and 2 are on, giving "011". For 5 the booleans are true, false, true.
            Assert.Equal(new List<long> { 1, 4, 8 }, Util.GetFlags(13));
            Assert.Equal("011", Util.GetFlagsToString(6));
            Assert.Equal(new List<bool> { true, false, true }, Util.GetFlagsToBoolean(5));
            Assert.Equal(13, Util.SetFlag(new List<long> { 1, 4, 8 }));
        }

        [Fact]
        public void DescricaoDeEnumEMesPorExtenso()
        {
            Assert.Equal("MÉDIO", Utils.GetEnumDescription(EnumsNivelPrioridade.MEDIO));
            Assert.Equal("Garrevan", Utils.GetEnumDescription(Util.Banco.Garrevan));
            Assert.Equal("MÉDIO", EnumsNivelPrioridade.MEDIO.GetEnumDescription<DescriptionAttribute>(d => d.Description));
            // For value 0 of EnumPerfil the expected text is "0".
            Assert.Equal("0", ((EnumPerfil)0).DescriptionAttr());
            Assert.Equal("MARCO", Util.mesExtenso(3));
            // A month number outside 1 to 12 gives an empty string.
            Assert.Equal("", Util.mesExtenso(13));
        }

        [Fact]
        public void AjudantesDeDataETexto()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            // The date text is expected in pt-BR form, so the culture is set, and the finally
            // block restores it for other tests on this thread. The input "251220130000" reads as
            // day, month, year and then 0000.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try { Assert.Equal("25/12/2013", UtilExtensions.ConverterParaData("251220130000")); }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }
            Assert.Equal(new DateTime(2013, 12, 25, 23, 59, 59, 999), new DateTime(2013, 12, 25, 10, 30, 0).UltimoHorario());
            Assert.Equal("52998224725", "CPF: 529.982.247-25".SomenteNumerosInt());
            // The sign, the dots and the comma are kept, and only the currency text is dropped.
            Assert.Equal("-1.234,56", "R$ -1.234,56".SomenteNumerosDec());
            Assert.False("12a".InSomenteNumeros());
            Assert.Equal("120", "000120".RemoveZerosEsquerda());
            Assert.Equal("a b", UtilExtensions.RemoveEspacosDuplosTabCrLf("  a \t\r\n  b"));
            // Each CRLF-ended line splits at '|' into a key and an int; the trailing newline adds
            // no entry.
            Assert.Equal(new Dictionary<string, int> { { "a", 1 }, { "b", 22 } }, UtilExtensions.StringToDictionary("a|1\r\nb|22\r\n"));
            Assert.Equal("fora | dentro", UtilExtensions.MessageErrorException(new Exception("fora", new Exception("dentro")), " | "));
        }
    }
}
