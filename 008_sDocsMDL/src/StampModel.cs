/*
 * Carries stamp placement for serialization: StampJson holds a page, a size, a StampRectangleJson
 * of four coordinates and a StampImgConfigJson for the image box. Every class has DataContract and
 * every property DataMember, so all of them serialize.
 */
using System;
using System.Runtime.Serialization;

namespace sDocsMDL
{
    [Serializable]
    [DataContract]
    public class StampJson
    {
        [DataMember]
        public int Page { get; set; }
        [DataMember]
        public StampRectangleJson Rectangle { get; set; }
        /// <summary>
        /// Width and Height are stored apart from Rectangle and are not computed from it.
        /// </summary>
        [DataMember]
        public double Width { get; set; }
        [DataMember]
        public double Height { get; set; }
        [DataMember]
        public StampImgConfigJson Config { get; set; }
    }

    [Serializable]
    [DataContract]
    public class StampRectangleJson
    {
        [DataMember]
        public double llx { get; set; }
        [DataMember]
        public double lly { get; set; }
        [DataMember]
        public double urx { get; set; }
        [DataMember]
        public double ury { get; set; }
    }

    [Serializable]
    [DataContract]
    public class StampImgConfigJson
    {
        [DataMember]
        public double Height { get; set; }
        [DataMember]
        public double Width { get; set; }
        [DataMember]
        public double Left { get; set; }
        [DataMember]
        public double Top { get; set; }
    }
}
