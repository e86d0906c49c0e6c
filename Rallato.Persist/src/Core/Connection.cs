/*
 * Loads, inserts, updates and deletes mapped entity objects through commands built by the
 * manager's CommandGenerator, with EntityFactory binding parameter values and building objects
 * from readers. The primary-key, select-all and named-procedure reads first ask
 * CTreeThunkExecuteSelect for a direct read, and build a command only when it answers
 * ThunkNotSupported; the ad-hoc read always builds a command. Writes and single-entity reads run
 * between AttachConnection and ReleaseConnection. The transaction fields m_transaction,
 * m_openConnection and m_closeAfterTransaction are shared by every call on the instance.
 */
using System;
using System.Data;
using System.Reflection;

namespace Rallato.Persist.Core
{
	public partial class Connection: IConnection
	{
		#region Fields
		/// <summary>
		/// Source of the CommandGenerator, and passed back into every Generate call.
		/// </summary>
		Manager	m_manager;
		#endregion
		#region Methods

		internal Connection(Manager manager)
		{
			m_manager = manager;
		}
		/// <summary>
		/// Opens the connection when it is not open yet; it stays open until Commit or Rollback.
		/// </summary>
		public void BeginTransaction()
		{
			// A repeated call while a transaction is active does nothing, so callers that each
			// begin one share the first transaction.
			if (m_transaction != null)
				return;
			// Only a connection opened here is flagged to close when the transaction ends; one the
			// caller opened with Open stays open.
			if (m_openConnection == null)
			{
				Open();
				m_closeAfterTransaction = true;
			}
			// Isolation is fixed at ReadCommitted; callers cannot choose another level.
			m_transaction = m_openConnection.BeginTransaction(IsolationLevel.ReadCommitted);
		}
	
		public void Commit()
		{
			EndTransaction(true);
		}

		public void Rollback()
		{
			EndTransaction(false);
		}

		public object GetEntity(Type t, object key)
		{
			// Wraps the single key so that the composite-key overload does the work.
			return GetEntity(t, new object[] {key});
		}

		/// <summary>
		/// Single-entity mode reads only the first row and returns null when there is none.
		/// Collection mode returns an EntityCollection built on the reader, and because that return
		/// inside try skips the code after finally, this method neither closes nor disposes that
		/// reader nor releases the connection.
		/// </summary>
		private object ExecuteSelectCommand(Type t, System.Data.IDbCommand command, bool loadSingleEntity)
		{
			AttachConnection(command);
			
			// Holds a caught failure so that the reader can be disposed before the failure is
			// rethrown.
			Exception e = null;
			
			// CloseConnection makes closing the reader also close the connection opened just
			// above; a connection held open by Open stays open.
			System.Data.IDataReader dataReader = command.ExecuteReader(m_openConnection == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);

			try
			{
				if (loadSingleEntity)
				{
					if (dataReader.Read())
					{
						return EntityFactory.CreateFromReader(t, dataReader);
					}
				}
				else
				{
					return new EntityCollection(t, dataReader);
				}
			}
			catch (Exception ee)
			{
				e = ee;
			}
			finally
			{
				// Only single-entity reads close the reader and release the connection here; a
				// returned collection still needs its reader.
				if (loadSingleEntity)
				{
					dataReader.Close();				
					ReleaseConnection(command);
				}
			}

			// Reached only when no object was returned, that is, when no row was found or an
			// exception was caught.
			dataReader.Dispose();
		
			if (e != null)
				throw e;

			return null;
		}

		/// <summary>
		/// Tries the direct read under the _CTM_SelectByPrimaryKey name first; a generated key
		/// select runs only when that reports ThunkNotSupported.
		/// </summary>
		public object GetEntity(Type t, object[] keyValues)
		{
			CTreeThunkReturnObject ret = CTreeThunkExecuteSelect(t, "_CTM_SelectByPrimaryKey", keyValues);
			if (ret.Status == CTreeThunkReturnStatus.ThunkNotSupported)
			{
				System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateKeySelect(t, m_manager);
				// Binding is by position: keyValues[i] goes to the i-th generated parameter, so
				// the array must match the generator's key order and count. For example, keys {7,
				// "A"} fill the first two parameters with 7 and "A".
				EntityFactory.FillParameterValues(keyValues, command.Parameters);
				return ExecuteSelectCommand(t, command, true);
			}
			else
			{
				return ret.ReturnObject;
			}
		}

		public EntityCollection GetEntities(Type t, string procedureName)
		{
			// This binds to the params overload with an empty array, so a generated command with
			// any parameter would index past the array.
			return GetEntities(t, procedureName, new object[] {});
		}

		public EntityCollection GetEntities(Type t, string procedureName, object argument)
		{
			return GetEntities(t, procedureName, new object[] {argument});
		}

		public EntityCollection GetEntitiesAdHoc(Type t, string filterString, string parametersName, object argument)
		{
			return GetEntitiesAdHoc(t, filterString, new string[] {parametersName}, new object[] {argument});
		}

		public EntityCollection GetEntitiesAdHoc(Type t, string filterString, string[] parametersNames, object[] arguments)
		{
			AdHocFilterAttribute ahfa = null;

			// Takes only the first AdHocFilterAttribute declared on t itself (inherit is false).
			// The filter and names are written onto that attribute object, which is how they reach
			// GenerateAdHockFilterSelect.
			foreach (AdHocFilterAttribute a in t.GetCustomAttributes(typeof(AdHocFilterAttribute), false))
			{
				ahfa = a;
				ahfa.Filter = filterString;
				ahfa.ParameterNames = parametersNames;
				break;
			}
			
			if (ahfa == null)
				throw new System.NotSupportedException("Persistant object must have an AdHocFilter Attribute to use adhoc query functionality!");

			System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateAdHockFilterSelect(t, ahfa, m_manager);
			
			int i = 0;
			// Parameters are bound in order from arguments, and each DbType comes from the
			// argument's runtime type. Every argument must therefore be non-null, and there must
			// be at least as many arguments as parameters.
			foreach (System.Data.IDataParameter p in command.Parameters)
			{
				p.DbType = Rallato.Persist.Core.Generators.Base.CommandGeneratorBase.ConvertSystemTypeToDbType(arguments[i].GetType());
				object value = arguments[i++];
				EntityFactory.SetParameterValue(p, value);
			}
			return (EntityCollection)ExecuteSelectCommand(t, command, false);
		}

		public EntityCollection GetEntities(Type t, string procedureName, params object[] arguments)
		{
			// Same direct-read-first pattern as GetEntity, with the procedure name chosen by the
			// caller.
			CTreeThunkReturnObject ret = CTreeThunkExecuteSelect(t, procedureName, arguments);
			if (ret.Status == CTreeThunkReturnStatus.ThunkNotSupported)
			{
				System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateFilterSelect(t, procedureName, m_manager);

				int  i =0;
				foreach (System.Data.IDataParameter p in command.Parameters)
				{
					p.DbType = Rallato.Persist.Core.Generators.Base.CommandGeneratorBase.ConvertSystemTypeToDbType(arguments[i].GetType());
					object value = arguments[i++];
					EntityFactory.SetParameterValue(p, value);
				}

				return (EntityCollection)ExecuteSelectCommand(t, command, false);
			}
			else
			{
				return (EntityCollection)ret.ReturnObject;
			}
		}

		public EntityCollection GetEntities(Type t)
		{
			// No key values are passed, so the direct read is asked for every row.
			CTreeThunkReturnObject ret = CTreeThunkExecuteSelect(t, "_CTM_SelectAll", null);
			if (ret.Status == CTreeThunkReturnStatus.ThunkNotSupported)
			{
				System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateSelect(t, m_manager);
				return (EntityCollection)ExecuteSelectCommand(t, command, false);
			}
			else
			{
				return (EntityCollection)ret.ReturnObject;
			}
		}

		public void UpdateEntity(object entity)
		{
			// An entity whose key changed after loading is refused; objects that are not
			// Persistent are not checked.
			if (entity is Persistent && ((Persistent)entity).KeyValueChanged)
			{
				throw new System.NotSupportedException("Update may not be performed, the key value has changed");
			}

			System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateUpdate(entity, m_manager);

			// Each parameter name, minus its first character, names the entity property that
			// supplies its value.
			EntityFactory.FillParameterValues(entity, command.Parameters);
			AttachConnection(command);
			// The connection is released even when the statement fails.
			try { command.ExecuteNonQuery(); }
			finally { ReleaseConnection(command); }
		}

		public void SaveEntity(object entity)
		{
			Type t = entity.GetType();
			System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateInsert(entity, m_manager);
			EntityFactory.FillParameterValues(entity, command.Parameters);
			// Constant columns from ConstantColumnParameterAttribute are appended after the
			// entity's own parameters.
			EntityFactory.AddConstantColumnParameters(t, command);
	
			AttachConnection(command);
			try {

			command.ExecuteNonQuery();
			
			// The identity query shares the insert's connection and transaction.
			System.Data.IDbCommand commandSelectID = m_manager.CommandGenerator.GenerateSelectIdentity(m_manager, command.Connection);
			commandSelectID.Transaction = command.Transaction;
			// The unboxing cast requires the scalar to be a boxed Int32.
			int ident = (int)commandSelectID.ExecuteScalar();
			
			// Zero leaves the entity untouched. Otherwise the value goes to the first AutoNumber
			// property found and the Persistent flags are cleared; for example, ident 42 for a
			// long property becomes 42L through Convert.ChangeType.
			if(ident != 0) {
				foreach(System.Reflection.MemberInfo memberInfo in EntityFactory.GetPrimaryTableColumns(t)) {
					if(memberInfo.IsDefined(typeof(AutoNumberAttribute), true)) {
							PropertyInfo p = t.GetProperty(memberInfo.Name);
							p.SetValue(entity, Convert.ChangeType(ident, p.PropertyType), null);   

							if (entity is Persistent)
							{
								((Persistent)entity).Dirty = false;
								((Persistent)entity).KeyValueChanged = false;
							}
							break;
						}
					}
				}

			} finally { ReleaseConnection(command); }
		}

		/// <summary>
		/// Collects key and AutoNumber property values in the order GetPrimaryTableColumns yields
		/// them. GenerateDelete's parameters are bound by position, so that order must match
		/// theirs. A key property without ColumnMappingAttribute is not collected.
		/// </summary>
		public void DeleteEntity(object entity)
		{
			Type t = entity.GetType();
			System.Collections.ArrayList deleteValues = new System.Collections.ArrayList();
			foreach (System.Reflection.MemberInfo m in EntityFactory.GetPrimaryTableColumns(t))
			{
				if (m.IsDefined(typeof(KeyColumnAttribute), true) || m.IsDefined(typeof(AutoNumberAttribute), true))
				{
                    System.Reflection.PropertyInfo pi = t.GetProperty(m.Name);
					deleteValues.Add(pi.GetValue(entity, null));
				}
			}

			this.DeleteEntity(t, (object[])deleteValues.ToArray(typeof(object)));
		}
	
		internal void DeleteEntity(Type type, object keyValue)
		{
			this.DeleteEntity(type, new Object[] {keyValue});
		}

		internal void DeleteEntity(Type type, object[] keyValues)
		{
			System.Data.IDbCommand command = m_manager.CommandGenerator.GenerateDelete(type, m_manager);
            
			EntityFactory.FillParameterValues(keyValues, command.Parameters);
			AttachConnection(command);
			try { command.ExecuteNonQuery(); }
			finally { ReleaseConnection(command); }
		}

		#endregion
		#region CTree Direct API Thunking
		/// <summary>
		/// ThunkNotSupported is 0 and is the default status of a new CTreeThunkReturnObject, so
		/// callers fall back to generated commands unless the direct read applies and succeeds.
		/// </summary>
		internal enum CTreeThunkReturnStatus
		{
			ThunkNotSupported = 0,
			Error = 1,
			Ok = 2
		}
		internal class CTreeThunkReturnObject
		{
			private object m_returnObject = null;
			private CTreeThunkReturnStatus m_returnStatus = CTreeThunkReturnStatus.ThunkNotSupported;

			internal CTreeThunkReturnObject()
			{
			}

			internal CTreeThunkReturnObject(CTreeThunkReturnStatus status, object returnObject)
			{
				m_returnStatus = status;
				m_returnObject = returnObject;
			}

			internal CTreeThunkReturnStatus Status
			{
				get
				{
					return m_returnStatus;
				}
				set
				{
					m_returnStatus = value;
				}
			}

			internal object ReturnObject
			{
				get
				{
					return m_returnObject;
				}
				set
				{
					m_returnObject = value;
				}
			}
		}
		/// <summary>
		/// A direct read happens only when CTreeMarshalStuff reports ThunkingSupported; otherwise
		/// the default ThunkNotSupported result comes back untouched. The _CTM_SelectByPrimaryKey
		/// name selects single-entity mode, which reads only the first row; any other name builds a
		/// collection.
		/// </summary>
		private CTreeThunkReturnObject CTreeThunkExecuteSelect(Type t, string procedureName, object[] keyValues)
		{
			CTreeThunkReturnObject ret = new CTreeThunkReturnObject();
			object returnObject = null;

			Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect.CTreeMarshalStuff thunkStuff = 
				new Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect.CTreeMarshalStuff(t, procedureName, keyValues);
			if (thunkStuff.ThunkingSupported)
			{
				// A failure is written to the console and rethrown after the reader is disposed,
				// so the Error status set next is never returned.
				Exception e = null;
				ret.Status = CTreeThunkReturnStatus.Error;

				Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect.CTreeDirectDataReader dataReader = 
					new Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect.CTreeDirectDataReader(thunkStuff);
				try
				{
					if (procedureName == "_CTM_SelectByPrimaryKey")
					{
						if (dataReader.Read())
						{
							returnObject = EntityFactory.CreateFromReader(t, dataReader);
						}
					}
					else
					{
						returnObject = new EntityCollection(t, dataReader);
					}

					ret.Status = CTreeThunkReturnStatus.Ok;
					ret.ReturnObject = returnObject;
				}
				catch (Exception ee)
				{
					Console.WriteLine(ee.Message);
					e = ee;
				}
				finally
				{
					if (procedureName == "_CTM_SelectByPrimaryKey")
					{
						dataReader.Close();
					}
					dataReader.Dispose();
				}

				if (e != null)
					throw e;
			}
			return ret;
		}
		#endregion
	}
}
