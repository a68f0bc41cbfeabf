/*
 * Checks the HTML that MessageBox.montaPagina adds to a container: a bordered box whose
 * background, icon and text colour follow tipo, with a return link only when retornoAtivo is set.
 */
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class MessageBoxTests
    {
        private static string Render(global::QuaneVia.MessageBox mb)
        {
            // A PlaceHolder renders no markup of its own, so the string holds just what
            // montaPagina added.
            PlaceHolder ph = new PlaceHolder();
            mb.montaPagina(ph);
            StringWriter sw = new StringWriter();
            ph.RenderControl(new HtmlTextWriter(sw));
            return sw.ToString();
        }

        [Theory]
        [InlineData("erro", "#FFBABA", "erro.png", "#FF0000")]
        [InlineData("alerta", "#FEEFB3", "alerta.png", "#9F6000")]
        [InlineData("informacao", "#BDE5F8", "informacao.png", "#00529B")]
        [InlineData("sucesso", "#DFF2BF", "sucesso.png", "#578E1F")]
        public void MontaPagina_EachTipo(string tipo, string fundo, string imagem, string cor)
        {
            // Each row pairs a tipo with its background colour, icon file and text colour.
            string html = Render(new global::QuaneVia.MessageBox { tipo = tipo, mensagem = "Documento assinado" });
            Assert.StartsWith("<div align=\"left\"style=\"border: 1px solid", html);
            Assert.Contains("background-color: " + fundo + ";", html);
            Assert.Contains("url('http://portal.example/images/MessageBox/" + imagem + "')", html);
            Assert.Contains("<span style=\"color:" + cor + ";\">Documento assinado</span></div>", html);
            Assert.DoesNotContain("<a href", html);
        }

        [Fact]
        public void MontaPagina_ReturnLink()
        {
            string html = Render(new global::QuaneVia.MessageBox { tipo = "sucesso", retornoAtivo = true, urlRetorno = "inicio.aspx", mensagemRetorno = "Voltar" });
            // The link comes last, inside the box, with urlRetorno as target and mensagemRetorno
            // as text.
            Assert.EndsWith("<a href=inicio.aspx style=\"text-decoration: none;color:#00678F;\">Voltar</a></div></div>", html);
        }
    }
}
