using System;
using System.Net;
using System.Text;
using System.Xml;

namespace Tools
{
	public sealed class MollieSMS 
	{
		//
		// These are private variables
		//
		private bool _Success;
		private bool _UseSecureConnection = true;
		private int _ResultCode;
		private int _SuccessCount;
		private string _Message;
		private string _ResultMessage;
		private string _Password;
		private string _Originator;
		private string _Recipients;
		private string _Reference;
		private string _Username;
		#region Constants
		private readonly Uri _MollieUrl = new Uri("http://secure.mollie.nl/xml/sms/");
		private readonly Uri _SecureMollieUrl = new Uri("https://secure.mollie.nl/xml/sms/");
		#endregion
		private DateTime _DeliveryDate = DateTime.Now;
		private string _Gateway = "1"; // gateway 
		private string _Service = "send"; // servicename
		private string _Type = "";
        private string _UDH = "";

		//
		//Public properties
		//

		/// <summary>
		/// The Mollie username needed to access the webservice.
		/// </summary>
		public string Username
		{
			set { _Username = value; }
			get { return _Username; }
		}

		/// <summary>
		/// The Mollie password needed to access the webservice.
		/// </summary>
		public string Password
		{
			set { _Password = value; }
			get { return _Password; }
		}

		/// <summary>
		/// Gets/sets the gateway to use.
		/// </summary>
		public string Gateway
		{
			set { _Gateway = value; }
			get { return _Gateway; }
		}
		/// <summary>
		/// Gets/sets the originator (the sender).
		/// </summary>
		public string Originator
		{
			set { _Originator = value; }
			get { return _Originator; }
		}
		/// <summary>
		/// Gets/sets the message.
		/// </summary>
		public string Message
		{
			set { _Message = value; }
			get { return _Message; }
		}
		/// <summary>
		/// Gets/sets the recipient of the message.
		/// </summary>
		public string Recipients
		{
			set { _Recipients = value; }
			get { return _Recipients; }
		}
		/// <summary>
		/// Returns how many messages were successfully sent in the last call to <see cref="Send"/>.
		/// </summary>
		public int SuccessCount
		{
			get { return _SuccessCount; }
		}
		/// <summary>
		/// Returns weither the last call to <see cref="Send"/> was succesfull.
		/// </summary>
		public bool Success
		{
			get { return _Success; }
		}
		/// <summary>

		/// Returns the result code that was returned in the last call to <see cref="Send"/>
		/// </summary>
		public int ResultCode
		{
			get { return _ResultCode; }
		}
		/// <summary>
		/// Returns the result message that was returned in the last call to <see cref="Send"/>
		/// </summary>
		public string ResultMessage
		{
			get { return _ResultMessage; }
		}
		/// <summary>
		/// Gets/sets weither a secure connection is needed.
		/// </summary>
		public bool UseSecureConnection
		{
			set { _UseSecureConnection = value; }
			get { return _UseSecureConnection; }
		}
		/// <summary>
		/// Gets/sets the reference of the message.
		/// </summary>
		public string Reference
		{
			set { _Reference = value; }
			get { return _Reference; }
		}
		/// <summary>
		/// Gets/sets the time the messages should be delivered.
		/// </summary>
		public DateTime DeliveryDate
		{
			set { _DeliveryDate = value; }
			get { return _DeliveryDate; }
		}
		/// <summary>
		/// Sets the SMS type.
		/// </summary>
		public string Type
		{
			set { _Type = value; }
		}
		/// <summary>
		/// Sets the UDH
		/// </summary>
		public string UDH
		{
			set { _UDH = value; }
		}
		/// <summary>
		/// Sends a HTTP request to the Mollie webservice).
		/// </summary>
		/// <returns></returns>
		public string Send()
		{
            // Concatenating a Uri with a string uses the Uri's text, so the trailing slash in both
            // base addresses is what puts the service name on its own path segment.
            string urlSend = _MollieUrl + _Service;
			if(_UseSecureConnection)
			{
				//secure connection

                urlSend = _SecureMollieUrl + _Service;
			}
			// Each value is URL-encoded, so an '&', '+', '#' or accented letter stays inside its value.
			string XmlData = "username=" + WebUtility.UrlEncode(_Username);
			XmlData += "&password=" + WebUtility.UrlEncode(_Password);
			XmlData += "&originator=" + WebUtility.UrlEncode(_Originator);
			XmlData += "&recipients=" + WebUtility.UrlEncode(_Recipients);
			XmlData += "&gateway=" + WebUtility.UrlEncode(_Gateway);
			XmlData += "&reference=" + WebUtility.UrlEncode(_Reference);
			XmlData += "&message=" + WebUtility.UrlEncode(_Message);
			// Type and UDH are only sent when set to something other than the empty default; both
			// properties are write-only.
			if(_Type != string.Empty)
			{
				XmlData += "&type=" + WebUtility.UrlEncode(_Type);
			}
			if(_UDH != string.Empty)
			{
				XmlData += "&udh=" + WebUtility.UrlEncode(_UDH);
			}
			

			// Builds sendtime as yyyyMMddHHmmss from local time, e.g. 9:05:07 gives "090507". The
			// year is not padded. DeliveryDate defaults to the moment this object was created, not
			// the moment of sending.
			StringBuilder sb = new StringBuilder();
			sb.Append(_DeliveryDate.Year);
			sb.Append(Zerofill(_DeliveryDate.Month.ToString(),2));
			sb.Append(Zerofill(_DeliveryDate.Day.ToString(),2));
			sb.Append(Zerofill(_DeliveryDate.Hour.ToString(),2));
			sb.Append(Zerofill(_DeliveryDate.Minute.ToString(),2));
			sb.Append(Zerofill(_DeliveryDate.Second.ToString(),2));
			XmlData += "&sendtime=" + sb;

			string msg = "";
			// Passing the URL to the reader performs a GET request with every parameter, the
			// password included, in the query string, and parses the reply as it streams in.
			using (XmlTextReader reader = new XmlTextReader( string.Format("{0}?{1}" ,urlSend, XmlData)))
			{
				// Stops the reader from fetching any DTD or external entity the reply refers to.
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element)
					{
						// The result fields are not reset before a call, so an element missing
						// from the reply leaves the previous call's value in place. int.Parse and
						// bool.Parse throw on text they cannot read.
						switch (reader.LocalName)
						{
							case "successcount":
								_SuccessCount = int.Parse(reader.ReadString());
								msg += "SuccessCount: " + _SuccessCount.ToString() + "\n";
								break;
							case "success":
								_Success = bool.Parse(reader.ReadString());
								msg += "Success: " + _Success.ToString() + "\n";
								break;
							case "resultcode":
								_ResultCode = int.Parse(reader.ReadString());
								msg += "ResultCode: " + _ResultCode.ToString() + "\n";
								break;
							case "resultmessage":
								_ResultMessage = reader.ReadString();
								msg += "ResultMessage: " + _ResultMessage + "\n";
								break;
						}
					}
				}
			}
			// One "Name: value" line per recognised element, in reply order.
			return msg;
		}
		//
		//Private methods

		private static string Zerofill(string theString,int theInt)
		{
			// The width must be at least the input length or the string constructor throws. Every
			// date part passed in has at most two digits.
			return new string('0', theInt - theString.Length) + theString;
		}
	}
}
