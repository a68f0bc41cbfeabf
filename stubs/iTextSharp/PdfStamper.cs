// Stand-in for iTextSharp 5 (not served): PdfStamper and PdfSignatureAppearance, writing every
// change as an incremental update (new and changed objects, an xref table, a trailer with
// /Prev), so the bytes of earlier revisions, and their signatures, stay as they were.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf.security;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Tokens;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace iTextSharp.text.pdf
{
    public class PdfStamper
    {
        internal readonly PdfReader Reader;
        internal readonly Stream Saida;
        private PdfSignatureAppearance aparencia;
        private LtvVerification ltv;

        /// <summary>
        /// pdfVersion and append are ignored, so every output is an incremental update. When append
        /// is false, iTextSharp instead rewrites the whole document, and earlier signatures then no
        /// longer match their bytes.
        /// </summary>
        public PdfStamper(PdfReader reader, Stream os, char pdfVersion, bool append)
        {
            Reader = reader;
            Saida = os;
        }

        public static PdfStamper CreateSignature(PdfReader reader, Stream os, char pdfVersion)
        {
            return CreateSignature(reader, os, pdfVersion, null, false);
        }

        /// <summary>
        /// tempFile is ignored, and the whole output is built in memory as a string.
        /// </summary>
        public static PdfStamper CreateSignature(PdfReader reader, Stream os, char pdfVersion, string tempFile, bool append)
        {
            PdfStamper stamper = new PdfStamper(reader, os, pdfVersion, append);
            stamper.aparencia = new PdfSignatureAppearance(stamper);
            return stamper;
        }

        public PdfSignatureAppearance SignatureAppearance
        {
            get { return aparencia; }
        }

        public LtvVerification LtvVerification
        {
            get { return ltv ?? (ltv = new LtvVerification(this)); }
        }

        public AcroFields AcroFields
        {
            get { return Reader.AcroFields; }
        }

        /// <summary>Writes the update (the validation data gathered, if any) to the output.</summary>
        public void Close()
        {
            if (aparencia != null)
                throw new InvalidOperationException("A signing stamper is closed by its PdfSignatureAppearance.");
            Atualizacao up = new Atualizacao(Reader);
            AntesDeGerar(up);
            byte[] pdf = PdfObject.Bytes(up.Gerar());
            Saida.Write(pdf, 0, pdf.Length);
            // The output stream is only flushed and left open, whereas iTextSharp closes it by
            // default when the stamper closes.
            Saida.Flush();
        }

        internal void AntesDeGerar(Atualizacao up)
        {
            if (ltv != null)
                ltv.Escrever(up);
        }
    }

    public class PdfSignatureAppearance
    {
        public enum RenderingMode
        {
            DESCRIPTION,
            NAME_AND_DESCRIPTION,
            GRAPHIC_AND_DESCRIPTION,
            GRAPHIC
        }

        private const string MarcaRange = "[0 0000000000 0000000000 0000000000]";
        private readonly PdfStamper stamper;
        private Rectangle retangulo;
        private int pagina = 1;
        private string campo;
        private readonly List<PdfDeveloperExtension> extensoes = new List<PdfDeveloperExtension>();
        private string pdf;
        private long[] range;

        internal PdfSignatureAppearance(PdfStamper stamper)
        {
            this.stamper = stamper;
            SignDate = DateTime.Now;
        }

        public string SignatureCreator { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public string Contact { get; set; }
        public DateTime SignDate { get; set; }
        public Image SignatureGraphic { get; set; }
        public RenderingMode SignatureRenderingMode { get; set; }
        public X509Certificate Certificate { get; set; }
        public PdfDictionary CryptoDictionary { get; set; }

        /// <summary>
        /// No check is made on fieldName. iTextSharp rejects a name that contains a dot or that
        /// already names a field, while here such a name is written as given.
        /// </summary>
        public void SetVisibleSignature(Rectangle pageRect, int page, string fieldName)
        {
            retangulo = pageRect;
            pagina = page;
            campo = fieldName;
        }

        public void AddDeveloperExtension(PdfDeveloperExtension de)
        {
            extensoes.Add(de);
        }

        /// <summary>
        /// Writes the update with the signature field, its widget (with the appearance when the
        /// rectangle has an area) and the signature dictionary, whose /Contents is a gap of the
        /// reserved size; then fixes /ByteRange to everything outside the gap.
        /// </summary>
        public void PreClose(Dictionary<PdfName, int> exclusionSizes)
        {
            PdfReader reader = stamper.Reader;
            Atualizacao up = new Atualizacao(reader);
            List<string> nomes = reader.AcroFields.GetSignatureNames();
            for (int n = 1; campo == null; n++)
                if (!nomes.Contains("Signature" + n))
                    campo = "Signature" + n;

            StringBuilder assinatura = new StringBuilder();
            CryptoDictionary.Escrever(assinatura);
            assinatura.Length -= 2;
            assinatura.Append("/ByteRange ").Append(MarcaRange).Append("/Contents <").Append('0', exclusionSizes[PdfName.CONTENTS] - 2).Append(">>>");
            PdfObject refAssinatura = up.Novo(new PdfLiteral(assinatura.ToString()));

            IndirectReference refPagina = reader.Pagina(pagina);
            PdfDictionary widget = new PdfDictionary();
            widget.Put(PdfName.TYPE, new PdfName("Annot"));
            widget.Put("Subtype", new PdfName("Widget"));
            widget.Put("FT", new PdfName("Sig"));
            widget.Put("T", new PdfString(campo));
            widget.Put("V", refAssinatura);
            widget.Put("F", new PdfLiteral("132"));
            Rectangle r = retangulo ?? new Rectangle(0, 0, 0, 0);
            widget.Put("Rect", new PdfArray(new[] { r.Left, r.Bottom, r.Right, r.Top }.Select(v => (PdfObject)PdfLiteral.Numero(v))));
            widget.Put("P", PdfLiteral.Ref(refPagina.ObjectNumber, refPagina.Generation));
            if (r.Width > 0 && r.Height > 0)
            {
                PdfDictionary ap = new PdfDictionary();
                ap.Put("N", Aparencia(up, r.Width, r.Height));
                widget.Put("AP", ap);
            }
            PdfObject refWidget = up.Novo(widget);

            DictionaryToken dicPagina = (DictionaryToken)reader.Resolver(new IndirectReferenceToken(refPagina));
            PdfDictionary novaPagina = PdfDictionary.De(dicPagina);
            ArrayToken annots = reader.Item<ArrayToken>(dicPagina, "Annots");
            novaPagina.Put("Annots", new PdfArray((annots == null ? new PdfObject[0] : annots.Data.Select(a => (PdfObject)new PdfToken(a))).Concat(new[] { refWidget })));
            up.Objeto(refPagina, novaPagina);

            IToken formToken;
            reader.Catalogo.Data.TryGetValue("AcroForm", out formToken);
            DictionaryToken dicForm = reader.Resolver(formToken) as DictionaryToken;
            PdfDictionary form = PdfDictionary.De(dicForm);
            ArrayToken fields = reader.Item<ArrayToken>(dicForm, "Fields");
            form.Put("Fields", new PdfArray((fields == null ? new PdfObject[0] : fields.Data.Select(f => (PdfObject)new PdfToken(f))).Concat(new[] { refWidget })));
            form.Put("SigFlags", new PdfLiteral("3"));
            if (formToken is IndirectReferenceToken)
                up.Objeto(((IndirectReferenceToken)formToken).Data, form);
            else
                up.Catalogo.Put("AcroForm", form);

            foreach (PdfDeveloperExtension de in extensoes)
                up.Extensao(de);
            stamper.AntesDeGerar(up);

            pdf = up.Gerar();
            int marca = pdf.LastIndexOf("/ByteRange " + MarcaRange, StringComparison.Ordinal) + "/ByteRange ".Length;
            long inicio = pdf.IndexOf("/Contents <", marca, StringComparison.Ordinal) + "/Contents ".Length;
            long fim = inicio + exclusionSizes[PdfName.CONTENTS];
            range = new[] { 0, inicio, fim, pdf.Length - fim };
            string valor = "[" + string.Join(" ", range) + "]";
            pdf = pdf.Substring(0, marca) + valor.PadRight(MarcaRange.Length) + pdf.Substring(marca + MarcaRange.Length);
        }

        /// <summary>The bytes the signature covers: all but the /Contents gap.</summary>
        public Stream GetRangeStream()
        {
            return new MemoryStream(PdfObject.Bytes(pdf.Substring(0, (int)range[1]) + pdf.Substring((int)range[2])));
        }

        /// <summary>Fills the gap with the /Contents given and writes the document to the output.</summary>
        public void Close(PdfDictionary update)
        {
            // Only /Contents is read from update and any other key is ignored, where iTextSharp
            // writes each key reserved in exclusionSizes.
            string contents = update.Get(PdfName.CONTENTS.Nome).ToString();
            if (contents.Length > range[2] - range[1])
                throw new IOException("The signature does not fit in the reserved space.");
            byte[] saida = PdfObject.Bytes(pdf.Substring(0, (int)range[1]) + contents.Substring(0, contents.Length - 1)
                + new string('0', (int)(range[2] - range[1]) - contents.Length) + ">" + pdf.Substring((int)range[2]));
            stamper.Saida.Write(saida, 0, saida.Length);
            // As in PdfStamper.Close, the output is flushed but not closed, unlike iTextSharp,
            // which closes it by default.
            stamper.Saida.Flush();
        }

        /// <summary>The widget's normal appearance: the graphic, and beside it the description when asked.</summary>
        private PdfObject Aparencia(Atualizacao up, float largura, float altura)
        {
            StringBuilder conteudo = new StringBuilder();
            PdfDictionary recursos = new PdfDictionary();
            // Only GRAPHIC_AND_DESCRIPTION draws text here. DESCRIPTION and NAME_AND_DESCRIPTION
            // draw just the graphic, if one is set, at full width, whereas iTextSharp's
            // DESCRIPTION mode draws the description text.
            bool descricao = SignatureRenderingMode == RenderingMode.GRAPHIC_AND_DESCRIPTION;
            float larguraImagem = descricao ? largura / 2 : largura;
            if (SignatureGraphic != null)
            {
                Size tamanho;
                PdfObject imagem = Imagem(up, SignatureGraphic.Dados, out tamanho);
                float escala = Math.Min(larguraImagem / tamanho.Width, altura / tamanho.Height);
                float w = tamanho.Width * escala, h = tamanho.Height * escala;
                conteudo.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "q {0:0.###} 0 0 {1:0.###} {2:0.###} {3:0.###} cm /Im1 Do Q\n", w, h, (larguraImagem - w) / 2, (altura - h) / 2);
                PdfDictionary xobjetos = new PdfDictionary();
                xobjetos.Put("Im1", imagem);
                recursos.Put("XObject", xobjetos);
            }
            if (descricao)
            {
                string cn = Certificate == null ? "" : Certificate.SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.CN)[0].ToString();
                List<string> linhas = new List<string> { "Digitally signed by " + cn, "Date: " + SignDate.ToString("yyyy.MM.dd HH:mm:ss zzz") };
                if (Reason != null) linhas.Add("Reason: " + Reason);
                if (Location != null) linhas.Add("Location: " + Location);
                float x = larguraImagem + 2, tamanhoFonte = Math.Min(12, Math.Min(altura / (linhas.Count * 1.2f), (largura - x) / (linhas.Max(l => l.Length) * 0.5f)));
                conteudo.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "BT /F1 {0:0.###} Tf {1:0.###} TL {2:0.###} {3:0.###} Td\n", tamanhoFonte, tamanhoFonte * 1.2f, x, altura - tamanhoFonte);
                foreach (string linha in linhas)
                    conteudo.Append(new PdfString(linha).ToString()).Append(" Tj T*\n");
                conteudo.Append("ET\n");
                PdfDictionary fonte = new PdfDictionary();
                fonte.Put(PdfName.TYPE, new PdfName("Font"));
                fonte.Put("Subtype", new PdfName("Type1"));
                fonte.Put("BaseFont", new PdfName("Helvetica"));
                fonte.Put("Encoding", new PdfName("WinAnsiEncoding"));
                PdfDictionary fontes = new PdfDictionary();
                fontes.Put("F1", fonte);
                recursos.Put("Font", fontes);
            }
            PdfDictionary form = new PdfDictionary();
            form.Put(PdfName.TYPE, new PdfName("XObject"));
            form.Put("Subtype", new PdfName("Form"));
            form.Put("BBox", new PdfArray(new[] { 0, 0, largura, altura }.Select(v => (PdfObject)PdfLiteral.Numero(v))));
            form.Put("Resources", recursos);
            return up.NovoStream(form, PdfObject.Bytes(conteudo.ToString()));
        }

        /// <summary>The image as an RGB image XObject with its alpha as a soft mask.</summary>
        private static PdfObject Imagem(Atualizacao up, byte[] dados, out Size tamanho)
        {
            using (Bitmap bmp = new Bitmap(new MemoryStream(dados)))
            {
                tamanho = bmp.Size;
                byte[] rgb = new byte[bmp.Width * bmp.Height * 3], alfa = new byte[bmp.Width * bmp.Height];
                for (int y = 0, i = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++, i++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        rgb[i * 3] = c.R;
                        rgb[i * 3 + 1] = c.G;
                        rgb[i * 3 + 2] = c.B;
                        alfa[i] = c.A;
                    }
                PdfObject mascara = up.NovoStream(DicImagem(bmp.Size, "DeviceGray"), Zlib(alfa));
                PdfDictionary imagem = DicImagem(bmp.Size, "DeviceRGB");
                imagem.Put("SMask", mascara);
                return up.NovoStream(imagem, Zlib(rgb));
            }
        }

        private static PdfDictionary DicImagem(Size tamanho, string cores)
        {
            PdfDictionary d = new PdfDictionary();
            d.Put(PdfName.TYPE, new PdfName("XObject"));
            d.Put("Subtype", new PdfName("Image"));
            d.Put("Width", PdfLiteral.Numero(tamanho.Width));
            d.Put("Height", PdfLiteral.Numero(tamanho.Height));
            d.Put("ColorSpace", new PdfName(cores));
            d.Put("BitsPerComponent", new PdfLiteral("8"));
            d.Put("Filter", new PdfName("FlateDecode"));
            return d;
        }

        /// <summary>FlateDecode data: a zlib header, the deflated bytes and their Adler-32.</summary>
        private static byte[] Zlib(byte[] dados)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte(0x78);
                ms.WriteByte(0x9C);
                using (DeflateStream d = new DeflateStream(ms, CompressionMode.Compress, true))
                    d.Write(dados, 0, dados.Length);
                uint a = 1, b = 0;
                foreach (byte x in dados)
                {
                    a = (a + x) % 65521;
                    b = (b + a) % 65521;
                }
                uint adler = (b << 16) | a;
                ms.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
                return ms.ToArray();
            }
        }
    }

    /// <summary>An incremental update of a document: its new and changed objects.</summary>
    internal class Atualizacao
    {
        internal readonly PdfReader Reader;
        internal readonly PdfDictionary Catalogo;
        private long proximo;
        private readonly SortedDictionary<long, KeyValuePair<int, string>> objetos = new SortedDictionary<long, KeyValuePair<int, string>>();

        internal Atualizacao(PdfReader reader)
        {
            Reader = reader;
            Catalogo = PdfDictionary.De(reader.Catalogo);
            proximo = reader.Tamanho;
        }

        internal void Objeto(IndirectReference referencia, PdfObject obj)
        {
            objetos[referencia.ObjectNumber] = new KeyValuePair<int, string>(referencia.Generation, obj.ToString());
        }

        internal PdfObject Novo(PdfObject obj)
        {
            long numero = proximo++;
            objetos[numero] = new KeyValuePair<int, string>(0, obj.ToString());
            return PdfLiteral.Ref(numero);
        }

        internal PdfObject NovoStream(PdfDictionary dic, byte[] dados)
        {
            dic.Put("Length", PdfLiteral.Numero(dados.Length));
            return Novo(new PdfLiteral(dic.ToString() + "\nstream\n" + PdfObject.Latin1(dados) + "\nendstream"));
        }

        /// <summary>Declares the developer extension in the catalog, keeping a higher level already there.</summary>
        internal void Extensao(PdfDeveloperExtension de)
        {
            DictionaryToken atuais = Reader.Item<DictionaryToken>(Reader.Catalogo, "Extensions");
            DictionaryToken atual = Reader.Item<DictionaryToken>(atuais, de.Prefixo);
            NumericToken nivel = Reader.Item<NumericToken>(atual, "ExtensionLevel");
            PdfDictionary extensoes = Catalogo.Get("Extensions") as PdfDictionary ?? PdfDictionary.De(atuais);
            PdfDictionary anterior = extensoes.Get(de.Prefixo) as PdfDictionary;
            if ((nivel != null && nivel.Int >= de.Nivel) || (anterior != null && int.Parse(anterior.Get("ExtensionLevel").ToString()) >= de.Nivel))
                return;
            PdfDictionary ext = new PdfDictionary();
            ext.Put("BaseVersion", new PdfName(de.Versao));
            ext.Put("ExtensionLevel", PdfLiteral.Numero(de.Nivel));
            extensoes.Put(de.Prefixo, ext);
            Catalogo.Put("Extensions", extensoes);
        }

        /// <summary>The whole document: the original bytes, then this update.</summary>
        internal string Gerar()
        {
            Objeto(Reader.Raiz, Catalogo);
            StringBuilder pdf = new StringBuilder(PdfObject.Latin1(Reader.Dados));
            if (pdf[pdf.Length - 1] != '\n')
                pdf.Append('\n');
            Dictionary<long, long> posicoes = new Dictionary<long, long>();
            foreach (KeyValuePair<long, KeyValuePair<int, string>> o in objetos)
            {
                posicoes[o.Key] = pdf.Length;
                pdf.Append(o.Key).Append(' ').Append(o.Value.Key).Append(" obj\n").Append(o.Value.Value).Append("\nendobj\n");
            }
            long xref = pdf.Length;
            pdf.Append("xref\n");
            List<long> numeros = objetos.Keys.ToList();
            for (int i = 0; i < numeros.Count;)
            {
                int j = i;
                while (j + 1 < numeros.Count && numeros[j + 1] == numeros[j] + 1)
                    j++;
                pdf.Append(numeros[i]).Append(' ').Append(j - i + 1).Append('\n');
                for (int k = i; k <= j; k++)
                    pdf.Append(posicoes[numeros[k]].ToString("0000000000")).Append(' ').Append(objetos[numeros[k]].Key.ToString("00000")).Append(" n\r\n");
                i = j + 1;
            }
            PdfDictionary trailer = new PdfDictionary();
            trailer.Put("Size", PdfLiteral.Numero(proximo));
            trailer.Put("Root", PdfLiteral.Ref(Reader.Raiz.ObjectNumber, Reader.Raiz.Generation));
            if (Reader.Documento.Structure.Trailer.Info != null)
                trailer.Put("Info", new PdfToken(Reader.Documento.Structure.Trailer.Info));
            IReadOnlyList<IDataToken<string>> id = Reader.Documento.Structure.Trailer.Identifier;
            if (id != null && id.Count == 2)
                trailer.Put("ID", new PdfArray(id.Select(t => (PdfObject)new PdfToken(t))));
            trailer.Put("Prev", PdfLiteral.Numero(Reader.UltimoXref));
            pdf.Append("trailer\n").Append(trailer.ToString()).Append("\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return pdf.ToString();
        }
    }
}
