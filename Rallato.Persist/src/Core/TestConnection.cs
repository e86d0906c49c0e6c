/*
 * Implements IConnection with no database behind it. Transaction, save, update and delete calls do
 * nothing, and key and stored-procedure lookups return null. Only GetEntities(Type) does work: it
 * reads an XML file named after the type's full name and turns each row into a new instance,
 * setting each non-null column onto the property of the same name.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using Rallato.Persist;

namespace Rallato.Persist.Core
{
	public class TestConnection : IConnection
	{
		Manager m_manager;
		internal TestConnection(Manager manager)
		{
			m_manager = manager;
		}


		#region IConnection Members

		public void BeginTransaction()
		{
		}

		public void Commit()
		{
		}

		public void Rollback()
		{
		}

		public object GetEntity(Type t, object key)
		{
			return null;
		}

		object IConnection.GetEntity(Type t, object[] keyValues)
		{
			return null;
		}

		private string m_folderLocation = null;
		public string XMLDirectory
		{
			get
			{
				return m_folderLocation;
			}
			set
			{
				m_folderLocation = value;
			}
		}

		public EntityCollection GetEntities(Type t)
		{
			DataSet ds = new DataSet();
			string fileName;
			if (XMLDirectory != null)
			{
				// The directory is joined by plain concatenation, so it must end with a separator:
				// "C:\data\" and type Ns.Patient give "C:\data\Ns.Patient.XML".
				fileName = XMLDirectory+t.ToString()+".XML";
			}
			else
			{
				fileName = t.ToString()+".XML";
			}
			if (File.Exists(fileName))
			{
				ds.ReadXml(fileName);
			}
			else
			{
				// A missing file yields one empty table, so the result is an empty collection.
				ds.Tables.Add();
			}
			// Only the first table of the file is used.
			return CreateFromDataTable(ds.Tables[0], t);
		}

		EntityCollection IConnection.GetEntities(Type t, string procedureName)
		{
			return null;
	
		}

		EntityCollection IConnection.GetEntities(Type t, string procedureName, object argument)
		{
			return null;
		}

		EntityCollection IConnection.GetEntities(System.Type t, string procedureName, object[] arguments)
		{
			return null;
		}

		public void SaveEntity(object entity)
		{
		}

		public void UpdateEntity(object entity)
		{
		}

		public void DeleteEntity(object entity)
		{
		}

		#endregion
		
		private EntityCollection CreateFromDataTable(DataTable table, Type t)
		{
			// A null reader gives an empty collection that rows are then added to.
			EntityCollection entityCollection = new EntityCollection(t, null);

			foreach(DataRow dr in table.Rows)
			{
				// The type needs a public parameterless constructor.
				object o = Activator.CreateInstance(t);
				object cellValue = null;
				for (int i = 0; i < dr.ItemArray.Length; i++)
				{
					cellValue = dr.ItemArray[i];
					// A null cell leaves its property at its default.
					if (cellValue is System.DBNull)
						continue;
					string columnName = table.Columns[i].ColumnName;
					// Each column name must match a property of the type.
					PropertyInfo pi = t.GetProperty(columnName);
					Type propertyType = pi.PropertyType;
					// Cells are read as strings and parsed to the property's type; any unlisted
					// type is assigned the string unchanged.
					if (propertyType == typeof(int))
					{
						cellValue = int.Parse((string)cellValue);
					}
					else if (propertyType == typeof(Boolean))
					{
						cellValue = Boolean.Parse((string)cellValue);
					}
					else if (propertyType == typeof(short))
					{
						cellValue = short.Parse((string)cellValue);
					}
					else if (propertyType == typeof(decimal))
					{
						cellValue = decimal.Parse((string)cellValue);
					}
					else if (propertyType == typeof(System.Boolean))
					{
						cellValue = bool.Parse((string)cellValue);
					}
					else if( propertyType == typeof(System.DateTime))
					{
						cellValue = System.DateTime.Parse((string)cellValue);
					}
					else
					{
						cellValue = (string)cellValue;
					}
					t.InvokeMember(columnName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, o, new object[]{cellValue});
				}
				entityCollection.Add(o);
			}
			return entityCollection;
		}
	}
}
