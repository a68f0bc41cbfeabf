using System;
using System.Xml;

namespace QuaneVia
{
    public class Geral
    {
        /// <summary>
        /// Monta a excessão EvbeRen a partir do XML cuja raiz é EvbeRen, lendo os elementos com os nomes de seus membros.
        /// </summary>
        /// <param name="xml">XML da excessão EvbeRen</param>
        /// <returns>Excessão EvbeRen preenchida</returns>
        public static EvbeRen getEvbeRenMensagem(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            string message = "", oqueAconteceu = "", acaoUsuario = "", informacaoSuporte = "";

            foreach (XmlNode xn in xmlDoc.DocumentElement.ChildNodes)
            {
                switch (xn.LocalName.ToUpper())
                {
                    case "MESSAGE":
                        message = xn.InnerText;
                        break;
                    case "OQUEACONTECEU":
                        oqueAconteceu = xn.InnerText;
                        break;
                    case "ACAOUSUARIO":
                        acaoUsuario = xn.InnerText;
                        break;
                    case "INFORMACAOSUPORTE":
                        informacaoSuporte = xn.InnerText;
                        break;
                }
            }

            return new EvbeRen(message, null, oqueAconteceu, acaoUsuario, informacaoSuporte);
        }
    }
}
