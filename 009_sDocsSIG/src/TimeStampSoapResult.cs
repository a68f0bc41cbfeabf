/*
 * Holds a timestamp request and its response as base64 strings; the parameterless constructor
 * leaves both null until set.
 */
namespace sDocsSIG
{
	public class TimeStampSoapResult
	{
		public string TimeStampRequestBase64 { get; set; }

		public string TimeStampResponseBase64 { get; set; }

		public TimeStampSoapResult()
		{
		}

		public TimeStampSoapResult(string timeStampRequestBase64, string timeStampResponseBase64)
		{
			TimeStampRequestBase64 = timeStampRequestBase64;
			TimeStampResponseBase64 = timeStampResponseBase64;
		}
	}
}
