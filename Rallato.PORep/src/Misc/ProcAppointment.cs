/*
 * Maps rows of the Appt_dat table onto a Persistent object, with every mapped property reading and
 * writing a private backing field and every setter raising the inherited Dirty flag. AppointmentId
 * is the database-assigned key, and its setter alone compares the old and new values and also
 * raises KeyValueChanged. Up to twenty procedure slots are held as parallel CodeIdN and CodeTypeN
 * columns rather than a collection. The only query path is the static LoadByPatId, which builds
 * its own Manager and connection and runs the "SelectByPatId" filter declared on the class.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{
   [DefineFilter( "SelectByPatId", "PatientId = ?", "@PatientId" )]
   [TableMapping( "Appt_dat" )]
   public class ProcAppointment : Persistent
   {
      #region Serialized Properties

      /// <summary>
      /// AutoNumber: the database assigns this id on insert, so set it only when addressing an
      /// existing row.
      /// </summary>
      [AutoNumber]
      [ColumnMapping( "AppointmentId" )]
      public int AppointmentId
      {
         // Reads 0 on a freshly constructed object, because the int field has not yet been set or
         // loaded.
         get { return m_appointmentId; }
         set
         {
            // Only a change of the id marks the key as changed; the other setters below mark the
            // record dirty even when the value is the same.
            if( m_appointmentId != value )
            {
               // The chained assignment sets Dirty to true and then copies that same value into
               // KeyValueChanged, so both flags end up true together. Assigning 42 when the id is
               // already 42 skips this block and leaves both flags as they were.
               KeyValueChanged = Dirty = true;
               m_appointmentId = value;
            }
         }
      }
      private int m_appointmentId;

      /// <summary>
      /// A DateTime field defaults to DateTime.MinValue, so an appointment that was never given a
      /// date carries that value until one is set.
      /// </summary>
      [ColumnMapping( "Date" )]
      public DateTime Date
      {
         get { return m_date; }
         set { Dirty = true; m_date = value; }
      }
      private DateTime m_date;

      /// <summary>
      /// This is a plain data column, not the key, so changing it raises only Dirty. It is still
      /// the column the class filter matches, so moving an appointment to another patient changes
      /// which LoadByPatId results include it.
      /// </summary>
      [ColumnMapping( "PatientId" )]
      public int PatientId
      {
         get { return m_patientId; }
         set { Dirty = true; m_patientId = value; }
      }
      private int m_patientId;

      /// <summary>
      /// Held as a short and stored exactly as given; nothing in this class checks it against a
      /// list of allowed values.
      /// </summary>
      [ColumnMapping( "Class" )]
      public short Class
      {
         get { return m_class; }
         set { Dirty = true; m_class = value; }
      }
      private short m_class;

      /// <summary>
      /// Being a short, the length is limited to -32768..32767. The setter accepts negative or zero
      /// lengths without complaint.
      /// </summary>
      [ColumnMapping( "AppointLen" )]
      public short AppointLen
      {
         get { return m_appointLen; }
         set { Dirty = true; m_appointLen = value; }
      }
      private short m_appointLen;

      /// <summary>
      /// Like Class, the status is an unvalidated short, so any meaning given to particular numbers
      /// lives outside this class.
      /// </summary>
      [ColumnMapping( "Status" )]
      public short Status
      {
         get { return m_status; }
         set { Dirty = true; m_status = value; }
      }
      private short m_status;
      /// <summary>
      /// CodeId1..CodeId20 pair by number with CodeType1..CodeType20; code n and type n describe
      /// the same procedure slot, so keep each pair together when reading or writing.
      /// </summary>
      [ColumnMapping( "CodeId1" )]
      public int CodeId1
      {
         get { return m_codeId1; }
         set{ Dirty = true; m_codeId1 = value; }
      }
      private int m_codeId1;
      [ColumnMapping( "CodeId2" )]
      public int CodeId2
      {
         get { return m_codeId2; }
         set{ Dirty = true; m_codeId2 = value; }
      }
      private int m_codeId2;
      [ColumnMapping( "CodeId3" )]
      public int CodeId3
      {
         get { return m_codeId3; }
         set{ Dirty = true; m_codeId3 = value; }
      }
      private int m_codeId3;
      [ColumnMapping( "CodeId4" )]
      public int CodeId4
      {
         get { return m_codeId4; }
         set{ Dirty = true; m_codeId4 = value; }
      }
      private int m_codeId4;
      [ColumnMapping( "CodeId5" )]
      public int CodeId5
      {
         get { return m_codeId5; }
         set{ Dirty = true; m_codeId5 = value; }
      }
      private int m_codeId5;
      [ColumnMapping( "CodeId6" )]
      public int CodeId6
      {
         get { return m_codeId6; }
         set{ Dirty = true; m_codeId6 = value; }
      }
      private int m_codeId6;
      [ColumnMapping( "CodeId7" )]
      public int CodeId7
      {
         get { return m_codeId7; }
         set{ Dirty = true; m_codeId7 = value; }
      }
      private int m_codeId7;
      [ColumnMapping( "CodeId8" )]
      public int CodeId8
      {
         get { return m_codeId8; }
         set{ Dirty = true; m_codeId8 = value; }
      }
      private int m_codeId8;
      [ColumnMapping( "CodeId9" )]
      public int CodeId9
      {
         get { return m_codeId9; }
         set{ Dirty = true; m_codeId9 = value; }
      }
      private int m_codeId9;
      [ColumnMapping( "CodeId10" )]
      public int CodeId10
      {
         get { return m_codeId10; }
         set{ Dirty = true; m_codeId10 = value; }
      }
      private int m_codeId10;
      [ColumnMapping( "CodeId11" )]
      public int CodeId11
      {
         get { return m_codeId11; }
         set{ Dirty = true; m_codeId11 = value; }
      }
      private int m_codeId11;
      [ColumnMapping( "CodeId12" )]
      public int CodeId12
      {
         get { return m_codeId12; }
         set{ Dirty = true; m_codeId12 = value; }
      }
      private int m_codeId12;
      [ColumnMapping( "CodeId13" )]
      public int CodeId13
      {
         get { return m_codeId13; }
         set{ Dirty = true; m_codeId13 = value; }
      }
      private int m_codeId13;
      [ColumnMapping( "CodeId14" )]
      public int CodeId14
      {
         get { return m_codeId14; }
         set{ Dirty = true; m_codeId14 = value; }
      }
      private int m_codeId14;
      [ColumnMapping( "CodeId15" )]
      public int CodeId15
      {
         get { return m_codeId15; }
         set{ Dirty = true; m_codeId15 = value; }
      }
      private int m_codeId15;
      [ColumnMapping( "CodeId16" )]
      public int CodeId16
      {
         get { return m_codeId16; }
         set{ Dirty = true; m_codeId16 = value; }
      }
      private int m_codeId16;
      [ColumnMapping( "CodeId17" )]
      public int CodeId17
      {
         get { return m_codeId17; }
         set{ Dirty = true; m_codeId17 = value; }
      }
      private int m_codeId17;
      [ColumnMapping( "CodeId18" )]
      public int CodeId18
      {
         get { return m_codeId18; }
         set{ Dirty = true; m_codeId18 = value; }
      }
      private int m_codeId18;
      [ColumnMapping( "CodeId19" )]
      public int CodeId19
      {
         get { return m_codeId19; }
         set{ Dirty = true; m_codeId19 = value; }
      }
      private int m_codeId19;
      /// <summary>
      /// The last of the twenty slots. There is no indexer or array over them, so code that walks
      /// the slots by number has to name each property, from CodeId1 through CodeId20.
      /// </summary>
      [ColumnMapping( "CodeId20" )]
      public int CodeId20
      {
         get { return m_codeId20; }
         set{ Dirty = true; m_codeId20 = value; }
      }
      private int m_codeId20;
      /// <summary>
      /// Each CodeTypeN qualifies the CodeIdN with the same number, and neither setter checks the
      /// other, so callers must set both.
      /// </summary>
      [ColumnMapping( "CodeType1" )]
      public short CodeType1
      {
         get { return m_codeType1; }
         set{ Dirty = true; m_codeType1 = value; }
      }
      private short m_codeType1;
      /// <summary>
      /// The CodeType properties are short while the matching CodeId properties are int, so the two
      /// halves of a pair are not interchangeable when copied together.
      /// </summary>
      [ColumnMapping( "CodeType2" )]
      public short CodeType2
      {
         get { return m_codeType2; }
         set{ Dirty = true; m_codeType2 = value; }
      }
      private short m_codeType2;
      [ColumnMapping( "CodeType3" )]
      public short CodeType3
      {
         get { return m_codeType3; }
         set{ Dirty = true; m_codeType3 = value; }
      }
      private short m_codeType3;
      [ColumnMapping( "CodeType4" )]
      public short CodeType4
      {
         get { return m_codeType4; }
         set{ Dirty = true; m_codeType4 = value; }
      }
      private short m_codeType4;
      [ColumnMapping( "CodeType5" )]
      public short CodeType5
      {
         get { return m_codeType5; }
         set{ Dirty = true; m_codeType5 = value; }
      }
      private short m_codeType5;
      [ColumnMapping( "CodeType6" )]
      public short CodeType6
      {
         get { return m_codeType6; }
         set{ Dirty = true; m_codeType6 = value; }
      }
      private short m_codeType6;
      [ColumnMapping( "CodeType7" )]
      public short CodeType7
      {
         get { return m_codeType7; }
         set{ Dirty = true; m_codeType7 = value; }
      }
      private short m_codeType7;
      [ColumnMapping( "CodeType8" )]
      public short CodeType8
      {
         get { return m_codeType8; }
         set{ Dirty = true; m_codeType8 = value; }
      }
      private short m_codeType8;
      [ColumnMapping( "CodeType9" )]
      public short CodeType9
      {
         get { return m_codeType9; }
         set{ Dirty = true; m_codeType9 = value; }
      }
      private short m_codeType9;
      [ColumnMapping( "CodeType10" )]
      public short CodeType10
      {
         get { return m_codeType10; }
         set{ Dirty = true; m_codeType10 = value; }
      }
      private short m_codeType10;
      [ColumnMapping( "CodeType11" )]
      public short CodeType11
      {
         get { return m_codeType11; }
         set{ Dirty = true; m_codeType11 = value; }
      }
      private short m_codeType11;
      [ColumnMapping( "CodeType12" )]
      public short CodeType12
      {
         get { return m_codeType12; }
         set{ Dirty = true; m_codeType12 = value; }
      }
      private short m_codeType12;
      [ColumnMapping( "CodeType13" )]
      public short CodeType13
      {
         get { return m_codeType13; }
         set{ Dirty = true; m_codeType13 = value; }
      }
      private short m_codeType13;
      [ColumnMapping( "CodeType14" )]
      public short CodeType14
      {
         get { return m_codeType14; }
         set{ Dirty = true; m_codeType14 = value; }
      }
      private short m_codeType14;
      [ColumnMapping( "CodeType15" )]
      public short CodeType15
      {
         get { return m_codeType15; }
         set{ Dirty = true; m_codeType15 = value; }
      }
      private short m_codeType15;
      [ColumnMapping( "CodeType16" )]
      public short CodeType16
      {
         get { return m_codeType16; }
         set{ Dirty = true; m_codeType16 = value; }
      }
      private short m_codeType16;
      [ColumnMapping( "CodeType17" )]
      public short CodeType17
      {
         get { return m_codeType17; }
         set{ Dirty = true; m_codeType17 = value; }
      }
      private short m_codeType17;
      [ColumnMapping( "CodeType18" )]
      public short CodeType18
      {
         get { return m_codeType18; }
         set{ Dirty = true; m_codeType18 = value; }
      }
      private short m_codeType18;
      [ColumnMapping( "CodeType19" )]
      public short CodeType19
      {
         get { return m_codeType19; }
         set{ Dirty = true; m_codeType19 = value; }
      }
      private short m_codeType19;
      /// <summary>
      /// Closes the twentieth pair opened by CodeId20. Adding a slot means adding a new CodeId and
      /// CodeType property, each with its own column mapping and backing field.
      /// </summary>
      [ColumnMapping( "CodeType20" )]
      public short CodeType20
      {
         get { return m_codeType20; }
         set{ Dirty = true; m_codeType20 = value; }
      }
      private short m_codeType20;
      #endregion Serialized Properties

      #region Constructors / Destructors

      /// <summary>
      /// Unlike PaymentRecord, there is no constructor that loads by id. A new instance starts with
      /// AppointmentId 0 and every code and type at 0 until it is filled in or loaded.
      /// </summary>
      public ProcAppointment() {}

      #endregion Constructors / Destructors

      #region Public Methods

      /// <summary>
      /// Opens a new connection on every call; each item in the returned collection is a
      /// ProcAppointment for that patient.
      /// </summary>
      public static EntityCollection LoadByPatId( int patId )
      {
         // No overload accepts an existing Connection, unlike the LoadByPatIdEx methods on the
         // finance records, so this read cannot share a caller's connection.
         Manager m = new Manager();
         Connection con = m.CreateConnection();
         // The patId argument binds to the filter's "@PatientId" placeholder. GetEntities is given
         // typeof(ProcAppointment) so that the rows it returns are built as this class.
         return con.GetEntities( typeof( ProcAppointment ),
                    "SelectByPatId", patId );
      }

      #endregion Public Methods
   }
}
