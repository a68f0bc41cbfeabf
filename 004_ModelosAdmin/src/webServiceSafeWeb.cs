/*
 * Web service entry that acessoWebServiceSafeWeb refers to by codWebServiceSafeWeb. It holds a
 * nome, separate enderecoProducao and enderecoHomologacao strings, and classe and webMethod text.
 * All members are strings except the int key, and none is validated.
 */
namespace ModelosAdmin
{
    public class webServiceSafeWeb
    {
        private int _codWebServiceSafeWeb;

        public int codWebServiceSafeWeb
        {
            get { return _codWebServiceSafeWeb; }
            set { _codWebServiceSafeWeb = value; }
        }
        private string _nome;
        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        /// <summary>
        /// The two endpoint strings are kept side by side; choosing one is left to the caller.
        /// </summary>
        private string _enderecoProducao;
        public string enderecoProducao
        {
            get { return _enderecoProducao; }
            set { _enderecoProducao = value; }
        }
        private string _enderecoHomologacao;
        public string enderecoHomologacao
        {
            get { return _enderecoHomologacao; }
            set { _enderecoHomologacao = value; }
        }
        /// <summary>
        /// classe and webMethod are plain strings, and nothing here checks that they resolve to a
        /// real type or method.
        /// </summary>
        private string _classe;
        public string classe
        {
            get { return _classe; }
            set { _classe = value; }
        }
        private string _webMethod;
        public string webMethod
        {
            get { return _webMethod; }
            set { _webMethod = value; }
        }
    }
}
