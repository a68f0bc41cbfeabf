/*
 * Rating record with two parallel groups of fields: a first entry (Resolvido, Nota, Usuario,
 * Telefone, DtInclusao, Definitiva) and a correction entry (ResolvidoCorrecao, NotaCorrecao,
 * DescricaoCorrecao, UsuarioCorrecao, DtCorrecao). Nothing links or validates the groups. When no
 * correction was recorded, its bools read false, its int reads 0 and DtCorrecao reads
 * DateTime.MinValue.
 */
using System;

namespace ModelosAdmin
{
    public class avaliacaoComercial
    {
        private int _codavaliacaoComercial;

        public int codAvaliacaoComercial
        {
            get { return _codavaliacaoComercial; }
            set { _codavaliacaoComercial = value; }
        }
        private bool _resolvido;
        public bool Resolvido
        {
            get { return _resolvido; }
            set { _resolvido = value; }
        }
        /// <summary>
        /// Nota is a plain int, and no range is enforced here.
        /// </summary>
        private int _nota;
        public int Nota
        {
            get { return _nota; }
            set { _nota = value; }
        }
        private string _usuario;
        public string Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }
        private string _telefone;
        public string Telefone
        {
            get { return _telefone; }
            set { _telefone = value; }
        }
        private DateTime _dtInclusao;
        public DateTime DtInclusao
        {
            get { return _dtInclusao; }
            set { _dtInclusao = value; }
        }
        /// <summary>
        /// Definitiva is only a flag; setting it does not stop the correction fields from being
        /// written.
        /// </summary>
        private bool _definitiva;
        public bool Definitiva
        {
            get { return _definitiva; }
            set { _definitiva = value; }
        }
        private bool _resolvidoCorrecao;
        public bool ResolvidoCorrecao
        {
            get { return _resolvidoCorrecao; }
            set { _resolvidoCorrecao = value; }
        }
        private int _notaCorrecao;
        public int NotaCorrecao
        {
            get { return _notaCorrecao; }
            set { _notaCorrecao = value; }
        }
        /// <summary>
        /// DescricaoCorrecao has no counterpart in the first group, so only the correction carries
        /// free text.
        /// </summary>
        private string _descricaoCorrecao;
        public string DescricaoCorrecao
        {
            get { return _descricaoCorrecao; }
            set { _descricaoCorrecao = value; }
        }
        private string _usuarioCorrecao;
        public string UsuarioCorrecao
        {
            get { return _usuarioCorrecao; }
            set { _usuarioCorrecao = value; }
        }
        private DateTime _dtCorrecao;
        public DateTime DtCorrecao
        {
            get { return _dtCorrecao; }
            set { _dtCorrecao = value; }
        }
    }
}
