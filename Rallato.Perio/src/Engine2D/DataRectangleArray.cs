/*
 * Picks an upper Y offset, a lower Y offset and a height from the view flavor passed to the
 * constructor. It then exposes them as plain read-write properties, so callers can replace any of
 * them afterwards. Views covering only one half leave the other half's offset at 0.
 */
namespace Rallato.Perio.Engine2D {
   using Rallato.Perio.Common;

   public class DataRectangleArray {
      private int m_UpperYOffset;
      private int m_LowerYOffset;
      private int m_Height;
		
      #region Constructor(s)
		
      /// <summary>
      /// A flavor matching no case leaves all three values at the default 0, the same result as the
      /// per-tooth and Undefined views.
      /// </summary>
      public DataRectangleArray( EPerioViewFlavor currentView ) {
         switch (currentView){
            case EPerioViewFlavor.FullMouth:
           {///full screen view will resize this stuff
            // Full-mouth sets both offsets, and its height equals the lower-arch height of 390.
            m_UpperYOffset = 630;
            m_LowerYOffset = 490;
            m_Height = 390;
            break;
           }
            case EPerioViewFlavor.Undefined:
            case EPerioViewFlavor.ToothPos1:
            case EPerioViewFlavor.ToothPos2:
            case EPerioViewFlavor.ToothPos3:
            case EPerioViewFlavor.ToothPos4:
            case EPerioViewFlavor.ToothPos5:
            case EPerioViewFlavor.ToothPos6:
            case EPerioViewFlavor.ToothPos7:
            case EPerioViewFlavor.ToothPos8:
            case EPerioViewFlavor.ToothPos9:
            case EPerioViewFlavor.ToothPos10:
            case EPerioViewFlavor.ToothPos11:
            case EPerioViewFlavor.ToothPos12:
            case EPerioViewFlavor.ToothPos13:
            case EPerioViewFlavor.ToothPos14:
            case EPerioViewFlavor.ToothPos15:
            case EPerioViewFlavor.ToothPos16:
            case EPerioViewFlavor.ToothPos17:
            case EPerioViewFlavor.ToothPos18:
            case EPerioViewFlavor.ToothPos19:
            case EPerioViewFlavor.ToothPos20:
            case EPerioViewFlavor.ToothPos21:
            case EPerioViewFlavor.ToothPos22:
            case EPerioViewFlavor.ToothPos23:
            case EPerioViewFlavor.ToothPos24:
            case EPerioViewFlavor.ToothPos25:
            case EPerioViewFlavor.ToothPos26:
            case EPerioViewFlavor.ToothPos27:
            case EPerioViewFlavor.ToothPos28:
            case EPerioViewFlavor.ToothPos29:
            case EPerioViewFlavor.ToothPos30:
            case EPerioViewFlavor.ToothPos31:
            case EPerioViewFlavor.ToothPos32:
            {
               // Undefined and every single-tooth view get zeros for all three values.
               m_UpperYOffset = 0;
               m_LowerYOffset = 0;
               m_Height = 0;
               break;
            }
            case EPerioViewFlavor.UpperArch:
            {
               // Upper arch only: the lower offset is 0, and the height of 370 is 20 less than the
               // lower arch's 390.
               m_UpperYOffset = 630;
               m_LowerYOffset = 0;
               m_Height = 370;
               break;
            }
            case EPerioViewFlavor.LowerArch:
            {
               m_UpperYOffset = 0;
               m_LowerYOffset = 490;
               m_Height = 390;
               break;
            }
            case EPerioViewFlavor.QuadrantUR:
            case EPerioViewFlavor.QuadrantUL:
            {
               // Both upper quadrants share these values; 770 - 30 gives a height of 740.
               m_UpperYOffset = 1265;
               m_LowerYOffset = 0;
               m_Height = 770-30;
               break;
            }
            case EPerioViewFlavor.QuadrantLL:
            case EPerioViewFlavor.QuadrantLR:
            {
               // Both lower quadrants share an offset of 980 and a height of 760, which is 20 more
               // than the upper quadrants.
               m_UpperYOffset = 0;
               m_LowerYOffset = 980;
               m_Height = 760;
               break;
            }

            case EPerioViewFlavor.RightMouth:
            case EPerioViewFlavor.LeftMouth:
            {
               // The left and right half-mouth views set both offsets, as full-mouth does, with a
               // height of 700.
               m_UpperYOffset = 1325;
               m_LowerYOffset = 1030;
               m_Height = 700;
               break;
            }
         }
      }
		#endregion

      #region Get/Set
      /// <summary>
      /// None of the setters validate their value; any int replaces what the constructor picked.
      /// </summary>
      public int UpperYOffset {
         get {
            return m_UpperYOffset;
         }
         set {
            m_UpperYOffset = value;
         }
      }
		
      public int LowerYOffset {
         get {
            return m_LowerYOffset;
         }
         set {
            m_LowerYOffset = value;
         }
      }
		  

      public int Height {
         get {
            return m_Height; 
         }
         set {
            m_Height = value;
         }
      } 
		#endregion
   }
}
