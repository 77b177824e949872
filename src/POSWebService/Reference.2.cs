namespace POS.POSWebService {
    using System.Web.Services;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetReceiveDataCompletedEventHandler(object sender, SetReceiveDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void SetPosUserLogCompletedEventHandler(object sender, SetPosUserLogCompletedEventArgs e);
}
