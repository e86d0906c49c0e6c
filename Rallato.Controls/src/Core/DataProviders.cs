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
