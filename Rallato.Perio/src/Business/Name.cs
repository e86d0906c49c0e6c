/*
 * Holds a person's name as five independent strings, with no formatting or derivation between
 * them. SetAll and the five-argument constructor assign the same fields in the same order.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
    public class Name : IName
    {
        private string preferredName;

        private string firstName;

        private string middleInitial;

        private string lastName;

        /// <summary>
        /// Stored as given; changing FirstName or LastName does not update it.
        /// </summary>
        private string name_FML;

        public string Name_FML
        {
            get
            {
                return name_FML;
            }
            set
            {
                name_FML = value;
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }

        public string MiddleInitial
        {
            get
            {
                return middleInitial;
            }
            set
            {
                middleInitial = value;
            }
        }

        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }

        public string PreferredName
        {
            get
            {
                return preferredName;
            }
            set
            {
                preferredName = value;
            }
        }

        /// <summary>
        /// Arguments come in the order fml, last, mi, first, preferred. All five are strings, so
        /// swapped arguments still compile and silently land in the wrong fields.
        /// </summary>
        public void SetAll(string fml, string last, string mi, string first, string preferred)
        {
            this.Name_FML = fml;
            this.LastName = last;
            this.MiddleInitial = mi;
            this.FirstName = first;
            this.PreferredName = preferred;
        }

        /// <summary>
        /// Leaves every part null until it is set.
        /// </summary>
        public Name()
        {
        }

        /// <summary>
        /// Makes the same assignments as SetAll, through the property setters.
        /// </summary>
        public Name(string fml, string last, string mi, string first, string preferred)
        {
            this.Name_FML = fml;
            this.LastName = last;
            this.MiddleInitial = mi;
            this.FirstName = first;
            this.PreferredName = preferred;
        }
    }
}
