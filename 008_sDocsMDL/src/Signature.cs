/*
 * Describes a signature and what came with it: raw bytes, the certificates, a validity flag, an
 * optional TimeStamp and AttributeCertificate, a StatusAssinatura and a reason text.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace sDocsMDL
{
    public class SignatureSW
    {
        public int Id { get; set; }
        public byte[] Signature { get; set; }
        public string DocumentWorkspace { get; set; }
        public List<X509Certificate2> Certificates { get; set; }
        public bool isValidSignature { get; set; }
        public TimeStamp TimeStamp { get; set; }
        public AttributeCertificate AttributeCertificate { get; set; }
        public StatusAssinatura Status { get; set; } 
        public string xMotivo { get; set; }
        public bool PrePosicionada { get; set; }
    }

    public enum StatusAssinatura
    {
        Pendente = 1,
        Assinado = 2,
        /// <summary>
        /// Takes the next number after Assinado, so Rejeitado is 3.
        /// </summary>
        Rejeitado
    }

    public class TimeStamp
    {
        public string IssuerName { get; set; }
        public DateTime Time { get; set; }
    }

    public class AttributeCertificate
    {
        public string EmitidoPara { get; set; }
        public string EmitidoPor { get; set; }
        public string NumeroSerial { get; set; }
        /// <summary>
        /// Validity bounds are DateTime values here, whereas CertAttrSW keeps its dates and hours
        /// as strings.
        /// </summary>
        public DateTime ValidadeInicio { get; set; }
        public DateTime ValidadeFim { get; set; }
    }
}
