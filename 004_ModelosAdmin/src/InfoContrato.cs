/*
 * Groups a cliente, contrato, contratoplano and projeto for DataContract serialization; each
 * starts null and their codes are not cross-checked.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContractAttribute]
    public class InfoContrato
    {
        [DataMember]
        public cliente Cliente { get; set; }

        [DataMember]
        public contrato Contrato { get; set; }

        [DataMember]
        public contratoplano Plano { get; set; }

        [DataMember]
        public projeto Projeto { get; set; }
    }
}
