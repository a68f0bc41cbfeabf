/*
 * Links a contrato to a plano of an aplicacao via codContrato, codPlano and codAplicacao, with its
 * own Valor, ValorExcedente and a GerarCobranca flag; serialized with the same field-plus-property
 * [DataMember] layout as contrato.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContractAttribute]
    public class contratoplano
    {
        [DataMember]
        private int _codContrato;
        [DataMember]
        private int _codPlano;
        [DataMember]
        private int _codAplicacao;
        [DataMember]
        private bool _GerarCobranca;
        /// <summary>
        /// Valor and ValorExcedente share names with plano's but are stored independently here, so
        /// a contract plan can carry a value that differs from its plano.
        /// </summary>
        [DataMember]
        private string _Valor;
        [DataMember]
        private string _ValorExcedente;
      

      
        [DataMember]
        public int codContrato
        {
            get { return _codContrato; }
            set { _codContrato = value; }
        }

        [DataMember]
        public int codPlano
        {
            get { return _codPlano; }
            set { _codPlano = value; }
        }

        [DataMember]
        public int codAplicacao
        {
            get { return _codAplicacao; }
            set { _codAplicacao = value; }
        }

        [DataMember]
        public bool GerarCobranca
        {
            get { return _GerarCobranca; }
            set { _GerarCobranca = value; }
        }

        [DataMember]
        public string Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        [DataMember]
        public string ValorExcedente
        {
            get { return _ValorExcedente; }
            set { _ValorExcedente = value; }
        }

	   [DataMember]
        public DateTime DataInclusao { get; set; }

    }
}
