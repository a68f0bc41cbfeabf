/*
 * Validates an XmlDocument against an XSD file in two ways, and both report problems by throwing
 * EvbeRen. The two-argument ValidarXml adds the schema to the document's own schema set, validates
 * with a handler that throws on the first event, and then removes the schema. The three-argument
 * version streams the document through a validating XmlReader. Its handler throws on every event
 * except signature errors on listed root elements when signature checking is off. That switch
 * lives in a static field set at the start of each call and read by the handler.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;

namespace QuaneVia
{
    /// <summary>
    /// Classe que trata dos arquivos XML (Valida o documento Xml).
    /// </summary>
    public class ValidacaoXml
    {
        /// <summary>
        /// Valida o documento XMl de acordo com o schema passado.
        /// </summary>
        /// <param name="xmlDoc">documento xml</param>
        /// <param name="schemaUri">Caminho do arquivo schema que valida o xml</param>
        public static void ValidarXml(XmlDocument xmlDoc, string schemaUri)
        {
            try
            {
                // Schemas.Add loads the XSD from the given path or URI; a missing or invalid file
                // throws and is wrapped below.
                XmlSchema schema = xmlDoc.Schemas.Add(null, schemaUri);

                ValidationEventHandler eventHandler = new ValidationEventHandler(SchemaValidationEventHandler1);
                // The handler throws on the first warning or error, so validation stops there and
                // the exception goes to the catch below.
                xmlDoc.Validate(eventHandler);

                // This removal runs only when validation passed; after a failure the schema stays
                // in xmlDoc.Schemas.
                xmlDoc.Schemas.RemoveRecursive(schema); //Para conseguir utilizar mais de um xsd (schema), tem que remover o utilizado.
            }
            catch (Exception exp)
            {
                // Validation errors from the handler are already EvbeRen, so they end up as the
                // inner exception of this wrapper.
                throw new EvbeRen("Erro em QuaneVia.ValidacaoXml.ValidarXml(): " + exp.Message, exp, "Ocorreu um erro no tentativa de validar o documento Xml.", "Verifique se o documento e o caminho do schema especificado são válidos.", "");
            }
        }

        private static void SchemaValidationEventHandler1(object sender, ValidationEventArgs e)
        {
            string strSeverityType = null;

            if (e.Severity == XmlSeverityType.Warning)
            {
                strSeverityType = "ADVERTÊNCIA: ";
            }
            else if (e.Severity == XmlSeverityType.Error)
            {
                strSeverityType = "ERRO: ";
            }

            // Any other severity leaves the prefix null, which string concatenation treats as
            // empty.
            throw new EvbeRen(strSeverityType + e.Message, e.Exception);
        }

        /// <summary>
        /// Valida o documento XMl de acordo com o schema passado.
        /// </summary>
        /// <param name="xmlDoc">documento xml</param>
        /// <param name="schemaUri">Caminho do arquivo schema que valida o xml</param>
        /// <param name="validaSignature">Valida o Signature do Xml, passando TRUE. Caso não queira validar passa FALSE.</param>
        public static string[] ValidarXml(XmlDocument xmlDoc, string schemaUri, bool validaSignature)
        {
            // Set before reading, because the handler has no other way to learn this call's
            // choice.
            flagValidaSignature = validaSignature;
            ArrayList lstErros = null;
            try
            {
                //Cria um leitor de Xml baseado com a referencia do schema.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.CloseInput = true;
                readerSettings.ValidationEventHandler += new ValidationEventHandler(SchemaValidationEventHandler2);
                readerSettings.ValidationType = ValidationType.Schema;
                readerSettings.Schemas.Add(null, schemaUri);
                readerSettings.ValidationFlags = XmlSchemaValidationFlags.ProcessInlineSchema |
                                                    XmlSchemaValidationFlags.ProcessSchemaLocation |
                                                    XmlSchemaValidationFlags.ReportValidationWarnings |
                                                    XmlSchemaValidationFlags.ProcessIdentityConstraints;

                //valida o xml no Schema passsado, lança um erro se não funcionar.
                XmlNodeReader XnodeReader = new XmlNodeReader(xmlDoc);
                using (XmlReader reader = XmlReader.Create(XnodeReader, readerSettings))
                {
                    try
                    {
                        // Reading every node drives the validator. An EvbeRen thrown by the
                        // handler ends the loop, so at most one message is collected.
                        while (reader.Read()) { /*Necessário para iniciar a validação.*/}
                    }
                    catch (EvbeRen exp)
                    {
                        if (lstErros == null)
                            lstErros = new ArrayList();

                        lstErros.Add(exp.Message);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any other failure, such as a schema that cannot be loaded, is wrapped with the
                // schema path added. Each backslash in the path is shown with spaces around it.
                throw new EvbeRen("Erro em QuaneVia.ValidacaoXml.ValidarXml(): " + exp.Message, exp, "Ocorreu um erro no tentativa de validar o documento Xml.", "Verifique se o documento e o caminho do schema especificado são válidos. "+schemaUri.Replace(@"\"," \\ "), "");
            }

            if (lstErros != null)
            {
                // Only the first collected message is reported, under a fixed prefix.
                throw new EvbeRen("Erro em QuaneVia.ValidacaoXml.ValidarXml(): " + lstErros[0].ToString());
            }

            // A successful validation always returns null, not an empty array.
            return null;
        }

        static bool flagValidaSignature = true;
        private static void SchemaValidationEventHandler2(object sender, ValidationEventArgs e)
        {
            bool retorno = true;
            string strSeverityType = null;

            if (e.Severity == XmlSeverityType.Warning)
            {
                strSeverityType = "ADVERTÊNCIA: ";
            }
            else if (e.Severity == XmlSeverityType.Error)
            {
                strSeverityType = "ERRO: ";
            }

            if (!flagValidaSignature)
            {
                // A signature error is skipped only if all of these hold: the sender's direct base
                // type is XmlReader; the current name, upper-cased and trimmed, is one of the
                // listed root names; and the exception message contains SIGNATURE.
                if (sender != null && sender.GetType().BaseType == typeof(XmlReader))
                {
                    if (((XmlReader)sender).Name.ToUpper().Trim() == "NFE" || ((XmlReader)sender).Name.ToUpper().Trim() == "CANCNFE" || ((XmlReader)sender).Name.ToUpper().Trim() == "INUTNFE" || ((XmlReader)sender).Name.ToUpper().Trim() == "CTE" || ((XmlReader)sender).Name.ToUpper().Trim() == "CTEOS" || ((XmlReader)sender).Name.ToUpper().Trim() == "CANCCTE" || ((XmlReader)sender).Name.ToUpper().Trim() == "INUTCTE" || ((XmlReader)sender).Name.ToUpper().Trim() == "EVENTOCTE" || ((XmlReader)sender).Name.ToUpper().Trim() == "EVENTO" || ((XmlReader)sender).Name.ToUpper().Trim() == "MDFE" || ((XmlReader)sender).Name.ToUpper().Trim() == "EVENTOMDFE")
                    {
                        if (e.Exception.Message != null && e.Exception.Message.ToUpper().Contains("SIGNATURE"))
                        {
                            retorno = false;
                        }
                    }
                }
            }

            // Every event that is not skipped throws, which stops the read loop in ValidarXml.
            if (retorno)
            {
                throw new EvbeRen(strSeverityType + e.Exception.Message, e.Exception);
            }
        }
    }
}
