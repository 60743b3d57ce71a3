/*
 * Wraps the generated SOAP client for the OBERON web service behind WebServiceClientBase and turns
 * each remote call into a ZalvonoException result object, so exceptions do not reach callers.
 * Initialize must succeed first, because it builds the binding and the client whose single channel
 * every later call uses. The login methods keep the session GUID returned by the server in
 * lc_USER_GUID. Inside an OperationContextScope, z_SetRequestMessageHeader sends that GUID as the
 * userData HTTP header. Most data methods first run LoginTest, which asks User_IsLogin and logs in
 * again through AppEngine when the session has lapsed. Then each method sets the shared channel's
 * OperationTimeout, makes its call and checks the reply: null is an error with code 9175, result
 * false carries the server's description and errNumber, a non-blank description on success becomes
 * a warning, and the ref argument is assigned only on success.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using System.Xml;
using IXVOTRO.Resources.Language;
using OBERONServiceGen2;
using System.Net;
using System.IdentityModel.Selectors;
using Solletia.Basic.Exceptions;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace IXVOTRO.AppEngine.Communication
{
	/// <summary>
	/// Instances hold one generated client whose channel settings, such as OperationTimeout, and
	/// whose session GUID are shared by every method. No method here takes a lock around that
	/// state, so each call sets what it needs just before using it.
	/// </summary>
	public class WebServiceClientOBERON : WebServiceClientBase
	{
		#region CONST
		/// <summary>
		/// Returned by the methods that check IsInitialize (Ping, GetLoginSalt and both login
		/// methods) when Initialize has not succeeded.
		/// </summary>
		private const string CONST_MSGBOX_ServiceNotInitialize = "WebService nie je inicializovaný.";
		/// <summary>
		/// Paired with code 9175 whenever a generated client call returns null instead of a result
		/// wrapper.
		/// </summary>
		private const string CONST_MSGBOX_ServiceNotReturnData = "WebService nevrátil požadované údaje.";
		//
		//____ Timeout
		private const int CONST_TIMEOUT_READ_SECOND = 8;
		/// <summary>
		/// Operation timeout for reads that may return many records, such as units, currencies,
		/// stock cards, notes, orders and business partners. Reads with small replies use the
		/// 8-second value instead.
		/// </summary>
		private const int CONST_TIMEOUT_READBIGDATA_SECOND = 16;
		/// <summary>
		/// Base timeout for logins and for calls that change data on the server. The Add and
		/// batch-update methods add CONST_TIMEOUT_ONEITEM_MILISECONDS per item on top of it.
		/// </summary>
		private const int CONST_TIMEOUT_WRITE_SECOND = 12;
		/// <summary>
		/// Used only by Stock_StockCards_Find and Stock_StockCardsInventory_Find.
		/// </summary>
		private const int CONST_TIMEOUT_STOCKCARDSFIND = 20;

		/// <summary>
		/// Added per item in the Add and batch-update methods. For example, 700 items give 700 ×
		/// 200 ms = 140 s, so the operation timeout becomes 12 s + 140 s = 152 s.
		/// </summary>
		private const int CONST_TIMEOUT_ONEITEM_MILISECONDS = 200;//5 položiek za sekundu
		#endregion
		// This class implements communication with WebService "IXVOTRO".
		#region PRIVATE PROPERTY
		private bool prp_IsInitialize;
		/// <summary>
		/// Holds the address passed to Initialize. It is stored even when Initialize then fails,
		/// and Dispose clears it.
		/// </summary>
		private string prp_IPAddress;
		/// <summary>
		/// Chooses between the plain HTTP binding and the HTTPS binding in Initialize, and decides
		/// whether transport security is configured.
		/// </summary>
		private bool prp_IsSSL;
		/// <summary>
		/// The generated client. It stays null until Initialize reaches its constructor call, and
		/// becomes null again after Dispose. Most methods reach its InnerChannel without first
		/// checking IsInitialize, so on a null client they throw inside their try and return the
		/// exception message as an error result.
		/// </summary>
		private OBERONServiceGen2.OBERONServiceGen2Client prp_WebServiceClientBase;
		#endregion
		#region PUBLIC PROPERTY
		/// <summary>
		/// True only after Initialize built the client without an exception; a failed
		/// re-initialization and Dispose both reset it to false.
		/// </summary>
		public override bool IsInitialize { get { return prp_IsInitialize; } }
		public override string IPAddress { get { return prp_IPAddress; } }
		public override bool IsSSL { get { return prp_IsSSL; } }
		/// <summary>
		/// Gives callers direct access to the generated client. Calls made through it get none of
		/// the result checks, timeouts or session header that the wrapper methods add.
		/// </summary>
		public OBERONServiceGen2.OBERONServiceGen2Client WebServiceClientBase { get { return prp_WebServiceClientBase; } }

		#endregion

		/// <summary>
		/// Session GUID from the last successful login. z_SetRequestMessageHeader sends it as the
		/// userData header, and User_IsLogin passes it as its argument. Both login methods set it
		/// to null before calling the server, so a failed login leaves no old session behind.
		/// </summary>
		private string lc_USER_GUID = string.Empty;
		/// <summary>
		/// Device identifier from the most recent LoginWithPIN call. It is stored before that call
		/// checks initialization, so it is kept even when no request is made.
		/// </summary>
		private string lc_DeviceIdentifier = string.Empty;
		/// <summary>
		/// Hashed PIN from the most recent LoginWithPIN call, stored at the same moment as
		/// lc_DeviceIdentifier.
		/// </summary>
		private string lc_PINWithHash = string.Empty;

		/// <summary>
		/// The AppEngine handed to the base class is read later as _AppEngine: for the language
		/// code and user details during login, and for re-login in LoginTest.
		/// </summary>
		public WebServiceClientOBERON(AppEngine appEngine) : base(appEngine) { }

		/// <summary>
		/// Builds the binding and the generated client for the given address and must succeed
		/// before any other method can reach the server. It returns an error result instead of
		/// throwing, both for a null address and for any exception while creating the endpoint,
		/// binding or client.
		/// </summary>
		public override ZalvonoException Initialize(string u_OBERONCenter_IPAddress, bool u_IsSSL)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			// IsSSL and the address are stored before any check, and IsInitialize is cleared. A
			// re-initialization that fails therefore leaves the object marked uninitialized even
			// when an earlier call had succeeded.
			prp_IsSSL = u_IsSSL;
			prp_IsInitialize = false;
			prp_IPAddress = u_OBERONCenter_IPAddress;

			// Only null is rejected here; this method does not validate other address values.
			if (prp_IPAddress == null)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_ConnectionInitializeUnspecifiedIP);
				return lc_RF_Data;
			}

			// Enable TLS 1.2 (Android 7.1-, iOS 10.3-)
			ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12); // TLS 1.2 | TLS 1.1 | TLS

			// SSL certificate check
			ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);

			// The ServicePointManager settings made just above are process-wide. They enable TLS,
			// TLS 1.1 and TLS 1.2 for every HTTP connection of the application, and they register
			// ValidateRemoteCertificate for every server certificate check.
			try
			{
				// URLAddress is supplied by WebServiceClientBase. If it is not a valid URI, the
				// EndpointAddress constructor throws, and the catch below turns that into an error
				// result with IsInitialize false.
				EndpointAddress lc_EndpointAddress = new EndpointAddress(URLAddress);

				HttpBindingBase lc_HttpBinding = null;
				// BasicHttpBinding is used for HTTP and BasicHttpsBinding for HTTPS. Both derive
				// from HttpBindingBase, so the timeout settings below apply to either one.
				if (!IsSSL)
				{
					// without ssl.
					lc_HttpBinding = new BasicHttpBinding();
				}
				else
				{
					// with ssl.
					lc_HttpBinding = new BasicHttpsBinding();
				}

				// Channel-level limits: 3 s to open or close, and 5 s to send or receive. Each
				// call method later sets the channel's OperationTimeout itself before making its
				// request.
				lc_HttpBinding.CloseTimeout = new TimeSpan(0, 0, 3);
				lc_HttpBinding.OpenTimeout = new TimeSpan(0, 0, 3);
				lc_HttpBinding.ReceiveTimeout = new TimeSpan(0, 0, 5);
				lc_HttpBinding.SendTimeout = new TimeSpan(0, 0, 5);

				// Transport mode puts the protection in HTTPS itself. The client sends no
				// credential of its own, and Basic applies only to a proxy on the way.
				if (IsSSL)
				{
					// with SSL
					((BasicHttpsBinding)lc_HttpBinding).Security.Mode = BasicHttpsSecurityMode.Transport;
					((BasicHttpsBinding)lc_HttpBinding).Security.Transport = new HttpTransportSecurity
					{
						ClientCredentialType = HttpClientCredentialType.None,
						ProxyCredentialType = HttpProxyCredentialType.Basic
					};
				}

				// The generated client owns the channel that all later calls share, including its
				// OperationTimeout and the OperationContextScope each method opens on it.
				prp_WebServiceClientBase = new OBERONServiceGen2Client(lc_HttpBinding, lc_EndpointAddress);

				// Reached only when nothing above threw, so IsInitialize true means a client
				// object exists.
				prp_IsInitialize = true;
				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (Exception ex)
			{
				// Any failure while building the endpoint, binding or client leaves the object
				// uninitialized and returns the exception's message with no specific code.
				prp_IsInitialize = false;
				lc_RF_Data = ZalvonoException.Get(ex.Message);
				return lc_RF_Data;
			}
			finally
			{
				// SSL certificate check
				ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);
			}
		}

		/// <summary>
		/// Fetches privilege information for the given user name. Unlike most data methods it skips
		/// LoginTest: it runs with whatever session GUID is stored at the moment and never triggers
		/// a re-login. It also does not check IsInitialize first.
		/// </summary>
		public override ZalvonoException User_PrivilegesInfo(string username, ref OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE urf_ResultValueOfPrivilegesInfoV1UucvcE)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE lc_ResultValueOfPrivilegesInfoV1UucvcE = new OBERONServiceGen2.ResultValueOfPrivilegesInfoV1UucvcE();

            try
            {
				// Uses the 16-second timeout. The timeout is a property of the shared channel, so
				// every method sets its own value before its call instead of inheriting what the
				// previous call left, such as 25 s or an item-scaled value.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				// The scope makes OperationContext.Current refer to this channel.
				// z_SetRequestMessageHeader needs that to attach the session header to the next
				// outgoing message. The scope is disposed right after the call, which restores the
				// previous context.
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfPrivilegesInfoV1UucvcE = prp_WebServiceClientBase.User_PrivilegesInfo(username);

					// A null reply is treated as missing data and gets code 9175, not a server
					// error number.
					if (lc_ResultValueOfPrivilegesInfoV1UucvcE == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					// The server reports failure through result false; its own description and
					// errNumber become the returned error, so the caller sees the server's
					// wording.
					if (lc_ResultValueOfPrivilegesInfoV1UucvcE.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfPrivilegesInfoV1UucvcE.description, lc_ResultValueOfPrivilegesInfoV1UucvcE.errNumber);
						return lc_RF_Data;
					}

					// On success a non-blank description is still passed on, attached as a warning
					// to the successful result object.
					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfPrivilegesInfoV1UucvcE.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfPrivilegesInfoV1UucvcE.description, lc_ResultValueOfPrivilegesInfoV1UucvcE.errNumber);
					}
				}

				// The ref argument is assigned only here, after all checks passed. On every error
				// path the caller's variable keeps the value it had before the call.
				urf_ResultValueOfPrivilegesInfoV1UucvcE = lc_ResultValueOfPrivilegesInfoV1UucvcE;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                // A TimeoutException maps to the connection-timeout message with code 9210. Any
                // other exception is returned with its own message and no specific code.
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists movement document types for the given arguments, using the same checks as
		/// User_PrivilegesInfo. It also skips LoginTest and uses the 16-second timeout.
		/// </summary>
		public override ZalvonoException Stock_MovementDocument_Types(OBERONServiceGen2.MovementDocumentTypesArgs u_MovementDocument_Types_Args, ref OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe urf_ResultValueOfMovementDocument_TypeData) {
            ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe lc_ResultValueOfMovementDocument_TypeData = new OBERONServiceGen2.ResultValueOfMovementDocumentTypeDataWI3S59Fe();

            try
            {
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The argument object is passed to the server call as received. This method
					// does no validation of its own before sending it.
					lc_ResultValueOfMovementDocument_TypeData = prp_WebServiceClientBase.Stock_MovementDocumentTypes_List(u_MovementDocument_Types_Args);

					if (lc_ResultValueOfMovementDocument_TypeData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfMovementDocument_TypeData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfMovementDocument_TypeData.description, lc_ResultValueOfMovementDocument_TypeData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfMovementDocument_TypeData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfMovementDocument_TypeData.description, lc_ResultValueOfMovementDocument_TypeData.errNumber);
					}
				}

				// The whole result wrapper is returned, with its data, description and errNumber,
				// not just the data part.
				urf_ResultValueOfMovementDocument_TypeData = lc_ResultValueOfMovementDocument_TypeData;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
		}

		/// <summary>
		/// Checks that the server is reachable and returns the text of the System_Ping reply stream
		/// in urf_IPAdress. It needs only a successful Initialize. It sends no session header and
		/// does not log in, so it works before any login.
		/// </summary>
		public override ZalvonoException Ping(ref string urf_IPAdress)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			try
			{
				// Cleared first, so every failure path returns null in the ref argument instead of
				// a value from an earlier ping.
				urf_IPAdress = null;

				// Checked before the channel is touched, so an uninitialized client yields the
				// not-initialized message rather than an exception text.
				if (!IsInitialize)
				{
					lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
					return lc_RF_Data;
				}

				// A short 2-second limit, so an unreachable server is reported quickly. Later
				// calls set their own timeout on the channel again.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(2);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					Stream lc_data = null;

					lc_data = prp_WebServiceClientBase.System_Ping();
					// A null stream is reported with the timeout message and code 9205, not with
					// code 9175, which the other methods use for a null reply.
					if (lc_data == null)
					{
						lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9205);
						return lc_RF_Data;
					}

					// The whole stream is read as text and returned without trimming or parsing.
					StreamReader reader = new StreamReader(lc_data);
					urf_IPAdress = reader.ReadToEnd();
					// Result becomes true only after the stream was read completely inside the
					// scope.
					lc_RF_Data.Result = true;
				}
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (System.Net.Sockets.SocketException)
			{
				// Socket errors and other WCF communication errors both produce the device-off
				// message, with codes 9210 and 9205 respectively.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_DeviceOFF, 9210);
			}
			catch (CommunicationException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_DeviceOFF, 9205);
			}
			catch (XmlException)
            {
				// An XML error in the reply gets its own message, kept apart from connection
				// failures.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_XMLBug, 9205);
				return lc_RF_Data;
			}
			catch (Exception ex)
			{
                // Any remaining exception type is returned with its own message.
                lc_RF_Data = ZalvonoException.Get(ex.Message);

				return lc_RF_Data;
			}

			return lc_RF_Data;
		}

        /// <summary>
        /// Reads the server's version structure. It skips LoginTest and treats a reply whose
        /// OBERONVersion is blank as an error.
        /// </summary>
        public override ZalvonoException VersionInfo(ref OBERONServiceGen2.Version urf_VersionInfo)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.Version lc_VersionInfo = new OBERONServiceGen2.Version();

			try
			{
				// This 8-second value applies only until the line inside the scope replaces it.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// This 5-second value replaces the 8-second one set before the scope and is
					// the limit in force for System_Version.
					this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(5);

					// The Version reply has no result flag. Only null and the version text are
					// checked, and no warning can be produced.
					lc_VersionInfo = prp_WebServiceClientBase.System_Version();		
					
					if (lc_VersionInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					//--- Overenie správnosti vstupných dát
					if (string.IsNullOrWhiteSpace(lc_VersionInfo.OBERONVersion))
					{
						// This error carries no error number, unlike the null-reply case, which
						// uses 9175.
						lc_RF_Data = ZalvonoException.Get("VersionInfo - štruktúra neobsahuje požadované údaje");
						return lc_RF_Data;
					}
				}

				// Assigned only after both checks pass; a blank version leaves the caller's
				// variable untouched.
				urf_VersionInfo = lc_VersionInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
        }

		/// <summary>
		/// Asks the server to refresh its cache with the given arguments. The reply wrapper is
		/// returned as received: its result flag and description are not inspected here, so the
		/// caller must check result itself. Only a null reply counts as an error in this method.
		/// </summary>
		public override ZalvonoException System_RefreshCache(OBERONServiceGen2.System_RefreshCacheArg system_RefreshCacheArg, ref OBERONServiceGen2.ResultValueOfstring urf_ResultValueOfstring)
        {
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfstring lc_ResultValueOfstring = new OBERONServiceGen2.ResultValueOfstring();

			try
			{
				// Overridden inside the scope; the call itself runs with the 25-second limit set
				// there.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// Táto komunikácia nedoziehne do timeoutu lebo na strane servera trvá platform update +-60 sekúnd
					this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(25);

					lc_ResultValueOfstring = prp_WebServiceClientBase.System_RefreshCache(system_RefreshCacheArg);

					if (lc_ResultValueOfstring == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
				}

				// Returned even when the server set result to false, because this method does not
				// check that flag.
				urf_ResultValueOfstring = lc_ResultValueOfstring;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
        }





        /// <summary>
        /// Fetches the salt value the server stores for a user name. It checks IsInitialize but
        /// sends no session header and does not call LoginTest, so it can run before any session
        /// exists.
        /// </summary>
        public override ZalvonoException GetLoginSalt(string u_UserName, ref string urf_SALT_Value)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfstring lc_ResultValueOfstring = new OBERONServiceGen2.ResultValueOfstring();

			try
			{
				if (!IsInitialize)
				{
					lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
					return lc_RF_Data;
				}

				// Uses the 8-second read timeout, set before opening the scope on the shared
				// channel.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					lc_ResultValueOfstring = prp_WebServiceClientBase.User_LoginSalt(u_UserName);
					// A false result returns only the server description, without errNumber. A
					// null reply is not tested separately: reading result on it throws, and the
					// general catch returns that exception's message.
					if (lc_ResultValueOfstring.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfstring.description);
						return lc_RF_Data;
					}
					// Reached only when result is true. The data string is copied without any
					// check on its content.
					urf_SALT_Value = lc_ResultValueOfstring.data;
				}

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				// This timeout branch returns directly; the outcome is the same as falling through
				// to the final return.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
				return lc_RF_Data;
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Logs in with a user name and a hashed password, tags the login with the device
		/// identifier, and keeps the returned GUID as the session for later calls. Unlike
		/// LoginWithPIN it does not copy user details into the application configuration.
		/// </summary>
		public override ZalvonoException LoginToWebservice(string u_DeviceIdentifier, string u_UserName, string u_PasswordHash)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfUserInfoTesVf3Nx lc_ResultValueOfUserInfo = new OBERONServiceGen2.ResultValueOfUserInfoTesVf3Nx();

			try
			{
				if (!IsInitialize)
				{
					lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
					return lc_RF_Data;
				}

				// Cleared before the call, so if the login fails or throws, later calls no longer
				// send the old session GUID.
				lc_USER_GUID = null;

				// Logins use the 12-second write timeout.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					// PasswordType Hashed marks Password as a hash rather than a PIN. The language
					// code comes from LanguageCI_Data, whereas LoginWithPIN sends LanguageCI_UI.
					OBERONServiceGen2.UserLoginArg lc_UserLoginArg = new UserLoginArg
					{
						ApplicationName = "IXVOTRO",
						UserName = u_UserName,
						Password = u_PasswordHash,
						PasswordType = OBERONServiceGen2.enm_LoginPasswordType.Hashed,
						LoginTag = u_DeviceIdentifier,
						LanguageCode = this._AppEngine.AppConfigurationIXVOTRO.UserSettings.LanguageCI_Data
					};

					// No session header is attached here, because the login itself is what
					// produces the GUID.
					lc_ResultValueOfUserInfo = prp_WebServiceClientBase.User_Login(lc_UserLoginArg);
					// A failure returns only the description. A null reply, or a null data object
					// on the next line, throws instead; the general catch returns that message and
					// lc_USER_GUID stays null.
					if (lc_ResultValueOfUserInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfUserInfo.description);
						return lc_RF_Data;
					}
					// Only the GUID is kept from the returned user information.
					lc_USER_GUID = lc_ResultValueOfUserInfo.data.GUID;
				}

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
				return lc_RF_Data;
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Logs in with a device identifier and a hashed PIN, keeps the returned GUID as the
		/// session, and copies the user's details into the application configuration. Its arguments
		/// are stored before any check, so they are recorded even when the call returns early.
		/// </summary>
		public override ZalvonoException LoginWithPIN(string u_DeviceIdentifier, string u_PINWithHash)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			//Last login data
			lc_DeviceIdentifier = u_DeviceIdentifier;
			// The hashed PIN is kept next to the device identifier before the initialization check
			// runs.
			lc_PINWithHash = u_PINWithHash;

			OBERONServiceGen2.ResultValueOfUserInfoTesVf3Nx lc_ResultValueOfUserInfo = new OBERONServiceGen2.ResultValueOfUserInfoTesVf3Nx();
			try
			{
				if (!IsInitialize)
				{
					lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotInitialize);
					return lc_RF_Data;
				}

				// Cleared before calling the server, so a failed PIN login drops the old session.
				lc_USER_GUID = null;

				// Uses the same 12-second write timeout as LoginToWebservice.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					// The device identifier is sent both as UserName and as LoginTag. PasswordType
					// PIN marks Password as a PIN value, and the language code comes from
					// LanguageCI_UI.
					OBERONServiceGen2.UserLoginArg lc_UserLoginArg = new UserLoginArg
					{
						ApplicationName = "IXVOTRO",
						UserName = u_DeviceIdentifier,
						Password = u_PINWithHash,
						PasswordType = OBERONServiceGen2.enm_LoginPasswordType.PIN, //enm_LoginPasswordType: PIN==1
						LoginTag = u_DeviceIdentifier,
						LanguageCode = this._AppEngine.AppConfigurationIXVOTRO.UserSettings.LanguageCI_UI
					};

					// Like the password login, this sends no session header.
					lc_ResultValueOfUserInfo = prp_WebServiceClientBase.User_Login(lc_UserLoginArg);
					// As in LoginToWebservice, only the description is returned on failure, and a
					// null reply ends in the general catch.
					if (lc_ResultValueOfUserInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfUserInfo.description);
						return lc_RF_Data;
					}

					// Copying the user details has its own try, so an exception here is turned
					// into a result object instead of reaching the outer catch. The GUID on the
					// first line is stored before any later assignment can throw.
					try
					{
						lc_USER_GUID = lc_ResultValueOfUserInfo.data.GUID;

						// DocumentName, UserName, ShortName, GUID and the user number from the
						// reply overwrite the values held in the shared application configuration.
						this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.DocumentName = lc_ResultValueOfUserInfo.data.DocumentName;
						this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.UserName = lc_ResultValueOfUserInfo.data.UserName;
						this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.ShortName = lc_ResultValueOfUserInfo.data.ShortName;
						this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.GUID = lc_ResultValueOfUserInfo.data.GUID;
						this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.IDNum = lc_ResultValueOfUserInfo.data.UserIDNum;
						// Branch is overwritten only by a non-empty name, so a previously stored
						// branch survives a login whose reply has no branch.
						if (!string.IsNullOrEmpty(lc_ResultValueOfUserInfo.data.BranchName))
						{
							this._AppEngine.AppConfigurationIXVOTRO._AppConfiguration.UserInfo.Branch = lc_ResultValueOfUserInfo.data.BranchName;
						}
					}
					catch (Exception ex)
					{
						lc_RF_Data = ZalvonoException.Get(ex.Message);
					}
				}

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
				return lc_RF_Data;
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Asks the server whether the stored session GUID is still logged in. LoginTest calls this
		/// method, so it does not call LoginTest itself; otherwise the two would call each other
		/// without end.
		/// </summary>
		public override ZalvonoException User_IsLogin(ref Boolean urf_UserLogged)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			Boolean lc_UserLoggedIn = false;

			try
			{
				// Sets the 8-second read timeout. Every caller of LoginTest sets its own timeout
				// afterwards, because this value stays on the shared channel.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The GUID goes both into the userData header and into the argument. A null
					// GUID, as left after a failed login, is sent as it is, and the server's
					// answer decides the outcome.
					lc_UserLoggedIn = prp_WebServiceClientBase.User_IsLogin(lc_USER_GUID);
				}

				// Assigned only when the call completed without an exception. A false answer is
				// still a successful result, with Result true and urf_UserLogged false.
				urf_UserLogged = lc_UserLoggedIn;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (System.Net.Sockets.SocketException)
			{
				// Socket and communication failures map to the device-off message, as in Ping.
				// LoginTest returns that result unchanged, so data methods report the same
				// message.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_DeviceOFF, 9210);
			}
			catch (CommunicationException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_DeviceOFF, 9205);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Returns the company settings data, taken out of its result wrapper. Before its own call
		/// it runs LoginTest, so a lapsed session is renewed before the request is sent.
		/// </summary>
		public override ZalvonoException Company_Settings(ref CompanySettings urf_CompanySettings)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfCompanySettingsm60_ShwyM lc_ResultValueOfCompanySettings = new OBERONServiceGen2.ResultValueOfCompanySettingsm60_ShwyM();
			
            try
            {
				// LoginTest checks the session and, if it has lapsed, logs in again with the last
				// PIN. Its result replaces the default one and is returned unchanged when it
				// fails.
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// The session check above made its own call on the shared channel, so the timeout
				// is set again here for this request.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfCompanySettings = prp_WebServiceClientBase.Company_Settings();

					if (lc_ResultValueOfCompanySettings == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					// Here a non-blank description on success is not turned into a warning, unlike
					// in the list methods.
					if (lc_ResultValueOfCompanySettings.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfCompanySettings.description, lc_ResultValueOfCompanySettings.errNumber);
						return lc_RF_Data;
					}
				}

				// Only data reaches the caller, so the wrapper's description and errNumber are not
				// visible there.
				urf_CompanySettings = lc_ResultValueOfCompanySettings.data;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Returns the company information data out of its wrapper, with the same session check and
		/// read timeout as Company_Settings.
		/// </summary>
		public override ZalvonoException Company_Info(ref CompanyInfo urf_CompanyInfo)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfCompanyInfom60_ShwyM lc_ResultValueOfCompanyInfo = new OBERONServiceGen2.ResultValueOfCompanyInfom60_ShwyM();
            try
            {
				// A failed session check ends the method before any request for company data is
				// made.
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfCompanyInfo = prp_WebServiceClientBase.Company_Info();

					if (lc_ResultValueOfCompanyInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfCompanyInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfCompanyInfo.description, lc_ResultValueOfCompanyInfo.errNumber);
						return lc_RF_Data;
					}
				}

				// As in Company_Settings, only data is returned and a success description is
				// dropped.
				urf_CompanyInfo = lc_ResultValueOfCompanyInfo.data;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists company branches and returns the whole wrapper. It skips LoginTest, so it uses
		/// only the currently stored session, and it does not turn a success description into a
		/// warning.
		/// </summary>
		public override ZalvonoException Company_Branch_List(ref OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM urf_ResultValueOfArrayOfCompanyBranchm60_ShwyM)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM = new OBERONServiceGen2.ResultValueOfArrayOfCompanyBranchm60_ShwyM();
			try
			{
				// Uses the 8-second read timeout, set on the shared channel before the scope is
				// opened.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM = prp_WebServiceClientBase.Company_Branch_List();

					if (lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM.description, lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM.errNumber);
						return lc_RF_Data;
					}
				}

				// Assigned only after the null and result checks both passed.
				urf_ResultValueOfArrayOfCompanyBranchm60_ShwyM = lc_ResultValueOfArrayOfCompanyBranchm60_ShwyM;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists units after a session check, using the 16-second timeout meant for larger replies.
		/// </summary>
		public override ZalvonoException Common_Units_List(ref OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B urf_ResultValueOfArrayOfUnit)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B lc_ResultValueOfArrayOfUnit = new OBERONServiceGen2.ResultValueOfArrayOfUnitwiZrPO1B();
            try
            {
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// Set after LoginTest, whose User_IsLogin call leaves the channel at 8 seconds;
				// without this line the list call would run with that shorter limit.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
					z_SetRequestMessageHeader();
					lc_ResultValueOfArrayOfUnit = prp_WebServiceClientBase.Common_Units_List();

					if (lc_ResultValueOfArrayOfUnit == null)
					{
						{
							lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
							return lc_RF_Data;
						}
					}

					// A server-side failure returns its description and errNumber without touching
					// the caller's ref variable.
					if (lc_ResultValueOfArrayOfUnit.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfArrayOfUnit.description, lc_ResultValueOfArrayOfUnit.errNumber);
						return lc_RF_Data;
					}

					// A non-blank description with result true is kept as a warning, so the caller
					// can show it next to the data.
					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfArrayOfUnit.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfArrayOfUnit.description, lc_ResultValueOfArrayOfUnit.errNumber);
					}
				}

				urf_ResultValueOfArrayOfUnit = lc_ResultValueOfArrayOfUnit;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

            return lc_RF_Data;
		}

		/// <summary>
		/// Lists currencies using the same steps as Common_Units_List: session check, 16-second
		/// timeout, session header, null and result checks, and a warning for a non-blank
		/// description.
		/// </summary>
		public override ZalvonoException Common_Currency_List(ref ResultValueOfArrayOfCurrencyInfomk8_P_S9QL urf_ResultValueOfArrayOfCurrency)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL lc_ResultValueOfArrayOfCurrency = new OBERONServiceGen2.ResultValueOfArrayOfCurrencyInfomk8_P_S9QL();
            try
            {
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// Applied after LoginTest for the same reason as in Common_Units_List.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfArrayOfCurrency = prp_WebServiceClientBase.Common_Currency_List();

					if (lc_ResultValueOfArrayOfCurrency == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfArrayOfCurrency.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfArrayOfCurrency.description, lc_ResultValueOfArrayOfCurrency.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfArrayOfCurrency.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfArrayOfCurrency.description, lc_ResultValueOfArrayOfCurrency.errNumber);
					}
				}

				// The whole wrapper is returned, so the caller reads the currency array from its
				// data member.
				urf_ResultValueOfArrayOfCurrency = lc_ResultValueOfArrayOfCurrency;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists stocks with the session check and 16-second timeout used by the other list reads.
		/// </summary>
		public override ZalvonoException Stock_List(ref ResultValueOfArrayOfStockXrDalMGG urf_ResultValueOfArrayOfStock)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG lc_ResultValueOfArrayOfStock = new OBERONServiceGen2.ResultValueOfArrayOfStockXrDalMGG();
            try
            {
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfArrayOfStock = prp_WebServiceClientBase.Stock_List();

					if (lc_ResultValueOfArrayOfStock == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					// result false returns the server error; success continues to the warning
					// check below.
					if (lc_ResultValueOfArrayOfStock.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfArrayOfStock.description, lc_ResultValueOfArrayOfStock.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfArrayOfStock.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfArrayOfStock.description, lc_ResultValueOfArrayOfStock.errNumber);
					}
				}

				// The wrapper goes back whole, including any description already copied into the
				// warning.
				urf_ResultValueOfArrayOfStock = lc_ResultValueOfArrayOfStock;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

            return lc_RF_Data;
		}

		public override ZalvonoException UploadApplicationLog(Stream logFileData)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfstring lc_ResultValueOfString = new OBERONServiceGen2.ResultValueOfstring();

			try
			{
				// Requires a valid session, renewed through LoginTest when needed, before the
				// write timeout and session header are set.
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					if (lc_ResultValueOfString == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfString.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfString.description, lc_ResultValueOfString.errNumber);
						return lc_RF_Data;
					}
				}

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}


        /// <summary>
        /// Lists shipping package types after a session check, using the 8-second read timeout. A
        /// success description is not turned into a warning.
        /// </summary>
        public override ZalvonoException Stock_ShippingPackageType_List(ref ResultValueOfArrayOfPackageType6h9ASQ1M urf_ResultValueOfArrayOfPackageType6h9ASQ1M)
        {
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M lc_ResultValueOfArrayOfPackageType6h9ASQ1M = new OBERONServiceGen2.ResultValueOfArrayOfPackageType6h9ASQ1M();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// Set after the session check, which used the channel for its own call.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READ_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfArrayOfPackageType6h9ASQ1M = prp_WebServiceClientBase.Stock_ShippingPackageType_List();

					if (lc_ResultValueOfArrayOfPackageType6h9ASQ1M == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfArrayOfPackageType6h9ASQ1M.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfArrayOfPackageType6h9ASQ1M.description, lc_ResultValueOfArrayOfPackageType6h9ASQ1M.errNumber);
						return lc_RF_Data;
					}
				}

				// The whole wrapper is returned only after both checks pass.
				urf_ResultValueOfArrayOfPackageType6h9ASQ1M = lc_ResultValueOfArrayOfPackageType6h9ASQ1M;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists stock cards for the given arguments after a session check, with the 16-second
		/// timeout. It returns the whole wrapper, including any warning description.
		/// </summary>
		public override ZalvonoException Stock_StockCards_List(OBERONServiceGen2.StockCardsListArg u_StockCardListArg, ref OBERONServiceGen2.ResultValueOfStockCardsListDatakKbiFbX9 urf_ResultValueOfStockCardData)
        {
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfStockCardsListDatakKbiFbX9 lc_ResultValueOfStockCardData = new OBERONServiceGen2.ResultValueOfStockCardsListDatakKbiFbX9();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
					z_SetRequestMessageHeader();

					// The argument object is passed through unchanged to the server.
					lc_ResultValueOfStockCardData = prp_WebServiceClientBase.Stock_StockCards_List(u_StockCardListArg);
					if (lc_ResultValueOfStockCardData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardData.description, lc_ResultValueOfStockCardData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardData.description, lc_ResultValueOfStockCardData.errNumber);
					}
				}

				// The caller receives the wrapper, so paging or other list details in its data
				// stay available.
				urf_ResultValueOfStockCardData = lc_ResultValueOfStockCardData;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Searches stock cards and returns only the data part of the reply. It uses the 20-second
		/// search timeout, and an unexpected exception is reported with a fixed prefix naming the
		/// stock-card search before the exception's message.
		/// </summary>
		public override ZalvonoException Stock_StockCards_Find(OBERONServiceGen2.StockCardsFindArg u_StockCardFindArg, ref OBERONServiceGen2.StockCardsFindData urf_StockCardFindData)
        {
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfStockCardsFindDatakKbiFbX9 lc_ResultValueOfStockCardFindData = new OBERONServiceGen2.ResultValueOfStockCardsFindDatakKbiFbX9();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// 20 seconds, the longest of the named timeout constants; only the two Find
				// methods use it.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_STOCKCARDSFIND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfStockCardFindData = prp_WebServiceClientBase.Stock_StockCards_Find(u_StockCardFindArg);
					if (lc_ResultValueOfStockCardFindData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardFindData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardFindData.description, lc_ResultValueOfStockCardFindData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardFindData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardFindData.description, lc_ResultValueOfStockCardFindData.errNumber);
					}
				}

				// A warning set above stays on the returned result object, while the ref argument
				// receives only data.
				urf_StockCardFindData = lc_ResultValueOfStockCardFindData.data;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				// This prefix appears only on the general-exception path; timeouts still get the
				// standard message with code 9210.
				lc_RF_Data = ZalvonoException.Get("Chyba pri vyhľadaní skladových kariet. " + ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Fetches the list settings available for stock cards, after a session check and with the
		/// 16-second timeout. The reply type is the same one the settings calls for receive notes,
		/// release notes and received orders return.
		/// </summary>
		public override ZalvonoException Stock_StockCards_ListSettings(OBERONServiceGen2.StockCardsListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettings = new OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q();
            try
            {
                lc_RF_Data = this.LoginTest();

                if (lc_RF_Data.Result == false)
                {
                    return lc_RF_Data;
                }

                this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
                using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
                    z_SetRequestMessageHeader();
                    // The settings argument is sent as received.
                    lc_ResultValueOfAvailableBookSettings = prp_WebServiceClientBase.Stock_StockCards_ListSettings(ListSettingsArg);

                    if (lc_ResultValueOfAvailableBookSettings == null)
                    {
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
                    if (lc_ResultValueOfAvailableBookSettings.result == false)
                    {
                        lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
                        return lc_RF_Data;
                    }

                    if (!string.IsNullOrWhiteSpace(lc_ResultValueOfAvailableBookSettings.description))
                    {
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
					}
                }

                // Assigned only on success, like every ref result in this class.
                urf_ResultValueOfAvailableBookSettingsoh78P09Q = lc_ResultValueOfAvailableBookSettings;

                lc_RF_Data.Result = true;
                return lc_RF_Data;
            }
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
		}

		/// <summary>
		/// Sends a marking request for stock cards after a session check. It uses the 12-second
		/// write timeout with no per-item scaling and returns the string result wrapper.
		/// </summary>
		public override ZalvonoException Stock_StockCards_Mark(OBERONServiceGen2.StockCardsMarkArg stockCardsMarkArg, ref OBERONServiceGen2.ResultValueOfstring urf_StockStockCardsMarking)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfstring lc_ResultValueOfStockCardsMarking = new OBERONServiceGen2.ResultValueOfstring();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The mark argument is passed to the server unchanged.
					lc_ResultValueOfStockCardsMarking = prp_WebServiceClientBase.Stock_StockCards_Mark(stockCardsMarkArg);
					if (lc_ResultValueOfStockCardsMarking == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardsMarking.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardsMarking.description, lc_ResultValueOfStockCardsMarking.errNumber);
						return lc_RF_Data;
					}

					// Any non-blank description in a successful reply becomes a warning.
					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardsMarking.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardsMarking.description, lc_ResultValueOfStockCardsMarking.errNumber);
					}
				}

				urf_StockStockCardsMarking = lc_ResultValueOfStockCardsMarking;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}




        /// <summary>
        /// Searches inventory data for stock cards with the 20-second search timeout and returns
        /// only the data part. It works like Stock_StockCards_Find, but an unexpected exception is
        /// reported with its plain message.
        /// </summary>
        public override ZalvonoException Stock_StockCardsInventory_Find(OBERONServiceGen2.StockCardInventoryFindArg u_StockCardInventoryFindArg, ref OBERONServiceGen2.StockCardInventoryFindData urf_StockCardInventoryFindData)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfStockCardInventoryFindDataeWjjveDs lc_ResultValueOfStockCardInventoryFind = new OBERONServiceGen2.ResultValueOfStockCardInventoryFindDataeWjjveDs();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_STOCKCARDSFIND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The find argument is passed to the server unchanged.
					lc_ResultValueOfStockCardInventoryFind = prp_WebServiceClientBase.Stock_StockCardsInventory_Find(u_StockCardInventoryFindArg);
					if (lc_ResultValueOfStockCardInventoryFind == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardInventoryFind.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardInventoryFind.description, lc_ResultValueOfStockCardInventoryFind.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardInventoryFind.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardInventoryFind.description, lc_ResultValueOfStockCardInventoryFind.errNumber);
					}
				}

				// Only data is handed back; the wrapper's description is visible only as a warning
				// on the returned result.
				urf_StockCardInventoryFindData = lc_ResultValueOfStockCardInventoryFind.data;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Writes inventory changes after a session check with the fixed 12-second write timeout
		/// and returns the server's string result wrapper, including any warning description.
		/// </summary>
		public override ZalvonoException Stock_StockCardsInventory_Update(OBERONServiceGen2.StockCardInventoryUpdateArg u_StockCardInventoryUpdateArg, ref OBERONServiceGen2.ResultValueOfstring urf_StockCardInventoryUpdateData)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfstring lc_ResultValueOfStockCardInventoryUpdate = new OBERONServiceGen2.ResultValueOfstring();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// The write timeout is not scaled by item count in this method.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					lc_ResultValueOfStockCardInventoryUpdate = prp_WebServiceClientBase.Stock_StockCardsInventory_Update(u_StockCardInventoryUpdateArg);
					if (lc_ResultValueOfStockCardInventoryUpdate == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardInventoryUpdate.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardInventoryUpdate.description, lc_ResultValueOfStockCardInventoryUpdate.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardInventoryUpdate.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardInventoryUpdate.description, lc_ResultValueOfStockCardInventoryUpdate.errNumber);
					}
				}

				// The ref argument receives the wrapper only after a successful reply.
				urf_StockCardInventoryUpdateData = lc_ResultValueOfStockCardInventoryUpdate;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
        }

		/// <summary>
		/// Updates a stock card after a session check with the 12-second write timeout and returns
		/// the record info wrapper the server sends back.
		/// </summary>
		public override ZalvonoException Stock_StockCard_Update(OBERONServiceGen2.StockCardUpdateArg u_StockCardUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfStockCardUpdate = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
					z_SetRequestMessageHeader();

					// The update argument is passed through unchanged.
					lc_ResultValueOfStockCardUpdate = prp_WebServiceClientBase.Stock_StockCard_Update(u_StockCardUpdateArg);

					if (lc_ResultValueOfStockCardUpdate == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfStockCardUpdate.result == false)
                    {
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfStockCardUpdate.description, lc_ResultValueOfStockCardUpdate.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfStockCardUpdate.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfStockCardUpdate.description, lc_ResultValueOfStockCardUpdate.errNumber);
					}
				}

				// The returned record info comes from the server's reply to this update.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfStockCardUpdate;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}






		/// <summary>
		/// Lists receive notes after a session check with the 16-second timeout. Besides timeouts,
		/// it gives serialization failures of the reply their own user message and keeps the
		/// original exception attached.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNotes_List(OBERONServiceGen2.ReceiveNotesListArg u_ReceiveNotesLoadArg, ref OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7 urf_ReceiveNotes)
		{

			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7 lc_ResultValueOfReceiveNotesList = new OBERONServiceGen2.ResultValueOfReceiveNotesListDataxzY45Ga7();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// Set after the session check so this read runs with 16 seconds instead of 8.
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfReceiveNotesList = prp_WebServiceClientBase.Stock_ReceiveNotes_List(u_ReceiveNotesLoadArg);

					if (lc_ResultValueOfReceiveNotesList == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfReceiveNotesList.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfReceiveNotesList.description, lc_ResultValueOfReceiveNotesList.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfReceiveNotesList.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfReceiveNotesList.description, lc_ResultValueOfReceiveNotesList.errNumber);
					}
				}
				// Assigned after the scope closes, only when no check returned early.
				urf_ReceiveNotes = lc_ResultValueOfReceiveNotesList;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (System.Runtime.Serialization.SerializationException ex2)
			{
				// A serialization failure while reading the reply becomes a user message with code
				// 1 and the UserMessage type, with the exception kept inside, instead of the raw
				// exception text.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex2);
			}
			catch (System.Reflection.TargetInvocationException ex3)
			{
				// TargetInvocationException is handled the same way as a serialization failure,
				// with the same message and code.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex3);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Loads one receive note selected by the given arguments, with the session check and
		/// 16-second timeout, and returns the whole wrapper.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNote_Get(OBERONServiceGen2.ReceiveNoteGetArg u_ReceiveNoteLoadArg, ref OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7 urf_ReceiveNote)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7 lc_ResultValueOfReceiveNote = new OBERONServiceGen2.ResultValueOfReceiveNotexzY45Ga7();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The load argument is passed to the server unchanged.
					lc_ResultValueOfReceiveNote = prp_WebServiceClientBase.Stock_ReceiveNote_Get(u_ReceiveNoteLoadArg);

					if (lc_ResultValueOfReceiveNote == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfReceiveNote.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfReceiveNote.description, lc_ResultValueOfReceiveNote.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfReceiveNote.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfReceiveNote.description, lc_ResultValueOfReceiveNote.errNumber);
					}
				}

				// Returned whole, including data, only on success.
				urf_ReceiveNote = lc_ResultValueOfReceiveNote;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Creates a receive note. Its timeout grows with the number of items sent. Server error
		/// number 1300 is reported to the caller as code 9177, and every other error number is
		/// passed through unchanged.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNote_Add(OBERONServiceGen2.ReceiveNoteAddArg u_ReceiveNoteAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			// Starts at zero and stays zero when the note has no items, which leaves only the
			// 12-second base.
			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// Null-conditional access makes a null argument, a null note or a null item array
				// compare as false, so those cases keep the base timeout instead of throwing.
				if (u_ReceiveNoteAddArg?.ReceiveNote?.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					// One item is 200 ms, which is 2,000,000 ticks at 10,000 ticks per
					// millisecond.
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// The result is nullable because of the ?. chain. Inside this branch Length is
					// known to be above zero, so the cast below never meets null. For 50 items:
					// 2,000,000 × 50 = 100,000,000 ticks, which is 10 s.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_ReceiveNoteAddArg?.ReceiveNote?.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms 

					// The extra time is added to the 12 s already set on the channel, so the
					// 50-item example ends at 22 s.
					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The add call runs with the scaled timeout and the session header set just
					// above.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReceiveNote_Add(u_ReceiveNoteAddArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					// Only a failed reply is checked for 1300; a successful reply is never
					// remapped.
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						//---- Načítanie príjemky 
						if (lc_ResultValueOfGetRecordBaseInfo.errNumber == 1300)
						{
							//---Chyba o nedostupnosti príjemky-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, 9177);
							// The server description is kept and only the number is replaced with
							// 9177.
							return lc_RF_Data;
						}
						else
						{
							//---Iná chyba z WS-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
							return lc_RF_Data;
						}
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The record info for the created note is handed back only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Updates only the header of a receive note after a session check, with the fixed
		/// 12-second timeout; the header is sent without any item list.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNote_Update(OBERONServiceGen2.ReceiveNoteHeader u_ReceiveNoteHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{

			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The header object is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReceiveNote_Update(u_ReceiveNoteHeader);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only once the server reported success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Updates receive note items in one batch and scales the timeout by the number of items.
		/// Unlike Stock_ReceiveNote_Add, every server error number is passed through as sent.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNote_Items_BatchUpdate(OBERONServiceGen2.ReceiveNoteItemsBatchUpdateArg u_ReceiveNoteItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// The argument is checked for null explicitly, and Items?.Length > 0 is false for
				// a null array, so either case keeps the 12-second base.
				if (u_ReceiveNoteItemsBatchUpdateArg != null && u_ReceiveNoteItemsBatchUpdateArg.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// For 1,000 items: 2,000,000 × 1,000 = 2,000,000,000 ticks, which is 200 s, or
					// 212 s together with the base.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_ReceiveNoteItemsBatchUpdateArg.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms 

					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----

				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The batch argument is sent as received, including when its item array is
					// empty or null.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReceiveNote_Items_BatchUpdate(u_ReceiveNoteItemsBatchUpdateArg);
					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The wrapper is returned only after the null and result checks both passed.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Sends a stock-in amount update for a receive note after a session check, with the fixed
		/// 12-second timeout, and returns the record info wrapper.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNote_StockInAmountUpdate(OBERONServiceGen2.ReceiveNoteStockInAmountUpdateArg u_ReceiveNoteStockInAmountUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The update argument is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReceiveNote_StockInAmountUpdate(u_ReceiveNoteStockInAmountUpdateArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Fetches the list settings available for receive notes, with the same steps and 16-second
		/// timeout as Stock_StockCards_ListSettings.
		/// </summary>
		public override ZalvonoException Stock_ReceiveNotes_ListSettings(OBERONServiceGen2.ReceiveNotesListSettingsArg u_ReceiveNotesListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettings = new OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q();
            try
            {
                lc_RF_Data = this.LoginTest();

                if (lc_RF_Data.Result == false)
                {
                    return lc_RF_Data;
                }

                this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
                using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
                    z_SetRequestMessageHeader();
                    // The settings argument is passed through unchanged.
                    lc_ResultValueOfAvailableBookSettings = prp_WebServiceClientBase.Stock_ReceiveNotes_ListSettings(u_ReceiveNotesListSettingsArg);

                    if (lc_ResultValueOfAvailableBookSettings == null)
                    {
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
                    if (lc_ResultValueOfAvailableBookSettings.result == false)
                    {
                        lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
                        return lc_RF_Data;
                    }

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfAvailableBookSettings.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
					}
				}

                urf_ResultValueOfAvailableBookSettingsoh78P09Q = lc_ResultValueOfAvailableBookSettings;

                lc_RF_Data.Result = true;
                return lc_RF_Data;
            }
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists release notes with the same steps as Stock_ReceiveNotes_List, including the
		/// separate user message for serialization failures and TargetInvocationException.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNotes_List(OBERONServiceGen2.ReleaseNotesListArg u_ReleaseNotesLoadArg, ref OBERONServiceGen2.ResultValueOfReleaseNotesListDataYTwCIcBH urf_ReleaseNotes)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfReleaseNotesListDataYTwCIcBH lc_ResultValueOfReleaseNotesList = new OBERONServiceGen2.ResultValueOfReleaseNotesListDataYTwCIcBH();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
					z_SetRequestMessageHeader();

					// The list argument is sent as received.
					lc_ResultValueOfReleaseNotesList = prp_WebServiceClientBase.Stock_ReleaseNotes_List(u_ReleaseNotesLoadArg);

					if (lc_ResultValueOfReleaseNotesList == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfReleaseNotesList.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfReleaseNotesList.description, lc_ResultValueOfReleaseNotesList.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfReleaseNotesList.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfReleaseNotesList.description, lc_ResultValueOfReleaseNotesList.errNumber);
					}
				}
				urf_ReleaseNotes = lc_ResultValueOfReleaseNotesList;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (System.Runtime.Serialization.SerializationException ex2)
			{
				// Code 1 with the UserMessage type and the exception attached, as for the receive
				// note list.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex2);
			}
			catch (System.Reflection.TargetInvocationException ex3)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex3);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Loads one release note with the session check and 16-second timeout, and returns the
		/// wrapper with any success description carried as a warning.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNote_Get(OBERONServiceGen2.ReleaseNoteGetArg u_ReleaseNoteLoadArg, ref OBERONServiceGen2.ResultValueOfReleaseNoteYTwCIcBH urf_ReleaseNote)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfReleaseNoteYTwCIcBH lc_ResultValueOfReleaseNote = new OBERONServiceGen2.ResultValueOfReleaseNoteYTwCIcBH();
            try
            {
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The load argument is passed to the server unchanged.
					lc_ResultValueOfReleaseNote = prp_WebServiceClientBase.Stock_ReleaseNote_Get(u_ReleaseNoteLoadArg);

					if (lc_ResultValueOfReleaseNote == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfReleaseNote.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfReleaseNote.description, lc_ResultValueOfReleaseNote.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfReleaseNote.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfReleaseNote.description, lc_ResultValueOfReleaseNote.errNumber);
					}
				}

				urf_ReleaseNote = lc_ResultValueOfReleaseNote;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Creates a release note with an item-scaled timeout and the same mapping of 1300 to 9177
		/// as Stock_ReceiveNote_Add. An unexpected exception is reported with a prefix naming this
		/// method.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNote_Add(OBERONServiceGen2.ReleaseNoteAddArg u_ReleaseNoteAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// Only ReleaseNote and Items are null-conditional here. A null argument throws a
				// NullReferenceException at this line, and the general catch reports it with the
				// method-name prefix.
				if (u_ReleaseNoteAddArg.ReleaseNote?.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// For 120 items: 2,000,000 × 120 = 240,000,000 ticks, which is 24 s, added to
					// the 12 s base for 36 s in total.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_ReleaseNoteAddArg.ReleaseNote?.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms   Očakávaný čas vykonanie samotnej akcie. 

					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReleaseNote_Add(u_ReleaseNoteAddArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					// Only a failed reply is examined for the 1300 case.
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						//---- Chyba pri otvorení dokladu
						if (lc_ResultValueOfGetRecordBaseInfo.errNumber == 1300)
						{
							//---Chyba o nedostupnosti dokladu-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, 9177);
							return lc_RF_Data;
						}
						else
						{
							//---Iná chyba z WS-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
							return lc_RF_Data;
						}
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The created note's record info is returned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				// The prefix names this method in the message, unlike the plain ex.Message that
				// the other methods return.
				lc_RF_Data = ZalvonoException.Get("WebService - Stock_ReleaseNote_Add error: " + ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Updates a release note header after a session check, using the fixed write timeout.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNote_Update(OBERONServiceGen2.ReleaseNoteHeader u_ReleaseNoteHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The header object is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReleaseNote_Update(u_ReleaseNoteHeader);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Updates release note items in a batch with the item-scaled timeout. Server errors are
		/// passed through without the 1300 mapping.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNote_Items_BatchUpdate(OBERONServiceGen2.ReleaseNoteItemsBatchUpdateArg u_ReleaseNoteItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// An explicit null check on the argument plus Items?.Length, so a missing argument
				// or item array keeps the 12-second base.
				if (u_ReleaseNoteItemsBatchUpdateArg != null && u_ReleaseNoteItemsBatchUpdateArg.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// For 5 items: 2,000,000 × 5 = 10,000,000 ticks, which is 1 s, for 13 s in
					// total.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_ReleaseNoteItemsBatchUpdateArg.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms 

					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReleaseNote_Items_BatchUpdate(u_ReleaseNoteItemsBatchUpdateArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The wrapper is returned only after all checks passed.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Sends a stock-out amount update for a release note after a session check, with the fixed
		/// 12-second timeout, and returns the record info wrapper.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNote_StockOutAmountUpdate(OBERONServiceGen2.ReleaseNoteStockOutAmountUpdateArg releaseNoteStockOutAmountUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The update argument is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_ReleaseNote_StockOutAmountUpdate(releaseNoteStockOutAmountUpdateArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}
					
					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Fetches the list settings available for release notes, with the same steps as the other
		/// settings calls.
		/// </summary>
		public override ZalvonoException Stock_ReleaseNotes_ListSettings(OBERONServiceGen2.ReleaseNotesListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettings = new OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q();
            try
            {
                lc_RF_Data = this.LoginTest();

                if (lc_RF_Data.Result == false)
                {
                    return lc_RF_Data;
                }

                this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
                using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
                {
                    z_SetRequestMessageHeader();
                    // The settings argument is passed through unchanged.
                    lc_ResultValueOfAvailableBookSettings = prp_WebServiceClientBase.Stock_ReleaseNotes_ListSettings(ListSettingsArg);

                    if (lc_ResultValueOfAvailableBookSettings == null)
                    {
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
                    if (lc_ResultValueOfAvailableBookSettings.result == false)
                    {
                        lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
                        return lc_RF_Data;
                    }

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfAvailableBookSettings.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
					}
				}

                urf_ResultValueOfAvailableBookSettingsoh78P09Q = lc_ResultValueOfAvailableBookSettings;

                lc_RF_Data.Result = true;
                return lc_RF_Data;
            }
            catch (TimeoutException)
            {
                lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
            }
            catch (Exception ex)
            {
                lc_RF_Data = ZalvonoException.Get(ex.Message);
            }

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists received orders with the same steps as the receive and release note lists,
		/// including the separate handling of serialization failures.
		/// </summary>
		public override ZalvonoException Stock_OrdersReceived_List(OBERONServiceGen2.OrdersReceivedListArg u_OrdersReceivedLoadArg, ref OBERONServiceGen2.ResultValueOfOrdersReceivedListDatapHCi6_S9o urf_OrdersReceived)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfOrdersReceivedListDatapHCi6_S9o lc_ResultValueOfOrdersReceivedList = new OBERONServiceGen2.ResultValueOfOrdersReceivedListDatapHCi6_S9o();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The list argument is sent as received.
					lc_ResultValueOfOrdersReceivedList = prp_WebServiceClientBase.Stock_OrdersReceived_List(u_OrdersReceivedLoadArg);

					if (lc_ResultValueOfOrdersReceivedList == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfOrdersReceivedList.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfOrdersReceivedList.description, lc_ResultValueOfOrdersReceivedList.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfOrdersReceivedList.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfOrdersReceivedList.description, lc_ResultValueOfOrdersReceivedList.errNumber);
					}
				}
				urf_OrdersReceived = lc_ResultValueOfOrdersReceivedList;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (System.Runtime.Serialization.SerializationException ex2)
			{
				// Serialization failures get code 1 and the UserMessage type, with the exception
				// attached.
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex2);
			}
			catch (System.Reflection.TargetInvocationException ex3)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_SerializationException, 1, ZalvonoException.enm_ExceptionTypes.UserMessage, ex3);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Fetches the list settings available for received orders, after a session check and with
		/// the 16-second timeout.
		/// </summary>
		public override ZalvonoException Stock_OrdersReceived_ListSettings(OBERONServiceGen2.OrdersReceivedListSettingsArg ListSettingsArg, ref OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q urf_ResultValueOfAvailableBookSettingsoh78P09Q)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q lc_ResultValueOfAvailableBookSettings = new OBERONServiceGen2.ResultValueOfAvailableBookSettingsoh78P09Q();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The settings argument is passed through unchanged.
					lc_ResultValueOfAvailableBookSettings = prp_WebServiceClientBase.Stock_OrdersReceived_ListSettings(ListSettingsArg);

					if (lc_ResultValueOfAvailableBookSettings == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfAvailableBookSettings.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfAvailableBookSettings.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfAvailableBookSettings.description, lc_ResultValueOfAvailableBookSettings.errNumber);
					}
				}

				urf_ResultValueOfAvailableBookSettingsoh78P09Q = lc_ResultValueOfAvailableBookSettings;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Creates a received order with an item-scaled timeout and maps server error 1300 to 9177.
		/// An unexpected exception returns its plain message.
		/// </summary>
		public override ZalvonoException Stock_OrderReceived_Add(OBERONServiceGen2.OrderReceivedAddArg u_OrderReceivedAddArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = ZalvonoException.GetDefault();

			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// As in Stock_ReleaseNote_Add, only the nested members are null-conditional, so a
				// null argument throws here and comes back through the general catch.
				if (u_OrderReceivedAddArg.OrderReceived?.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// For 300 items: 2,000,000 × 300 = 600,000,000 ticks, which is 60 s, plus the
					// 12 s base for 72 s.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_OrderReceivedAddArg.OrderReceived?.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms   Očakávaný čas vykonanie samotnej akcie. 

					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_OrderReceived_Add(u_OrderReceivedAddArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					// Error 1300 becomes 9177 here too, as for receive and release notes; other
					// numbers pass through.
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						//---- Chyba pri otvorenia dokladu
						if (lc_ResultValueOfGetRecordBaseInfo.errNumber == 1300)
						{
							//---Chyba o nedostupnosti dokladu-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, 9177);
							return lc_RF_Data;
						}
						else
						{
							//---Iná chyba z WS-----
							lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
							return lc_RF_Data;
						}
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The created order's record info is returned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Updates a received order header after a session check, with the fixed write timeout.
		/// </summary>
		public override ZalvonoException Stock_OrderReceived_Update(OBERONServiceGen2.OrderReceivedHeader u_OrderReceivedHeader, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The header object is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_OrderReceived_Update(u_OrderReceivedHeader);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Updates received order items in a batch with the item-scaled timeout and passes every
		/// server error number through.
		/// </summary>
		public override ZalvonoException Stock_OrderReceived_Items_BatchUpdate(OBERONServiceGen2.OrderReceivedItemsBatchUpdateArg u_OrderReceivedItemsBatchUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			TimeSpan lc_TimeoutForPacketStockListItems = new TimeSpan(0, 0, 0, 0, 0);

			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// ---- výpočet budúceho času s ohľadom na množstvo položiek
				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				// An explicit null check on the argument, and Items?.Length for the array, so both
				// missing cases keep the 12-second base.
				if (u_OrderReceivedItemsBatchUpdateArg != null && u_OrderReceivedItemsBatchUpdateArg.Items?.Length > 0)
				{
					lc_TimeoutForPacketStockListItems = TimeSpan.FromMilliseconds(CONST_TIMEOUT_ONEITEM_MILISECONDS);
					long lc_OneItem_Ticks = lc_TimeoutForPacketStockListItems.Ticks;
					// For 10 items: 2,000,000 × 10 = 20,000,000 ticks, which is 2 s, for 14 s in
					// total.
					long? lc_TimeoutTicks = lc_OneItem_Ticks * u_OrderReceivedItemsBatchUpdateArg.Items?.Length;
					lc_TimeoutForPacketStockListItems = TimeSpan.FromTicks((long)lc_TimeoutTicks);             //eg. 700 items = 140 000 ms 

					this.WebServiceClientBase.InnerChannel.OperationTimeout = this.WebServiceClientBase.InnerChannel.OperationTimeout + lc_TimeoutForPacketStockListItems;
				}
				// ----

				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_OrderReceived_Items_BatchUpdate(u_OrderReceivedItemsBatchUpdateArg);
					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// The wrapper is returned only after all checks passed.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Loads one received order with the session check and 16-second timeout and returns the
		/// whole wrapper.
		/// </summary>
		public override ZalvonoException Stock_OrderReceived_Get(OBERONServiceGen2.OrderReceivedGetArg u_OrderReceivedLoadArg, ref OBERONServiceGen2.ResultValueOfOrderReceivedpHCi6_S9o urf_OrderReceived)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfOrderReceivedpHCi6_S9o lc_ResultValueOfOrderReceived = new OBERONServiceGen2.ResultValueOfOrderReceivedpHCi6_S9o();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The load argument is passed to the server unchanged.
					lc_ResultValueOfOrderReceived = prp_WebServiceClientBase.Stock_OrderReceived_Get(u_OrderReceivedLoadArg);

					if (lc_ResultValueOfOrderReceived == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfOrderReceived.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfOrderReceived.description, lc_ResultValueOfOrderReceived.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfOrderReceived.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfOrderReceived.description, lc_ResultValueOfOrderReceived.errNumber);
					}
				}

				// Assigned only on success.
				urf_OrderReceived = lc_ResultValueOfOrderReceived;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists the states a received order can have. It takes no argument and needs only the
		/// session check and the 16-second timeout.
		/// </summary>
		public override ZalvonoException Stock_OrdersReceived_States_List(ref OBERONServiceGen2.ResultValueOfOrdersReceivedStateDatafc5CCFc1 urf_ResultValueOfOrdersReceivedStateData)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfOrdersReceivedStateDatafc5CCFc1 lc_ResultValueOfOrdersReceivedStateData = new OBERONServiceGen2.ResultValueOfOrdersReceivedStateDatafc5CCFc1();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The call sends nothing but the session header set just above.
					lc_ResultValueOfOrdersReceivedStateData = prp_WebServiceClientBase.Stock_OrdersReceived_States_List();

					if (lc_ResultValueOfOrdersReceivedStateData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfOrdersReceivedStateData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfOrdersReceivedStateData.description, lc_ResultValueOfOrdersReceivedStateData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfOrdersReceivedStateData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfOrdersReceivedStateData.description, lc_ResultValueOfOrdersReceivedStateData.errNumber);
					}
				}

				// Returned whole, with any description already copied into the warning.
				urf_ResultValueOfOrdersReceivedStateData = lc_ResultValueOfOrdersReceivedStateData;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}
		
		/// <summary>
		/// Sends the verified amounts for a received order after a session check, with the fixed
		/// 12-second timeout, and returns the record info wrapper.
		/// </summary>
		public override ZalvonoException Stock_OrderReceived_AmountVerifiedUpdate(OBERONServiceGen2.OrderReceivedAmountVerifiedUpdateArg orderReceivedAmountVerifiedUpdateArg, ref OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE urf_ResultValueOfRecordBaseInfoV1UucvcE)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE lc_ResultValueOfGetRecordBaseInfo = new OBERONServiceGen2.ResultValueOfRecordBaseInfoV1UucvcE();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_WRITE_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();
					// The update argument is passed through unchanged.
					lc_ResultValueOfGetRecordBaseInfo = prp_WebServiceClientBase.Stock_OrderReceived_AmountVerifiedUpdate(orderReceivedAmountVerifiedUpdateArg);

					if (lc_ResultValueOfGetRecordBaseInfo == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}
					if (lc_ResultValueOfGetRecordBaseInfo.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfGetRecordBaseInfo.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfGetRecordBaseInfo.description, lc_ResultValueOfGetRecordBaseInfo.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfRecordBaseInfoV1UucvcE = lc_ResultValueOfGetRecordBaseInfo;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Searches business partners with the 16-second list timeout, not the 20-second timeout
		/// that the stock-card searches use. The whole wrapper is returned.
		/// </summary>
		public override ZalvonoException BusinessPartner_Find(OBERONServiceGen2.BusinessPartnerFindArg businessPartnerFindArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7 urf_ResultValueOfBusinessPartnersFindDataWqcPyoq7)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7 lc_ResultValueOfBusinessPartnersFindData = new OBERONServiceGen2.ResultValueOfBusinessPartnersFindDataWqcPyoq7();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The find argument is passed to the server unchanged.
					lc_ResultValueOfBusinessPartnersFindData = prp_WebServiceClientBase.BusinessPartner_Find(businessPartnerFindArg);

					if (lc_ResultValueOfBusinessPartnersFindData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfBusinessPartnersFindData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfBusinessPartnersFindData.description, lc_ResultValueOfBusinessPartnersFindData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfBusinessPartnersFindData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfBusinessPartnersFindData.description, lc_ResultValueOfBusinessPartnersFindData.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfBusinessPartnersFindDataWqcPyoq7 = lc_ResultValueOfBusinessPartnersFindData;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Lists business partners for the given arguments with the session check and 16-second
		/// timeout.
		/// </summary>
		public override ZalvonoException BusinessPartners_List(OBERONServiceGen2.BusinessPartnerListArg businessPartnerListArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnerListDataWqcPyoq7 urf_ResultValueOfBusinessPartnerListDataWqcPyoq7)
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfBusinessPartnerListDataWqcPyoq7 lc_ResultValueOfBusinessPartnerListData = new OBERONServiceGen2.ResultValueOfBusinessPartnerListDataWqcPyoq7();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The list argument is passed through unchanged.
					lc_ResultValueOfBusinessPartnerListData = prp_WebServiceClientBase.BusinessPartners_List(businessPartnerListArg);

					if (lc_ResultValueOfBusinessPartnerListData == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfBusinessPartnerListData.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfBusinessPartnerListData.description, lc_ResultValueOfBusinessPartnerListData.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfBusinessPartnerListData.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfBusinessPartnerListData.description, lc_ResultValueOfBusinessPartnerListData.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfBusinessPartnerListDataWqcPyoq7 = lc_ResultValueOfBusinessPartnerListData;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}

		/// <summary>
		/// Fetches credit limit information for a business partner with the session check and
		/// 16-second timeout.
		/// </summary>
		public override ZalvonoException BusinessPartner_CreditLimitInfo(OBERONServiceGen2.BusinessPartnerCreditLimitArg businessPartnerCreditLimitArg, ref OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 urf_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7)
        {
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 lc_ResultValueOfBusinessPartnerCreditLimit = new OBERONServiceGen2.ResultValueOfBusinessPartnerCreditLimitWqcPyoq7();
			try
			{
				lc_RF_Data = this.LoginTest();

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				this.WebServiceClientBase.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(CONST_TIMEOUT_READBIGDATA_SECOND);
				using (new OperationContextScope(prp_WebServiceClientBase.InnerChannel))
				{
					z_SetRequestMessageHeader();

					// The credit limit argument is passed through unchanged.
					lc_ResultValueOfBusinessPartnerCreditLimit = prp_WebServiceClientBase.BusinessPartner_CreditLimitInfo(businessPartnerCreditLimitArg);

					if (lc_ResultValueOfBusinessPartnerCreditLimit == null)
					{
						lc_RF_Data = ZalvonoException.Get(CONST_MSGBOX_ServiceNotReturnData, 9175);
						return lc_RF_Data;
					}

					if (lc_ResultValueOfBusinessPartnerCreditLimit.result == false)
					{
						lc_RF_Data = ZalvonoException.Get(lc_ResultValueOfBusinessPartnerCreditLimit.description, lc_ResultValueOfBusinessPartnerCreditLimit.errNumber);
						return lc_RF_Data;
					}

					if (!string.IsNullOrWhiteSpace(lc_ResultValueOfBusinessPartnerCreditLimit.description))
					{
						_ = lc_RF_Data.SetWarning(lc_ResultValueOfBusinessPartnerCreditLimit.description, lc_ResultValueOfBusinessPartnerCreditLimit.errNumber);
					}
				}

				// Assigned only on success.
				urf_ResultValueOfBusinessPartnerCreditLimitWqcPyoq7 = lc_ResultValueOfBusinessPartnerCreditLimit;

				lc_RF_Data.Result = true;
				return lc_RF_Data;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				lc_RF_Data = ZalvonoException.Get(ex.Message);
			}

			return lc_RF_Data;
		}






		#region SUBS

		/// <summary>
		/// Attaches the session GUID as the HTTP header userData to the messages sent in the
		/// current OperationContext. It must run inside an OperationContextScope; without one,
		/// OperationContext.Current can be null and the assignment throws, and that exception is
		/// rethrown to the calling method's catch.
		/// </summary>
		private void z_SetRequestMessageHeader()
        {
			//Vyvolané pred každým úkonom na WS

			try
			{
				// A new property object is stored under the standard name each time, replacing any
				// one stored earlier in the same context, so only the header set here is sent
				// through it.
				HttpRequestMessageProperty lc_RequestHeader = new HttpRequestMessageProperty();
				//---- UserData
				lc_RequestHeader.Headers["userData"] = lc_USER_GUID;
				//----

				OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = lc_RequestHeader;
			}
            catch (Exception)
            {
				//Service is not available - thrown from here.
                throw;
            }
		}

		/// <summary>
		/// Makes sure a session exists before a data call. It asks User_IsLogin and, when the
		/// server answers false, logs in again through AppEngine.Login with the last PIN. A failure
		/// in either step is returned unchanged, so the data method stops before its own request.
		/// </summary>
		private ZalvonoException LoginTest()
		{
			ZalvonoException lc_RF_Data = null;
			lc_RF_Data = ZalvonoException.GetDefault();

			try
			{
				Boolean lc_IsLogin = false;
				// Any error here, such as the device-off result for an unreachable server, ends
				// the check without a login attempt.
				lc_RF_Data = this.User_IsLogin(ref lc_IsLogin);

				if (lc_RF_Data.Result == false)
				{
					return lc_RF_Data;
				}

				// Only a false answer triggers a re-login; a true answer keeps the current GUID.
				if (!lc_IsLogin)
				{
					// Re-login is delegated to AppEngine.Login with its Last_LoginPIN value, and
					// that result is checked the same way as the session check.
					lc_RF_Data = this._AppEngine.Login(this._AppEngine.Last_LoginPIN);

					if (lc_RF_Data.Result == false)
					{
						return lc_RF_Data;
					}
				}

				// Reached both when the session was valid and after a successful re-login.
				lc_RF_Data.Result = true;
			}
			catch (TimeoutException)
			{
				lc_RF_Data = ZalvonoException.Get(AppResources.msg_Connection_Timeout, 9210);
			}
			catch (Exception ex)
			{
				// An unexpected exception is wrapped in a message about a failed login attempt,
				// with code 9205.
				lc_RF_Data = ZalvonoException.Get(string.Format("Chyba pri pokuse o prihlásenie. '{0}'", ex.Message), 9205);
			}
			return lc_RF_Data;
		}

		/// <summary>
		/// Registered in Initialize for all ServicePointManager connections of the process. It
		/// ignores the sender, certificate and chain arguments and decides only from the error
		/// flags computed by the platform.
		/// </summary>
		private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
		{
			// Accept only certificates that pass the platform's chain and host-name validation
			return error == System.Net.Security.SslPolicyErrors.None;
		}

		#endregion SUBS



		#region IDisposable

		/// <summary>
		/// Guards Dispose so its cleanup runs only once.
		/// </summary>
		private bool disposedValue;				

		/// <summary>
		/// Marks the object uninitialized and closes the generated client. The same cleanup runs
		/// whether disposing is true or false. Exceptions from Close are swallowed, so disposal
		/// always completes and disposedValue is set.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				// Cleared first, so IsInitialize is false even if closing the client throws.
				prp_IsInitialize = false;
				prp_IPAddress = null;

				try
				{
					if (this.prp_WebServiceClientBase != null)
					{
						// Close can throw, for example on a faulted channel; in that case the
						// field is not set to null, and the empty catch below absorbs the
						// exception.
						prp_WebServiceClientBase.Close();
						prp_WebServiceClientBase = null;
					}
				}
				catch (Exception)
				{
                    // ignored
                }

				// Set outside the try, so a second Dispose call does nothing even when Close
				// failed.
				disposedValue = true;
			}
		}

		#endregion IDisposable

		#region PRIVATE CLASS
		// This class will allow accepting client certificates belonging to specified issuer.
		public class MyX509CertificateValidator : X509CertificateValidator
		{
			/// <summary>
			/// Issuer name that a certificate must match exactly; the comparison in Validate uses
			/// string inequality, which is ordinal and case-sensitive.
			/// </summary>
			private string allowedIssuerName;

			/// <summary>
			/// A null issuer name is rejected at construction, so Validate never compares against
			/// null.
			/// </summary>
			public MyX509CertificateValidator(string allowedIssuerName)
			{
				if (allowedIssuerName == null)
				{ throw new ArgumentNullException("allowedIssuerName"); }
				this.allowedIssuerName = allowedIssuerName;
			}

			/// <summary>
			/// Validate throws instead of returning a status. It rejects, in this order, a null
			/// certificate, a certificate whose chain X509Chain.Build cannot validate under the
			/// default chain policy, and an issuer name different from the allowed one.
			/// </summary>
			public override void Validate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
			{
				if (certificate == null)
				{ throw new System.ArgumentNullException("certificate"); }
				// The chain object is disposed right after the build; only its success flag is
				// used.
				using (System.Security.Cryptography.X509Certificates.X509Chain lc_Chain = new System.Security.Cryptography.X509Certificates.X509Chain())
				{
					if (!lc_Chain.Build(certificate))
					{ throw new SecurityTokenValidationException("Certificate chain is not trusted"); }
				}
				// The comparison is exact, so the same issuer written with different spacing or
				// casing fails validation.
				if (this.allowedIssuerName != certificate.IssuerName.Name)
				{ throw new SecurityTokenValidationException("Certificate was not issued by a trusted issuer"); }
			}
		}
		#endregion PRIVATE CLASS
	}
}
