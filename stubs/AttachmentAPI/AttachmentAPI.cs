// Stand-in for the host's attachment plug-in API (the contract an attachment broker, e.g. a claim,
// loads its providers through): only the members the clinical-note (Rallato.Controls.ClinicalNotes) and perio (Rallato.Perio) providers
// use. A provider is handed a broker, asks it for data by key and method ("TargetData"/"Query",
// "Attachment"/"Add", ...), and returns the attachment image from GetData(key). No broker lives in
// this repository; a host or a test supplies one.
using System;
using System.Collections.Generic;

namespace Rallato.Common.PartnerComponents
{
    /// <summary>Attachment formats a broker asks a provider for.</summary>
    [Flags]
    public enum ESupportedAttachmentFormat
    {
        None = 0,
        Image = 1
    }

    /// <summary>A partner component known to the broker by a fixed id.</summary>
    public interface IBasicPartnerId
    {
        string GUID { get; }
    }

    /// <summary>A component that lets the user pick attachments and hands their data to the broker.</summary>
    public interface IAttachmentProvider
    {
        string Title { get; }
        void SetBroker(Rallato.Common.Broker.IStandardBroker broker);
        object GetData(string key);
        void LaunchSelectForm(ESupportedAttachmentFormat formatFlags);
        void ProcessAutoAttachmentRequest();
    }
}

namespace Rallato.Common.Broker
{
    /// <summary>The host's broker: answers a partner's request for a key and method.</summary>
    public interface IStandardBroker
    {
        IBrokerRequestResult MakeRequest(Rallato.Common.PartnerComponents.IBasicPartnerId requester, string key, string method, object data);
    }

    /// <summary>The answer to one request: whether it succeeded and what each handler returned.</summary>
    public interface IBrokerRequestResult
    {
        bool Success { get; }
        List<global::AttachmentAPI.BrokerResult> Results { get; }
    }
}

namespace AttachmentAPI
{
    /// <summary>One handler's answer: its data, and more about a failure.</summary>
    public class BrokerResult
    {
        public object Data { get; set; }
        public string AdditionalInfo { get; set; }
    }
}

namespace Rallato.AttachmentAPI.Business
{
    /// <summary>An attachment as the broker stores it (sent and read back as XmlSerializer text).</summary>
    public class EAttachmentData
    {
        public string AttachmentKey { get; set; }
        public string AttachmentSource { get; set; }
        public string Description { get; set; }
        public DateTime AttachmentAcquireDate { get; set; }
        public int X12Id { get; set; }
    }
}
