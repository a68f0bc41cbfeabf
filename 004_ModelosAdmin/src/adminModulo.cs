/*
 * Holds a module record with a numeric code and three strings, Nome, Endereco and Id. Each
 * property passes straight through to its backing field without validation.
 */
namespace ModelosAdmin
{
    public class adminModulo
    {
        private int _codModulo;
        public int codModulo
        {
            get { return _codModulo; }
            set { _codModulo = value; }
        }

        private string _nome;
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        private string _Endereco;
        public string Endereco
        {
            get { return _Endereco; }
            set { _Endereco = value; }
        }

        /// <summary>
        /// Id is a string, separate from the int codModulo.
        /// </summary>
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
    }
}
