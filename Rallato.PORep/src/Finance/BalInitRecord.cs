/*
 * Maps rows of BalInit_dat, one per patient key, to properties holding a guarantor, a date, a
 * total and two balance amounts, with each setter flagging the object dirty. Callers fetch a
 * patient's rows through LoadByPatId, which runs the SelectByPatId filter on the given connection
 * or on a newly made one.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
   [DefineFilter( "SelectByPatId",		"PatId = ?",   "@PatId" )]
   [TableMapping( "BalInit_dat" )]
   public class BalInitRecord : Persistent
   {
      #region Serialized Properties
      [ColumnMapping( "PatId" )]
      [KeyColumn]
      public int PatId
      {
         get { return m_patId; }
         set
         {
            // Only a real change marks the key as changed and the record dirty, so assigning PatId
            // its current value leaves both flags as they were. The other setters mark Dirty even
            // when the value is unchanged.
            if( m_patId != value )
            {
               KeyValueChanged = Dirty = true;
               m_patId = value;
            }
         }
      }
      private int m_patId;

      [ColumnMapping( "GuarId" )]
      public int GuarId
      {
         get { return m_guarId; }
         set { Dirty = true; m_guarId = value; }
      }
      private int m_guarId;

      [ColumnMapping( "Date" )]
      public DateTime Date
      {
         get { return m_date; }
         set { Dirty = true; m_date = value; }
      }
      private DateTime m_date;

      [ColumnMapping( "TotalAmount" )]
      public decimal TotalAmount
      {
         get { return m_totalAmount; }
         set { Dirty = true; m_totalAmount = value; }
      }
      private decimal m_totalAmount;

      [ColumnMapping( "Balance0" )]
      public decimal Balance0
      {
         get { return m_balance0; }
         set { Dirty = true; m_balance0 = value; }
      }
      private decimal m_balance0;

      [ColumnMapping( "Balance30" )]
      public decimal Balance30
      {
         get { return m_balance30; }
         set { Dirty = true; m_balance30 = value; }
      }
      private decimal m_balance30;

      [ColumnMapping( "CreateDate" )]
      public DateTime CreateDate
      {
         get { return m_createDate; }
         set { Dirty = true; m_createDate = value; }
      }
      private DateTime m_createDate;

      #endregion Serialized Properties

      #region Constructors / Destructors

      public BalInitRecord() 
      {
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

      public static EntityCollection LoadByPatIdEx( Connection con, int patId )
      {
         // With no connection given, a fresh Manager makes a new connection used by this call
         // only.
         if( con == null )
         {
            Manager m = new Manager();
            con = m.CreateConnection();
         }
         // Returns every row whose PatId equals patId, built as BalInitRecord objects.
         return con.GetEntities( typeof( BalInitRecord ),
            "SelectByPatId", patId );
      }
      #endregion Public Methods
   }
}
