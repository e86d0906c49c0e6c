/*
 * Maps entity classes to table rows by reflection over their properties. A column is a property
 * declared on the class itself, public or not, that carries ColumnMappingAttribute or
 * ForeignColumnAttribute; GetColumnName and GetTableName turn properties and types into database
 * names. CreateFromReader builds an entity from a reader's current row, and FillParameterValues
 * and SetParameterValue carry values the other way, into command parameters. GenerateInfoStruct
 * sorts columns into key, primary and foreign groups for the command generators, and
 * CloneToDataTable copies a collection into a DataTable.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Rallato.Persist.Core  
{
	internal class EntityFactory
	{
		#region Methods
			
		/// <summary>
		/// DeclaredOnly leaves out inherited properties, so columns declared on a base entity class
		/// are not mapped.
		/// </summary>
		internal static ArrayList GetAllColumns(Type t)
		{
			ArrayList alc = new ArrayList();

			foreach (MemberInfo m in t.FindMembers(MemberTypes.Property, BindingFlags.DeclaredOnly| BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic, new MemberFilter(DelegateToSearchAnyColumn),null))
			{
				alc.Add(m);
			}	
			return alc;
		}
   
		/// <summary>
		/// Only ColumnMappingAttribute counts here; foreign columns are excluded.
		/// </summary>
		internal static ArrayList GetPrimaryTableColumns(Type t)
		{
			ArrayList ret = new ArrayList();
			foreach (MemberInfo m in t.FindMembers(MemberTypes.Property, BindingFlags.DeclaredOnly| BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic, new MemberFilter(DelegateToSearchPrimaryColumnCriteria),null))
			{
				ret.Add(m);
			}	
			return ret;
		}

		/// <summary>
		/// Key and AutoNumber properties go only to m_primaryKeys, even when they are also mapped.
		/// ForeignColumn properties go to the foreign list, and all others go to the primary-table
		/// list, with ForeignKey ones also added to m_foriegnKeys. For example, Id [KeyColumn],
		/// Name [ColumnMapping] and CustName [ForeignColumn] give keys {Id}, primary {Name} and
		/// foreign {CustName}.
		/// </summary>
		internal static Rallato.Persist.Core.Generators.Base.EntityInfoStruct GenerateInfoStruct(Type t)
		{
			Rallato.Persist.Core.Generators.Base.EntityInfoStruct theData = new Rallato.Persist.Core.Generators.Base.EntityInfoStruct();

			theData.m_primaryTableName = GetTableName(t);
			theData.m_allColumns = new ArrayList();
			theData.m_primaryTableColumns = new ArrayList();
			theData.m_foreignTableColumns = new ArrayList();
			theData.m_primaryKeys = new ArrayList();
			theData.m_foriegnKeys = new ArrayList();

			foreach (MemberInfo m in t.FindMembers(MemberTypes.Property, BindingFlags.DeclaredOnly| BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic, new MemberFilter(DelegateToSearchAnyColumn),null))
			{
				theData.m_allColumns.Add(m);
			}

			foreach (MemberInfo memberInfo in theData.m_allColumns)
			{
				if (memberInfo.IsDefined(typeof(KeyColumnAttribute), true) || memberInfo.IsDefined(typeof(AutoNumberAttribute), true))
				{
					theData.m_primaryKeys.Add(memberInfo);
				}
				else if (memberInfo.IsDefined(typeof(ForeignColumnAttribute), true))
				{
					theData.m_foreignTableColumns.Add(memberInfo);
					// Each foreign column overwrites the table name, so the last one visited
					// decides it.
					theData.m_foreignTableName = ((ForeignColumnAttribute[])memberInfo.GetCustomAttributes(typeof(ForeignColumnAttribute), true))[0].TableName;
				}
				else
				{
					theData.m_primaryTableColumns.Add(memberInfo);

					if (memberInfo.IsDefined(typeof(ForeignKeyAttribute), true))
					{
						theData.m_foriegnKeys.Add(memberInfo);
					}
				}
			}

			return theData;
		}

		private static bool DelegateToSearchPrimaryColumnCriteria(MemberInfo objMemberInfo, Object objSearch)
		{
			if (objMemberInfo.IsDefined(typeof(Rallato.Persist.ColumnMappingAttribute), true))
			{
				return true;
			}
			return false;
		}

		private static bool DelegateToSearchCriteriaForeignColumn(MemberInfo objMemberInfo, Object objSearch)
		{
			if (objMemberInfo.IsDefined(typeof(ForeignColumnAttribute), true))
			{
				return true;
			}
			return false;
		}
		
		private static bool DelegateToSearchAnyColumn(MemberInfo objMemberInfo, Object objSearch)
		{
			if (objMemberInfo.IsDefined(typeof(ForeignColumnAttribute), true) || objMemberInfo.IsDefined(typeof(ColumnMappingAttribute), true))
			{
				return true;
			}	
			return false;
		}
		
		/// <summary>
		/// ColumnMappingAttribute wins. For a foreign column, a reader uses its ColumnAlias when
		/// one exists and otherwise the ForeignColumn name; a property with neither attribute keeps
		/// its own name. For example, a foreign column Name aliased CustName is read as CustName,
		/// but is named Name when forReader is false.
		/// </summary>
		internal static string GetColumnName(MemberInfo memberInfo, bool forReader)
		{
			string theColumnName = memberInfo.Name;

			if (memberInfo.IsDefined(typeof(ColumnMappingAttribute), true))
			{
				theColumnName = ((ColumnMappingAttribute[])memberInfo.GetCustomAttributes(typeof(ColumnMappingAttribute), true))[0].Name;
			}
			else if (memberInfo.IsDefined(typeof(ForeignColumnAttribute), true))
			{					
				if (forReader && memberInfo.GetCustomAttributes(typeof(ColumnAliasAttribute), true).Length > 0)
				{
					theColumnName = ((ColumnAliasAttribute[])memberInfo.GetCustomAttributes(typeof(ColumnAliasAttribute), true))[0].Alias;
				}
				else
				{
					theColumnName = ((ForeignColumnAttribute[])memberInfo.GetCustomAttributes(typeof(ForeignColumnAttribute), true))[0].Name;
				}
			}
			
			return theColumnName;
		}

		internal static string GetTableName(Type t)
		{
			string theTablename = t.Name;

			// A TableMappingAttribute below replaces this placeholder, so a thunked type that has
			// a mapping still gets its mapped name.
			if (t.IsDefined(typeof(RallatoThunkedAttribute), true))
			{
				theTablename = "This table is currently marked as unperstistable!";
			}

			if (t.IsDefined(typeof(TableMappingAttribute), true))
			{
				theTablename = ((TableMappingAttribute[])t.GetCustomAttributes(typeof(TableMappingAttribute), true))[0].Name;
			}
		
			return theTablename;
		}

		/// <summary>
		/// Copies every mapped property through its getter and setter, looked up on the source's
		/// type, so the destination must have the same properties. Both objects must be Persistent
		/// or the casts throw. The result is always true.
		/// </summary>
		internal static bool ClonePersistentObject(object source, object destination)
		{
			Type t = source.GetType();
			foreach (MemberInfo memberInfo in EntityFactory.GetAllColumns(t))
			{
				object o = t.InvokeMember(memberInfo.Name, BindingFlags.GetProperty | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, source, new object[]{});
				t.InvokeMember(memberInfo.Name, BindingFlags.SetProperty | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, destination, new object[]{o});
			}

			((Persistent)destination).Dirty = ((Persistent)source).Dirty;
			((Persistent)destination).KeyValueChanged = ((Persistent)source).KeyValueChanged;
			// The copy compares with the database as the source does (staleness check).
			((Persistent)destination).StoredValues = ((Persistent)source).StoredValues;

			return true;
		}

		/// <summary>
		/// Reads the reader's current row, so Read must already have returned true. The type needs
		/// a parameterless constructor, and every mapped column must be present in the row under
		/// its reader name.
		/// </summary>
		internal static object CreateFromReader(Type t, System.Data.IDataReader reader)
		{
			object ret = Activator.CreateInstance(t);
			foreach (MemberInfo memberInfo in EntityFactory.GetAllColumns(t))
			{
				object data = reader[EntityFactory.GetColumnName(memberInfo, true)];
				Type theType = ((PropertyInfo)memberInfo).PropertyType;
				// This tests the type of the MemberTypes enum value, which is always a value type,
				// so every DBNull is replaced. DateTime becomes MinValue, Int16 becomes 0, byte[]
				// becomes empty, other value types their default, and anything else an empty string.
				if (memberInfo.MemberType.GetType().IsValueType && (data == DBNull.Value))
				{
					if (theType == typeof(DateTime))
					{
						data = DateTime.MinValue;
					}
					else if (theType == typeof(System.Int16))
					{
						data = (Int16)0;
					}
					else if (theType == typeof(Byte[]))
					{
						byte[] b = new byte[0];
						data = b;
					}
					else if (theType.IsValueType)
					{
						data = Activator.CreateInstance(theType);
					}
					else
					{
						data = "";
					}
				}
				// The server may hand back a wider or narrower type than the property (a smallint
				// column for a byte property, a bigint count for an int).
				else if (!theType.IsEnum && !theType.IsInstanceOfType(data) && data is IConvertible)
				{
					data = Convert.ChangeType(data, theType);
				}

				// Enums are parsed case-insensitively from the text of the value, so either a
				// stored name or a number such as 2 works. A DBNull column has already become the
				// enum's zero value.
				if (theType.IsEnum)
				{
					data = Enum.Parse(theType, data.ToString(), true);
				}

				// Because of DeclaredOnly, the setter must be declared on t itself.
				t.InvokeMember(memberInfo.Name, BindingFlags.SetProperty | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, ret, new object[]{data});
			}

			// The flags are cleared only when Persistent is the direct base class, but
			// TakeSnapshot runs for any Persistent instance.
			if (typeof(Persistent) == t.BaseType)
			{
				((Persistent)ret).Dirty = false;
				((Persistent)ret).KeyValueChanged = false;
			}
			if (ret is Persistent)
				((Persistent)ret).TakeSnapshot();

			return ret;
		}

		internal static void FillParameterValues(object entity, IDataParameterCollection paramList)
		{
			Type t = entity.GetType();

			foreach (System.Data.IDataParameter parm in paramList)
			{
				string parmName = parm.ParameterName.Substring(1);
				PropertyInfo propertyInfo = t.GetProperty(parmName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				object theValue = propertyInfo.GetValue(entity, null);

				SetParameterValue(parm, theValue);
			}
		}

		/// <summary>
		/// Null becomes DBNull, and an enum is stored as its underlying integer; for example, a
		/// member with value 3 of an int-backed enum becomes the int 3. DbType is left for the
		/// caller to set.
		/// </summary>
		internal static void SetParameterValue(System.Data.IDataParameter param, object theValue)
		{
			if (theValue == null)
			{
				param.Value = DBNull.Value;
				return;
			}

			System.Type t = theValue.GetType();
			
			if (t.IsEnum)
			{
				theValue = Convert.ChangeType(theValue, Enum.GetUnderlyingType(t));
			}
			
			param.Value = theValue;
		}

		internal static void AddConstantColumnParameters(Type t, System.Data.IDbCommand cmd)
		{
			if (t.IsDefined(typeof(ConstantColumnParameterAttribute), true))
			{
				ConstantColumnParameterAttribute[] constCols = (ConstantColumnParameterAttribute[])t.GetCustomAttributes(typeof(ConstantColumnParameterAttribute), true);
				foreach (ConstantColumnParameterAttribute cons in constCols)
				{
					System.Data.IDbDataParameter paramValue = cmd.CreateParameter();					
					// The name and source column both come from the attribute, and the DbType
					// comes from the constant value's runtime type.
					paramValue.ParameterName = "@" + cons.ConstantColumnName;
					paramValue.SourceColumn = cons.ConstantColumnName;
					paramValue.DbType = Rallato.Persist.Core.Generators.Base.CommandGeneratorBase.ConvertSystemTypeToDbType(cons.ConstantColumnValue.GetType());
					SetParameterValue(paramValue, cons.ConstantColumnValue);
					cmd.Parameters.Add(paramValue);
				}
			}
		}

		/// <summary>
		/// Values go in by position and unconverted: keyvalues[i] goes to the i-th parameter as is.
		/// A null key therefore stays null rather than becoming DBNull, and an enum is not reduced
		/// to its number.
		/// </summary>
		internal static void FillParameterValues(object[] keyvalues, IDataParameterCollection paramList)
		{
			int i = 0;

			foreach (System.Data.IDataParameter parm in paramList)
			{
				parm.Value = keyvalues[i++];
			}
		}
		
		/// <summary>
		/// Returns null for an empty collection. Columns come from the first element's type and use
		/// reader names, so aliases appear. Every element is read through those properties, so all
		/// elements must share that type.
		/// </summary>
		internal static DataTable CloneToDataTable(EntityCollection c)
		{
			DataTable dt = null;

			if (c.Count > 0)
			{
				Type theType = c[0].GetType();
				dt = new DataTable(theType.ToString());

				ArrayList theColumns = EntityFactory.GetAllColumns(theType);

				foreach (MemberInfo memberInfo in theColumns)
				{
					DataColumn d = new DataColumn(GetColumnName(memberInfo, true), ((PropertyInfo)memberInfo).PropertyType);
					dt.Columns.Add(d);
				}

				foreach (object o in c)
				{
					System.Data.DataRow row = dt.NewRow();

					foreach (MemberInfo memberInfo in theColumns)
					{
						row[GetColumnName(memberInfo, true)] = ((PropertyInfo)memberInfo).GetValue(o, null);
					}

					dt.Rows.Add(row);
				}
			}

			return dt;
		}
		#endregion
	}
}
