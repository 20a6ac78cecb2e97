/*
 * Exchanges JSON with the activation server over HTTP. PostJson serializes a payload with Json.NET
 * and posts it through a WebClient whose base address and headers come from table strings and
 * AppConfig. It returns the reply body, or on any exception a string built from table pieces and
 * the exception text, so a caller gets a string either way. FetchResponse sends a GET and leaves
 * the outcome in static fields shared by every call. The nested classes fix the wire field names.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Activation
{
	internal class WebHelper
	{
		/// <summary>
		/// A fresh WebClient per call means headers never carry over between requests.
		/// </summary>
		public static string PostJson(string url, object payload)
		{
			string result;
			try
			{
				using (WebClient webClient = new WebClient())
				{
					// WebClient resolves a relative url against BaseAddress, so callers can pass
					// only a path; an absolute url ignores it.
					webClient.BaseAddress = StringTable.GetString1065() + AppConfig.ServerAddress + StringTable.GetString1066();
					webClient.Headers.Add(StringTable.GetString1067(), StringTable.GetString1068());
					webClient.Headers.Add(StringTable.GetString1069(), AppConfig.RequestHeaderValue);
					webClient.Headers[HttpRequestHeader.ContentType] = StringTable.GetString1070();
					// Json.NET writes each property under its JsonProperty name, so renaming a C#
					// property leaves the wire field unchanged; null properties are written as
					// null.
					string value = JsonConvert.SerializeObject(payload);
					// UploadString posts by default and returns the body as text. An HTTP error
					// status throws WebException, which falls into the catch.
					result = webClient.UploadString(url, value);
				}
			}
			catch (Exception ex)
			{
				// Replaces the server reply with table pieces, literal quote characters and the
				// full ex.ToString(), stack trace included, inserted without escaping.
				result = StringTable.GetString1071() + "\"" + StringTable.GetString1072() + "\"" + StringTable.GetString950() + "\"" + StringTable.GetString1073() + "\"" + StringTable.GetLiteral776() + "\"" + StringTable.GetString1074() + "\"" + StringTable.GetString950() + "\"" + ex.ToString() + "\"" + StringTable.GetString1075();
			}
			return result;
		}

		/// <summary>
		/// Returns nothing. responseText, overwritten by each call, ends up holding either the body
		/// or an exception message.
		/// </summary>
		public static void FetchResponse(string url)
		{
			try
			{
				// The cast needs an http or https url; any other scheme throws
				// InvalidCastException, which the catch turns into a message.
				WebHelper.request = (HttpWebRequest)WebRequest.Create(url);
				WebHelper.response = WebHelper.request.GetResponse();
				Stream responseStream = WebHelper.response.GetResponseStream();
				StreamReader streamReader = new StreamReader(responseStream);
				WebHelper.responseText = streamReader.ReadToEnd();
				WebHelper.request.Abort();
			}
			catch (Exception ex)
			{
				WebHelper.responseText = ex.Message;
			}
		}

		/// <summary>
		/// request and response are static, so every call shares them and they keep the last
		/// request's objects after it returns.
		/// </summary>
		private static HttpWebRequest request;

		private static WebResponse response;

		/// <summary>
		/// Starts out as the same table string that LicenseInfo and TextEncoder use as their seed
		/// value.
		/// </summary>
		private static string responseText = StringTable.GetString35();

		/// <summary>
		/// Registration body in which every property is a string, and the wire name Trialcode keeps
		/// its lowercase c.
		/// </summary>
		public class RegistrationRequest
		{
			[JsonProperty(PropertyName = "EmailId")]
			public string EmailId
			{
				get
				{
					return this.emailId;
				}
				set
				{
					this.emailId = value;
				}
			}

			[JsonProperty(PropertyName = "Password")]
			public string Password
			{
				get
				{
					return this.password;
				}
				set
				{
					this.password = value;
				}
			}

			[JsonProperty(PropertyName = "FullName")]
			public string FullName
			{
				get
				{
					return this.fullName;
				}
				set
				{
					this.fullName = value;
				}
			}

			[JsonProperty(PropertyName = "UserStatus")]
			public string UserStatus
			{
				get
				{
					return this.userStatus;
				}
				set
				{
					this.userStatus = value;
				}
			}

			[JsonProperty(PropertyName = "UserType")]
			public string UserType
			{
				get
				{
					return this.userType;
				}
				set
				{
					this.userType = value;
				}
			}

			[JsonProperty(PropertyName = "Trialcode")]
			public string Trialcode
			{
				get
				{
					return this.trialcode;
				}
				set
				{
					this.trialcode = value;
				}
			}

			/// <summary>
			/// DebuggerBrowsable Never hides these backing fields in the debugger, so only the
			/// properties appear, as in every nested class here.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string emailId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string password;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string fullName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string userStatus;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string userType;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string trialcode;
		}

		/// <summary>
		/// Reply body with string Data and Status; an object or array value in the reply fails
		/// deserialization.
		/// </summary>
		public class ServerResponse
		{
			[JsonProperty(PropertyName = "Data")]
			public string Data
			{
				get
				{
					return this.data;
				}
				set
				{
					this.data = value;
				}
			}

			[JsonProperty(PropertyName = "Status")]
			public string Status
			{
				get
				{
					return this.status;
				}
				set
				{
					this.status = value;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string data;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string status;
		}

		/// <summary>
		/// Activation body: email and passcode, plus hardware ids under the wire names HddID, MacID
		/// and ProcID, and a product code.
		/// </summary>
		public class ActivationRequest
		{
			[JsonProperty(PropertyName = "Email")]
			public string Email
			{
				get
				{
					return this.email;
				}
				set
				{
					this.email = value;
				}
			}

			[JsonProperty(PropertyName = "Passcode")]
			public string Passcode
			{
				get
				{
					return this.passcode;
				}
				set
				{
					this.passcode = value;
				}
			}

			[JsonProperty(PropertyName = "HddID")]
			public string HddID
			{
				get
				{
					return this.hddId;
				}
				set
				{
					this.hddId = value;
				}
			}

			[JsonProperty(PropertyName = "MacID")]
			public string MacID
			{
				get
				{
					return this.macId;
				}
				set
				{
					this.macId = value;
				}
			}

			[JsonProperty(PropertyName = "ProcID")]
			public string ProcID
			{
				get
				{
					return this.procId;
				}
				set
				{
					this.procId = value;
				}
			}

			[JsonProperty(PropertyName = "ProductCode")]
			public string ProductCode
			{
				get
				{
					return this.productCode;
				}
				set
				{
					this.productCode = value;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string email;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string passcode;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string hddId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string macId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string procId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string productCode;
		}

		/// <summary>
		/// Same fields as ActivationRequest with KeyCode in place of Passcode. The types share
		/// nothing, so a wire-name change must be made in both.
		/// </summary>
		public class KeyValidationRequest
		{
			[JsonProperty(PropertyName = "Email")]
			public string Email
			{
				get
				{
					return this.email;
				}
				set
				{
					this.email = value;
				}
			}

			[JsonProperty(PropertyName = "KeyCode")]
			public string KeyCode
			{
				get
				{
					return this.keyCode;
				}
				set
				{
					this.keyCode = value;
				}
			}

			[JsonProperty(PropertyName = "HddID")]
			public string HddID
			{
				get
				{
					return this.hddId;
				}
				set
				{
					this.hddId = value;
				}
			}

			[JsonProperty(PropertyName = "MacID")]
			public string MacID
			{
				get
				{
					return this.macId;
				}
				set
				{
					this.macId = value;
				}
			}

			[JsonProperty(PropertyName = "ProcID")]
			public string ProcID
			{
				get
				{
					return this.procId;
				}
				set
				{
					this.procId = value;
				}
			}

			[JsonProperty(PropertyName = "ProductCode")]
			public string ProductCode
			{
				get
				{
					return this.productCode;
				}
				set
				{
					this.productCode = value;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string email;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string keyCode;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string hddId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string macId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string procId;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string productCode;
		}
	}
}
