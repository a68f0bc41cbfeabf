/*
 * Module catalogue and per-user module grants: modulo links to an aplicacao through codAplicacao,
 * and acessoModulo pairs a codUsuario with a codModulo.
 */
namespace ModelosAdmin
{
    public class modulo
    {
        private int _codModulo;

        public int codModulo
        {
            get { return _codModulo; }
            set { _codModulo = value; }
        }
        private int _codAplicacao;

        public int codAplicacao
        {
            get { return _codAplicacao; }
            set { _codAplicacao = value; }
        }
        private string _nomeModulo;

        public string nomeModulo
        {
            get { return _nomeModulo; }
            set { _nomeModulo = value; }
        }
        private string _id;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _endereco;

        public string endereco
        {
            get { return _endereco; }
            set { _endereco = value; }
        }  
    }


    /// <summary>
    /// One grant per (codUsuario, codModulo) pair; nothing here stops duplicate pairs or checks
    /// that either code exists, and both default to 0.
    /// </summary>
    public class acessoModulo
    {
        private int _codUsuario;

        public int codUsuario
        {
            get { return _codUsuario; }
            set { _codUsuario = value; }
        }
        private int _codModulo;

        public int codModulo
        {
            get { return _codModulo; }
            set { _codModulo = value; }
        }
       
    }
}
