/*
 * Exception for an entity whose repository was never registered; the constructors build a message
 * naming the entity and append any non-blank extra text, and Message returns that composed text
 * instead of the one passed to the base.
 */
using System;

namespace Rallato.POAssist.Exceptions
{
    public class RepositoryNotFoundException : Exception
    {
        private const string BaseMessageText = "Repository for the given entity was not registered.";

        private readonly string _message;

        public RepositoryNotFoundException(string entityName)
            : this(entityName, null)
        {
        }

        public RepositoryNotFoundException(string entityName, string message)
            : base(message)
        {
            _message = "Repository for the '" + entityName + "' entity was not registered";

            if (!String.IsNullOrWhiteSpace(message))
                _message += " " + message;
        }

        public override string Message
        {
            get { return _message; }
        }


    }

}
