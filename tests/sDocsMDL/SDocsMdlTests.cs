/*
 * Checks three sDocsMDL models: client data read from a certificate, a data-contract round trip of
 * an upload object with its file list, and the page list built for pagination.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using sDocsMDL;
using Xunit;

namespace Backend.Tests.SDocsMdl
{
    public class SDocsMdlTests
    {
        [Fact]
        public void ClientInformation_FromTheCertificate()
        {
            ClientInformationSW info = new ClientInformationSW(Pki.Cert("fulano"));
            // The name is the holder's name in title case, taken from the upper-case common name.
            Assert.Equal("Fulano De Tal", info.Nome);
            Assert.Equal("12345678909", info.CPFCNPJ);
            Assert.Equal(Pki.Cert("fulano").NotAfter, info.Expiration);
        }

        [Fact]
        public void FileUploadWebObj_CarriesItsFilesInADataContract()
        {
            DataContractSerializer serializador = new DataContractSerializer(typeof(FileUploadWebObj));
            MemoryStream stream = new MemoryStream();
            serializador.WriteObject(stream, new FileUploadWebObj { Arquivos = new List<FileUploadWeb> { new FileUploadWeb { FileName = "nota.txt" } } });
            // The stream is rewound after writing, or ReadObject would start reading at its end.
            stream.Position = 0;
            Assert.Equal("nota.txt", Assert.Single(((FileUploadWebObj)serializador.ReadObject(stream)).Arquivos).FileName);
        }

        [Fact]
        public void Pagination_MarksTheSelectedPage()
        {
            List<PaginationSW> paginas = PaginationSW.GetList(3, 1);
            Assert.Equal(new[] { 1, 2, 3 }, paginas.ConvertAll(p => p.Pagina));
            // The selected index is zero-based, so 1 marks the second of the three pages.
            Assert.Equal(new[] { false, true, false }, paginas.ConvertAll(p => p.Selected));
            Assert.Empty(PaginationSW.GetList(0));
        }
    }
}
