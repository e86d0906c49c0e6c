/*
 * Data adapter for the CTree provider, built on DbDataAdapter. The select, insert, update and
 * delete commands are kept in this class's own fields. They accept only objects whose exact type
 * is CTreeCommand, whether set through the public properties or the IDbDataAdapter ones. Row event
 * handlers are stored in the base Events list under two static keys. The base adapter obtains
 * CTree-typed argument objects from CreateRowUpdatingEvent and CreateRowUpdatedEvent, and
 * OnRowUpdating and OnRowUpdated pass them to the registered handlers.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;

namespace Rallato.Persist.Core.Providers.CTreeThunker
{
	public sealed class CTreeDataAdapter: DbDataAdapter, IDbDataAdapter
	{
		#region attributes
		/// <summary>
		/// Each field backs both the public property and the explicit IDbDataAdapter property of
		/// the same name, so either view sees the same command.
		/// </summary>
		CTreeCommand m_selectCommand = null;
		CTreeCommand m_insertCommand = null;
		CTreeCommand m_updateCommand = null;
		CTreeCommand m_deleteCommand = null;
      
		#endregion 
		#region Events
		public event CTreeRowUpdatingEventHandler RowUpdating
		{
			add
			{
				// Handlers are combined in the base Events list under EventRowUpdating, so adding
				// the same handler twice makes it run twice.
				base.Events.AddHandler(EventRowUpdating, value);
			}
			remove
			{
				base.Events.RemoveHandler(EventRowUpdating, value);
			}
		}
		public event CTreeRowUpdatedEventHandler RowUpdated
		{
			add
			{
				base.Events.AddHandler(EventRowUpdated, value);
			}
			remove
			{
				base.Events.RemoveHandler(EventRowUpdated, value);
			}
		}

		/// <summary>
		/// The keys are compared only by identity; their contents are never used.
		/// </summary>
		private static readonly object EventRowUpdated = new object();
		private static readonly object EventRowUpdating = new object();

		#endregion
		#region Constructors
		public CTreeDataAdapter(): base()
		{
		}
   

		public CTreeDataAdapter(CTreeCommand a_select):base()
		{
			// Goes through the SelectCommand setter, so the type check applies and a null argument
			// throws NullReferenceException there.
			SelectCommand = a_select;
		}
   

		public CTreeDataAdapter(string a_selectStatement, CTreeConnection a_connection)
		{
			// Assigns the field directly, so no type check runs for this constructor.
			m_selectCommand = new CTreeCommand(a_selectStatement, a_connection);
		}
   

		#endregion 
		#region IDbDataAdapter interface
		public new IDbCommand SelectCommand 
		{
			get 
			{
				return m_selectCommand; 
			}
			set 
			{
				// This is an exact type comparison. A null value throws NullReferenceException on
				// GetType, and any type other than CTreeCommand, a derived one included, raises
				// NotSupportedException.
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_selectCommand = (CTreeCommand)value;
			}
		}
		IDbCommand IDbDataAdapter.SelectCommand 
		{
			get 
			{
				return m_selectCommand;
			}
			set 
			{
				// Same check as the public setter; both write m_selectCommand.
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_selectCommand = (CTreeCommand)value;
			}
		}
   
		public new IDbCommand InsertCommand 
		{
			get 
			{
				return m_insertCommand; 
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_insertCommand = (CTreeCommand)value;
			}
		}
		IDbCommand IDbDataAdapter.InsertCommand 
		{
			get 
			{
				return m_insertCommand;
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_insertCommand = (CTreeCommand)value;
			}
		}
   
		public new IDbCommand UpdateCommand 
		{
			get 
			{
				return m_updateCommand; 
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_updateCommand = (CTreeCommand)value;
			}
		}
		IDbCommand IDbDataAdapter.UpdateCommand 
		{
			get 
			{
				return m_updateCommand;
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_updateCommand = (CTreeCommand)value;
			}
		}

		public new IDbCommand DeleteCommand 
		{
			get 
			{
				return m_deleteCommand; 
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_deleteCommand = (CTreeCommand)value;
			}
		}
		IDbCommand IDbDataAdapter.DeleteCommand 
		{
			get 
			{
				return m_deleteCommand;
			}
			set 
			{
				if(value.GetType() != typeof(CTreeCommand))
				{
					throw new NotSupportedException();
				}
				m_deleteCommand = (CTreeCommand)value;
			}
		}
		override protected RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow a_dataRow, IDbCommand a_command, StatementType a_statementType, DataTableMapping a_tableMapping)
		{
			// Lets the base adapter hand CTree-typed arguments to OnRowUpdated.
			return new CTreeRowUpdatedEventArgs(a_dataRow, a_command, a_statementType, a_tableMapping);
		}
		override protected RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow a_dataRow, IDbCommand a_command, StatementType a_statementType, DataTableMapping a_tableMapping)
		{
			return new CTreeRowUpdatingEventArgs(a_dataRow, a_command, a_statementType, a_tableMapping);
		}
		override protected void OnRowUpdating(RowUpdatingEventArgs value)
		{
			// A handler runs only when the arguments are CTree-typed, as those from the Create
			// methods above are; otherwise the event is skipped without notice.
			CTreeRowUpdatingEventHandler handler = (CTreeRowUpdatingEventHandler)base.Events[CTreeDataAdapter.EventRowUpdating];
			if ((null != handler) && (value is CTreeRowUpdatingEventArgs))
			{
				handler(this, (CTreeRowUpdatingEventArgs)value);
			}
		}
		override protected void OnRowUpdated(RowUpdatedEventArgs value)
		{
			CTreeRowUpdatedEventHandler handler = (CTreeRowUpdatedEventHandler)base.Events[CTreeDataAdapter.EventRowUpdated];
			if ((null != handler) && (value is CTreeRowUpdatedEventArgs))
			{
				handler(this, (CTreeRowUpdatedEventArgs)value);
			}
		}   

		#endregion

	}


	public class CTreeRowUpdatingEventArgs : System.Data.Common.RowUpdatingEventArgs 
	{
		#region Constructors
		public CTreeRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) : base(row, command, statementType, tableMapping)
		{
		} 
		#endregion 

		#region Properties

		/// <summary>
		/// Re-exposes Command with the same type, forwarding both get and set to the base
		/// arguments.
		/// </summary>
		public new IDbCommand Command
		{
			get
			{
				return base.Command;
			}
			set
			{
				base.Command = value; 
			}
		}

		#endregion
	}
   
	public class CTreeRowUpdatedEventArgs : System.Data.Common.RowUpdatedEventArgs
	{
		#region Constructors
		public CTreeRowUpdatedEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) : base(row, command, statementType, tableMapping)
		{
		}
		#endregion 

		#region Properties
		/// <summary>
		/// The updated arguments expose Command for reading only.
		/// </summary>
		public new IDbCommand Command
		{
			get
			{
				return base.Command;
			}
		}

		#endregion
	}
}
