/*
 * Data contract for a project with codProjeto, nome and id.
 */
using System;
using System.Runtime.Serialization;

namespace ModelosAdmin
{
    [Serializable]
    [DataContract]
    public class projeto
    {
        /// <summary>
        /// DataMember sits on each private field and on its property, so DataContractSerializer
        /// writes every value twice, e.g. under _codProjeto and codProjeto. Renaming either member
        /// changes the serialized names.
        /// </summary>
        [DataMember]
        private int _codProjeto;
        [DataMember]
        public int codProjeto
        {
            get { return _codProjeto; }
            set { _codProjeto = value; }
        }

        [DataMember]
        private string _nome;
        [DataMember]
        public string nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        [DataMember]
        private string _id;
        [DataMember]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
