/*
 * Loads every procedure category and every procedure code through one connection, which the caller
 * supplies or the default constructor creates. Each load returns an empty sequence instead of
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.Persist;
using Rallato.Persist.Common;

namespace Rallato.Shared.Forms.SelectProcedureCode {
  public class SelectProcedureCodeDao : ISelectProcedureCodeDao {
    private readonly IConnection _connection;

    public SelectProcedureCodeDao() : this(Persist.Core.Manager.GetNewConnection()) { }

    /// <summary>
    /// Both load methods share this connection for the object's lifetime.
    /// </summary>
    public SelectProcedureCodeDao(IConnection connection) { _connection = connection; }

    public IEnumerable<ProcCodeCatRecord> LoadAllProcedureCategories() {
      var result = EntityCollection<ProcCodeCatRecord>.LoadAll(_connection);
      return result ?? Enumerable.Empty<ProcCodeCatRecord>();
    }

    public IEnumerable<ProcedureCodeRecord> LoadAllProcedureCodes() {
      var result = EntityCollection<ProcedureCodeRecord>.LoadAll(_connection);
      return result ?? Enumerable.Empty<ProcedureCodeRecord>();
    }
  }
}
