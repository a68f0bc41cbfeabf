/*
 * Converts objects to XML strings and back with XmlSerializer, wrapping failures in an EvbeRen
 * that names the object's type. The short Serializa overloads forward to the full one with UTF-8.
 * The full one serializes into memory and reloads the result into an XmlDocument. It then
 * optionally strips the xsd and xsi declarations and rewrites child tags according to arrayTipo,
 * keyed by the root element name. Deserializa uses its object argument only for the runtime type.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;


namespace QuaneVia
{
    /// <summary>
    /// Classe que trata os insumos passados em forma de Objeto e string XML
    /// </summary>
    public class SerializacaoXml
    {   
        // A serializer made with extra types is a new generated assembly that is never unloaded,
        // so one is kept for each type and set of extra types.
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, XmlSerializer> serializadores = new System.Collections.Concurrent.ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// A one-argument call binds here rather than to the next overload, because C# prefers the
        /// candidate that needs no default arguments.
        /// </summary>
        public static string Serializa(object objeto)
        {
            try
            {
                // A UTF8Encoding made with the default constructor writes no byte-order mark.
                return Serializa(objeto, new UTF8Encoding(), true);
            }
            catch (EvbeRen exp)
            {
                throw exp;
            }
        }

        public static string Serializa(object objeto, bool limpaXML = true)
        {
            try
            {
                return Serializa(objeto, new UTF8Encoding(), limpaXML);
            }
            catch (EvbeRen exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Serializa o objeto passado em uma string XML.
        /// </summary>
        /// <param name="objeto">Objeto a ser serializado</param>
        /// <param name="encode">Encoding utilizado na serialização</param>
        /// <param name="limpaXML">Remove os namespaces xsd e xsi do XML</param>
        /// <param name="tipos">Tipos adicionais para o serializador</param>
        /// <returns>XML serializado</returns>
        public static string Serializa(object objeto, Encoding encode, bool limpaXML = true, Type[] tipos = null)
        {
            try
            {
                //cria e atribui o tipo de serialização
                Type objType = objeto.GetType();

                XmlSerializer sr = null;
                
                // Without extra types a new serializer is built on each call. With extra types the
                // cache key is the type's assembly-qualified name followed by each extra type's,
                // joined with ';', so the same types in another order get a separate entry.
                if (tipos == null)
                    sr = new XmlSerializer(objType);
                else
                    sr = serializadores.GetOrAdd(objType.AssemblyQualifiedName + ";" + string.Join(";", Array.ConvertAll(tipos, t => t.AssemblyQualifiedName)), chave => new XmlSerializer(objType, tipos));

                MemoryStream stream = new MemoryStream();

                StreamWriter writer = new StreamWriter(stream, encode);

                sr.Serialize(writer, objeto);

                // Pushes the writer's buffered text into the stream before rewinding; without it
                // Load would read an incomplete document.
                writer.Flush();

                stream.Seek(0, SeekOrigin.Begin);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(stream);

                stream.Close();
                writer.Close();

                string retorno = limpaXML ? LimpaXml(xmlDoc.OuterXml) : xmlDoc.OuterXml;

                // Each row whose first column equals the root element name, ignoring case,
                // replaces every occurrence of its second column with its third. For root nfeProc
                // two rows apply: <NFe> gains the nfe namespace declaration, and so does each
                // <protNFe tag.
                for (int i = 0; i < arrayTipo.GetLength(0); i++)
                    if (xmlDoc.DocumentElement.Name.Equals(arrayTipo[i, 0], StringComparison.CurrentCultureIgnoreCase))
                        retorno = retorno.Replace(arrayTipo[i, 1], arrayTipo[i, 2]); 


                //retorna o XML serializado
                return retorno;
                }
            catch (Exception exp)
            {
                // objeto can be null here, because a null argument fails at GetType and lands in
                // this catch; the message then reads nulo.
                string tipoObj = "nulo";
                if (objeto != null)
                    tipoObj = objeto.GetType().ToString();

                throw new EvbeRen("[QuaneVia.SerializacaoXml.Serializa]: " + exp.Message, exp, "Não foi possível serializar o objeto: " + tipoObj + ".", "", "");
            }
        }

        /// <summary>
        /// The returned object is a new instance and the argument is not filled, so callers must
        /// use the return value.
        /// </summary>
        public static object Deserializa(string strDoc, object objeto)
        {
            try
            {
                //cria a string de leitura do arquivo
                StringReader stringReader = new StringReader(strDoc);

                //cria um serializador baseado no tipo de objeto passado
                XmlSerializer xmlSerializer = new XmlSerializer(objeto.GetType());

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With no resolver, the reader fetches no external resources referenced by the
                // document.
                readerSettings.XmlResolver = null;
                XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings);

                //deserializa o objeto
                objeto = xmlSerializer.Deserialize(xmlReader);

                //fecha o leitor de arquivo
                stringReader.Close();

                //retorna o objeto preenchido
                return objeto;
            }
            catch (Exception exp)
            {
                string tipoObj = "nulo";
                if (objeto != null)
                    tipoObj = objeto.GetType().ToString();

                // The message embeds the whole input string, so a large document yields an equally
                // large message.
                throw new EvbeRen("[QuaneVia.SerializacaoXml.Deserializa]: " + exp.Message, exp, "Não foi possível deserializar para o objeto do tipo " + tipoObj + " o seguinte conteúdo: "+strDoc+" .", "", "");
            }
        }

        /// <summary>
        /// Removes only the exact attribute text, leading space included, for the standard xsd and
        /// xsi prefixes; other spacing or prefixes are left as they are.
        /// </summary>
        private static string LimpaXml(string xmlIn)
        {
            string xmlRet = xmlIn.Replace(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");
            xmlRet = xmlRet.Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "");
            return xmlRet;
        }

        /// <summary>
        /// Rows hold the root name, the text to find and its replacement. Patterns ending in '&gt;'
        /// match only tags without attributes; patterns ending in a space match tags that have
        /// attributes. The root picks the namespace, so &lt;retEvento gets the nfe one under
        /// procEventoNFe and the mdfe one under procEventoMDFe.
        /// </summary>
        static string[,] arrayTipo = new string[,] { {"enviNFe", "<NFe>", "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\">"},
                                                    {"nfeProc", "<NFe>", "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\">"},
                                                    {"nfeProc", "<protNFe ", "<protNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" "},
                                                    
                                                    {"procCancNFe", "<cancNFe ", "<cancNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" "},
                                                    {"procCancNFe", "<retCancNFe ", "<retCancNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" "},
                                                    
                                                    {"procEventoNFe", "<evento ", "<evento xmlns=\"http://www.portalfiscal.inf.br/nfe\" "},
                                                    {"procEventoNFe", "<retEvento ", "<retEvento xmlns=\"http://www.portalfiscal.inf.br/nfe\" "},

                                                    {"enviCTe", "<CTe>", "<CTe xmlns=\"http://www.portalfiscal.inf.br/cte\">"},
                                                    {"retCTeOS", "<CTeOS>", "<CTeOS xmlns=\"http://www.portalfiscal.inf.br/cte\">"},
                                                    
                                                    {"cteProc", "<CTe>", "<CTe xmlns=\"http://www.portalfiscal.inf.br/cte\">"},
                                                    {"cteProc", "<protCTe ", "<protCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" "},

                                                    {"procCancCTe", "<cancCTe ", "<cancCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" "},
                                                    {"procCancCTe", "<retCancCTe ", "<retCancCTe xmlns=\"http://www.portalfiscal.inf.br/cte\" "},

                                                    {"enviMDFe", "<MDFe>", "<MDFe xmlns=\"http://www.portalfiscal.inf.br/mdfe\">"},

                                                    {"mdfeProc", "<MDFe>", "<MDFe xmlns=\"http://www.portalfiscal.inf.br/mdfe\">"},
                                                    {"mdfeProc", "<protMDFe ", "<protMDFe xmlns=\"http://www.portalfiscal.inf.br/mdfe\" "},

                                                    {"procEventoMDFe", "<eventoMDFe ", "<eventoMDFe xmlns=\"http://www.portalfiscal.inf.br/mdfe\" "},
                                                    {"procEventoMDFe", "<retEvento ", "<retEvento xmlns=\"http://www.portalfiscal.inf.br/mdfe\" "}
                                                };                         
    }
}
