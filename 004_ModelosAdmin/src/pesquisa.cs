/*
 * Survey tree: a pesquisa holds nivel entries, each nivel holds pergunta entries, and each
 * pergunta holds its alternativa options plus one resposta. That resposta points at a chosen
 * alternativa and free-text Descricao. Every class here is [Serializable] and has only primitive,
 * DateTime, string or these types as fields, so the whole graph can pass through field-based
 * serializers; any new type added to the tree must be marked too. Ordem and Ativada are plain
 * values, so sorting by Ordem and skipping inactive entries is left to the reader.
 */
using System;

namespace ModelosAdmin
{
    [Serializable]
    public class pesquisa
    {
        private int _codpesquisa;
        private string _nome;
        private bool _ativada;
        /// <summary>
        /// Arrays are null until assigned, so a survey built without levels has Nivel null, not
        /// empty.
        /// </summary>
        private nivel[] _nivel;
        private DateTime _dtInclusao;
        private bool _identificada;
        /// <summary>
        /// Codigo is a string separate from the int key codPesquisa, and avaliacao keeps its own
        /// Codigo as well.
        /// </summary>
        private string _codigo;

        public int codPesquisa
        {
            get { return _codpesquisa; }
            set { _codpesquisa = value; }
        }
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public bool Ativada
        {
            get { return _ativada; }
            set { _ativada = value; }
        }
        public nivel[] Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }
        public DateTime DataInclusao
        {
            get { return _dtInclusao; }
            set { _dtInclusao = value; }
        }
        public bool Identificada
        {
            get { return _identificada; }
            set { _identificada = value; }
        }
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
    }
    /// <summary>
    /// nivel groups perguntas; nothing here keeps Ordem unique across levels.
    /// </summary>
    [Serializable]
    public class nivel
    {
        private int _codnivel;
        private string _nome;
        private pergunta[] _pergunta;
        private int _ordem;
        private bool _ativada;

        public int codNivel
        {
            get { return _codnivel; }
            set { _codnivel = value; }
        }
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public pergunta[] Pergunta
        {
            get { return _pergunta; }
            set { _pergunta = value; }
        }
        public int Ordem
        {
            get { return _ordem; }
            set { _ordem = value; }
        }
        public bool Ativada
        {
            get { return _ativada; }
            set { _ativada = value; }
        }
    }
    [Serializable]
    public class pergunta
    {
        private int _codpergunta;
        private string _nome;
        /// <summary>
        /// AlternativaPadrao is only a bool flag and does not by itself select any alternativa.
        /// </summary>
        private bool _alternativaPadrao;
        private alternativa[] _alternativa;
        /// <summary>
        /// Resposta holds one answer per pergunta, a single alternativa plus text; nothing checks
        /// that the chosen alternativa is in this pergunta's Alternativa array.
        /// </summary>
        private resposta _resposta;
        private bool _ativada;
        private int _ordem;

        public int codPergunta
        {
            get { return _codpergunta; }
            set { _codpergunta = value; }
        }
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public bool AlternativaPadrao
        {
            get { return _alternativaPadrao; }
            set { _alternativaPadrao = value; }
        }
        public alternativa[] Alternativa
        {
            get { return _alternativa; }
            set { _alternativa = value; }
        }
        public resposta Resposta
        {
            get { return _resposta; }
            set { _resposta = value; }
        }
        public bool Ativada
        {
            get { return _ativada; }
            set { _ativada = value; }
        }
        public int Ordem
        {
            get { return _ordem; }
            set { _ordem = value; }
        }
    }
    [Serializable]
    public class alternativa
    {
        private int _codalternativa;
        private string _nome;
        /// <summary>
        /// Descricao here is a bool, while resposta.Descricao is a string, so the shared name does
        /// not tell the type.
        /// </summary>
        private bool _descricao;
        private int _ordem;
        private bool _ativada;

        public int codAlternativa
        {
            get { return _codalternativa; }
            set { _codalternativa = value; }
        }
        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        public bool Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }
        public int Ordem
        {
            get { return _ordem; }
            set { _ordem = value; }
        }
        public bool Ativada
        {
            get { return _ativada; }
            set { _ativada = value; }
        }
    }
    /// <summary>
    /// Both members start null, and this class requires neither, so an answer may carry only an
    /// alternativa, only text, both, or nothing.
    /// </summary>
    [Serializable]
    public class resposta
    {
        private alternativa _alternativa;
        private string _descricao;

        public alternativa Alternativa
        {
            get { return _alternativa; }
            set { _alternativa = value; }
        }
        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }
    }
}
