/*
 * Client proxy for a SOAP web service. Each operation sends its arguments as literal, bare
 * document elements to the current Url and casts the first element of the reply to its declared
 * return type. Every operation has a blocking call and a Begin/End pair that sends the same
 * request without blocking. All operations except virify and Lanvoza_set_onlinecardstate also send
 * the Authentication object held in AuthenticationValue as a SOAP header. An instance keeps one
 * Url and one header, and each call reads both at the moment it is made.
 */
namespace RenvaZo.Link2Lanvoza {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <summary>
    /// The binding attribute puts every operation under one SOAP binding and namespace, and each
    /// method's SoapDocumentMethod attribute supplies its SOAPAction and element names. Invoke and
    /// BeginInvoke receive a method name and look up that method's serialization settings on this
    /// class. That is why every Begin method passes the name of its synchronous counterpart, and
    /// why those strings must stay identical to the method names.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RenvaZoServiceSoap", Namespace="http://shopvendor.example/client/webservices/")]
    public class RenvaZoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sent as a SOAP header only on methods marked with
        /// SoapHeaderAttribute("AuthenticationValue"). virify and Lanvoza_set_onlinecardstate do
        /// not carry it. Assign it before calling the other operations.
        /// </summary>
        public Authentication AuthenticationValue;
        
        /// <summary>
        /// The endpoint comes from the application setting whose key is this class's full name.
        /// When that setting is missing, a fixed local address is used instead. An empty setting is
        /// still a non-null string, so it is taken as the Url as it stands.
        /// </summary>
        public RenvaZoService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                this.Url = "http://localhost/lanvoza.NET/WebService/RenvaZo.asmx";
            }
        }
		/// <summary>
		/// Replaces the endpoint chosen by the constructor. Every call made or begun on this
		/// instance afterwards goes to the new address.
		/// </summary>
		public void lanvoza_set_webserviceurl(string theurl)
		{
			this.Url = theurl;
		} 
        /// <summary>
        /// Sends the three strings as request elements in this order and returns the boolean that
        /// comes first in the reply. No Authentication header goes with it, so it can be called
        /// before AuthenticationValue is filled. Network failures and SOAP faults come out of
        /// Invoke as exceptions, not as a false result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/virify", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool virify(string username, string password, string macid) {
            object[] results = this.Invoke("virify", new object[] {
                        username,
                        password,
                        macid});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The IAsyncResult it returns, or the one handed
        /// to the callback, must be passed to Endvirify on this same instance to get the boolean.
        /// </summary>
        public System.IAsyncResult Beginvirify(string username, string password, string macid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("virify", new object[] {
                        username,
                        password,
                        macid}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits until the request started by Beginvirify finishes. A failure during that request
        /// is rethrown here; otherwise the first reply element is cast to bool.
        /// </summary>
        public bool Endvirify(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends an empty request body with the Authentication header and returns the DataSet
        /// deserialized from the reply. Since the header value is read from AuthenticationValue at
        /// call time, it must be assigned before this and every other header-carrying call.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_neworder", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public System.Data.DataSet lanvoza_get_neworder() {
            object[] results = this.Invoke("lanvoza_get_neworder", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The Begin/End name carries a different prefix, but it invokes the same
        /// "lanvoza_get_neworder" operation as the synchronous call. The same holds for the pairs
        /// below.
        /// </summary>
        public System.IAsyncResult Beginhishop_get_neworder(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_neworder", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by Beginhishop_get_neworder; the first reply
        /// element is cast to DataSet, and any failure of the request is rethrown here.
        /// </summary>
        public System.Data.DataSet Endhishop_get_neworder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends page, num and state in that order. The XmlElement attribute renames the third
        /// value, so it goes out as an element named orderstate rather than state. The C# parameter
        /// can be renamed without effect on the wire, but the name in the attribute is what the
        /// service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_orderlist", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public System.Data.DataSet lanvoza_get_orderlist(int page, int num, [System.Xml.Serialization.XmlElementAttribute("orderstate")] float state) {
            object[] results = this.Invoke("lanvoza_get_orderlist", new object[] {
                        page,
                        num,
                        state});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form sends the same three values. Because BeginInvoke uses the settings
        /// of lanvoza_get_orderlist, the orderstate element name applies here too.
        /// </summary>
        public System.IAsyncResult Beginhishop_get_orderlist(int page, int num, float state, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_orderlist", new object[] {
                        page,
                        num,
                        state}, callback, asyncState);
        }
        
        public System.Data.DataSet Endhishop_get_orderlist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Has no return value, yet Invoke still waits for and reads the reply. A SOAP fault raised
        /// by the service therefore reaches the caller as an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_set_orderisnew", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void lanvoza_set_orderisnew(string ordersid) {
            this.Invoke("lanvoza_set_orderisnew", new object[] {
                        ordersid});
        }
        
        public System.IAsyncResult Beginhishop_set_orderisnew(string ordersid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_set_orderisnew", new object[] {
                        ordersid}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes Beginhishop_set_orderisnew; there is no result, but EndInvoke rethrows any
        /// failure of the request.
        /// </summary>
        public void Endhishop_set_orderisnew(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// A parameterless read sent with the Authentication header, returning the DataSet from the
        /// reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_requestion", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public System.Data.DataSet lanvoza_get_requestion() {
            object[] results = this.Invoke("lanvoza_get_requestion", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult Beginhishop_get_requestion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_requestion", new object[0], callback, asyncState);
        }
        
        public System.Data.DataSet Endhishop_get_requestion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends the four values in declaration order. The auditing flag is written as an XML
        /// boolean, true or false.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_set_answer", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void lanvoza_set_answer(string id, string question, string answer, bool auditing) {
            this.Invoke("lanvoza_set_answer", new object[] {
                        id,
                        question,
                        answer,
                        auditing});
        }
        
        public System.IAsyncResult Beginhishop_set_answer(string id, string question, string answer, bool auditing, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_set_answer", new object[] {
                        id,
                        question,
                        answer,
                        auditing}, callback, asyncState);
        }
        
        public void Endhishop_set_answer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends ids as one string element and returns nothing. Service faults still surface as
        /// exceptions.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_set_questionisnew", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void lanvoza_set_questionisnew(string ids) {
            this.Invoke("lanvoza_set_questionisnew", new object[] {
                        ids});
        }
        
        public System.IAsyncResult Beginhishop_set_questionisnew(string ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_set_questionisnew", new object[] {
                        ids}, callback, asyncState);
        }
        
        public void Endhishop_set_questionisnew(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Another parameterless, header-carrying read that returns the reply's DataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_onlinecard", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public System.Data.DataSet lanvoza_get_onlinecard() {
            object[] results = this.Invoke("lanvoza_get_onlinecard", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult Beginhishop_get_onlinecard(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_onlinecard", new object[0], callback, asyncState);
        }
        
        public System.Data.DataSet Endhishop_get_onlinecard(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The userid string is the only request element. The reply is cast to DataSet just like
        /// the other reads.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_userxx", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public System.Data.DataSet lanvoza_get_userxx(string userid) {
            object[] results = this.Invoke("lanvoza_get_userxx", new object[] {
                        userid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult Beginhishop_get_userxx(string userid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_userxx", new object[] {
                        userid}, callback, asyncState);
        }
        
        public System.Data.DataSet Endhishop_get_userxx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Unlike its neighbours, this operation has no SoapHeader attribute, so
        /// AuthenticationValue is not sent even when it is set. Its operation name begins with a
        /// capital L in the SOAPAction, the attribute and the Invoke string alike.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/Lanvoza_set_onlinecardstate", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Lanvoza_set_onlinecardstate(string id, string state) {
            this.Invoke("Lanvoza_set_onlinecardstate", new object[] {
                        id,
                        state});
        }
        
        /// <summary>
        /// Sends the same id and state pair asynchronously, also without the header.
        /// </summary>
        public System.IAsyncResult BeginLanvoza_set_onlinecardstate(string id, string state, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Lanvoza_set_onlinecardstate", new object[] {
                        id,
                        state}, callback, asyncState);
        }
        
        public void EndLanvoza_set_onlinecardstate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Returns an int array instead of a DataSet. The first reply element is cast directly, so
        /// the service's reply must deserialize as a sequence of integers.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://shopvendor.example/client/webservices/lanvoza_get_new_all", RequestNamespace="http://shopvendor.example/client/webservices/", ResponseNamespace="http://shopvendor.example/client/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public int[] lanvoza_get_new_all() {
            object[] results = this.Invoke("lanvoza_get_new_all", new object[0]);
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult Beginhishop_get_new_all(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("lanvoza_get_new_all", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Completes Beginhishop_get_new_all and casts the first reply element to int[].
        /// </summary>
        public int[] Endhishop_get_new_all(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
    }
    
    /// <summary>
    /// The SOAP header sent by every method marked with SoapHeader("AuthenticationValue").
    /// XmlSerializer writes its public fields as child elements in the service namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://shopvendor.example/client/webservices/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://shopvendor.example/client/webservices/", IsNullable=false)]
    public class Authentication : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// These three plain string fields are the whole header. XmlSerializer leaves any field
        /// that is null out of the header.
        /// </summary>
        public string User;
        
        public string Password;
        
        public string themacid;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the header type.
        /// </summary>
        public Authentication() {
        }
    }
}
