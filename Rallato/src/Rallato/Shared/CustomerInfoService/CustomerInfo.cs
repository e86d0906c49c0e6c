namespace Rallato.Shared.CustomerInfoService {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of the customer-information web service (SOAP 1.1, document/literal, namespace
    /// http://services/); its address is the Rallato_Shared_GetCustomerID_CustomerInfo setting.
    /// </summary>
    [WebServiceBinding(Name = "CustomerInfoPortBinding", Namespace = "http://services/")]
    public class CustomerInfo : SoapHttpClientProtocol {

        public CustomerInfo() {
            this.Url = global::Rallato.Shared.Properties.Settings.Default.Rallato_Shared_GetCustomerID_CustomerInfo;
        }

        /// <summary>The customer id the service holds for a serial number.</summary>
        [SoapDocumentMethod("", RequestNamespace = "http://services/", ResponseNamespace = "http://services/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public returnTuple getCustomerID([XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg0) {
            object[] results = this.Invoke("getCustomerID", new object[] { arg0 });
            return (returnTuple)results[0];
        }
    }
}
