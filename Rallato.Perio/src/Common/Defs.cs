/*
 * Holds the shared chart types: fixed sizes, tooth quadrant rules, site measurements with their
 * legacy numbering, provider IDs, a string wrapper with value equality, and the column layout.
 * ColumnDescriptor maps a tooth plus a laterality or a tooth-level measure to a grid column,
 * reflecting teeth 17 to 32 onto 16 to 1. CursorPosition uses that mapping, together with
 * RowDescriptor, to cache its row and column, and builds a readable location label from
 * DentalToothInfo's quadrant rule. Both CursorPosition and FocusPosition validate each property in
 * its setter, so a constructor's assignment order decides which checks run first.
 */
namespace Rallato.Perio.Common {
	#region Using directives
   using System;
   using System.Globalization;
	using System.Windows.Forms;

   using Rallato.POAssist;
	using Rallato.Controls;

	#endregion

   public class Constants {
      /// <summary>
      /// Upper bound used by QuadrantFromToothPosition; tooth positions run from 1 to 32.
      /// </summary>
      public const int NumberOfTeeth = 32;
      public const int NumberOfSites = 6;
      public const int NoInputValue = -100;

      public const int MaxRows = 40;
      /// <summary>
      /// Matches the 49 entries of ColumnDescriptor.descriptors: column 0 plus three columns for
      /// each of teeth 1 to 16, so 3 * 16 + 1 = 49.
      /// </summary>
      public const int MaxColumns = 49;
   }

   public class DentalToothInfo {
      /// <summary>
      /// Quadrants 1 and 4 give DentistPOV.Left, and quadrants 2 and 3 give Right; e.g. tooth 30 is
      /// in quadrant 4, so Left. An out-of-range position throws from QuadrantFromToothPosition.
      /// </summary>
      public static DentistPOV DentistPOVSideFromToothPosition(byte toothPosition) {
         DentistPOV pov;
         if (QuadrantFromToothPosition(toothPosition) == 1 
            || QuadrantFromToothPosition(toothPosition) == 4) {
            pov = DentistPOV.Left;
         } else {
            pov = DentistPOV.Right;
         }
         return pov;
      }

      /// <summary>
      /// Splits positions 1 to 32 into runs of eight: 1 to 8 is quadrant 1, 9 to 16 is 2, 17 to 24
      /// is 3, and 25 to 32 is 4; e.g. 20 gives 3. Values outside 1 to 32, including 0, throw
      /// before any branch is tested.
      /// </summary>
      public static int QuadrantFromToothPosition(byte toothPosition) {
         int tmp = toothPosition;
         if (tmp > Constants.NumberOfTeeth || tmp < 1) {
            throw new System.Exception("Tooth Position Out of Range "+toothPosition);
         }
         

         if (tmp >= 1 && tmp <= 8) {
            return (1);
         } else if (tmp >= 25 && tmp <= 32) {
            return (4);
         } else if (tmp >= 9 && tmp <= 16) {
            return (2);
         } else if (tmp >= 17 && tmp <= 24) {
            return (3);
         }
         throw new System.Exception("Tooth Position out of Range");
      }
   }

   public class ObsoleteMeasurementException : System.Exception {
      /// <summary>
      /// Passes no message to the base exception; the measure is reported only by a console line
      /// written when the exception is built.
      /// </summary>
      public ObsoleteMeasurementException(Measure proposedValue) : base() {
         Console.WriteLine("Measure: "+proposedValue.ToString()+" is an obsolete value");
      }
   }

   /// <summary>
   /// The Measurement class represents site data which can be stored in the chart.
   /// </summary>
   public class Measurement : IMeasurement {
      public Measurement() {} // To Support Serialization.
      public Measurement(Measure meas) {
         Measuring = meas;
      }
      public Measurement(Measure meas, Laterality lat) {
         Measuring = meas;
         Position = lat;
      }

      private Laterality _position;
      public Laterality Position {
         get { return _position; }
         set { _position = value; }
      }

      private Measure _measuring;
      public Measure Measuring {
         get { return _measuring; }
         set { _measuring = value; }
      }

      // Done as a backward compatibility hack.
      public int LegacyPathNumber {
         // Adds the integer values of Measuring and Position, plus one; the setter does not invert
         // this sum but decodes numbers through its own table.
         get {
            return ((int)Measuring+(int)Position)+1;
         }
         // Numbers come in triples of Left, Center, Right per measure: 1 to 3 pocket depth, 7 to 9
         // gingival margin, 10 to 12 attachment level, 13 to 15 mucogingival junction. 4 to 6
         // throw ObsoleteMeasurementException whatever the position, and any other number, such as
         // 0 or 16, changes nothing.
         set {
            switch (value) {
               case (1) : Measuring = Measure.PocketDepth; 
                           Position = Laterality.Left; break;
               case (2) : Measuring = Measure.PocketDepth; 
                           Position = Laterality.Center; break;
               case (3) : Measuring = Measure.PocketDepth; 
                           Position = Laterality.Right; break;
               case (4) : 
               case (5) : 
               case (6) : 
                  throw new ObsoleteMeasurementException(Measure.Bleeding);
               case (7) : Measuring = Measure.GingivalMargin; 
                           Position = Laterality.Left; break;
               case (8) : Measuring = Measure.GingivalMargin; 
                           Position = Laterality.Center; break;
               case (9) : Measuring = Measure.GingivalMargin; 
                           Position = Laterality.Right; break;
               case (10) : Measuring = Measure.ClinicalAttachmentLevel; 
                           Position = Laterality.Left; break;
               case (11) : Measuring = Measure.ClinicalAttachmentLevel; 
                           Position = Laterality.Center; break;
               case (12) : Measuring = Measure.ClinicalAttachmentLevel; 
                           Position = Laterality.Right; break;
               case (13) : Measuring = Measure.MucogingivalJunction; 
                           Position = Laterality.Left; break;
               case (14) : Measuring = Measure.MucogingivalJunction; 
                           Position = Laterality.Center; break;
               case (15) : Measuring = Measure.MucogingivalJunction; 
                           Position = Laterality.Right; break;
               default : break;
            }
         }
      }

      public bool IsNumeric {
         get {
            // Only these four measures count as numeric, and every other Measure gives false;
            // CursorPosition relies on this to reject non-numeric measures.
            if (Measuring == Measure.PocketDepth 
               || Measuring == Measure.GingivalMargin
               || Measuring == Measure.MucogingivalJunction
               || Measuring == Measure.ClinicalAttachmentLevel) {
               return true;
            }
            return false;
         }
      }
   }

   /// <summary>
   /// Provider ID used by Chart.
   /// </summary>
   public class ProviderID {
      /// <summary>
      /// The ID is trimmed and then cut to 4 characters; a shorter ID (stored padded to 4) is kept
      /// as it is. A null ID is allowed and counts as legal.
      /// </summary>
      public ProviderID(string chartProviderID) {
         // Trim is applied before the length cap, so the cap uses the trimmed length; e.g. "
         // AB12X " becomes "AB12". An ID of only whitespace ends up empty, fails IsLegal, and
         // throws IllegalPatientID below.
         if(null==chartProviderID) _providerID=null;
         else  _providerID=chartProviderID.Trim().Substring(0, Math.Min(4, chartProviderID.Trim().Length)) ;
         if (!IsLegal) {
            throw new IllegalPatientID();
         }
      }

      private string _providerID;
      public string Id {
         get {
            return _providerID;
         }
      }

      public bool IsLegal {
         get {
            bool isLegal = true;
            if (_providerID != null) {
               // After the constructor's cut the length is at most 4, so for IDs built here only
               // an empty ID fails.
               if (_providerID.Length == 0 || _providerID.Length > 4) {
                  isLegal = false;
               }
            }
            return isLegal;
         }
      }
   }

   public class StringWrapper {
      public StringWrapper(string str) {
         Value = str;
      }

      private string _name;
      public string Value {
         get {
            return _name;
         }
         set {
            _name = value;
         }
      }

      /// <summary>
      /// Compares Value with string equality, so two wrappers holding equal text are equal; null or
      /// any other type gives false.
      /// </summary>
      public override bool Equals(object obj) {
         if (obj == null || !(obj is StringWrapper)) {
            return false;
         }

         try {
            StringWrapper objData = (StringWrapper)obj;
            return this.Value == objData.Value;
         } catch {
            return false;
         }
      }

		/// <summary>
		/// Agrees with Equals: wrappers with equal Values give equal hash codes.
		/// </summary>
		public override int GetHashCode() {
			return Value.GetHashCode();
		}

      /// <summary>
      /// Both operands are cast to object so the null checks test references instead of calling
      /// these overloads again. Two nulls are equal, one null is unequal, and otherwise the Value
      /// strings decide.
      /// </summary>
      public static bool operator ==(StringWrapper x, StringWrapper y) {
         try {
            if ((object)x == null && (object)y == null) {
               return true;
            } else if ((object)x == null || (object)y == null) {
               return false;
            } else {
               return x.Value == y.Value;
            }
         } catch (System.NullReferenceException) {
            return false;
         }
      }

      /// <summary>
      /// Mirrors the two-wrapper == above: two nulls give false, and when both are present the
      /// Value strings decide.
      /// </summary>
      public static bool operator !=(StringWrapper x, StringWrapper y) {
         try {
            if ((object)x == null && (object)y == null) {
               return false;
            } else if ((object)x == null || (object)y == null) {
               // When only one operand is null, the operands are unequal.
               return true;
            } else {
               return x.Value != y.Value;
            }
         } catch (System.NullReferenceException) {
            return false;
         }
      }

      /// <summary>
      /// Lets a wrapper be compared directly with a plain string. With x null and y not null,
      /// x.Value throws NullReferenceException and the catch returns false; with x present, a null
      /// y matches only a null Value.
      /// </summary>
      public static bool operator ==(StringWrapper x, string y) {
         try {
            if ((object)x == null && y == null) {
               return true;
            } else {
               return x.Value == y;
            }
         } catch (System.NullReferenceException) {
            return false;
         }
      }

      public static bool operator !=(StringWrapper x, string y) {
         try {
            if ((object)x == null && y == null) {
               return false;
            } else {
               return x.Value != y;
            }
         } catch (System.NullReferenceException) {
            return false;
         }
      }
   }

   /// <summary>
   /// Describes one grid column: whether its width is fixed, its starting width, its index and the
   /// site laterality it holds. The static table at the end is the full layout.
   /// </summary>
   public class ColumnDescriptor {      
      public ColumnDescriptor(bool constantSize, float initialWidth, int columnNumber, Laterality laterality) {
         _constantSize = constantSize;
         _initialWidth = initialWidth;
         _columnNumber = columnNumber;
         _laterality = laterality;
      }

      public static int    NumColumns {
         get {
            return descriptors.Length;
         }
      }

      /// <summary>
      /// Maps a tooth and site to a column from 1 to 48. Teeth 17 to 32 become 33 minus the number,
      /// so each shares the three columns of one tooth from 1 to 16, and tooth n starts at column
      /// 3n - 2. e.g. tooth 30, Right: 33 - 30 = 3, 3 * 3 - 2 = 7, plus 2 gives column 9, the same
      /// as tooth 3, Right.
      /// </summary>
      public static int ComputeColumnNumber(Laterality lat, int toothNumber) {
         if (toothNumber > 32 || toothNumber < 1) {
            throw new System.Exception("Out of Bounds in ColumnDescriptor.ComputeColumnNumber");
         }
         if (toothNumber > 16) {
            // Easier to reflect around 17.
            toothNumber = (33-toothNumber);
         }

         int colPerTooth = toothNumber * 3 - 2;
         
         int addOn;
         switch (lat) {
            case Laterality.Left: {
               addOn = 0;
               break;
            }
            case Laterality.Center:{
               addOn = 1;
               break;
            }
            case Laterality.Right:{
               addOn = 2;
               break;
            }
            default : {
               throw new System.Exception("Laterality out of bounds");
            }
         }
         return (colPerTooth + addOn);
      }

      /// <summary>
      /// Same column arithmetic as the laterality overload, with plaque, mobility and bone loss
      /// taking offsets 0, 1 and 2 in place of Left, Center and Right. e.g. ToothBoneLoss on tooth
      /// 20: 33 - 20 = 13, 13 * 3 - 2 + 2 = 39. Any other measure throws before the tooth number is
      /// used.
      /// </summary>
      public static int ComputeColumnNumber(Measure measurement, int toothNumber) {
         int addOn;
         switch (measurement) {
            case Measure.ToothPlaque : {
               addOn = 0;
               break;
            }
            case Measure.ToothMobility : {
               addOn = 1;
               break;
            }
            case Measure.ToothBoneLoss : {
               addOn = 2;
               break;
            }
            default : {
               throw new System.Exception("ComputeColumnNumber(2) can only be used with Tooth Measurements");
            }
         }

         if (toothNumber > 16) {
            // Easier to reflect around 17.
            toothNumber = (33 - toothNumber);
         }
         return (toothNumber * 3 - 2 + addOn);
      }
      
      private bool _constantSize;
      
      public bool ConstantSize {
         get {
            return _constantSize;
         }
      }

      private float _initialWidth;
      
      public float InitialWidth {
         get {
            return _initialWidth;
         }
      }

      private int _columnNumber;
      
      public int ColumnNumber {
         get {
            return _columnNumber;
         }
      }

      private Laterality _laterality;
      
      public Laterality Laterality {
         get {
            return _laterality;
         }
      }

      /// <summary>
      /// Each index equals its ColumnNumber. Column 0 is the single fixed-size column, 40 wide;
      /// columns 1 to 48 are 10 wide and cycle Left, Center, Right, which agrees with the 0, 1, 2
      /// offsets in ComputeColumnNumber (column 3n - 2 is Left).
      /// </summary>
      public static ColumnDescriptor[] descriptors = {
			// NOTE: Update Constants.MaxColumns if more columns are added here.
         new ColumnDescriptor(true, 40, 0, Laterality.Center),
         new ColumnDescriptor(false, 10, 1, Laterality.Left),
         new ColumnDescriptor(false, 10, 2, Laterality.Center),
         new ColumnDescriptor(false, 10, 3, Laterality.Right),
         new ColumnDescriptor(false, 10, 4, Laterality.Left),
         new ColumnDescriptor(false, 10, 5, Laterality.Center),
         new ColumnDescriptor(false, 10, 6, Laterality.Right),
         new ColumnDescriptor(false, 10, 7, Laterality.Left),
         new ColumnDescriptor(false, 10, 8, Laterality.Center),
         new ColumnDescriptor(false, 10, 9, Laterality.Right),
         new ColumnDescriptor(false, 10, 10, Laterality.Left),
         new ColumnDescriptor(false, 10, 11, Laterality.Center),
         new ColumnDescriptor(false, 10, 12, Laterality.Right),
         new ColumnDescriptor(false, 10, 13, Laterality.Left),
         new ColumnDescriptor(false, 10, 14, Laterality.Center),
         new ColumnDescriptor(false, 10, 15, Laterality.Right),
         new ColumnDescriptor(false, 10, 16, Laterality.Left),
         new ColumnDescriptor(false, 10, 17, Laterality.Center),
         new ColumnDescriptor(false, 10, 18, Laterality.Right),
         new ColumnDescriptor(false, 10, 19, Laterality.Left),
         new ColumnDescriptor(false, 10, 20, Laterality.Center),
         new ColumnDescriptor(false, 10, 21, Laterality.Right),
         new ColumnDescriptor(false, 10, 22, Laterality.Left),
         new ColumnDescriptor(false, 10, 23, Laterality.Center),
         new ColumnDescriptor(false, 10, 24, Laterality.Right),
         new ColumnDescriptor(false, 10, 25, Laterality.Left),
         new ColumnDescriptor(false, 10, 26, Laterality.Center),
         new ColumnDescriptor(false, 10, 27, Laterality.Right),
         new ColumnDescriptor(false, 10, 28, Laterality.Left),
         new ColumnDescriptor(false, 10, 29, Laterality.Center),
         new ColumnDescriptor(false, 10, 30, Laterality.Right),
         new ColumnDescriptor(false, 10, 31, Laterality.Left),
         new ColumnDescriptor(false, 10, 32, Laterality.Center),
         new ColumnDescriptor(false, 10, 33, Laterality.Right),
         new ColumnDescriptor(false, 10, 34, Laterality.Left),
         new ColumnDescriptor(false, 10, 35, Laterality.Center),
         new ColumnDescriptor(false, 10, 36, Laterality.Right),
         new ColumnDescriptor(false, 10, 37, Laterality.Left),
         new ColumnDescriptor(false, 10, 38, Laterality.Center),
         new ColumnDescriptor(false, 10, 39, Laterality.Right),
         new ColumnDescriptor(false, 10, 40, Laterality.Left),
         new ColumnDescriptor(false, 10, 41, Laterality.Center),
         new ColumnDescriptor(false, 10, 42, Laterality.Right),
         new ColumnDescriptor(false, 10, 43, Laterality.Left),
         new ColumnDescriptor(false, 10, 44, Laterality.Center),
         new ColumnDescriptor(false, 10, 45, Laterality.Right),
         new ColumnDescriptor(false, 10, 46, Laterality.Left),
         new ColumnDescriptor(false, 10, 47, Laterality.Center),
         new ColumnDescriptor(false, 10, 48, Laterality.Right)
      };
   }

   public class CursorPosition : ICursorPosition {
      /// <summary>
      /// Starts at tooth 1, facial, left, pocket depth. Assigning LettersTrail also marks it as
      /// initialized, so the false written on the line before it does not last.
      /// </summary>
      public CursorPosition() {
         this.ToothPosition = 1;
         this.Measurement = Measure.PocketDepth;
         Side = ToothSide.Facial;
         this.Laterality = Laterality.Left;
         _lettersTrailInitialized = false;
         LettersTrail = true;
         // International numbering is chosen when the current region's name is not "US", or when
         // the General/IntlToothNum app setting is 1 (it defaults to 0); every constructor repeats
         // this test.
         if ((System.Globalization.RegionInfo.CurrentRegion.Name != "US") ||
             (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0)==1))
         {
             toothNumberingIsUS = false;
         }
         else
         {
             toothNumberingIsUS = true;
         }
      }

      /// <summary>
      /// Stores row and column as given, without checking them, and marks LettersTrail as
      /// explicitly set.
      /// </summary>
      public CursorPosition(byte toothPosition, ToothSide side, Laterality laterality, Measure measurement, bool lettersTrail, int row, int col) {
         ToothPosition = toothPosition;
         Side = side;
         this.Measurement = measurement;
         this.Laterality = laterality;
         LettersTrail = lettersTrail;
         _lettersTrailInitialized = true;
         _row = row;
         _col = col;
         if ((System.Globalization.RegionInfo.CurrentRegion.Name != "US") ||
             (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0)==1))
         {
             toothNumberingIsUS = false;
         }
         else
         {
             toothNumberingIsUS = true;
         }
      }

      /// <summary>
      /// ToothPosition, Side, Measurement and Laterality are set first, so an out-of-range tooth or
      /// a non-numeric measure throws before row and column are computed. The column comes from the
      /// laterality overload, e.g. tooth 30, Right gives 9.
      /// </summary>
      public CursorPosition(byte toothPosition, ToothSide side, Laterality laterality, Measure measurement) {
         ToothPosition = toothPosition;
         Side = side;
         this.Measurement = measurement;
         this.Laterality = laterality;
         _lettersTrailInitialized = false;
         _row = RowDescriptor.ComputeRowNumber(measurement, side, toothPosition);
         _col = ColumnDescriptor.ComputeColumnNumber(laterality, toothPosition);
         if ((System.Globalization.RegionInfo.CurrentRegion.Name != "US") ||
             (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0)==1))
         {
             toothNumberingIsUS = false;
         }
         else
         {
             toothNumberingIsUS = true;
         }
      }
		
      /// <summary>
      /// Like the previous constructor, but row and column come from the caller instead of being
      /// computed; LettersTrail stays unset and so reads true.
      /// </summary>
      public CursorPosition(byte toothPosition, ToothSide side, Laterality laterality, Measure measurement, int row, int col) {
         ToothPosition = toothPosition;
         Side = side;
         this.Measurement = measurement;
         this.Laterality = laterality;
         _lettersTrailInitialized = false;
         _row = row;
         _col = col;
         if ((System.Globalization.RegionInfo.CurrentRegion.Name != "US") ||
             (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0)==1))
         {
             toothNumberingIsUS = false;
         }
         else
         {
             toothNumberingIsUS = true;
         }
      }

      private int _row;
      private int _col;
      /// <summary>
      /// Throws on any negative row, so a position built with -1 must have Row assigned before it
      /// is read.
      /// </summary>
      public int Row {
         get {
            if (_row < 0) {
               throw new System.Exception("Row improperly initialized");
            }
            return _row;
         }
         set {
            _row = value;
         }
      }

      public int Column {
         get {
            if (_col < 0) {
               throw new System.Exception("Column improperly initialized");
            }
            return _col;
         }
         set {
            _col = value;
         }
      }

      private byte _toothPosition;
      /// <summary>
      /// Limits positions to 1 to 32, which also keeps the _internationalToothNumbers lookup in
      /// LocationString inside the array.
      /// </summary>
      public byte ToothPosition {
         get {
            return _toothPosition;
         }
         set {
            if (value < 1 || value > 32) {
               throw new ToothOutOfRange(value);
            }
            _toothPosition = value;
         }
      }
		
      private bool _lettersTrail;
      private bool _lettersTrailInitialized;
      /// <summary>
      /// Reads true until a value is assigned and the stored value after that; the four-argument
      /// and six-argument constructors leave it unassigned.
      /// </summary>
      public bool LettersTrail {
         get {
            return (!_lettersTrailInitialized || _lettersTrail);
         }
         set {
            _lettersTrail = value;
            _lettersTrailInitialized = true;
         }
      }
		
      private Laterality _position;
      public Laterality Laterality {
         get {
            return _position;
         }
         set {
            // Only values whose integer form is 0, 1 or 2 are accepted; anything else throws.
            if (0 <= (int)value && (int)value <= 2) {
               _position = value;
            } else {
               throw new System.Exception("bad laterality "+_position.ToString());
            }
         }
      }

      private Measure _measurement;
      public Measure Measurement {
         get {
            return _measurement;
         }
         set {
            // Delegates to Measurement.IsNumeric, so only the four measures listed there get
            // through; PresentationString depends on this to cover every case.
            if (!IsNumeric(value)) {
               throw new System.Exception("Measurements for CursorPosition must only be numeric.");
            } else {
               _measurement = value;
            }
         }
      }
      
      private ToothSide _side;
      public ToothSide Side {
         get {
            return _side;
         }
         set {
            if (value == ToothSide.Uninitialized) {
               throw new System.Exception("May not use uninitializedSide in CursorPosition.");
            }
            _side = value;
         }
      }

      private string PresentationString() {
         switch (this.Measurement) {
            case Measure.ClinicalAttachmentLevel:
               return "CAL";
            case Measure.GingivalMargin:
               return "GM";
            case Measure.PocketDepth:
               return "PD";
            case Measure.MucogingivalJunction:
               return "MGJ";
            default:
               throw new System.Exception("Can't get here because of the check in Measurement.");
         }
      }

      private string FacialLingual() {
         // Every side except Facial prints L; Uninitialized cannot reach here because the Side
         // setter rejects it.
         if (Side == ToothSide.Facial) {
            return "F";
         } else {
            return "L";
         }
      }
      
      /// <summary>
      /// Turns the grid's Left and Right into dental terms. For teeth in quadrants 2 and 3
      /// (DentistPOV.Right), Left is M and Right is D, and quadrants 1 and 4 are reversed; e.g.
      /// tooth 3, Left is in quadrant 1, so D. Center is C either way.
      /// </summary>
      private string MesialCentralDistal() {
         DentistPOV POV = Rallato.Perio.Common.DentalToothInfo.DentistPOVSideFromToothPosition(ToothPosition);

         if (POV == DentistPOV.Right) {
            switch (this.Laterality) {
               case Laterality.Left: 
                  return "M";
               case Laterality.Center:
                  return "C";
               case Laterality.Right:
                  return "D";
               default:
                  break;
            }
         } else {
            switch (this.Laterality) {
               case Laterality.Left:
                  return "D";
               case Laterality.Center:
                  return "C";
               case Laterality.Right:
                  return "M";
               default:
                  break;
            }
         }
         throw new System.Exception("Can't get here because of the structure of the class");
      }

      /// <summary>
      /// Builds "tooth - side/site/measure"; e.g. tooth 3, Facial, Left, PocketDepth with US
      /// numbering gives "3 - F/D/PD". With international numbering the tooth part is read from
      /// _internationalToothNumbers at index ToothPosition.
      /// </summary>
      public string LocationString {
         get {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if(toothNumberingIsUS)
            {
               builder.Append(ToothPosition.ToString());
            }
            else
            {
               builder.Append(_internationalToothNumbers[ToothPosition].ToString());
            }
            builder.Append(" - ");
            builder.Append(FacialLingual());
            builder.Append("/");
            builder.Append(MesialCentralDistal());
            builder.Append("/");
            builder.Append(PresentationString());
            return builder.ToString();
         }
      }

      /// <summary>
      /// Builds a throwaway Measurement only to reuse its IsNumeric rule.
      /// </summary>
      private bool IsNumeric(Measure m) {
         Measurement mspec = new Measurement(m);
         return mspec.IsNumeric;
      }

      /// <summary>
      /// False when either row or column holds -1; the constructors that take row and col store
      /// them unchanged, so passing -1 marks them as not yet computed.
      /// </summary>
      public bool HasCachedRowCol {
         get {
            return (_row == -1 || _col == -1) ? false : true;
         }
      }

      /// <summary>
      /// Has 33 entries, so every ToothPosition from 1 to 32 that the setter allows is a valid
      /// index.
      /// </summary>
      private byte [] _internationalToothNumbers = {
         0, // This is just added to make all the 'normal' tooth positions have matching indexes
         18,17,16,15,14,13,12,11,21,22,23,24,25,26,27,28,
         38,37,36,35,34,33,32,31,41,42,43,44,45,46,47,48
      };

      /// <summary>
      /// Starts as true, but every constructor overwrites it from the region and app-setting test.
      /// </summary>
      private bool toothNumberingIsUS = true;
   }

   /// <summary>
   /// A chart focus that can also be cleared: IsNowhere becomes true only through its own setter,
   /// and any later change to tooth, side, laterality or measure clears it again.
   /// </summary>
   public class FocusPosition {
      /// <summary>
      /// Measure is assigned first because the Side and Laterality setters check the current
      /// Measure; a tooth-level measure lets them accept Uninitialized.
      /// </summary>
      public FocusPosition(byte toothPosition, ToothSide side, Laterality laterality, Measure measure) {
         Measure = measure;
         ToothPosition = toothPosition;
         Side = side;
         Laterality = laterality;
         _isNowhere = false;
      }

      /// <summary>
      /// Writes the fields directly rather than through the setters, so none of their range or
      /// measure checks run.
      /// </summary>
      public FocusPosition() {
         // Default Constructor to support serializable.
         _toothPosition = 1;
         _laterality = Laterality.Left;
         _measure = Common.Measure.PocketDepth;
         _side = ToothSide.Facial;
         _isNowhere = false;
      }

      private byte _toothPosition;
      public byte ToothPosition {
         get {
            return _toothPosition;
         }
         set {
            if (value < 1 || value > 32) {
               throw new System.Exception("ToothPosition out of legal range.");
            }
            _toothPosition = value;
            _isNowhere = false;
         }
      }

      private Laterality _laterality;
      public Laterality Laterality {
         get {
            return _laterality;
         }
         set {
            // Uninitialized laterality is allowed only while Measure is plaque, mobility or bone
            // loss, so Measure must be set to one of those before Laterality is cleared.
            if (value == Laterality.Uninitialized && !IsToothMeasurement(Measure)) {
               throw new System.Exception("Laterality must be initialized for Site Measurements.");
            }
            _laterality = value;
            _isNowhere = false;
         }
      }

      private Measure _measure;
      public Measure Measure {
         get {
            return _measure;
         }
         set {
            // Rejects any measure whose integer value lies from 17 to 21; nothing else is checked
            // here.
            if ((int)value >= 17 && (int)value <= 21) {
               throw new System.Exception("Illegal Type for FocusPosition.");
            }
            _measure = value;
            _isNowhere = false;
         }
      }

      private ToothSide _side;
      public ToothSide Side {
         get {
            return _side;
         }
         set {
            if (value == ToothSide.Uninitialized && !IsToothMeasurement(Measure)) {
               throw new System.Exception("ToothSide must be initialized for Site Measurements.");
            }
            _side = value;
            _isNowhere = false;
         }
      }

      private bool IsToothMeasurement(Measure measure) {
         if (measure == Measure.ToothPlaque 
            || measure == Measure.ToothMobility
            || measure == Measure.ToothBoneLoss) {
            return (true);
         }
         return (false);
      }

      private bool _isNowhere;
      public bool IsNowhere {
         get {
            return _isNowhere;
         }
         set {
            _isNowhere = value;
         }
      }
   }

   /// <summary>
   /// A single value is stored as a range whose begin and end are both that value, with isRange
   /// false.
   /// </summary>
   public class Range {
      public bool isRange;
      public int begin;
      public int end;
	   public Range(int value) {
		   begin = value;
		   end = value;
		   isRange = false;
	   }
   }

   public class RangeArray {
   }
}
