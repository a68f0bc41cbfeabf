/*
 * Holds a client's certificate record. It has identification fields (thumbPrint, subject,
 * serialNumber), HSM location fields (slot, key set, container, label, id, senhaHSM), a validity
 * date and KeyInfo. The class only stores values; which fields a consumer reads is decided outside
 * it, and unset strings are null.
 */
using System;

namespace ModelosAdmin
{
    public class certificado
    {
        private int _codCertificado;

        public int codCertificado
        {
            get { return _codCertificado; }
            set { _codCertificado = value; }
        }
        private int _codCliente;

        public int codCliente
        {
            get { return _codCliente; }
            set { _codCliente = value; }
        }
        private string _thumbPrint;

        public string thumbPrint
        {
            get { return _thumbPrint; }
            set { _thumbPrint = value; }
        }
        private string _subject;

        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        private string _serialNumber;

        public string serialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        /// <summary>
        /// An int, so an unset slot reads as 0 and cannot be told apart from an explicit slot 0.
        /// </summary>
        private int _slotHSM;

        public int slotHSM
        {
            get { return _slotHSM; }
            set { _slotHSM = value; }
        }
        private string _nomeKeySetHSM;

        public string nomeKeySetHSM
        {
            get { return _nomeKeySetHSM; }
            set { _nomeKeySetHSM = value; }
        }
        private string _nomeContainerHSM;

        public string nomeContainerHSM
        {
            get { return _nomeContainerHSM; }
            set { _nomeContainerHSM = value; }
        }
        private string _labelHSM;

        public string labelHSM
        {
            get { return _labelHSM; }
            set { _labelHSM = value; }
        }

        private string _idHSM;

        public string idHSM
        {
            get { return _idHSM; }
            set { _idHSM = value; }
        }
        
        /// <summary>
        /// Defaults to false, so a newly built record reads as inactive until set.
        /// </summary>
        private bool _ativo;

        public bool ativo
        {
            get { return _ativo; }
            set { _ativo = value; }
        }

        private string _senhaHSM;

        public string senhaHSM
        {
            get { return _senhaHSM; }
            set { _senhaHSM = value; }
        }

        /// <summary>
        /// Unset, this is DateTime.MinValue, so a comparison against the current date treats the
        /// certificate as already past its validity.
        /// </summary>
        private DateTime _DataValidade;

        public DateTime DataValidade
        {
            get { return _DataValidade; }
            set { _DataValidade = value; }
        }

        private string _KeyInfo;

        public string KeyInfo
        {
            get { return _KeyInfo; }
            set { _KeyInfo = value; }
        }
    }
}
