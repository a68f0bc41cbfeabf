/*
 * State and municipality lookups: Municipio refers to its UF through codUF by value, and each
 * class keeps both an int code and a separate IBGE code as a string.
 */
namespace ModelosAdmin
{
    public class UF
    {
        private int _codUF;

        public int codUF
        {
            get { return _codUF; }
            set { _codUF = value; }
        }

        /// <summary>
        /// A string, unlike codUF, so leading zeros or other formatting in the stored code are kept
        /// as given.
        /// </summary>
        private string _codUFIBGE;

        public string codUFIBGE
        {
            get { return _codUFIBGE; }
            set { _codUFIBGE = value; }
        }
        private string _siglaUF;

        public string siglaUF
        {
            get { return _siglaUF; }
            set { _siglaUF = value; }
        }
        private string _nomeUF;

        public string nomeUF
        {
            get { return _nomeUF; }
            set { _nomeUF = value; }
        }

        /// <summary>
        /// TZD is stored as free text with no format check here.
        /// </summary>
        private string _TZD;

        public string TZD
        {
            get { return _TZD; }
            set { _TZD = value; }
        }



    }

    
    public class Municipio
    {
        private int _codMunicipio;

        public int codMunicipio
        {
            get { return _codMunicipio; }
            set { _codMunicipio = value; }
        }
        private int _codUF;

        public int codUF
        {
            get { return _codUF; }
            set { _codUF = value; }
        }

        /// <summary>
        /// codigoIBGE is independent of codMunicipio; a lookup by one does not imply the other.
        /// </summary>
        private string _codigoIBGE;

        public string codigoIBGE
        {
            get { return _codigoIBGE; }
            set { _codigoIBGE = value; }
        }
        private string _Nome;

        public string Nome
        {
            get { return _Nome; }
            set { _Nome = value; }
        }



    }
}
