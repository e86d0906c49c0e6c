/*
 * Holds a postal address as five independent strings behind an address interface; each property
 * only stores and returns its value, with no validation or formatting.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
	public class Address : IAddress
	{
		private string zip;
		private string state;
		private string city;
		private string line2;
		private string line1;

		#region properties
		public string Line1
		{
			get { return line1; }
			set { line1 = value; }
		}
		public string Line2
		{
			get { return line2; }
			set { line2 = value; }
		}
		public string City
		{
			get { return city; }
			set { city = value; }
		}
		public string State
		{
			get { return state; }
			set { state = value; }
		}
		public string Zip
		{
			get { return zip; }
			set { zip = value; }
		}
		#endregion
	}
}
