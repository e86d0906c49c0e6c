/*
 * Supplies the pick-list rows for a user filter, with two columns: ID (ProviderId) and Name
 * (Name_LFM). ID is the default sort column, and no row is preselected. The rows come from
 * RallatoSysCache.Users each time Data is read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common.Controls.Core;
using Rallato.Common.Progress;
using Rallato.POAssist;

namespace Rallato.Controls.Core.DataProviders
{
    /// <summary>The providers and staff members a user filter selects, from the cached users.</summary>
    public class ProviderStaffDataProvider : IMultiColumnListDataProvider
    {
        private readonly EUserFilter _filter;
        private readonly List<IDataProviderColumn> _columns = new List<IDataProviderColumn>
        {
            new DataProviderColumn("ID", "ProviderId", "ProviderId"),
            new DataProviderColumn("Name", "Name_LFM", "Name_LFM"),
        };

        public ProviderStaffDataProvider(EUserFilter filter)
        {
            _filter = filter;
        }

        public IEnumerable<IDataProviderColumn> Columns { get { return _columns; } }

        public IEnumerable Data
        {
            // Each read runs the cached filter query again and copies the result into a new list,
            // so a refill reflects the cache as it stands at that moment.
            get { return RallatoSysCache.Users.LoadByFilter(_filter).Cast<object>().ToList(); }
        }

        public string ListDataName { get { return "Provider"; } }

        public string DefaultSortAspectName { get { return "ProviderId"; } }

        public object GetDefaultSelectedItem()
        {
            return null;
        }
    }
}
