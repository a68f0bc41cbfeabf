/*
 * Checks the check-digit rules for CPF, CNPJ, CEI and voter titles, the state registration (IE)
 * rules per state, dates in dd/MM/yyyy with an optional lower bound, and numbers, email addresses
 * and EAN/GTIN codes.
 */
using System;
using QuaneVia;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class ValidacaoTests
    {
        [Fact]
        public void Documentos()
        {
            // For CPF 529982247, weights 10 down to 2 sum to 295; 295 mod 11 is 9 and 11 - 9 gives
            // 2. With that 2 appended, weights 11 down to 2 sum to 347, remainder 6, digit 5.
            Assert.True(Validacao.isCpf("529.982.247-25"));
            Assert.False(Validacao.isCpf("529.982.247-26"));
            // These digits pass the check-digit arithmetic, so their refusal shows that a run of
            // one repeated digit is refused on its own.
            Assert.False(Validacao.isCpf("111.111.111-11"));
            Assert.True(Validacao.isCnpj("11.222.333/0001-81"));
            Assert.False(Validacao.isCnpj("11.222.333/0001-82"));
            Assert.True(Validacao.isCpfCnpj("52998224725"));
            Assert.True(Validacao.isCpfCnpj("11222333000181"));
            // All eleven digits are weighted; a reduced sum ending in 0 gives check digit 0.
            Assert.True(Validacao.isCei("12.345.67890-10"));
            Assert.False(Validacao.isCei("123456789015"));
            Assert.True(Validacao.isCei("100000000018"));
            Assert.True(Validacao.isCeiCnpj("123456789010"));
            Assert.True(Validacao.isTituloEleitor("102345670183"));
            Assert.True(Validacao.isTituloEleitor("004356870906"));
            Assert.False(Validacao.isTituloEleitor("004356870907"));
        }

        [Fact]
        public void InscricaoEstadual()
        {
            Assert.True(Validacao.isIE("110.042.490.114", "SP"));
            Assert.False(Validacao.isIE("110.042.490.115", "SP"));
            Assert.False(Validacao.isIE("110.042.490.114", "XX"));
            Assert.True(Validacao.isIE("224/3658792", "RS"));
            Assert.True(Validacao.isIE("123.45678-50", "PR"));
            Assert.False(Validacao.isIE("123.45678-51", "PR"));
            Assert.True(Validacao.isIE("ISENTO", "RJ"));
            Assert.True(Validacao.isIE("062.307.904/0081", "MG"));
            Assert.False(Validacao.isIE("062.307.904/0082", "MG"));
            // SP rural producer: P, eight digits, the check digit, three more.
            Assert.True(Validacao.isIE("P-01100424.3/002", "SP"));
            Assert.False(Validacao.isIE("P-01100424.4/002", "SP"));
        }

        [Fact]
        public void Datas()
        {
            Assert.True(Validacao.isDateTime("29/02/2020"));
            Assert.False(Validacao.isDateTime("30/02/2020"));
            // The second date is a lower bound that the first may equal.
            Assert.True(Validacao.isDateTime("10/01/2021", "09/01/2021"));
            Assert.True(Validacao.isDateTime("10/01/2021", "10/01/2021"));
            Assert.False(Validacao.isDateTime("09/01/2021", "10/01/2021"));
        }

        [Fact]
        public void NumerosEmailEan()
        {
            Assert.True(Validacao.isInteiroPositivo("123"));
            Assert.False(Validacao.isInteiroPositivo("-1"));
            // A letter beside a digit does not make the text fail.
            Assert.True(Validacao.isNumero("a1"));
            Assert.False(Validacao.isNumero("abc"));
            Assert.True(Validacao.isEmail("fulano.tal@example.com.br"));
            Assert.False(Validacao.isEmail("fulano@@example.com"));
            // A long text that is no address is refused at once, not after exponential backtracking.
            System.Threading.Tasks.Task<bool> longo = System.Threading.Tasks.Task.Run(() => Validacao.isEmail(new string('a', 30) + "!"));
            Assert.True(longo.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(longo.Result);
            // The first twelve digits weighted 1 and 3 in turn sum to 73, and 10 minus its last
            // digit 3 gives the check digit 7.
            Assert.True(Validacao.isEanGtin("7891000315507"));
            Assert.False(Validacao.isEanGtin("7891000315508"));
        }
    }
}
