/*
 * Holds a report option's name and three int bit sets, one each for letters, charts and other
 * options, and tests or switches single flags in them.
 */
using System;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Holds the letter, chart and other option flags of a named report option.
	/// </summary>
	public class ReportOption : IReportOption
	{
      private string m_OptionName = string.Empty;
      private int m_Letters;
      private int m_Charts;
      private int m_OtherOptions;

      public ReportOption()
      {
      }

      public ReportOption( string a_OptionName, int a_Letters, int a_Chart, int a_OtherOptions )
      {
         m_OptionName   = a_OptionName;
         m_Letters      = a_Letters;
         m_Charts       = a_Chart;
         m_OtherOptions = a_OtherOptions;
      }

    /// <summary>
    /// Copies the three bit sets from newValues but keeps this option's name; a null argument
    /// changes nothing.
    /// </summary>
    public void Clone( IReportOption newValues )
		{
         if (newValues != null)
         {
            m_Letters = newValues.Letters;
            m_Charts = newValues.Charts;
            m_OtherOptions = newValues.OtherOptions;
         }
		}


      public bool GetLetter( Letters letter )
      {
         // True when any bit of the flag is set, so a flag made of several bits passes if only one
         // of them is on.
         return (m_Letters & Convert.ToInt32(letter)) > 0;
      }

      /// <summary>
      /// Setting ORs the flag's bits in and clearing ANDs them out: with m_Letters at 5, clearing a
      /// flag of value 4 leaves 1.
      /// </summary>
      public void SetLetter( Letters letter, bool on )
      {
         if ( on )
         {
            m_Letters |= (int)letter;
         }
         else
         {
            m_Letters &= ~(int)letter;
         }
      }

      public bool GetChart( Charts chart )
      {
         return (m_Charts & Convert.ToInt32(chart)) > 0;
      }

      public void SetChart( Charts chart, bool on )
      {
         if ( on )
         {
            m_Charts |= (int)chart;
         }
         else
         {
            m_Charts &= ~(int)chart;
         }
      }

      public bool GetOtherOptions( OtherOptions option )
      {
         return (m_OtherOptions & Convert.ToInt32(option)) > 0;
      }

      public void SetOtherOption( OtherOptions option, bool on )
      {
         if ( on )
         {
            m_OtherOptions |= (int)option;
         }
         else
         {
            m_OtherOptions &= ~(int)option;
         }
      }


      public string OptionName
      {
         get{ return m_OptionName;   }
         set{ m_OptionName = value;  }
      }

      /// <summary>
      /// Letters, Charts and OtherOptions expose the raw bit sets, so a set here replaces every
      /// flag of that kind at once.
      /// </summary>
      public int Letters
      {
         get{ return m_Letters;   }
         set{ m_Letters = value;  }
      }

      public int Charts
      {
         get{ return m_Charts;   }
         set{ m_Charts = value;  }
      }

      public int OtherOptions
      {
         get { return m_OtherOptions;  }
         set { m_OtherOptions = value; }
      }
	}
}
