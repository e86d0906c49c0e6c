// Stand-in for the outside claims program that loads the claim-attachment providers (IAttachmentProvider,
// stubs/AttachmentAPI), an example of the host's part and no more: for a claim of the patient given as
// /ID<n>, it creates each provider (Rallato.Controls.ClinicalNotes, Rallato.Perio), hands it a broker, lets the user pick
// in the provider's own select form and receives the attachments the provider adds, with each one's
// data (an image, saved to the temp folder). Run: mono bin/AttachmentHost.exe /ID1
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AttachmentAPI;
using Rallato.AttachmentAPI.Business;
using Rallato.Common.Broker;
using Rallato.Common.Helpers;
using Rallato.Common.PartnerComponents;
using Rallato.POAssist;
using Rallato.POAssist.DTOObjects;

namespace Rallato.AttachmentHost
{
	/// <summary>The claim's side of the broker: its target data and patient, and the attachments it receives.</summary>
	public class ClaimBroker : IStandardBroker
	{
		private readonly int _patientId;
		private readonly AttachmentTargetDataDTO _target;
		public readonly List<EAttachmentData> Received = new List<EAttachmentData>();

		public ClaimBroker(int patientId, AttachmentTargetDataDTO target)
		{
			_patientId = patientId;
			_target = target;
		}

		private class Result : IBrokerRequestResult
		{
			public bool Success { get; set; } = true;
			public List<BrokerResult> Results { get; } = new List<BrokerResult>();
		}

		public IBrokerRequestResult MakeRequest(IBasicPartnerId requester, string key, string method, object data)
		{
			Result result = new Result();
			IEnumerable<EAttachmentData> sent = (data as string[] ?? new string[0]).Select(XMLisfier.FromXML<EAttachmentData>);
			if (key == "TargetData")
				result.Results.Add(new BrokerResult { Data = _target.ToXML() });
			else if (key == "Patient")
				result.Results.Add(new BrokerResult { Data = new PatientDTO(new Patient(_patientId)).ToXML() });
			else if (key == "Attachment" && method == "Query")
				result.Results.Add(new BrokerResult { Data = Received.Where(a => a.AttachmentSource == requester.GUID).Select(a => XMLisfier.ToXML(a)).ToArray() });
			else if (key == "Attachment" && method == "Add")
				Received.AddRange(sent);
			else if (key == "Attachment" && method == "Delete")
				Received.RemoveAll(a => sent.Any(d => d.AttachmentSource == a.AttachmentSource && d.AttachmentKey == a.AttachmentKey));
			return result;
		}
	}

	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			int patientId = int.Parse(args.FirstOrDefault(a => a.StartsWith("/ID", StringComparison.OrdinalIgnoreCase))?.Substring(3) ?? "1");
			// The claim names its patient by the patient's GUID.
			AttachmentTargetDataDTO target = new AttachmentTargetDataDTO();
			target.EntityIndentifiers.Add(new AttachmentEntityIdentifier { EntityType = AttachmentTargetDataDTO.PATIENT_TAG, EntityId = new Patient(patientId).PatientIdentifier });

			foreach (IAttachmentProvider provider in new IAttachmentProvider[] {
				new Rallato.Controls.ClinicalNotes.AttachmentsAPI.ClinicalNoteAttachmentProvider(), new Rallato.Perio.AttachmentProvider.PerioAttachmentProvider() })
			{
				ClaimBroker broker = new ClaimBroker(patientId, target);
				provider.SetBroker(broker);
				provider.LaunchSelectForm(ESupportedAttachmentFormat.Image);
				foreach (EAttachmentData attachment in broker.Received)
				{
					string file = Path.Combine(Path.GetTempPath(), "attachment-" + attachment.AttachmentSource + "-" + attachment.AttachmentKey.GetHashCode().ToString("x") + ".png");
					Image image = provider.GetData(attachment.AttachmentKey) as Image;
					image?.Save(file);
					Console.WriteLine("{0}: {1}, {2:d}: {3}", provider.Title, attachment.Description, attachment.AttachmentAcquireDate, image == null ? "no data" : file);
				}
			}
		}
	}
}
