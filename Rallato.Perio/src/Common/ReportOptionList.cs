/*
 * Keeps report options in an array that grows by a fixed step, hands back each new entry's index,
 * and finds entries by index or by name.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Common
{
	public class ReportOptionList : IReportOptionList
	{
      private int m_CurrentCount;
      private ReportOption[] m_ReportOptions;
      private int m_ListSize  = 10;
      private int m_DeltaSize = 10;

      public ReportOptionList()
      {
         m_ReportOptions = new ReportOption[m_ListSize];
      }

      /// <summary>
      /// Sizes below 1 are raised to 1 so the array can be created and can grow.
      /// </summary>
      public ReportOptionList( int a_InitialSize, int a_DeltaSize )
      {
         m_ListSize = a_InitialSize;
         if( m_ListSize < 1 )
         {
            m_ListSize = 1;
         }

         m_DeltaSize = a_DeltaSize;
         if( m_DeltaSize < 1 )
         {
            m_DeltaSize = 1;
         }

         m_ReportOptions = new ReportOption[m_ListSize];
      }

      public int AddReportOption( string a_OptionName, int a_Letters, int a_Charts, int a_OtherOptions )
      {
         return AddReportOption ( new ReportOption(a_OptionName, a_Letters, a_Charts, a_OtherOptions));
      }

      /// <summary>
      /// Stores a new ReportOption copied from the argument rather than the argument itself, and
      /// returns -1 for null.
      /// </summary>
      public int Add(IReportOption reportOption)
      {
         if(reportOption != null)
            return this.AddReportOption(reportOption.OptionName,reportOption.Letters,reportOption.Charts,reportOption.OtherOptions);
         else
            return -1;
      }

      /// <summary>
      /// Copies the flags onto the first entry with the same name; with no such entry GetReport
      /// returns null and the call throws NullReferenceException.
      /// </summary>
      public void Update(IReportOption reportOption)
      {
        this.GetReport(reportOption.OptionName).Clone(reportOption);
      }

		public int AddReportOption( ReportOption reportOption )
      {
          
         // Grows while one slot is still free: with the default size of 10, indexes 0-8 fill in
         // place, and the tenth add, at count 9, copies into a new array of 20 and lands at index
         // 9.
         if( m_CurrentCount + 1 < m_ListSize )
         {
           m_ReportOptions[ m_CurrentCount ] = reportOption;
           m_CurrentCount += 1;

           return m_CurrentCount - 1;
         }
         else
         {
					ReportOption[] tmpReports;
					int newDataSize = m_ListSize + m_DeltaSize;

					tmpReports = new ReportOption[newDataSize];

					for( int i = 0; i < m_ListSize; i++ )
					{
						tmpReports[i] = m_ReportOptions[i];
						m_ReportOptions[i] = null;
					}
					tmpReports[m_CurrentCount] = reportOption;
					m_CurrentCount++;
					m_ListSize = newDataSize;
					m_ReportOptions = tmpReports;
					return m_CurrentCount - 1;
         }
      }

      public IReportOption GetReport( int idx )
      {
         if( (idx >= 0 )&& (idx < m_CurrentCount) )
         {
            return m_ReportOptions[idx];
         }
         return null;
      }

      /// <summary>
      /// Linear search returning the first match, since names are not checked for duplicates on
      /// add.
      /// </summary>
      public IReportOption GetReport( string name )
      {
         for(int i = 0; i < this.m_CurrentCount; i++)
         {
            IReportOption report = this.GetReport(i);
            if((report != null)&&(report.OptionName == name))
            {
               return report;
            }
         }
         return null;
		}


      /// <summary>
      /// Returns names in insertion order, one per entry up to Count.
      /// </summary>
      public string[] GetReportOptionNames()
      {
         IReportOption rptOption;
         string[] names = new string[m_CurrentCount];
         for( int i = 0; i < m_CurrentCount; i++ )
         {
            rptOption = GetReport(i);
              if(rptOption != null)
                names[i] = rptOption.OptionName;
            else
                names[i] = string.Empty;

         }
         return names;
      }

      public IReportOption this[ int idx ]
      {
         get
         {
            return GetReport(idx);
         }
      }

      public IReportOption this[ string name ]
      {
         get
         {
            return GetReport(name);
         }
      }

      public int Count
      {
         get {return m_CurrentCount;}
      }
   }
}
