/*
 * Sends a form-encoded POST to a URL and returns the whole response body as a string. On the way,
 * it echoes the status description and the body to the console.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace fenvovik.MerchantToolKit
{
	class HTTPREQ
	{
		public static String HttpPostData(String url, string data)
		{
			WebRequest request = WebRequest.Create(url);
			request.Method = "POST";
			byte[] byteArray = Encoding.UTF8.GetBytes(data);
			request.ContentType = "application/x-www-form-urlencoded";
			// Length is the UTF-8 byte count, not the character count: "é" is one character but
			// two bytes.
			request.ContentLength = byteArray.Length;
			Stream dataStream = request.GetRequestStream();
			dataStream.Write(byteArray, 0, byteArray.Length);
			dataStream.Close();
			WebResponse response = request.GetResponse();
			Console.WriteLine(((HttpWebResponse)response).StatusDescription);
			dataStream = response.GetResponseStream();
			StreamReader reader = new StreamReader(dataStream);
			string responseFromServer = reader.ReadToEnd();
			Console.WriteLine(responseFromServer);
			reader.Close();
			dataStream.Close();
			response.Close();
			return responseFromServer;
		}
	}
}
