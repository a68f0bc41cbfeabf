/*
 * Data shape for an email send request: account and template codes, plus lists of recipients,
 * tag/value pairs and attachments (raw bytes with file name and MIME type). The lists stay null
 * until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace ModelosAdmin
{
    public class RequisicaoEnvioEmail
    {
        public int CodigoContaEmail { get; set; }
        public int CodigoTemplate { get; set; }
        public List<RequisicaoEnvioEmailDestinatario> Destinatarios { get; set; }
        public List<RequisicaoEnvioEmailParametro> Metatags { get; set; }
        public List<RequisicaoEnvioEmailAnexo> Anexos { get; set; }
    }

    public class RequisicaoEnvioEmailAnexo
    {
        public byte[] Buffer { get; set; }
        public string NomeArquivo { get; set; }
        public string Mimetype { get; set; }
    }

    public class RequisicaoEnvioEmailParametro
    {
        public string Tag { get; set; }
        public string Valor { get; set; }
    }

    public class RequisicaoEnvioEmailDestinatario
    {
        public string Email { get; set; }
        public RequisicaoEnvioEmailTipoDestinatario Tipo { get; set; }
    }

    /// <summary>
    /// Numbering starts at 1, so a Tipo left at its default of 0 matches no named member.
    /// </summary>
    public enum RequisicaoEnvioEmailTipoDestinatario
    {
        Normal = 1,
        Copia = 2,
        CopiaOculta = 3
    }
}
