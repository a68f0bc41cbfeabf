/*
 * Builds a colored notification box inside a PlaceHolder by appending raw HTML literal pieces and
 * a Label, and can add a link below it. The type string picks the box's styling and icon. Callers
 * set the properties first and then call montaPagina; nothing is rendered before that call. Each
 * call appends to whatever the PlaceHolder already holds, so two calls produce two boxes.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace QuaneVia
{
    public class MessageBox
    {
        /// <summary>
        /// With the defaults, calling only montaPagina gives a red error box reading Erro and no
        /// return link.
        /// </summary>
        private string _tipo = "erro";
        private string _mensagem = "Erro";
        private bool _retornoAtivo = false;
        private string _urlRetorno = "";
        private string _mensagemRetorno = "";
        /// <summary>
        /// montaPagina joins this path to an icon file name with one slash, so a trailing slash
        /// here would double it in the URL.
        /// </summary>
        private string _diretorioImagens = "http://portal.example/images/MessageBox";
        private string _arquivoImagemErro = "erro.png";
        private string _arquivoImagemInformacao = "informacao.png";
        private string _arquivoImagemAlerta = "alerta.png";
        private string _arquivoImagemSucesso = "sucesso.png";

        /// <summary>
        /// montaPagina compares this value case-sensitively against erro, alerta, informacao and
        /// sucesso. Any other value, including null, yields an empty box with no icon or text.
        /// </summary>
        public string tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        public string mensagem
        {
            get { return _mensagem; }
            set { _mensagem = value; }
        }

        /// <summary>
        /// When true, montaPagina appends a link after the box, built from urlRetorno and
        /// mensagemRetorno; neither value is read otherwise.
        /// </summary>
        public bool retornoAtivo
        {
            get { return _retornoAtivo; }
            set { _retornoAtivo = value; }
        }

        public string urlRetorno
        {
            get { return _urlRetorno; }
            set { _urlRetorno = value; }
        }

        public string mensagemRetorno
        {
            get { return _mensagemRetorno; }
            set { _mensagemRetorno = value; }
        }

        public string diretorioImagens
        {
            get { return _diretorioImagens; }
            set { _diretorioImagens = value; }
        }

        public string arquivoImagemErro
        {
            get { return _arquivoImagemErro; }
            set { _arquivoImagemErro = value; }
        }

        public string arquivoImagemAlerta
        {
            get { return _arquivoImagemAlerta; }
            set { _arquivoImagemAlerta = value; }
        }

        public string arquivoImagemInformacao
        {
            get { return _arquivoImagemInformacao; }
            set { _arquivoImagemInformacao = value; }
        }

        public string arquivoImagemSucesso
        {
            get { return _arquivoImagemSucesso; }
            set { _arquivoImagemSucesso = value; }
        }

        public void montaPagina(PlaceHolder ph)
        {
            // The tag is left open here. Each branch below finishes it with a style attribute
            // ending in '>', or the final else adds a bare '>'.
            ph.Controls.Add(new LiteralControl("<div align=\"left\""));
            if (_tipo == "erro")
            {
                // The 50px left padding keeps the text clear of the icon placed 10px from the left
                // edge. The four branches differ only in colors and icon file.
                ph.Controls.Add(
                    new LiteralControl("style=\"border: 1px solid rgb(255, 0, 0); background-position: 10px center; width: 600px;" +
                                        " font-family: Verdana; background-color: #FFBABA;" +
                                        " background-image: url('" + _diretorioImagens + "/" + _arquivoImagemErro + "'); background-repeat: no-repeat;" +
                                        " padding: 10px 5px 10px 50px; color: #FF0000; font-family: Verdana;\">")
                );
                // In each branch the label color repeats that branch's border color, here rgb(255,
                // 0, 0).
                Label lbl1 = new Label();
                lbl1.Text = _mensagem;
                lbl1.ForeColor = Color.FromArgb(255, 0, 0);
                ph.Controls.Add(lbl1);
            }
            else if (_tipo == "alerta")
            {
                ph.Controls.Add(
                    new LiteralControl("style=\"border: 1px solid rgb(159, 96, 0); background-position: 10px center; width: 600px;" +
                                        " font-family: Verdana; background-color: #FEEFB3;" +
                                        " background-image: url('" + _diretorioImagens + "/" + _arquivoImagemAlerta + "'); background-repeat: no-repeat;" +
                                        " padding: 10px 5px 10px 50px; color: #9F6000; font-family: Verdana;\">")
                );
                Label lbl1 = new Label();
                lbl1.Text = _mensagem;
                lbl1.ForeColor = Color.FromArgb(159, 96, 0);
                ph.Controls.Add(lbl1);
            }
            else if (_tipo == "informacao")
            {
                ph.Controls.Add(
                    new LiteralControl("style=\"border: 1px solid rgb(0, 82, 155); background-position: 10px center; width: 600px;" +
                                        " font-family: Verdana; background-color: #BDE5F8;" +
                                        " background-image: url('" + _diretorioImagens + "/" + _arquivoImagemInformacao + "'); background-repeat: no-repeat;" +
                                        " padding: 10px 5px 10px 50px; color: #00529B; font-family: Verdana;\">")
                );
                Label lbl1 = new Label();
                lbl1.Text = _mensagem;
                lbl1.ForeColor = Color.FromArgb(0, 82, 155);
                ph.Controls.Add(lbl1);
            }
            else if (_tipo == "sucesso")
            {
                ph.Controls.Add(
                    new LiteralControl("style=\"border: 1px solid rgb(87, 142, 31); background-position: 10px center; width: 600px;" +
                                        " font-family: Verdana; background-color: #DFF2BF;" +
                                        " background-image: url('" + _diretorioImagens + "/" + _arquivoImagemSucesso + "'); background-repeat: no-repeat;" +
                                        " padding: 10px 5px 10px 50px; color: #4F8A10; font-family: Verdana;\">")
                );
                Label lbl1 = new Label();
                lbl1.Text = _mensagem;
                lbl1.ForeColor = Color.FromArgb(87, 142, 31);
                ph.Controls.Add(lbl1);
            }
            else
                ph.Controls.Add(new LiteralControl(">"));
            // Closes the box whichever branch ran. For an unrecognized type the result is an empty
            // left-aligned div.
            ph.Controls.Add(new LiteralControl("</div>"));
            if (_retornoAtivo)
            {
                // The link is added after the box has closed, so it renders below the message for
                // any type. It sits right-aligned in a 650px block inside a centered div.
                ph.Controls.Add(new LiteralControl("<div align=\"center\">"));
                ph.Controls.Add(new LiteralControl("<div align=\"right\" style=\"padding-top: 10px;width:650px;\">"));
                // The visible link text is mensagemRetorno, so the default empty value gives an
                // anchor with no text.
                ph.Controls.Add(new LiteralControl("<a href=" + _urlRetorno + " style=\"text-decoration: none;color:#00678F;\">" + _mensagemRetorno + "</a>"));
                ph.Controls.Add(new LiteralControl("</div>"));
                ph.Controls.Add(new LiteralControl("</div>"));
            }
        }
    }
}
