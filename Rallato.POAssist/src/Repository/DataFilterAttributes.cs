/*
 * Attributes that steer repository loading: one marks a property whose joined entities are loaded
 * through a named filter, and the other tags a method as the builder of an ad-hoc filter for a
 * given key.
 */
namespace Rallato.POAssist.Repository
{
using System;
using Rallato.Common.Helpers;
using Rallato.Persist.Common;

    /// <summary>Specifies join strategy by loading joined entities using a filter</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class JoinEntitiesByFilterAttribute : JoinEntityOnAttribute
    {
        /// <summary>
        /// Key properties go to the base join attribute; only the filter name is kept here.
        /// </summary>
        public JoinEntitiesByFilterAttribute(string filterName, params string[] keyProperties)
            : base(keyProperties) => FilterName = filterName;

        public JoinEntitiesByFilterAttribute(Type customRepositoryType, string filterName, params string[] keyProperties)
            : base(customRepositoryType, keyProperties) => FilterName = filterName;

        public string FilterName { get; protected set; }
    }

    /// <summary>
    /// AllowMultiple lets one method build filters for several keys.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class AdHocFilterBuilderAttribute : Attribute
    {
        public AdHocFilterBuilderAttribute(string filterKey) => FilterKey = filterKey;

        public string FilterKey { get; }
    }
}
