using System;

namespace Rallato.RptArchitect
{

	/// <summary>
	/// Serializable so options can be stored or copied as a whole; derived classes repeat the
	/// attribute.
	/// </summary>
	[System.Serializable]
	public class CurrentOptionsBase
	{
		private string m_Title;
		private bool m_TitleChanged;

		public CurrentOptionsBase()
		{
			m_TitleChanged = false;
		}
		/// <summary>
		/// Lets a copy keep the changed flag of the object it came from.
		/// </summary>
		public CurrentOptionsBase(bool titleChanged)
		{
			m_TitleChanged = titleChanged;
		}
		
		#region overrides

		/// <summary>
		/// The user wants to see the name of this object
		/// </summary>
		/// <returns>The title name</returns>
		public override string ToString()
		{
			return Title;
		}

		#endregion			

		#region virtual methods
		/// <summary>
		/// Make a copy of this object
		/// </summary>
		/// <returns>A copy of this object</returns>
		public virtual CurrentOptionsBase DeepClone()
		{
			CurrentOptionsBase copyMe = new CurrentOptionsBase(m_TitleChanged);
			copyMe.m_Title = m_Title;
			return copyMe;
		}
		#endregion

		#region properties
		/// <summary>
		/// Title name
		/// </summary>
		public
			string
			Title
		{
			get
			{
				return m_Title;
			}
			// Every assignment marks the title as changed, even one to the same value.
			set
			{
				m_TitleChanged = true;
				m_Title = value;
			}
		}

		/// <summary>
		/// Determine if this object has had its title
		/// changed from the default
		/// </summary>
		public
			bool
			TitleChanged
		{
			get
			{
				return m_TitleChanged;
			}
		}
		#endregion properties
	}
}
