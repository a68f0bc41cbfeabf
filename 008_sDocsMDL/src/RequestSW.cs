/*
 * Models a signature request and its search filter: RequestSW groups the requester, recipient,
 * DocumentSW and SignerSW lists, environment id, and the Editing and ColetaOrdenada flags;
 * SolicitadasFilterBy holds optional criteria.
 */
using System;
using System.Collections.Generic;

namespace sDocsMDL
{
    public class RequestSW
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string NomeRequerente { get; set; }
        public string CPFCNPJRequerente { get; set; }
        public string EmailRequerente { get; set; }
        public DateTime DtRequest { get; set; }
        /// <summary>
        /// Documents and Signers stay null until assigned; no list is created here.
        /// </summary>
        public List<DocumentSW> Documents { get; set; }
        public List<SignerSW> Signers { get; set; }        
        public string EmailDestinatario { get; set; }
        public string NomeDestinatario { get; set; }
        public bool Editing { get; set; }
        public bool ColetaOrdenada { get; set; }
        public int idAmbiente {get; set;}
    }

    public class SolicitadasFilterBy
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string CPFRequisitado { get; set; }
        /// <summary>
        /// The date bounds and Status are nullable, so any criterion can be left out by keeping it
        /// null.
        /// </summary>
        public DateTime? DtRequisicaoINI { get; set; }
        public DateTime? DtRequisicaoFinal { get; set; }
        public StatusAssinatura? Status { get; set; }
    }
}
