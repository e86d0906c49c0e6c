/*
 * Connects clinical notes to the attachment system through a broker. GetData renders the text of
 * the note with a numeric key as an image. LaunchSelectForm asks the broker for target data, finds
 * the PATIENT entity, shows a note picker for that patient and sends the chosen note back as an
 * Add request. Both broker calls go through _broker, so SetBroker has to run before
 * LaunchSelectForm. LoadDataDTO accepts the target data either as the DTO object itself or as an
 * XML string.
 */
using System;
using System.Windows.Forms;
using Rallato.AttachmentAPI.Business;
using Rallato.Common.Broker;
using Rallato.Common.Helpers;
using Rallato.Common.PartnerComponents;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.Imaging;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.DTOObjects;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep.Progress;
using System.Linq;

namespace Rallato.Controls.ClinicalNotes.AttachmentsAPI;

public class ClinicalNoteAttachmentProvider: IAttachmentProvider, IBasicPartnerId
{
	private IStandardBroker _broker;

	public string Title => "Clinical Notes";
	/// <summary>
	/// The same GUID is stamped as AttachmentSource on every attachment that AddAttachment sends.
	/// </summary>
	public string GUID => "569d25dd-ab53-4fb5-8339-d43716dcbc3a";

	public void SetBroker(IStandardBroker broker)
	{
		_broker = broker;
	}

	public object GetData(string key)
	{
		if (key != null && int.TryParse(key, out int clinicalNoteKey))
		{
			var cnr = new ClinicalNoteRecord(clinicalNoteKey);

			// A note is rendered only when the loaded record's Key equals the requested key;
			// otherwise, and for null or non-numeric keys, the result is null.
			if (cnr.Key == clinicalNoteKey)
			{
				return ImageFilters.CreateImageFromText(cnr.Text, System.Drawing.SystemFonts.DefaultFont,
					System.Drawing.Color.Black, System.Drawing.Color.AntiqueWhite, 150, 700);
			}
		}

		return null;
	}

	public void LaunchSelectForm(ESupportedAttachmentFormat formatFlags)
	{
		// The request passes no arguments, and any failure simply ends the method with nothing
		// shown.
		var result = _broker.MakeRequest(this, "TargetData", "Query", null);

		if (result.Success)
		{
			var attachmentTargetData = LoadDataDTO(result);

			if (attachmentTargetData != null)
			{
				if (attachmentTargetData.EntityIndentifiers.Any(
					    ei => ei.EntityType == "PATIENT"))
				{
					// The Any check above guarantees a PATIENT entity, so FirstOrDefault cannot
					// return null here; only the first such entity is used.
					var patient = new Patient(attachmentTargetData.EntityIndentifiers.FirstOrDefault(
						ei => ei.EntityType == "PATIENT").EntityId);

					if (patient.IsValid)
					{
						var selectClinicalNoteViewModel = new SelectClinicalNoteViewModel(patient);
						var selectFormClinicalNote = new SelectClinicalNoteForm();

						selectFormClinicalNote.View(selectClinicalNoteViewModel);

						// DialogResult starts as Cancel, so only an explicit OK with a note chosen
						// adds an attachment.
						if (selectClinicalNoteViewModel.DialogResult == DialogResult.OK && 
						    selectClinicalNoteViewModel.SelectedNote != null)
						{
							AddAttachment(selectClinicalNoteViewModel.SelectedNote);
						}
					}
				}
			}
		}
	}

	private AttachmentTargetDataDTO LoadDataDTO(IBrokerRequestResult requestResult)
	{
		AttachmentTargetDataDTO returnObject = null;

		if (requestResult.Success)
		{
			// Only the first result's Data is examined; any other type, or no results, yields
			// null.
			if (requestResult.Results.FirstOrDefault()?.Data is AttachmentTargetDataDTO)
			{
				returnObject = requestResult.Results.FirstOrDefault()?.Data as AttachmentTargetDataDTO;
			}
			else
			{
				if (requestResult.Results.FirstOrDefault()?.Data is string)
				{
					returnObject =
						XMLisfier.FromXML<AttachmentTargetDataDTO>(requestResult.Results.FirstOrDefault()?.Data as string);
				}
			}
		}

		return returnObject;
	}

	private void AddAttachment(ClinicalNoteContainer selectedNote)
	{
		// The note key becomes the attachment key as a string, and the description is built from
		// ProviderId.
		var eAttachment = new EAttachmentData()
		{
			AttachmentKey = selectedNote.Key.ToString(),
			AttachmentSource = GUID,
			Description = $"Clinical Note: {selectedNote.ProviderId}",
			AttachmentAcquireDate = selectedNote.Date
		};

		var result = _broker.MakeRequest(this, "Attachment", "Add", new[] { XMLisfier.ToXML(eAttachment) });

		// A failed Add is only written to the console, using the first result's AdditionalInfo.
		if (!result.Success)
		{
			Console.WriteLine(
				$"Failed to add Clinical Note Attachment to Claim: {result.Results[0].AdditionalInfo}");
		}
	}

	/// <summary>
	/// Intentionally empty, so automatic attachment requests do nothing.
	/// </summary>
	public void ProcessAutoAttachmentRequest()
	{
		// we don't currently support this feature
	}
}
