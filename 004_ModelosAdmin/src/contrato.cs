/*
 * Contract record exchanged through DataContract serialization and marked the same way as cliente.
 * [DataMember] is on both the private fields and the properties, so each field-backed value is
 * serialized under two names, while DataDistrato, an auto-property, is serialized under one. It
 * ties to a client by codCliente, separately to a billing client by codClienteCobranca, and to a
 * tabela by codTabela. These are plain ints that nothing here cross-checks.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContractAttribute]
    public class contrato
    {
        [DataMember]
        private int _codContrato;
        [DataMember]
        private int _codCliente;
        [DataMember]
        private int _codTabela;
        [DataMember]
        private int _codParceiro;
        /// <summary>
        /// Several property names differ from their fields beyond the underscore (Numero/_numero,
        /// DataVencimento/_dtvencimento, PgtoForma/_pgtoforma); data member names are
        /// case-sensitive, so each pair yields two distinct contract entries.
        /// </summary>
        [DataMember]
        private String _numero;
        /// <summary>
        /// The due date and adesao value are kept as strings, so ordering by them or doing
        /// arithmetic needs parsing by the caller; an unset value is null.
        /// </summary>
        [DataMember]
        private String _dtvencimento;
        [DataMember]
        private string _Observacao;
        [DataMember]
        private string _pgtoforma;
        /// <summary>
        /// Situacao and CobrancaSituacao are set independently; nothing here derives one from the
        /// other.
        /// </summary>
        [DataMember]
        private contratoSituacao _Situacao;
        [DataMember]
        private cobrancaSituacao _CobrancaSituacao;
        [DataMember]
        private string _AdesaoValor;
        [DataMember]
        private bool _AdesaoPaga;
        [DataMember]
        private string _Vendedor;
        [DataMember]
        private string _EmailCobranca;
        [DataMember]
        private string _CelularCobranca;
        [DataMember]
        private string _ContatoCobranca;
        /// <summary>
        /// DateTime, not string like _dtvencimento, so an unset signing date is DateTime.MinValue.
        /// </summary>
        [DataMember]
        private DateTime _DataAssinatura;
        [DataMember]
        private string _InfoExtra;
        [DataMember]
        private string _Interlocutor;
        [DataMember]
        private int _codClienteCobranca;
        [DataMember]
        private bool _CobrancaAutomatica;


        [DataMember]
        public int codContrato
        {
            get { return _codContrato; }
            set { _codContrato = value; }
        }

        [DataMember]
        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }

        [DataMember]
        public int codTabela
        {
            get { return _codTabela; }
            set { _codTabela = value; }
        }

        [DataMember]
        public int codParceiro
        {
            get { return _codParceiro; }
            set { _codParceiro = value; }
        }

        [DataMember]
        public String Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        [DataMember]
        public String DataVencimento
        {
            get { return _dtvencimento; }
            set { _dtvencimento = value; }
        }

        [DataMember]
        public string Observacao
        {
            get { return _Observacao; }
            set { _Observacao = value; }
        }

        [DataMember]
        public string PgtoForma
        {
            get { return _pgtoforma; }
            set { _pgtoforma = value; }
        }

        [DataMember]
        public contratoSituacao Situacao
        {
            get { return _Situacao; }
            set { _Situacao = value; }
        }

        [DataMember]
        public cobrancaSituacao CobrancaSituacao
        {
            get { return _CobrancaSituacao; }
            set { _CobrancaSituacao = value; }
        }

        [DataMember]
        public string AdesaoValor
        {
            get { return _AdesaoValor; }
            set { _AdesaoValor = value; }
        }

        [DataMember]
        public bool AdesaoPaga
        {
            get { return _AdesaoPaga; }
            set { _AdesaoPaga = value; }
        }

        [DataMember]
        public string Vendedor
        {
            get { return _Vendedor; }
            set { _Vendedor = value; }
        }

        [DataMember]
        public string EmailCobranca
        {
            get { return _EmailCobranca; }
            set { _EmailCobranca = value; }
        }

        [DataMember]
        public string CelularCobranca
        {
            get { return _CelularCobranca; }
            set { _CelularCobranca = value; }
        }

        [DataMember]
        public string ContatoCobranca
        {
            get { return _ContatoCobranca; }
            set { _ContatoCobranca = value; }
        }

        [DataMember]
        public DateTime DataAssinatura
        {
            get { return _DataAssinatura; }
            set { _DataAssinatura = value; }
        }

        [DataMember]
        public string InfoExtra
        {
            get { return _InfoExtra; }
            set { _InfoExtra = value; }
        }

        [DataMember]
        public string Interlocutor
        {
            get { return _Interlocutor; }
            set { _Interlocutor = value; }
        }

        /// <summary>
        /// Auto-property with no private twin, so it appears in the contract once; unset, it holds
        /// DateTime.MinValue, which a reader cannot tell apart from an explicitly stored MinValue.
        /// </summary>
        [DataMember]
        public DateTime DataDistrato { get; set; }

        /// <summary>
        /// Billing can point at a different client than codCliente; both default to 0 and neither
        /// is checked against cliente.codCliente here.
        /// </summary>
        [DataMember]
        public int codClienteCobranca
        {
            get { return _codClienteCobranca; }
            set { _codClienteCobranca = value; }
        }

        /// <summary>
        /// Defaults to false when unset or when absent from the incoming data.
        /// </summary>
        [DataMember]
        public bool CobrancaAutomatica
        {
            get { return _CobrancaAutomatica; }
            set { _CobrancaAutomatica = value; }
        }
    }
}
