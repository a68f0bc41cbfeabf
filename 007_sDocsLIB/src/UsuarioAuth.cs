/*
 * A data contract that carries a CPF and a password as serialized string members.
 */
using System;
using System.Runtime.Serialization;

namespace sDocsLIB
{
    [DataContract]
    public class UsuarioAuth
    {
        [DataMember]
        public String CPF { get; set; }
        [DataMember]
        public String Senha { get; set; }
    }
}
