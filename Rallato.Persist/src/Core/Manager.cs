/*
 * Manager bundles the data provider, command generator, connection string and command pool that
 * connections created from it read through internal properties. The constructor fixes the CTree
 * provider, the CTree command generator and the connection string, and this class exposes no
 * setters for them.
 */
using Rallato.Persist.Core.Providers;
using Rallato.Persist.Core.Generators;

namespace Rallato.Persist.Core
{
	public class Manager
	{ 
		private IDataProvider m_provider;
		private ICommandGenerator m_statementGen;
		private string m_connectionString;
		/// <summary>
		/// Each Manager owns its own pool, so connections made from different Managers do not share
		/// pooled commands.
		/// </summary>
		private CommandPool m_commandPool = new CommandPool();

		public Manager()
		{
			// Creates primary components
			m_provider = new CTreeProvider();
			m_statementGen = new CTreeCommandGenerator();
			m_connectionString = "DSN=DX120;DBQ=.;SERVER=NotTheServer";
		}

		/// <summary>
		/// Every connection made here shares this Manager's provider, generator and pool.
		/// </summary>
		public Connection CreateConnection() { return new Connection(this); }

		/// <summary>
		/// A new connection over a new Manager with the default provider and connection string.
		/// </summary>
		public static Connection GetNewConnection() { return new Manager().CreateConnection(); }

		public TestConnection CreateTestConnection()
		{
			return new TestConnection(this);
		}

		internal CommandPool CommandPool { get { return m_commandPool; } }

		internal IDataProvider Provider
		{
			get { return m_provider; }
		}

		internal string ConnectionString
		{
			get	{ return m_connectionString; }
		}

		internal ICommandGenerator CommandGenerator
		{
			get	{ return m_statementGen; }
		}
	}
}
