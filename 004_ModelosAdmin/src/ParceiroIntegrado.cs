/*
 * Data contract for a partner: its code, CNPJParceiro, name, codTabela and a list of
 * ParceiroIntegradoPlanos entries, all marked DataMember.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContract]
    public class ParceiroIntegrado
    {
        [DataMember]
        public int codParceiro { get; set; }
        [DataMember]
        public string CNPJParceiro { get; set; }
        [DataMember]
        public string NomeParceiro { get; set; }
        [DataMember]
        public int codTabela { get; set; }
        /// <summary>
        /// Planos has no initializer, so it stays null until it is assigned; check it before
        /// iterating.
        /// </summary>
        [DataMember]
        public List<ParceiroIntegradoPlanos> Planos { get; set; }
    }
}
