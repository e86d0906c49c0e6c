/*
 * Holds a prompt's control type and its list of choice values. A single value can also act as a
 * marker: MULTISELECT_CONST marks a multi-select prompt, DEFAULT_TO_TODAY marks a date that
 * defaults to today, and any other single value is the default.
 */
namespace Rallato.POAssist.CNSupport
{
	using System;
    using System.Collections;

	public class CNPromptControl
	{
        public const string MULTISELECT_CONST = "~~MulitSel~~";
        public const string DEFAULT_TO_TODAY = "~~Def2Today~~";

        private EPromptControlTypes _eType;
        private ArrayList _choiceValues = new ArrayList();
		public CNPromptControl()
		{
		}

        public EPromptControlTypes Type
        {
            get { return this._eType;}
            set { this._eType = value;}
        }

        /// <summary>
        /// Only a list of exactly one value yields a default; zero values or several give an empty
        /// string.
        /// </summary>
        public string DefaultStringValue
        {
            get 
            {
                if( this._choiceValues.Count == 1)
                    return (string) this._choiceValues[0];
                return string.Empty;
            }
        }

        public DateTime DefaultDateTime
        {
            get 
            {
                // Falls back to today unless there is exactly one value, it is not the today
                // marker, and it parses with DateTime.Parse; a parse failure is only logged.
                DateTime retVal = System.DateTime.Today;
                if(this._choiceValues.Count == 1)
                {
                    if((string) this._choiceValues[0] != DEFAULT_TO_TODAY)
                    {
                        try
                        {
                            retVal = System.DateTime.Parse((string) this._choiceValues[0]);
                        }
                        catch
                        {
                            System.Console.WriteLine("Error Parsing defualt date.");
                        }
                    }
                }
            return retVal;        
        }
    }
        public bool IsMultiSelect
        {
            get 
            {
                if( this._choiceValues.Count == 1 && (string) this._choiceValues[0] == MULTISELECT_CONST)
                    return true;
                else 
                    return false;
            }
        }

        public string[] Values
        {
            get { return (string[]) this._choiceValues.ToArray(typeof(string));}
            // Passing null just clears the list. Ampersands become "and" here, while AddValue
            // stores its argument unchanged.
            set 
            {
                this._choiceValues.Clear();
                if(value != null)
                    foreach(string item in value)
                        this._choiceValues.Add(item.Replace("&","and"));
            }
        }

        public void AddValue(string newValue)
        {
            this._choiceValues.Add(newValue);
        }

	}
}
