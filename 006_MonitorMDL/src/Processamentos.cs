/*
 * Plain data classes describe processing requests. A base type carries a processing id and a
 * thumbprint string, and each subclass adds the fields that one kind of job needs: hash signing,
 * document or Adm placement, billing counts, PSe service calls or XML input. The classes hold no
 * logic, and only Rectangle comes from iTextSharp's text namespace.
 */
using System;
using iTextSharp.text;

namespace MonitorMDL
{
    public class Processamento
    {
        public int idProcessamento { get; set; }
        public string Thumprint { get; set; }
    }
    public class ProcessamentoHash : Processamento
    {
        public string Hash { get; set; }
        public string AlgoritmoAssinatura { get; set; }
        public bool isRSA { get; set; }
    }
    public class ProcessamentoDocumento : Processamento
    {
        public int idDocumento { get; set; }
        /// <summary>
        /// Rectangle is iTextSharp.text.Rectangle from the using directive; Page and the div sizes
        /// are nullable, so null leaves them unset rather than zero.
        /// </summary>
        public Rectangle rect { get; set; }
        public int? Page { get; set; }
        public float? divHeight { get; set; }
        public float? divWidth { get; set; }
        public string ambienteHost { get; set; }
        public string reason { get; set; }
        public string localPath { get; set; }
        /// <summary>
        /// Being nullable, it has three states: true, false or unset.
        /// </summary>
        public bool? IndGuarda { get; set; }
        public string oidAtributo { get; set; }
    }
    public class ProcessamentoAdm : Processamento
    {
        public Rectangle rect { get; set; }
        public int? Page { get; set; }
        public float? divHeight { get; set; }
        public float? divWidth { get; set; }
        public bool PAdES { get; set; }
        public string ObjectId { get; set; }
        public string ambienteHost { get; set; }
        public string oidAtributo { get; set; }
    }
    public class ProcessamentoAdmTemp : Processamento
    {
        public string ObjectId { get; set; }
        public string ambienteHost { get; set; }
    }
    public class ProcessamentoCobranca : Processamento
    {
        public int numeroAssinaturas { get; set; }
        public int numeroGuardas { get; set; }
    }
    public class ProcessamentoPSe : Processamento
    {
        public Rectangle rect { get; set; }
        public int? Page { get; set; }
        public float? divHeight { get; set; }
        public float? divWidth { get; set; }
        public bool PAdES { get; set; }
        public string ObjectId { get; set; }
        public string ambienteHost { get; set; }
        public string origemPse { get; set; }
        public string ServiceUrl { get; set; }
    }
    public class ProcessamentoXML : Processamento
    {
        public bool OrigemXML { get; set; }
        public String FileUrl { get; set; }
        public String FileBase64 { get; set; }
        /// <summary>
        /// This property is separate from the inherited Thumprint, so an XML request carries two
        /// independent thumbprint strings, and setting one leaves the other unchanged.
        /// </summary>
        public String Thumbprint { get; set; }
        public String Tag { get; set; }
    }
}
