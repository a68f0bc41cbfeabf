/*
 * One sent evaluation: client key, a pesquisa reference, a Codigo string, the send date and
 * address, and the answered survey. Pesquisa and Respostas share the pesquisa type, so the answers
 * reuse the same nivel/pergunta tree, where each pergunta's Resposta holds the chosen alternativa.
 */
using System;

namespace ModelosAdmin
{
    public class avaliacao
    {
        private int _codavaliacao;
        public int codAvaliacao
        {
            get { return _codavaliacao; }
            set { _codavaliacao = value; }
        }
        private int _codCliente;
        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }        
        private pesquisa _pesquisa;
        public pesquisa Pesquisa
        {
            get { return _pesquisa; }
            set { _pesquisa = value; }
        }
        private string _codigo;
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        /// <summary>
        /// DateTime is a struct, so DataEnvio and DataResposta read DateTime.MinValue until
        /// assigned and are never null; an unanswered record cannot be spotted by a null check.
        /// </summary>
        private DateTime _dtEnvio;
        public DateTime DataEnvio
        {
            get { return _dtEnvio; }
            set { _dtEnvio = value; }
        }
        private string _EmailEnvio;

        public string EmailEnvio
        {
            get { return _EmailEnvio; }
            set { _EmailEnvio = value; }
        }
        private DateTime _dtResposta;
        public DateTime DataResposta
        {
            get { return _dtResposta; }
            set { _dtResposta = value; }
        }
        private pesquisa _Respostas;
        public pesquisa Respostas
        {
            get { return _Respostas; }
            set { _Respostas = value; }
        }
    }
}
