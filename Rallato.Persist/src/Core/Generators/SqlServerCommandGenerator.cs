/*
 * Adapts the base generator to SQL Server by bracketing table names and supplying a @@IDENTITY
 * query; placeholders keep the base @name form.
 */
using System;
using System.Data;
using Rallato.Persist;
using Rallato.Persist.Core.Generators.Base;

namespace Rallato.Persist.Core.Generators {
	public class SqlServerCommandGenerator : CommandGeneratorBase, ICommandGenerator {
		internal SqlServerCommandGenerator() 
		{
		}
        /// <summary>
        /// Brackets allow names with spaces or reserved words, and the padding keeps the name apart
        /// from FROM.
        /// </summary>
        protected override string GetTableName(Type t) {
            return " [" + EntityFactory.GetTableName(t) + "] ";
        }
        public IDbCommand GenerateSelectIdentity(Manager manager, IDbConnection con) {
            IDbCommand command;
            command = manager.Provider.CreateCommandObject();
            command.CommandText = "SELECT @@IDENTITY";
            command.CommandType = CommandType.Text;
            command.Connection = con;
            return command;
        }
	}
}
