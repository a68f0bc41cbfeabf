/*
 * Sends a base64 hash as a JSON POST to the configured level-3 timestamp endpoint and returns the
 * raw response body as a string, without parsing it.
 */
using System.Net;
using System.IO;
using sDocsSIG.Properties;

namespace sDocsSIG
{
	public class CarimboDoTempo
	{
		public CarimboDoTempo()
		{
		}

		public string Create(string base64Hash)
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Settings.Default.Endpoint_ACT_Nivel_3);
			httpWebRequest.ContentType = "application/json";
			httpWebRequest.Method = "POST";

			// The body must be fully written and its stream closed before GetResponse sends the
			// request.
			using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
				string stringJson = "{\"base64Hash\":\"" + base64Hash + "\"}";
				streamWriter.Write(stringJson);
				streamWriter.Flush();
				streamWriter.Close();
			}

			string resultadoTimestamp = string.Empty;

			// GetResponse throws WebException on an error HTTP status, so the caller gets an
			// exception rather than an empty string.
			HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
			{
				resultadoTimestamp = streamReader.ReadToEnd();
			}

			return resultadoTimestamp;
		}
	}
}
