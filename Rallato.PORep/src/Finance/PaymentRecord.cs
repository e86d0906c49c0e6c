/*
 * Maps rows of Payment_dat, one per payment, to properties for patient, guarantor, date, amount,
 * check, bank and lab fee fields, with each setter flagging the object dirty. Three static loaders
 * return collections through named filters: by patient, by guarantor, or by family link paired
 * with guarantor. Each loader takes a Connection and makes its own through a new Manager when
 * given null, and the one-argument forms always pass null. The int constructor fills the object
 * from one stored payment, while the parameterless one leaves every field at its default.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
   /// <summary>
   /// Each filter pairs a WHERE fragment with the parameter names for its ? placeholders, in order.
   /// SelectByPatPaymentId has two, so its caller must supply the FamilyLink value first and the
   /// GuarId value second.
   /// </summary>
   [DefineFilter( "SelectByPatId",		  "PatId = ?",   "@PatId" )]
   [DefineFilter( "SelectByGuarId",	  "GuarId = ?",   "@GuarId" )]
   [DefineFilter( "SelectByPatPaymentId",  "FamilyLink = ? AND GuarId = ?",   
                        new string[] { "@FamilyLink", "@GuarId"} ) ]
   [TableMapping( "Payment_dat" )]
   public class PaymentRecord : Persistent
   {
      #region Serialized Properties

      [ColumnMapping( "PatId" )]
      public int PatId
      {
         get { return m_patId; }
         set { Dirty = true; m_patId = value; }
      }
      private int m_patId;

      [ColumnMapping( "PaymentId" )]
      [AutoNumber]
      public int PaymentId
      {
         get { return m_paymentId; }
         // Unlike the plain setters, this one acts only on a real change and also sets
         // KeyValueChanged, so assigning the current id leaves the record clean.
         set
         {
            if( m_paymentId != value )
            {
               KeyValueChanged = Dirty = true;
               m_paymentId = value;
            }
         }
      }
      private int m_paymentId;

      [ColumnMapping( "GuarId" )]
      public int GuarId
      {
         get { return m_guarId; }
         set { Dirty = true; m_guarId = value; }
      }
      private int m_guarId;

      /// <summary>The guarantor, as the newer callers name GuarId.</summary>
      public int GuarantorId
      {
         get { return GuarId; }
         set { GuarId = value; }
      }

      [ColumnMapping( "Date" )]
      public DateTime Date
      {
         get { return m_date; }
         set { Dirty = true; m_date = value; }
      }
      private DateTime m_date;

      // The property name differs from its column. PatientPaymentLink is stored in FamilyLink,
      // which is the column the SelectByPatPaymentId filter matches.
      [ColumnMapping( "FamilyLink" )]
      public int PatientPaymentLink
      {
         get { return m_PatientPaymentLink; }
         set { Dirty = true; m_PatientPaymentLink = value; }
      }
      private int m_PatientPaymentLink;

      [ColumnMapping( "EasyPayTransId" )]
      public int EasyPayTransId
      {
         get { return m_easyPayTransId; }
         set { Dirty = true; m_easyPayTransId = value; }
      }
      private int m_easyPayTransId;

      [ColumnMapping( "OrderX" )]
      public short OrderX
      {
         get { return m_orderX; }
         set { Dirty = true; m_orderX = value; }
      }
      private short m_orderX;

      [ColumnMapping( "ProviderId" )]
      public string ProviderId
      {
         get { return m_providerId; }
         set { Dirty = true; m_providerId = value; }
      }
      private string m_providerId;

      [ColumnMapping( "History" )]
      public bool History
      {
         get { return m_history; }
         set { Dirty = true; m_history = value; }
      }
      private bool m_history;

      [ColumnMapping( "Amount" )]
      public decimal Amount
      {
         get { return m_amount; }
         set { Dirty = true; m_amount = value; }
      }
      private decimal m_amount;

      [ColumnMapping( "CreateDate" )]
      public DateTime CreateDate
      {
         get { return m_createDate; }
         set { Dirty = true; m_createDate = value; }
      }
      private DateTime m_createDate;

      [ColumnMapping( "CheckNum" )]
      public string CheckNum
      {
         get { return m_checkNum; }
         set { Dirty = true; m_checkNum = value; }
      }
      private string m_checkNum;

      [ColumnMapping( "BankNumber" )]
      public string BankNumber
      {
         get { return m_bankNumber; }
         set { Dirty = true; m_bankNumber = value; }
      }
      private string m_bankNumber;

      [ColumnMapping("PaymentFlags")]
      public DateTime PaymentFlags
      {
         get { return m_paymentFlags; }
         set { Dirty = true; m_paymentFlags = value; }
      }
      private DateTime m_paymentFlags;

      [ColumnMapping("LabFee2")]
      public decimal LabFee2
      {
         get { return m_labFee2; }
         set { Dirty = true; m_labFee2 = value; }
      }
      private decimal m_labFee2;

      [ColumnMapping("CDALabCode2")]
      public string CDALabCode2
      {
         get { return m_cDALabCode2; }
         set { Dirty = true; m_cDALabCode2 = value; }
      }
      private string m_cDALabCode2;
      #endregion Serialized Properties

      #region Constructors / Destructors

      public PaymentRecord() {}
      public PaymentRecord( int paymentId )
      {
         // Fills this object from the stored payment whose id is paymentId.
         Load( paymentId );
      }

      #endregion Constructors / Destructors

      #region Public Methods

      public static EntityCollection LoadByPatId( int patId )
      {
         return LoadByPatIdEx( null, patId );
      }

      /// <summary>The same through con, as the newer callers call it.</summary>
      public static EntityCollection LoadByPatId(Connection con, int id)
      {
         return LoadByPatIdEx(con, id);
      }

      // Runs SelectByPatId with patId as its one argument and returns the payments recorded for
      // that patient.
      public static EntityCollection LoadByPatIdEx( Connection con, int patId )
      {
         if( con == null )
         {
            Manager m = new Manager();
            con = m.CreateConnection();
         }
         return con.GetEntities( typeof( PaymentRecord ),
                  "SelectByPatId", patId );
      }

      public static EntityCollection LoadByGuarId( int guarId )
      {
			return LoadByGuarIdEx( null, guarId );
      }

      // Follows the same pattern as LoadByPatIdEx but uses the GuarId filter, so it gathers all
      // payments whose GuarId matches, across patients.
      public static EntityCollection LoadByGuarIdEx( Connection con, int guarId )
      {
			if( con == null )
			{
				Manager m = new Manager();
				con = m.CreateConnection();
			}
			return con.GetEntities( typeof( PaymentRecord ),
                  "SelectByGuarId", guarId );
      }

      public static EntityCollection LoadByPatPaymentId( Connection con, int patPaymentId, int guarId )
		{
         if( con == null )
         {
            Manager m = new Manager();
            con = m.CreateConnection();
         }
         // The array order must follow the filter's parameter list: patPaymentId binds to
         // FamilyLink and guarId to GuarId, and swapping them would match the wrong columns. For
         // example, (con, 12, 5) selects rows with FamilyLink 12 and GuarId 5.
         return con.GetEntities( typeof( PaymentRecord ),
            "SelectByPatPaymentId", new object[] { patPaymentId, guarId } );
		}
      #endregion Public Methods
   }
}
