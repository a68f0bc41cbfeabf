/*
 * Defines a serializable exception that carries, besides the base message and inner exception, an
 * integer code and three extra texts: what happened, the user action and support information. It
 * also renders all of these as text in three ways. getErrorMessage joins the non-empty parts with
 * newlines. getMensagemException builds a <br/>-separated string and walks the inner-exception
 * chain. The getMensagem...FromEvbeRen methods run a recursive formatter in which identificaTipo
 * dispatches to trataEvbeRen, trataException or trataString, and these call back into
 * identificaTipo for each Message and InnerException. trataString can read a message as XML and
 * list its MensagemRetorno entries, or rebuild an EvbeRen from serialized text.
 */
using System;
using System.Xml;

namespace QuaneVia
{
    [Serializable()]
    public class EvbeRen : System.Exception
    {
        /// <summary>
        /// Numeric code, set only by the (message, codigo) constructor or through the setter. It
        /// stays 0 otherwise, and none of the formatting methods here read it.
        /// </summary>
        public int Codigo { get; set; }      

        #region ATRIBUTOS

        /// <summary>
        /// The three extra texts start as empty strings, so the shorter constructors leave them
        /// non-null. Only the full constructor or the setters can store null, and the IsNullOrEmpty
        /// and IsNullOrWhiteSpace checks below skip null values.
        /// </summary>
        private string sOqueAconteceu = "";
        private string sAcaoUsuario = "";
        private string sInformacaoSuporte = "";

        #endregion

        #region CONSTRUTORES

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public EvbeRen() { }

        /// <summary>
        /// Construtor da classe EvbeRen sem parametros.
        /// </summary>
        /// <param name="message">Mensagem da excessão</param>
        public EvbeRen(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Construtor da classe EvbeRen recebendo o Erro da SEFAZ.
        /// </summary>
        /// <param name="message">Texto do erro da SEFAZ</param>
        public EvbeRen(string message, int codigo)
            : base(message)
        {
            // Only the code is stored here; the base message still comes from the message
            // argument.
            Codigo = codigo;
        }

        /// <summary>
        /// Construtor da classe EvbeRen sem parametros passando a excessão anterior com InnerException.
        /// </summary>
        /// <param name="message">Mensagem da excessão</param>
        public EvbeRen(string message, Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Construtor da classe EvbeRen preenchendo todos os atributos.
        /// </summary>
        /// <param name="message">Mensagem da excessão</param>
        /// <param name="oqueAconteceu">Descrição do que ocorreu</param>
        /// <param name="acaoUsuario">Descrição da ação do usuário</param>
        /// <param name="informacaoSuporte">Informação para o suporte</param>
        public EvbeRen(string message, Exception inner, string oqueAconteceu, string acaoUsuario, string informacaoSuporte)
            : base(message, inner)
        {
            // Values are kept exactly as passed, null or empty included; the formatting methods
            // leave out the empty ones.
            this.sOqueAconteceu = oqueAconteceu;
            this.sAcaoUsuario = acaoUsuario;
            this.sInformacaoSuporte = informacaoSuporte;
        }

        #endregion

        #region PROPRIEDADES

        /// <summary>
        /// Get or SET da propriedade OqueAconteceu
        /// </summary>
        public string OqueAconteceu
        {
            get { return this.sOqueAconteceu; }
            set { this.sOqueAconteceu = value; }
        }

        /// <summary>
        /// Get or SET da propriedade AcaoUsuario
        /// </summary>
        public string AcaoUsuario
        {
            get { return this.sAcaoUsuario; }
            set { this.sAcaoUsuario = value; }
        }

        /// <summary>
        /// Get or SET da propriedade InformacaoSuporte
        /// </summary>
        public string InformacaoSuporte
        {
            get { return this.sInformacaoSuporte; }
            set { this.sInformacaoSuporte = value; }
        }

        #endregion

        /// <summary>
        /// Retorna a excessão com os atributos OqueAconteceu, AcaoUsuario e InformacaoSuporte 
        /// concatenados.
        /// </summary>
        /// <returns>Retorna a string da mensagem das excessões concatenadas.</returns>
        public string getErrorMessage()
        {
            string mensagem = "";

            // Each non-empty part is followed by "\n", so a non-empty result always ends in a
            // newline. For example, Message "A" with OqueAconteceu "B" gives "A\nB\n". With the
            // parameterless constructor, Message is the framework's default text, so it is still
            // included.
            if (base.Message.Length > 0)
                mensagem = base.Message + "\n";

            if (!String.IsNullOrEmpty(this.sOqueAconteceu))
                mensagem = mensagem + this.sOqueAconteceu + "\n";

            if (!String.IsNullOrEmpty(this.sAcaoUsuario))
                mensagem = mensagem + this.sAcaoUsuario + "\n";

            if (!String.IsNullOrEmpty(this.sInformacaoSuporte))
                mensagem = mensagem + this.sInformacaoSuporte + "\n";

            return mensagem;
        }

        #region


        /// <summary>
        /// Same output as the two-argument overload, without the support contact sentence.
        /// </summary>
        public static string getMensagemException(EvbeRen exp)
        {
            return getMensagemException(exp, false);
        }

        public static string getMensagemException(EvbeRen exp, bool mensagemSuporte)
        {
            string msg = "";

            // The three extra texts come first, each followed by <br/>. A text is included only
            // when Validacao.isTextBox(text, false) returns non-null.
            msg = (Validacao.isTextBox(exp.OqueAconteceu, false) != null ? exp.OqueAconteceu + "<br/>" : "")
                + (Validacao.isTextBox(exp.AcaoUsuario, false) != null ? exp.AcaoUsuario + "<br/>" : "")
                +  (Validacao.isTextBox(exp.InformacaoSuporte, false) != null ? exp.InformacaoSuporte + "<br/>" : "");

            // The exception's own Message is used only as a fallback when none of the extra texts
            // made it in. For example, an EvbeRen built from a message alone yields that message
            // plus "<br/>".
            if (msg.Trim() == "")
                msg = (Validacao.isTextBox(exp.Message, false) != null ? exp.Message + "<br/>" : "");

            // The inner chain is appended in both cases, nearest inner exception first.
            msg = msg + getInnerException(exp.InnerException);

            // When requested, a fixed contact sentence is appended after a leading <br/>.
            if (mensagemSuporte)
                msg = msg + "<br/>Dúvida, sugestão ou problema, entre em contato conosco pelo telefone (00) 0000-0000 ou pelo e-mail suporte@empresa.example.";

            return msg;
        }

        /// <summary>
        /// Recursively walks the InnerException chain until it reaches null. Each level whose
        /// message passes isTextBox adds "InnerException: &lt;message&gt;&lt;br/&gt;". For A whose
        /// inner is B, the output is A's part followed by B's part.
        /// </summary>
        private static string getInnerException(Exception exp)
        {
            if (exp != null)
            {
                return (Validacao.isTextBox(exp.Message, false) != null ? "InnerException: " + exp.Message + "<br/>" : "") + getInnerException(exp.InnerException);
            }

            return "";
        }



        #endregion



        #region Tratamento das mensagens e detalhes das exceptions para Texto

        /// <summary>
        /// Obtém a mensagem de erro formatada de acordo com o conteúdo da mensagem do erro. 
        /// </summary>
        /// <returns>Retorna o texto com a mensagem de erro formatada.</returns>
        public string getMensagemFormatadaFromEvbeRen()
        {
            try
            {                
                // Only the Message string is formatted here, so inner exceptions and the extra
                // texts appear only if Message itself is serialized EvbeRen text.
                return identificaTipo("", this.Message);
            }
            catch
            {
                // Any failure during formatting falls back to the raw Message.
                if (this != null)
                    return this.Message;
                else
                    return "";
            }
        }

        /// <summary>
        /// Obtém a mensagem de erro formatada com os detalhes da excptiow de acordo com o conteúdo da mensagem do erro.
        /// </summary>
        /// <returns>Retorna o texto com a mensagem de erro formatada com os detalhes da exception.</returns>
        public string getMensagemDetalhesFormatadaFromEvbeRen()
        {
            try
            {
                // The whole exception is passed, so trataEvbeRen adds the inner chain and the
                // three titled sections.
                return identificaTipo("", this);
            }
            catch
            {
                if (this != null)
                    return this.Message;
                else
                    return "";
            }
        }


        /// <summary>
        /// Recursividade que identifica qual o tipo de objeto Exception ou string.
        /// </summary>
        /// <param name="texto">String de retorno do texto já formatado</param>
        /// <param name="objeto">objeto a ser identificado</param>
        /// <returns>Retorna a string texto de retorno com o texto passado no objeto formatado.</returns>
        private string identificaTipo(string texto, object obj)
        {
            // A null object leaves texto unchanged.
            if (obj != null)
            {
                // The exact-type test sends only EvbeRen itself to trataEvbeRen. Subclasses and
                // all other exceptions go to trataException, which does not print the extra texts.
                if (obj.GetType() == typeof(EvbeRen))
                {
                    texto = trataEvbeRen(texto, (EvbeRen)obj);
                }
                else if (obj is Exception)
                {
                    texto = trataException(texto, (Exception)obj);
                }
                else if (obj.GetType() == typeof(string))
                {
                    // An object of any other type is ignored, and texto is returned as it came in.
                    texto = trataString(texto, (string)obj);
                }
            }

            return texto;
        }

        /// <summary>
        /// Recursividade que analiza a string e descobre se o texto é em formato XML e se é Exception. 
        /// </summary>
        /// <param name="texto">String de retorno do texto já formatado</param>
        /// <param name="obj">objeto a ser identificado</param>
        /// <returns>Retorna a string texto de retorno com o texto passado no objeto formatado.</returns>
        private string trataString(string texto, string p)
        {
            try
            {
                // Three attempts run in order: read p as XML with MensagemRetorno entries, then
                // rebuild a serialized EvbeRen if p contains "<EVBEREN>" in any letter case, and
                // otherwise append p as plain text.
                try
                {//Evento SEFAZ
                    string sRET = "";
                    XmlDocument xmlDoc = new XmlDocument();
                    // With a null XmlResolver, LoadXml does not fetch external DTDs or entities.
                    xmlDoc.XmlResolver = null;
                    // Text that is not XML throws here. The inner catch swallows that error, so
                    // control moves on to the <EVBEREN> check.
                    xmlDoc.LoadXml(p);

                    // The root element's namespace URI is bound to the prefix nam, so the XPath
                    // below can match elements in the document's default namespace.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);

                    if (xmlDoc != null && xmlDoc.DocumentElement != null)
                        nsmgr.AddNamespace("nam", xmlDoc.DocumentElement.NamespaceURI);

                    if (xmlDoc != null && xmlDoc.HasChildNodes)
                    {
                        // Selects every MensagemRetorno element that sits directly under a
                        // ListaMensagemRetorno, at any depth in the document.
                        XmlNodeList xnl = xmlDoc.SelectNodes("//nam:ListaMensagemRetorno/nam:MensagemRetorno", nsmgr);

                        if (xnl != null)
                        {
                            // Entries are numbered from 1. Each entry gets a " == ERRO n == "
                            // header, then for every child element a 15-dash line and "NAME:
                            // text", then a closing line. For example, an entry with Codigo and
                            // Mensagem children produces CODIGO and MENSAGEM lines under ERRO 1.
                            int cont = 1;
                            foreach (XmlNode xn in xnl)
                            {
                                sRET += " == ERRO " + cont + " == " + Environment.NewLine;
                                // Every child node is cast to XmlElement. A text or comment child
                                // makes the cast throw, and the inner catch then sends control on
                                // to the <EVBEREN> check.
                                foreach (System.Xml.XmlElement xel in xn.ChildNodes)
                                {
                                    sRET += "".PadLeft(15, '-') + Environment.NewLine;
                                    sRET += xel.Name.ToUpper() + ": ";
                                    sRET += xel.InnerText + Environment.NewLine;
                                }
                                sRET += " ============ " + Environment.NewLine;
                                cont++;
                            }
                        }
                    }

                    // Only a non-empty listing returns here, made of the listing, two newlines and
                    // the original XML. XML with no matching entries falls through.
                    if (!String.IsNullOrWhiteSpace(sRET))
                    {
                        return sRET + Environment.NewLine + Environment.NewLine + p; 
                    }
                    
                }
                catch
                {
                    //Ignora caso der erro ao tentar deserializar o XML.
                }
 
                //Caso não for evento da SEFAZ e sim texto em XML....
                if (p.ToUpper().Contains("<EVBEREN>"))
                {//Caso a string seja serializada pelo XML de uma excessão SW.
                    // getEvbeRenMensagem rebuilds an exception from the text. Its message, inner
                    // chain and extra texts are then formatted onto texto.
                    EvbeRen exp = QuaneVia.Geral.getEvbeRenMensagem(p);
                    return trataEvbeRen(texto, exp);
                }
                else//Caso não seja, retorna o próprio texto
                    return texto + p;

            }
            catch
            {
                // Any failure in the EVBEREN path falls back to appending p as plain text.
                return texto + p;
            }            
        }

        /// <summary>
        /// Recursividade que trata a exceção padrão do C#.
        /// </summary>
        /// <param name="texto">String de retorno do texto já formatado</param>
        /// <param name="exception">Objeto excessão a ser lida</param>
        /// <returns>Retorna a string texto de retorno com o texto passado no objeto formatado.</returns>
        private string trataException(string texto, Exception exception)
        {
            // Appends the message and a newline, running the message through identificaTipo so XML
            // content is expanded. If there is an inner exception, it then adds an "Inner
            // Exception" header and the formatted inner exception. The recursion ends at the first
            // exception with no inner one.
            try
            {
                if (exception != null)
                {
                    if (!String.IsNullOrWhiteSpace(exception.Message))
                    {
                        // identificaTipo returns the accumulated texto with the message added, so
                        // this assignment keeps the earlier output.
                        texto = identificaTipo(texto, exception.Message) + Environment.NewLine;
                    }

                    //Inner Exception
                    if (exception.InnerException != null)
                    {
                        texto += Environment.NewLine;
                        texto += "Inner Exception" + Environment.NewLine + "=========" + Environment.NewLine;                        

                        texto = identificaTipo(texto, exception.InnerException) + Environment.NewLine;
                    }
                }
            }
            catch
            {
                //ignora se der erro ao tentar formatar a exception.
            }

            // Errors are swallowed, and whatever was built before the failure is returned.
            return texto;
        }

        /// <summary>
        /// Recursividade que trata a exceção padrão EvbeRen
        /// </summary>
        /// <param name="texto">String de retorno do texto já formatado</param>
        /// <param name="evbeRen">Objeto excessão a ser lida</param>
        /// <returns>Retorna a string texto de retorno com o texto passado no objeto formatado.</returns>
        private string trataEvbeRen(string texto, EvbeRen evbeRen)
        {
            // Handles the message and inner exception the same way trataException does. It then
            // adds each non-blank extra text as its own section, a title over a dashed line,
            // always in the order: what happened, user action, support information.
            try
            {
                if (evbeRen != null)
                {
                    if (!String.IsNullOrWhiteSpace(evbeRen.Message))
                    {
                        texto = identificaTipo(texto, evbeRen.Message) + Environment.NewLine;
                    }

                    //Inner Exception
                    if (evbeRen.InnerException != null)
                    {
                        texto += Environment.NewLine;
                        texto += "Inner Exception" + Environment.NewLine + "=========" + Environment.NewLine;                        

                        texto = identificaTipo(texto, evbeRen.InnerException) + Environment.NewLine;
                    }

                    //Informação adicional do controle EvbeRen

                    //OqueAconteceu
                    if (!String.IsNullOrWhiteSpace(evbeRen.OqueAconteceu))
                    {
                        texto += Environment.NewLine;
                        texto += "O que aconteceu" + Environment.NewLine + "--------" + Environment.NewLine;
                        texto += evbeRen.OqueAconteceu + Environment.NewLine;
                    }

                    //AcaoUsuario
                    if (!String.IsNullOrWhiteSpace(evbeRen.AcaoUsuario))
                    {
                        texto += Environment.NewLine;
                        texto += "Ação do usuário" + Environment.NewLine + "--------" + Environment.NewLine;
                        texto += evbeRen.AcaoUsuario + Environment.NewLine;
                    }

                    //InformacaoSuporte
                    if (!String.IsNullOrWhiteSpace(evbeRen.InformacaoSuporte))
                    {
                        texto += Environment.NewLine;
                        texto += "Informação de suporte" + Environment.NewLine + "--------" + Environment.NewLine;
                        texto += evbeRen.InformacaoSuporte + Environment.NewLine;
                    }
                }
            }
            catch
            {
                //ignora se der erro ao tentar formatar a exception.
            }

            return texto;
        }

        #endregion
    }
}
