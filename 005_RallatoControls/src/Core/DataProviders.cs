using System.Collections;
using System.Collections.Generic;

namespace Rallato.Common.Controls.Core
{
    /// <summary>A column a list data provider offers: header text, aspect shown and aspect sorted.</summary>
    public interface IDataProviderColumn
    {
        string Title { get; }
        string AspectName { get; }
        string SortAspectName { get; }
    }

    public class DataProviderColumn : IDataProviderColumn
    {
        public DataProviderColumn(string title, string aspectName, string sortAspectName)
        {
            Title = title;
            AspectName = aspectName;
            SortAspectName = sortAspectName;
        }

        public string Title { get; private set; }
        public string AspectName { get; private set; }
        public string SortAspectName { get; private set; }
    }

    /// <summary>Supplies the rows and columns of a multi-column pick list.</summary>
    public interface IMultiColumnListDataProvider
    {
        IEnumerable<IDataProviderColumn> Columns { get; }
        IEnumerable Data { get; }
        /// <summary>What a row is called (e.g. "Adjustment Type"), for titles.</summary>
        string ListDataName { get; }
        string DefaultSortAspectName { get; }
        object GetDefaultSelectedItem();
    }
}

namespace Rallato.Controls.Core.DataProviders
{
    using System.Linq;
    using Rallato.Common.Controls.Core;
    using Rallato.Common.Progress;
    using Rallato.POAssist;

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
