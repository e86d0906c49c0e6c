namespace Rallato.Shared.CustomerInfoService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void getCustomerIDCompletedEventHandler(object sender, getCustomerIDCompletedEventArgs e);
}
