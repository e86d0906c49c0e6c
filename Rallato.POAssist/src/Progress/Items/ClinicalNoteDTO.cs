/*
 * Wraps a clinical note container as an XML-serializable object. Its PatId, ProvId, CreateDate and
 * ModifiedDate elements read from the wrapped BOInstance, and the setters write back to it.
 */
using System;
using Rallato.POAssist.DTOObjects;
using System.Xml.Serialization;

namespace Rallato.POAssist.Progress.Items
{
  [XmlRoot( "ClinicalNote" )]
  public class ClinicalNoteDTO : BasePOAssistDTO<ClinicalNoteContainer>
  {
    public ClinicalNoteDTO(ClinicalNoteContainer container)
      : base(container)
    {
    }


    [Obsolete("Included for XML serialization Do not use")]
    public ClinicalNoteDTO() : base()
    {
    }

    [XmlElement("PatId")]
    public int PatientId
    {
      get { return this.BOInstance.PatientId;}
      set { this.BOInstance.PatientId = value;}
    }

    [XmlElement("ProvId")]
    public string ProviderId
    {
      get { return this.BOInstance.ProviderId;}
      set { this.BOInstance.ProviderId = value;}
    }

    [XmlElement("CreateDate")]
    public DateTime CreateDate
    {
      get { return this.BOInstance.CreateDate;}
      // The setter writes to the ClinicalNoteRecord inside the instance, while the getter reads
      // the instance's own CreateDate.
      set { this.BOInstance.ClinicalNoteRecord.CreateDate = value;}
    }

    [XmlElement("ModifiedDate")]
    public DateTime ModifiedDate
    {
      get { return this.BOInstance.ModifiedDate;}
      // Any value assigned here, including one read back from XML, is dropped.
      set {}
    }
  }
}
