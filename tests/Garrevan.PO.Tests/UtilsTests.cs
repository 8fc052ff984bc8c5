using System;
using Garrevan.PO.Common;
using Xunit;

namespace Garrevan.PO.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void Dia15ouUltimoDiaDoMes_SoNoDia15ENoUltimoDia()
        {
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 3, 15)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 4, 30)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 5, 31)));
            Assert.True(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2028, 2, 29)));
            Assert.False(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 5, 30)));
            Assert.False(Utils.Dia15ouUlitmoDiaDoMes(new DateTime(2026, 3, 14)));
        }
    }
}
