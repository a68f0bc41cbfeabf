/*
 * Stateless helpers for decoding hex text to bytes, taking SHA-1 and SHA-256 digests, and wrapping
 * a byte payload as a DER UTF8String with a definite-length header.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace sDocsSIG
{
	public static class Methods
	{
		/// <summary>
		/// Converte uma string hexadecimal em array de bytes.
		/// </summary>
		public static byte[] StringToByteArray(string hex)
		{
			// Reads two characters at every even index as one base-16 byte, so "0aFF" gives {0x0A,
			// 0xFF}. With an odd length, Substring(x, 2) at the last index runs past the end and
			// throws.
			return Enumerable.Range(0, hex.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
				.ToArray();
		}

		/// <summary>
		/// Calcula o hash SHA-1 dos dados informados.
		/// </summary>
		public static byte[] GetHashSHA1(byte[] data)
		{
			using (SHA1 sha = SHA1.Create())
				return sha.ComputeHash(data);
		}

		/// <summary>
		/// Calcula o hash SHA-256 dos dados informados.
		/// </summary>
		public static byte[] GetHashSHA256(byte[] data)
		{
			using (SHA256 sha = SHA256.Create())
				return sha.ComputeHash(data);
		}

		/// <summary>
		/// Codifica os dados como UTF8String DER (tag, tamanho e conteúdo).
		/// </summary>
		public static byte[] derEncode(byte[] data)
		{
			MemoryStream stream = new MemoryStream();
			stream.Position = 0;
			stream.WriteByte(Org.BouncyCastle.Asn1.Asn1Tags.Utf8String);
			// Below 128 the length is one byte; above, 0x80 plus the count of the big-endian
			// length bytes that follow.
			if (data.Length < 128)
				stream.WriteByte((byte)data.Length);
			else
			{
				// Trims the length to its significant big-endian bytes. For example, 300 is 2C 01
				// 00 00 from GetBytes; reversed it is 00 00 01 2C, and skipping the zeros leaves
				// 01 2C. The header written is then 0x82 01 2C.
				byte[] tamanho = BitConverter.GetBytes(data.Length).Reverse().SkipWhile(b => b == 0).ToArray();
				stream.WriteByte((byte)(0x80 | tamanho.Length));
				stream.Write(tamanho, 0, tamanho.Length);
			}
			stream.Write(data, 0, data.Length);
			return stream.ToArray();
		}
	}
}
