using System;
using Rallato.POAssist.Progress.Items;
using System.Xml.Serialization;
using Rallato.POAssist.DTOObjects;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.DBMaps;
using Rallato.Persist.Common;

namespace Rallato.POAssist.Progress.Items
{
  ///<summary>
  ///Used to convert a <see cref="ProcedureContainer"/> to a DataTransportObject format for XML serialization
  ///</summary>
  [XmlRoot( "Procedure" )]
  public class ProcedureContainerAuditDTO : ProcedureContainerDTO
  {
    /// <summary>
    /// Adds the executing user to the procedure transfer object so audit output can record who made
    /// the change.
    /// </summary>
    public ProcedureContainerAuditDTO(ProcedureContainer container, string patGuid)
      : base(container, patGuid)
    {
    }

    public ProcedureContainerAuditDTO( IConnection con, int procedureId )
      : base(con, procedureId )
    {
    }

    /// <summary>
    /// XML serialization needs a public parameterless constructor.
    /// </summary>
    [Obsolete( "Included for XML serialization Do not use")]
    public ProcedureContainerAuditDTO() : base()
    {
    }

    /// <summary>
    /// ExecutingUser element of the DTO.
    /// </summary>
    [XmlElement("ExecutingUser")] public string ExecutingUser { get; set; }
  }
}
