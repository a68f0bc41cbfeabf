/*
 * Checks how EvbeRen turns its message, inner exception and three optional parts (what happened,
 * user action, support information) into text: a newline list, an HTML form joined by <br/>, and
 * titled sections for display. The formatted form also reads a message that is itself XML, either
 * a list of returned error codes or a serialized EvbeRen, and the detailed form adds the inner
 * exception.
 */
using System;
using QuaneVia;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class EvbeRenTests
    {
        [Fact]
        public void GetErrorMessage_JoinsTheFilledParts()
        {
            // The constructor takes the message, the inner exception, then the three parts in that
            // order; each filled one ends in a newline, and a one-argument EvbeRen gives only the
            // message.
            Assert.Equal("Falha\nAconteceu\nFaça\nSuporte\n", new EvbeRen("Falha", null, "Aconteceu", "Faça", "Suporte").getErrorMessage());
            Assert.Equal("Falha\n", new EvbeRen("Falha").getErrorMessage());
        }

        [Fact]
        public void GetMensagemException_WithAndWithoutTheSupportLine()
        {
            EvbeRen erro = new EvbeRen("Falha", new Exception("interna"), "Aconteceu", "", "");
            // The HTML form leaves out the message when any part is filled, skips the empty parts,
            // and follows them with the inner exception's message.
            Assert.Equal("Aconteceu<br/>InnerException: interna<br/>", EvbeRen.getMensagemException(erro));
            string comSuporte = EvbeRen.getMensagemException(erro, true);
            // Passing true adds one more <br/> and then a support text.
            Assert.StartsWith("Aconteceu<br/>InnerException: interna<br/><br/>Dúvida", comSuporte);

            // Without any of the three parts, the message itself is shown.
            Assert.Equal("Falha<br/>", EvbeRen.getMensagemException(new EvbeRen("Falha")));
        }

        [Fact]
        public void GetMensagemFormatada_PlainText()
        {
            Assert.Equal("texto simples", new EvbeRen("texto simples").getMensagemFormatadaFromEvbeRen());
        }

        [Fact]
        public void GetMensagemFormatada_SefazMessageList()
        {
            string xml = "<retorno xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno>"
                + "<Codigo>E160</Codigo><Mensagem>Arquivo em desacordo</Mensagem></MensagemRetorno></ListaMensagemRetorno></retorno>";
            string texto = new EvbeRen(xml).getMensagemFormatadaFromEvbeRen();
            // Each returned message gets a numbered header, then its code and its text on their
            // own lines, and the raw XML follows all of them.
            Assert.StartsWith(" == ERRO 1 == " + Environment.NewLine, texto);
            Assert.Contains("CODIGO: E160" + Environment.NewLine, texto);
            Assert.Contains("MENSAGEM: Arquivo em desacordo" + Environment.NewLine, texto);
            Assert.EndsWith(xml, texto);
        }

        [Fact]
        public void GetMensagemFormatada_SerializedEvbeRen()
        {
            string xml = "<evbeRen><Message>Falha no envio</Message><OqueAconteceu>O servidor recusou</OqueAconteceu>"
                + "<AcaoUsuario>Tente de novo</AcaoUsuario><InformacaoSuporte>CR301</InformacaoSuporte></evbeRen>";
            string nl = Environment.NewLine;
            // Each filled part becomes a section: a blank line, its heading, a dashed rule, then
            // the text.
            Assert.Equal("Falha no envio" + nl
                + nl + "O que aconteceu" + nl + "--------" + nl + "O servidor recusou" + nl
                + nl + "Ação do usuário" + nl + "--------" + nl + "Tente de novo" + nl
                + nl + "Informação de suporte" + nl + "--------" + nl + "CR301" + nl,
                new EvbeRen(xml).getMensagemFormatadaFromEvbeRen());
        }

        [Fact]
        public void GetMensagemDetalhesFormatada_IncludesTheInnerException()
        {
            string nl = Environment.NewLine;
            EvbeRen erro = new EvbeRen("externa", new Exception("interna"), "Aconteceu", "", "");
            // The inner exception gets its own section under a rule of equals signs, placed before
            // the parts; the empty user action and support parts add nothing.
            Assert.Equal("externa" + nl + nl + "Inner Exception" + nl + "=========" + nl + "interna" + nl + nl
                + nl + "O que aconteceu" + nl + "--------" + nl + "Aconteceu" + nl,
                erro.getMensagemDetalhesFormatadaFromEvbeRen());
            // An inner exception of a derived type is shown as well.
            Assert.Equal("externa" + nl + nl + "Inner Exception" + nl + "=========" + nl + "interna" + nl + nl,
                new EvbeRen("externa", new ArgumentException("interna")).getMensagemDetalhesFormatadaFromEvbeRen());
        }
    }
}
