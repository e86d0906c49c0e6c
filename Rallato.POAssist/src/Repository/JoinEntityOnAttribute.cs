/*
 * Marks a property that LoadJoinedEntities fills from another repository. It names the parent
 * properties whose values become load parameters, and it can name a repository type to use.
 */
using System;

namespace Rallato.POAssist.Repository
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class JoinEntityOnAttribute : Attribute
    {
        public JoinEntityOnAttribute(params string[] keyProperties)
        {
            KeyProperties = keyProperties;
        }

        public JoinEntityOnAttribute(Type customRepositoryType, params string[] keyProperties) : this(keyProperties)
        {
            CustomRepositoryType = customRepositoryType;
        }

        public Type CustomRepositoryType
        {
            get;
            protected set;
        }

        public string [] KeyProperties
        {
            get;
            protected set;
        }

        /// <summary>
        /// When true, the join is skipped whenever LoadJoinedEntities runs with loadManualJoins
        /// false.
        /// </summary>
        public bool IsManualJoin
        {
            get;
            set;
        }
    }
}
