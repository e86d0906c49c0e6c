/*
 * Wraps legacy path and script strings in small StringWrapper subclasses that a plain string
 * converts to implicitly, and parses tooth lists such as "1-8,9" into a list of tooth numbers from
 * 1 to 32. ToothListString parses its text once, in the ToothList or ToothListInternational
 * setter, into the teeth list. The text getters rebuild their output from that list, so what is
 * read back is a normalized form of what was written. International input goes through
 * ParseInternationalByte into the same 1-32 numbers and is printed back through
 * _internationalToothNumbers, each the inverse of the other.
 */
using System;
using System.Collections;

namespace Rallato.Perio.Common
{
	public class ScriptName : StringWrapper
	{
		public ScriptName(string name) : base(name) {}

		/// <summary>
		/// Lets a plain string be passed where a ScriptName is expected; each conversion builds a
		/// new wrapper.
		/// </summary>
		public static implicit operator ScriptName(string rhs)
		{
			return new ScriptName(rhs);
		}
	}

   public class PathLegacyString : StringWrapper
   {
      public PathLegacyString(string legacy) : base(legacy){}
      public static implicit operator PathLegacyString(string rhs)
      {
         return new PathLegacyString(rhs);
      
      }

      /// <summary>
      /// Goes straight to string.Split on the wrapped text, so calling it with no separators splits
      /// on white space.
      /// </summary>
      public string[] Split(params char[] separator)
      {
         return Value.Split(separator);
      }

   }


   public class ScriptLegacyString : StringWrapper
   {
      public ScriptLegacyString(string legacy) : base(legacy){}
      public static implicit operator ScriptLegacyString(string rhs)
      {
         return new ScriptLegacyString(rhs);
      }
   }

	public class PathName : StringWrapper
	{
		/// <summary>
		/// Starts with empty text, so GetScriptName on a new PathName gives just "P".
		/// </summary>
		public PathName() : base(""){}
		public PathName(string name) : base(name){}
		public static implicit operator PathName(string rhs)
		{
			return new PathName(rhs);
		}

		/// <summary>
		/// The script name is legacy. It is the path name
		/// prefixed with a P, e.g. "My Path-Name" gives "PMy Path-Name".
		/// </summary>
		public string GetScriptName()
		{
			return "P" + Value;
		}

		/// <summary>
		/// Sets the path name from a legacy script name, which
		/// must begin with a P; the P is dropped.
		/// </summary>
		public void SetScriptName(string scriptName)
		{
			// A null name throws NullReferenceException and an empty one IndexOutOfRangeException
			// here, before the P check runs; "P" alone leaves an empty path name.
			if(scriptName[0] != 'P')
				throw new Exception("scriptName must begin with a P");
			Value = scriptName.Substring(1);
		}
	}

   /// <summary>
   /// Groups a side, a path name and a tooth list; the parameterless constructor leaves the name
   /// and teeth null.
   /// </summary>
   public class PathSideToothList
   {
      public PathSideToothList()
      {}

      public PathSideToothList(ToothSide side,PathName name, ToothListString teeth)
      {
         Side = side;
         Name = name;
         Teeth = teeth;
      }

      public ToothSide Side
      {
         get {return _side;}
         set {_side = value;}
      }

      public PathName Name
      {
         get {return _name;}
         set {_name = value;}
      }

      public ToothListString Teeth
      {
         get{return _teeth;}
         set{_teeth = value;}
      }

      private ToothSide _side;
      private PathName _name;
      private ToothListString _teeth;
   }

   public class ToothListString
   {
		/// <summary>
		/// Indexed by tooth number 1-32, with slot 0 unused so no offset is needed;
		/// ParseInternationalByte maps each entry back to its index, e.g. 21 becomes 21 - 12 = 9.
		/// </summary>
		private byte[] _internationalToothNumbers = {
		0,
		18,
		17,
		16,
		15,
		14,
		13,
		12,
		11,
		21,
		22,
		23,
		24,
		25,
		26,
		27,
		28,
		38,
		37,
		36,
		35,
		34,
		33,
		32,
		31,
		41,
		42,
		43,
		44,
		45,
		46,
		47,
		48
		};

		private enum InternationalMouthQuadrant
		{
			NONE = 0,
			ONE,
			TWO,
			THREE,
			FOUR
		}
      /// <summary>
      /// Parses through the ToothList setter; text that fails to parse leaves an empty teeth list
      /// rather than throwing.
      /// </summary>
      public ToothListString(string toothList)
      {
         ToothList = toothList;
      }

		public ToothListString(string toothList, bool international)
		{
			ToothListInternational = toothList;
		}

      public string ToothList
      {
         get {return ShortForm();}
         set {teeth = ComputeTeethList(value);}
      }

		public string ToothListInternational
		{
			get { return ShortFormInternational();}
			set { teeth = ComputeInternationalTeethList(value);}
		}

		/// <summary>
		/// Same token rules as ComputeTeethList, but each number goes through
		/// ParseInternationalByte first and ranges expand over the resulting 1-32 numbers: "18-21"
		/// becomes 1 and 9, giving teeth 1 through 9.
		/// </summary>
		private System.Collections.ArrayList ComputeInternationalTeethList(string toothList)
		{
			ArrayList list = new ArrayList();
			try
			{
				// Must replace white space from input string so that string is separated correctly.
				toothList = toothList.Replace(" ", "");
				string[] tList = toothList.Split(new Char[]{','});
				foreach(string t in tList)
				{
					string[] range = t.Split(new Char[]{'-'});
					if(range.Length == 1)
					{
						list.Add(this.ParseInternationalByte(t));
					}
					else if(range.Length == 2)
					{
						byte firstTooth = ParseInternationalByte(range[0]);
						byte secondTooth = ParseInternationalByte(range[1]);
						bool increment = secondTooth > firstTooth;
						int step = (increment)? 1: -1;
						// Walks in either direction and includes both ends, so "21-18" gives 9
						// down to 1; equal ends add a single tooth.
						for(int i = firstTooth; (increment)? i <= secondTooth: i >= secondTooth; i += step)
						{
							list.Add((byte)i);
						}
					}
					else
					{
						throw new Exception("Format Exception");
					}
				}
			}
			catch(Exception e)
			{
				// Any bad token empties the whole list; only the "out of range" error from
				// ParseInternationalByte shows a box, while format errors, values over 255 and a
				// null input end here silently.
				list = new ArrayList();
				if(e.Message.Equals("out of range"))
				{
					Rallato.Controls.RallatoMessageBox.Show ("Out of Range", "Pelnero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}

			return list;
		}

		private string ShortFormInternational()
		{
			// An empty teeth list gives an empty short form, which splits into one empty token
			// that ParseToothRangeInternational turns into an empty result.
			string[] rangedTeethList = this.ShortForm().Split(new Char[]{','});
			string strTeeth = string.Empty;
			bool flag = true;
			//ParseToothRangeInternational converts each range of the short form to international notation.
			//Example: "1-8,9" to "18-11,21"
			for(int i=0; i<rangedTeethList.Length; i++)
			{
				string[] toothArray = rangedTeethList[i].Split(new Char[]{'-'});
				strTeeth += (flag) ? ParseToothRangeInternational(toothArray): ","+ParseToothRangeInternational(toothArray);
				flag = false;
			}
			return strTeeth;
		}

		/// <summary>
		/// Converts one short-form token, given as its '-'-split parts in 1-32 numbers, to
		/// international text. A range inside one quadrant maps its two ends; a range that crosses
		/// quadrants is walked tooth by tooth and cut at each quadrant change. Example: "1-9" is
		/// cut after 8, giving "18-11", then restarts at 9, which already lies in the last
		/// quadrant, so ",21-21" is added for "18-11,21-21".
		/// </summary>
		private string ParseToothRangeInternational(string[] toothArray)
		{
			//Tooth range has one digit meaning that person is choosing certain tooth.
			//Returning tooth number in international notation at certain index.
			if(toothArray[0].Length == 0)
			{
				return string.Empty;
			}
			int firstTooth = int.Parse(toothArray[0]);
			if(toothArray.Length < 2)
			{
				return _internationalToothNumbers[firstTooth].ToString();
			}

			//Tooth range has two digites meaning that person is looking for teeth within certain range.
			//Returning tooth number in international notation.
			int secondTooth = int.Parse(toothArray[1]);
			int tempTooth = 0;
			bool increment = (firstTooth < secondTooth) ? true: false;
			bool flag = true;
			InternationalMouthQuadrant quadrant;
			InternationalMouthQuadrant tempQuadrant;

			quadrant = this.GetInternationalMouthQuadrant(firstTooth);
			tempQuadrant = this.GetInternationalMouthQuadrant(secondTooth);

			string tempTeeth = string.Empty;
			//Situation Case1: Tooth range falls into same mouth quadrant. Example: 17-21.
			if(quadrant == tempQuadrant)
			{
				tempTeeth = _internationalToothNumbers[firstTooth].ToString()+"-"+_internationalToothNumbers[secondTooth].ToString();
				flag = false;
			}
				//Situation Case2: Tooth range crosses over to mouth quadrant. Example: 29-11.
			else
			{
				int heyLook = increment? firstTooth+1: firstTooth-1;
				for(int i=heyLook; (increment)? i <= secondTooth: i >= secondTooth; i = (increment)? i+1: i-1)
				{
					InternationalMouthQuadrant tempInternationalMouthQuadrant;
					tempInternationalMouthQuadrant = this.GetInternationalMouthQuadrant(i);

					if(tempInternationalMouthQuadrant != quadrant)
					{
						//Storing last digit of first quadrant to temp var.
						tempTooth = (increment)? i-1: i+1;

						// When the old quadrant held only the segment's first tooth, that tooth is
						// printed alone: "8-9" gives "11,21-21".
						if(tempTooth == firstTooth)
						{
							tempTeeth += (flag) ? _internationalToothNumbers[firstTooth].ToString(): ","+_internationalToothNumbers[firstTooth].ToString();
						}
						else if(flag)
						{
							tempTeeth += _internationalToothNumbers[firstTooth].ToString() + "-"+ _internationalToothNumbers[tempTooth];
						}
						else
						{
							tempTeeth += "," + _internationalToothNumbers[firstTooth].ToString() + "-"+ _internationalToothNumbers[tempTooth];
						}

						flag = false;

						firstTooth = i;
						quadrant = this.GetInternationalMouthQuadrant(firstTooth);

						// Once the walk enters the quadrant of the last tooth, the rest of the
						// range is written as one segment and the loop stops.
						if(quadrant == tempQuadrant)
						{
							tempTeeth += "," + _internationalToothNumbers[firstTooth].ToString() + "-"+ _internationalToothNumbers[secondTooth];
							break;
						}
					}
				}//End for statement
			}//End else statement
			
			return tempTeeth;
		}

		/// <summary>
		/// Groups 1-8, 9-16, 17-24 and 25-32 as ONE to FOUR; any other number, including 0, is
		/// NONE.
		/// </summary>
		private InternationalMouthQuadrant GetInternationalMouthQuadrant(int toothNum)
		{
			if(toothNum >= 1 && toothNum <= 8)
			{
				return InternationalMouthQuadrant.ONE;
			}

			if(toothNum >= 9 && toothNum <= 16)
			{
				return InternationalMouthQuadrant.TWO;
			}

			if(toothNum >= 17 && toothNum <= 24)
			{
				return InternationalMouthQuadrant.THREE;
			}

			if(toothNum >=25 && toothNum <= 32)
			{
				return InternationalMouthQuadrant.FOUR;
			}

			return InternationalMouthQuadrant.NONE;
		}

		/// <summary>
		/// Inverse of _internationalToothNumbers: 11-18 map to 8 down to 1, 21-28 subtract 12 to
		/// give 9-16, 31-38 map to 24 down to 17, and 41-48 subtract 16 to give 25-32. Anything
		/// else, such as 19 or 50, throws the "out of range" exception that
		/// ComputeInternationalTeethList turns into a message box; non-numeric text fails earlier
		/// in byte.Parse.
		/// </summary>
		private byte ParseInternationalByte(string s)
		{
			byte tempByte;
			tempByte = byte.Parse(s);
			if((tempByte >= 11) && (tempByte <= 18))
			{
				switch(tempByte)
				{
					case 11:
						tempByte = 8;
						break;
					case 12:
						tempByte = 7;
						break;
					case 13:
						tempByte = 6;
						break;
					case 14:
						tempByte = 5;
						break;
					case 15:
						tempByte = 4;
						break;
					case 16:
						tempByte = 3;
						break;
					case 17:
						tempByte = 2;
						break;
					case 18:
						tempByte = 1;
						break;
				}
			}
			else if((tempByte >= 21) && (tempByte <= 28))
			{
				tempByte -= 12;
			}
			else if((tempByte >= 31) && (tempByte <= 38))
			{
				switch(tempByte)
				{
					case 31:
						tempByte = 24;
						break;
					case 32:
						tempByte = 23;
						break;
					case 33:
						tempByte = 22;
						break;
					case 34:
						tempByte = 21;
						break;
					case 35:
						tempByte = 20;
						break;
					case 36:
						tempByte = 19;
						break;
					case 37:
						tempByte = 18;
						break;
					case 38:
						tempByte = 17;
						break;
				}
			}
			else if((tempByte >= 41) && (tempByte <= 48))
			{
				tempByte -= 16;
			}
			else
			{
				throw new Exception("out of range");
			}
			return tempByte;
		}
		
		/// <summary>
		/// Builds the compact form: each tooth starts as its own Range, then neighbouring entries
		/// merge while one's end is one below or one above the next one's begin, so runs may go up
		/// or down. Stored order is kept and nothing is sorted first.
		/// </summary>
		private string ShortForm()
		{

         System.Text.StringBuilder shortform = new System.Text.StringBuilder();
         System.Collections.ArrayList aList = new System.Collections.ArrayList();
         foreach(byte i in Teeth)
         {
            aList.Add(new Range(i));
         }

         bool keepGoing;
         do
         {
            keepGoing = false;
            for(int i = 0; i< aList.Count - 1;i++)
            {
               if((((Range)aList[i]).end + 1 == ((Range)aList[i+1]).begin) ||
                  (((Range)aList[i]).end     == ((Range)aList[i+1]).begin + 1))
               {
                  keepGoing = true;
                  ((Range)aList[i]).end = ((Range)aList[i+1]).end;
                  ((Range)aList[i]).isRange = true;
                  // After a merge the loop moves on without rechecking entry i against its new
                  // neighbour, so the do-while repeats whole passes until one of them makes no
                  // merge.
                  aList.RemoveAt(i+1);
               
               }
            }
         }
         while(keepGoing);

         foreach(Range r in aList)
         {
            if(r.isRange == true)
               shortform.Append(r.begin.ToString() + "-" + r.end.ToString());
            else
               shortform.Append(r.begin.ToString());

            shortform.Append(",");
         }
         return shortform.ToString().TrimEnd(new Char[]{','});
      }

      /// <summary>
      /// Lists every stored tooth in stored order, comma-separated, with no ranges and with
      /// duplicates kept.
      /// </summary>
      private string LongForm()
      {
         System.Text.StringBuilder longform = new System.Text.StringBuilder();
         foreach(byte b in Teeth)
         {
            longform.Append(b.ToString());
            longform.Append(',');
         }
         return longform.ToString().TrimEnd(new Char[]{','});
      }

		/// <summary>
		/// Accepts only 1-32; 0 and 33-255 throw "out of range", while larger or non-numeric text
		/// throws from byte.Parse.
		/// </summary>
		private byte ParseByte(string s)
		{
			byte i = byte.Parse(s);
			if(i <1 || i > 32)
			{
				throw new Exception("out of range");
			}

			return i;
		}

      /// <summary>
      /// Replaced wholesale by each ToothList or ToothListInternational set; both constructors set
      /// it, so it is not null after construction.
      /// </summary>
      System.Collections.ArrayList teeth;
      /// <summary>
      /// Parses comma-separated tokens that are either one number or an "a-b" range in either
      /// direction; spaces are removed first so "1 - 3, 5" reads as "1-3,5". Example: "8-6,10"
      /// gives 8, 7, 6, 10. Empty text fails in byte.Parse and gives an empty list.
      /// </summary>
      private System.Collections.ArrayList ComputeTeethList(string tString)
      {
         ArrayList list = new ArrayList();
		   try
		   {
					// Must replace white space from input string so that string is separated correctly.
					tString = tString.Replace(" ", "");
					string[] tList = tString.Split(new Char[]{','});
					foreach(string t in tList)
					{
						string[] range = t.Split(new Char[]{'-'});
						if(range.Length == 1)
						{
							list.Add(this.ParseByte(t));
						}
						else if(range.Length == 2)
						{
							byte firstTooth = ParseByte(range[0]);
							byte secondTooth = ParseByte(range[1]);
							bool increment = secondTooth > firstTooth;
							int step = (increment)? 1: -1;
							for(int i = firstTooth; (increment) ? i <= secondTooth: i >= secondTooth; i += step)
							{
								list.Add((byte)i);
							}
						}
						else
						{
							throw new Exception("Format Exception");
						}
					}
				}
				catch(Exception e)
				{
					// As in the international version, one bad token empties the whole list and
					// only an "out of range" error shows a message box.
					list = new ArrayList();
					if(e.Message.Equals("out of range"))
					{
						Rallato.Controls.RallatoMessageBox.Show ("Out of Range", "Pelnero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
				}

            return list;
         
      }

      public string LongToothList
      {
         get {return LongForm();}
      }

      /// <summary>
      /// Returns the live list rather than a copy, so changes made through it show up in the text
      /// getters.
      /// </summary>
      public System.Collections.ArrayList Teeth
      {
         get{return teeth;}
      }
   }
}
