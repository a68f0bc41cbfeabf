/*
 * Models an upload batch: FileUploadWebObj wraps a list of FileUploadWeb entries, each describing
 * one file by name, path, types, size, hash, index and signature bytes.
 */
using System;
using System.Runtime.Serialization;

namespace sDocsMDL
{

    /// <summary>
    /// Only this wrapper has the DataContract attribute, so Arquivos travels as its DataMember.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileUploadWebObj
    {
        [DataMember]
        public System.Collections.Generic.List<FileUploadWeb> Arquivos { get; set; }
    }

    public class FileUploadWeb
    {
        /// <summary>
        /// ContentLength is an int, so it holds sizes only up to int.MaxValue bytes, about 2 GB.
        /// </summary>
        [DataMember]
        public int ContentLength { get; set; }
        [DataMember]
        public string ContentType { get; set; }
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public string FilePath { get; set; }
        [DataMember]
        public string Hash { get; set; }
        [DataMember]
        public int Index { get; set; }
        [DataMember]
        public string MimeType { get; set; }
        [DataMember]
        public string Nome { get; set; }
        /// <summary>
        /// Signature here is raw bytes, not a SignatureSW object as in DocumentSW.
        /// </summary>
        [DataMember]
        public byte[] Signature { get; set; }
        

    }
}
