/*
 * Describes the 40 rows of the perio chart in one static table and finds which row holds a
 * measurement for a given tooth and side. Apart from Blank, a tooth below 17 lands in rows 0-19
 * and a tooth of 17 or more in rows 20-39, with the lower half mirroring the upper.
 * ComputeRowNumber first turns tooth and side into an occurrence number with ComputeOccurance,
 * then scans the table for that occurrence of the measure.
 */
namespace Rallato.Perio.Common
{
   /// <summary>
   /// RowDescriptor holds the information about the different rows in the periochart.
   /// </summary>
   public class RowDescriptor
   {
      #region private vars

      private Measure _measure;
      private string _rowLabel;
      private ToothSide _side;
      /// <summary>
      /// True only for the ToothNumber and Label rows of the table.
      /// </summary>
      private bool _constantSize;
      private float _initialHeight;
      /// <summary>
      /// Equals the entry's index in descriptors; ComputeRowNumber returns this value, so entries
      /// moved in the table need renumbering.
      /// </summary>
      private int _rowNumber;
      #endregion
      /// <summary>
      /// This is the singleton array of rowDescriptors.
      /// </summary>
      public static RowDescriptor[] descriptors = new RowDescriptor[]
																						{	
																							new RowDescriptor(Measure.Blank						  ,""   ,ToothSide.Uninitialized ,false ,5.0f  ,0 ),	//0
																							new RowDescriptor(Measure.ToothNumber				  ,""   ,ToothSide.Uninitialized ,true  ,25.0f ,1 ),		//1
																							new RowDescriptor(Measure.Label                  ,"F"  ,ToothSide.Uninitialized ,true  ,20.0f ,2 ), //2
																							new RowDescriptor(Measure.PocketDepth			      ,"PD" ,ToothSide.Facial        ,false ,10.0f ,3 ), //3
																							new RowDescriptor(Measure.GingivalMargin		      ,"GM" ,ToothSide.Facial        ,false ,10.0f ,4 ), //4
																							new RowDescriptor(Measure.ClinicalAttachmentLevel   ,"CAL",ToothSide.Facial        ,false ,10.0f ,5 ), //5
																							new RowDescriptor(Measure.MucogingivalJunction	    ,"MGJ",ToothSide.Facial        ,false ,10.0f ,6 ), //6
																							new RowDescriptor(Measure.FurcationGrade		      ,"FG" ,ToothSide.Facial        ,false ,10.0f ,7 ),	//7
																							new RowDescriptor(Measure.Bleeding				        ,"Bld",ToothSide.Facial        ,false ,10.0f ,8 ),	//8
																							new RowDescriptor(Measure.Suppuration			        ,"Sup",ToothSide.Facial        ,false ,10.0f ,9 ),  //9
																							new RowDescriptor(Measure.Blank		             	  ,""   ,ToothSide.Uninitialized ,false ,15.0f ,10),  //10
																							new RowDescriptor(Measure.Suppuration			        ,"Sup",ToothSide.Lingual 	     ,false	,10.0f ,11),		//11
																							new RowDescriptor(Measure.Bleeding				        ,"Bld",ToothSide.Lingual       ,false ,10.0f ,12),		//12
																							new RowDescriptor(Measure.FurcationGrade			    ,"FG" ,ToothSide.Lingual       ,false ,10.0f ,13),		//13 
																							new RowDescriptor(Measure.MucogingivalJunction	    ,"MGJ",ToothSide.Lingual       ,false ,10.0f ,14),		//14
																							new RowDescriptor(Measure.ClinicalAttachmentLevel   ,"CAL",ToothSide.Lingual       ,false ,10.0f ,15),		//15
																							new RowDescriptor(Measure.GingivalMargin		      ,"GM" ,ToothSide.Lingual       ,false	,10.0f ,16),		//16
																							new RowDescriptor(Measure.PocketDepth			        ,"PD" ,ToothSide.Lingual       , false ,10.0f ,17),		//17
																							new RowDescriptor(Measure.ToothState			        ,"L"	,ToothSide.Uninitialized , false ,20.0f ,18),		//18
																							new RowDescriptor(Measure.ToothPMB				          ,"PMB" ,ToothSide.Uninitialized , false ,15.0f ,19),		//19
																							new RowDescriptor(Measure.ToothPMB				          ,"PMB" ,ToothSide.Uninitialized ,false ,15.0f ,20),	//20
																							new RowDescriptor(Measure.ToothState			        ,"L"  ,ToothSide.Uninitialized ,false ,20.0f ,21),	//21
																							new RowDescriptor(Measure.PocketDepth			        ,"PD" ,ToothSide.Lingual		   ,false ,10.0f ,22 ),	//22
																							new RowDescriptor(Measure.GingivalMargin		        ,"GM" ,ToothSide.Lingual		   ,false ,10.0f ,23 ),	//23
																							new RowDescriptor(Measure.ClinicalAttachmentLevel   ,"CAL",ToothSide.Lingual		   ,false ,10.0f ,24 ),	//24
																							new RowDescriptor(Measure.MucogingivalJunction	    ,"MGJ",ToothSide.Lingual		   ,false ,10.0f ,25 ),	//25
																							new RowDescriptor(Measure.FurcationGrade		        ,"FG" ,ToothSide.Lingual       ,false ,10.0f ,26 ),	//26
																							new RowDescriptor(Measure.Bleeding				        ,"Bld",ToothSide.Lingual	     ,false ,10.0f ,27 ),	//27
																							new RowDescriptor(Measure.Suppuration			        ,"Sup",ToothSide.Lingual	     ,false ,10.0f ,28 ),	//28
																							new RowDescriptor(Measure.Blank				              ,""   ,ToothSide.Uninitialized , false ,15.0f ,29 ),  //29
																							new RowDescriptor(Measure.Suppuration			        ,"Sup",ToothSide.Facial		     ,false	,10.0f ,30 ),	//30
																							new RowDescriptor(Measure.Bleeding				        ,"Bld",ToothSide.Facial		     ,false ,10.0f ,31 ),		//31
																							new RowDescriptor(Measure.FurcationGrade			    ,"FG" ,ToothSide.Facial		     ,false ,10.0f ,32 ),		//32 
																							new RowDescriptor(Measure.MucogingivalJunction	    ,"MGJ",ToothSide.Facial		     ,false ,10.0f ,33),		//33
																							new RowDescriptor(Measure.ClinicalAttachmentLevel   ,"CAL",ToothSide.Facial		     ,false ,10.0f ,34 ),		//34
																							new RowDescriptor(Measure.GingivalMargin		      ,"GM" ,ToothSide.Facial		     ,false	,10.0f ,35 ),		//35
																							new RowDescriptor(Measure.PocketDepth			        ,"PD" ,ToothSide.Facial		     ,false ,10.0f ,36 ),		//36
																							new RowDescriptor(Measure.Label			               ,"F"  ,ToothSide.Uninitialized ,true  ,20.0f,37 ),	//37
																							new RowDescriptor(Measure.ToothNumber			         ,""   ,ToothSide.Uninitialized ,true  ,25.0f,38 ),	//38
                                               new RowDescriptor(Measure.Blank				              ,""   ,ToothSide.Uninitialized ,false ,5.0f ,39 )	//39
							                                };

      /// <summary>
      /// This is used by chart to get the number of rows for the report.
      /// </summary>
      public static int NumRows
      {
         // The length of descriptors, 40 as declared.
         get { return descriptors.Length; }
      }

      #region ComputeRowNumber
      /// <summary>
      /// Returns the row of the occurance-th entry with this measure, counting from 1 in table
      /// order, or -1 when there are fewer such rows or occurance is 0 or below. Bone loss,
      /// mobility and plaque have no rows of their own and use the ToothPMB rows 19 and 20.
      /// </summary>
      private static int ComputeRowNumber(Measure measurement, int occurance)
      {
         if(measurement == Measure.ToothBoneLoss || measurement == Measure.ToothMobility || measurement == Measure.ToothPlaque)
         {
            return ComputeRowNumber(Measure.ToothPMB, occurance);
         }
         else
         {
            foreach(RowDescriptor rd in descriptors)
            {
               if(rd.Measurement == measurement)
               {
                  // Counting down means occurrence 1 picks the first matching row: for
                  // PocketDepth, occurrences 1-4 give rows 3, 17, 22 and 36.
                  occurance = occurance - 1;
                  if(occurance == 0)
                  {
                     return rd.RowNumber;
                  }
               }
            }

            return -1;
         }
      }

      /// <summary>
      /// Given a measurement used by a widget, the side and toothNumber needed by 
      /// that measurement this function returns which row that measurement uses.
      /// </summary>
      /// <param name="measurement">Requested measurement</param>
      /// <param name="side">Facial or lingual value for the requested measurement</param>
      /// <param name="toothNumber">Tooth number for the requested measurement</param>
      public static int ComputeRowNumber(Measure measurement, ToothSide side, int toothNumber)
      {
         // Example: GingivalMargin, Lingual, tooth 20 gives occurrence 3, and the third
         // GingivalMargin row is 23.
         return ComputeRowNumber(measurement,ComputeOccurance(toothNumber,side,measurement));
      }

      /// <summary>
      /// Whole-tooth rows (PMB, state, number, label, blank and the measures stored as PMB) appear
      /// twice, so only the tooth decides: below 17 gives 1, else 2. Per-side measures appear four
      /// times, so the side decides too.
      /// </summary>
      private static int ComputeOccurance(int toothNumber, ToothSide side, Measure meas)
      {
         if(meas == Measure.ToothPMB || meas == Measure.ToothState || 
            meas == Measure.ToothPlaque || meas == Measure.ToothMobility || 
            meas == Measure.ToothBoneLoss || meas == Measure.ToothNumber ||
            meas == Measure.Label || meas == Measure.Blank)
         {
            // Blank has four rows, but only the first two, 0 and 10, are reached this way.
            if(toothNumber < 17)
            {
               return 1;
            }
            else
            {
               return 2;
            }
         }
         else
         {
            
            if(toothNumber < 17)
            {
               // Any side other than Facial, including Uninitialized, takes the lingual rows here.
               if(side == ToothSide.Facial)
               {
                  return 1;//rows 3 - 9
               }
               else
               {
                  return 2;//rows 11-17
               }
            }
            else // (toothNumber >= 17)
            {
               // Here the test is on Lingual, so any other side, including Uninitialized, takes
               // the facial rows 30-36.
               if(side == ToothSide.Lingual)
               {
                  return 3;//rows 22-28
               }
               else
               {
                  return 4;//rows 30-36
               }
            }
         }
      }

      #endregion
      /// <summary>
      /// constructor for rowdescriptor.
      /// </summary>
      public RowDescriptor(Measure measure, string rowLabel, ToothSide side, bool constantSize, float initialHeight, int rowNumber)
      {
         _measure      = measure;
         _rowLabel     = rowLabel;
         _side         = side;
         _constantSize = constantSize;
         _initialHeight= initialHeight;
         _rowNumber    = rowNumber;
      }

      /// <summary>
      /// RowLabel is empty for the blank and tooth number rows.
      /// </summary>
      public string RowLabel { get { return _rowLabel; } }
      public Measure Measurement { get { return _measure; } }
      public ToothSide Side { get { return _side; } }
      public bool ConstantSize { get { return _constantSize; } }
      public float InitialHeight { get { return _initialHeight; } }
      public int RowNumber { get { return _rowNumber; } }
   }

}
