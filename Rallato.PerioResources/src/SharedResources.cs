/*
 * Loads a fixed catalogue of perio chart images once, from the CommonResources resource set
 * embedded in this assembly, and hands them out through static getters. It also has two loaders
 * that build tooth and implant image sets on demand. The static constructor creates a
 * ResourceManager, and LoadBitmaps pulls every named image through GetBitMap into a private static
 * field or property. Each image getter then returns that cached value. Because all loading happens
 * during static construction, the first use of any SharedResources member pays the whole cost, and
 * any image whose entry is absent or is not a Bitmap stays null. GetImplantBmpSet and GetToothSet
 * bypass this cache and open their own resource sets on every call.
 */
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;

using Rallato.Perio.Common;

namespace Rallato.PerioResources
{
    /// <summary>
    /// Class that is used to access all shared perio images, etc.
    /// </summary>
    public class SharedResources
    {
		//*********************************
		//*				Private	Member
		//*********************************
		private static Image m_Bleeding;
		/// <summary>
		/// These fields are assigned only by LoadBitmaps during static construction and are never
		/// reassigned afterwards. A null value means the named entry was missing or was not a
		/// Bitmap.
		/// </summary>
		private static Image m_Bleeding_Prev;
		private static Image m_Suppuration;
		private static Image m_Suppuration_Prev;
		private static Image m_Bleed_Sup;
		private static Image m_F1;
		private static Image m_F2;
		private static Image m_F3;
		private static Image m_F4;
		private static Image m_Mobility1;
		private static Image m_Mobility2;
		private static Image m_Mobility3;
		private static Image m_Mobility4;
		private static Image m_Green_Dwn;
		private static Image m_Green_Dwn_Light;
		private static Image m_Green_Up;
		private static Image m_Green_Up_Light;
		private static Image m_Red_Dwn;
		private static Image m_Red_Dwn_Light;
		private static Image m_Red_Up;
		private static Image m_Red_Up_Light;
		private static Image m_White;
		private static Image m_Black;

		// attachment bitmaps
		private static Image m_thNavNotSel;
		/// <summary>
		/// m_thNavNotSel above and these twelve numbered fields come from the entries thNav001 to
		/// thNav012 and thNavNotSel. LoadBitmaps loads them in a different order than they are
		/// declared here, which has no effect because no assignment reads another field.
		/// </summary>
		private static Image m_thNav001;
		private static Image m_thNav002;
		private static Image m_thNav003;
		private static Image m_thNav004;
		private static Image m_thNav005;
		private static Image m_thNav006;
		private static Image m_thNav007;
		private static Image m_thNav008;
		private static Image m_thNav009;
		private static Image m_thNav010;
		private static Image m_thNav011;
		private static Image m_thNav012;
		// bitmaps for the soft tissue perio tools.
		private static Image m_Btn00;
		/// <summary>
		/// Each tool button is a triple: the plain image, a _DWN variant and a _RO variant. Each is
		/// loaded from an entry whose name matches the field suffix, so m_Btn03_RO comes from
		/// BTN03_RO. The delete triple is named differently and comes from DelBtn, DelBtn_DWN and
		/// DelBtn_RO.
		/// </summary>
		private static Image m_Btn00_DWN;
		private static Image m_Btn00_RO;
		private static Image m_Btn01;
		private static Image m_Btn01_DWN;
		private static Image m_Btn01_RO;
		private static Image m_Btn02;
		private static Image m_Btn02_DWN;
		private static Image m_Btn02_RO;
		private static Image m_Btn03;
		private static Image m_Btn03_DWN;
		private static Image m_Btn03_RO;
		private static Image m_Btn04;
		private static Image m_Btn04_DWN;
		private static Image m_Btn04_RO;
		private static Image m_Btn05;
		private static Image m_Btn05_DWN;
		private static Image m_Btn05_RO;
		private static Image m_Btn06;
		private static Image m_Btn06_DWN;
		private static Image m_Btn06_RO;
		private static Image m_Btn07;
		private static Image m_Btn07_DWN;
		private static Image m_Btn07_RO;
		private static Image m_Btn08;
		private static Image m_Btn08_DWN;
		private static Image m_Btn08_RO;
		private static Image m_Btn09;
		private static Image m_Btn09_DWN;
		private static Image m_Btn09_RO;
		private static Image m_Btndown;
		private static Image m_Btndown_DWN;
		private static Image m_Btndown_RO;
		private static Image m_Btnleft;
		private static Image m_Btnleft_DWN;
		private static Image m_Btnleft_RO;
		private static Image m_Btnright;
		private static Image m_Btnright_DWN;
		private static Image m_Btnright_RO;
		private static Image m_Btnup;
		private static Image m_Btnup_DWN;
		private static Image m_Btnup_RO;
		private static Image m_BtnoneDash;
		private static Image m_BtnoneDash_DWN;
		private static Image m_BtnoneDash_RO;
		private static Image m_Btnplus;
		private static Image m_Btnplus_DWN;
		private static Image m_Btnplus_RO;
		private static Image m_BtnDel;
		private static Image m_BtnDel_DWN;
		private static Image m_BtnDel_RO;
		private static Image m_nextTooth;
		private static Image m_nextTooth_DWN;
		private static Image m_nextTooth_RO;
		private static Image m_previousTooth;
		private static Image m_previousTooth_DWN;
		private static Image m_previousTooth_RO;

		//*********************************
		// 3DPro tooth images
		//*********************************
		private static Image m_appearance5;
		/// <summary>
		/// m_appearance5 above is loaded from the key appearance5.Image rather than a bare name, so
		/// renaming that entry means changing the key in LoadBitmaps as well.
		/// </summary>
		private static Image m_crown_anterior;
		private static Image m_crown_posterior;
		private static Image m_impact_d2;
		private static Image m_impact_d;
		private static Image m_impact_m2;
		private static Image m_impact_m;
		private static Image m_implant_anterior;
		private static Image m_implant_posterior;
		private static Image m_implant_wo_crown;
		private static Image m_missing;
		private static Image m_pontic_anterior;
		private static Image m_pontic_posterior;
		private static Image m_unerupted;

		
		// load the common bitmaps
		static SharedResources()
		{
			// The base name must match the embedded .resources manifest name. GetExecutingAssembly
			// returns the assembly containing this class, so lookups go to this library and not to
			// the application that calls it.
			ResourceManager	bitmapResMgr = new ResourceManager("Rallato.PerioResources.Res.CommonResources", Assembly.GetExecutingAssembly());
			try
			{
				// There is no catch, so an exception from loading propagates. In a static
				// constructor it surfaces as a TypeInitializationException, and that failure
				// repeats on every later use of the class for the rest of the process.
				LoadBitmaps(bitmapResMgr);
			}
			finally
			{
				// This only drops the local reference. The images already extracted into the
				// static fields and properties stay reachable through them.
				bitmapResMgr = null;
			}
		}
        /// <summary>
        /// Populates the various images/bitmaps
        /// </summary>
        /// <param name="bitmapResMgr"></param>
        private static void LoadBitmaps(ResourceManager bitmapResMgr)
        {
            // Every assignment goes through GetBitMap, so a missing or non-Bitmap entry leaves its
            // field null instead of stopping the load. Callers of the getters must therefore be
            // ready for null.
            m_Bleeding = GetBitMap(bitmapResMgr, "bleeding");
            m_Bleeding_Prev = GetBitMap(bitmapResMgr, "bleedingPrevious");
            m_Suppuration = GetBitMap(bitmapResMgr, "suppuration");
            m_Suppuration_Prev = GetBitMap(bitmapResMgr, "suppurationPrevious");
            m_Bleed_Sup = GetBitMap(bitmapResMgr, "Bleed_Sup");
            m_F1 = GetBitMap(bitmapResMgr, "F1");
            m_F2 = GetBitMap(bitmapResMgr, "F2");
            m_F3 = GetBitMap(bitmapResMgr, "F3");
            m_F4 = GetBitMap(bitmapResMgr, "F4");
            m_Mobility1 = GetBitMap(bitmapResMgr, "mobility1");
            m_Mobility2 = GetBitMap(bitmapResMgr, "mobility2");
            m_Mobility3 = GetBitMap(bitmapResMgr, "mobility3");
            m_Mobility4 = GetBitMap(bitmapResMgr, "mobility4");
            m_Green_Dwn = GetBitMap(bitmapResMgr, "green_dwn");
            m_Green_Dwn_Light = GetBitMap(bitmapResMgr, "green_dwn_light");
            m_Green_Up = GetBitMap(bitmapResMgr, "green_up");
            m_Green_Up_Light = GetBitMap(bitmapResMgr, "green_up_light");
            m_Red_Dwn = GetBitMap(bitmapResMgr, "red_dwn");
            m_Red_Dwn_Light = GetBitMap(bitmapResMgr, "red_dwn_light");
            m_Red_Up = GetBitMap(bitmapResMgr, "red_up");
            m_Red_Up_Light = GetBitMap(bitmapResMgr, "red_up_light");
            // Black is loaded before White although the fields are declared the other way round.
            // This is harmless because each assignment is independent.
            m_Black = GetBitMap(bitmapResMgr, "black");
            m_White = GetBitMap(bitmapResMgr, "white");

            // load ATTACHMENT images...
            m_thNav001 = GetBitMap(bitmapResMgr, "thNav001");
            m_thNav002 = GetBitMap(bitmapResMgr, "thNav002");
            m_thNav003 = GetBitMap(bitmapResMgr, "thNav003");
            m_thNav004 = GetBitMap(bitmapResMgr, "thNav004");
            m_thNav005 = GetBitMap(bitmapResMgr, "thNav005");
            m_thNav006 = GetBitMap(bitmapResMgr, "thNav006");
            m_thNav007 = GetBitMap(bitmapResMgr, "thNav007");
            m_thNav008 = GetBitMap(bitmapResMgr, "thNav008");
            m_thNav009 = GetBitMap(bitmapResMgr, "thNav009");
            m_thNav010 = GetBitMap(bitmapResMgr, "thNav010");
            m_thNav011 = GetBitMap(bitmapResMgr, "thNav011");
            m_thNav012 = GetBitMap(bitmapResMgr, "thNav012");
            m_thNavNotSel = GetBitMap(bitmapResMgr, "thNavNotSel");

			// load soft tissue perio tool images...
            m_Btn00 = GetBitMap(bitmapResMgr, "BTN00");
            m_Btn00_DWN = GetBitMap(bitmapResMgr, "BTN00_DWN");
            m_Btn00_RO = GetBitMap(bitmapResMgr, "BTN00_RO");
            m_Btn01 = GetBitMap(bitmapResMgr, "BTN01");
            m_Btn01_DWN = GetBitMap(bitmapResMgr, "BTN01_DWN");
            m_Btn01_RO = GetBitMap(bitmapResMgr, "BTN01_RO");
            m_Btn02 = GetBitMap(bitmapResMgr, "BTN02");
            m_Btn02_DWN = GetBitMap(bitmapResMgr, "BTN02_DWN");
            m_Btn02_RO = GetBitMap(bitmapResMgr, "BTN02_RO");
            m_Btn03 = GetBitMap(bitmapResMgr, "BTN03");
            m_Btn03_DWN = GetBitMap(bitmapResMgr, "BTN03_DWN");
            m_Btn03_RO = GetBitMap(bitmapResMgr, "BTN03_RO");
            m_Btn04 = GetBitMap(bitmapResMgr, "BTN04");
            m_Btn04_DWN = GetBitMap(bitmapResMgr, "BTN04_DWN");
            m_Btn04_RO = GetBitMap(bitmapResMgr, "BTN04_RO");
            m_Btn05 = GetBitMap(bitmapResMgr, "BTN05");
            m_Btn05_DWN = GetBitMap(bitmapResMgr, "BTN05_DWN");
            m_Btn05_RO = GetBitMap(bitmapResMgr, "BTN05_RO");
            m_Btn06 = GetBitMap(bitmapResMgr, "BTN06");
            m_Btn06_DWN = GetBitMap(bitmapResMgr, "BTN06_DWN");
            m_Btn06_RO = GetBitMap(bitmapResMgr, "BTN06_RO");
            m_Btn07 = GetBitMap(bitmapResMgr, "BTN07");
            m_Btn07_DWN = GetBitMap(bitmapResMgr, "BTN07_DWN");
            m_Btn07_RO = GetBitMap(bitmapResMgr, "BTN07_RO");
            m_Btn08 = GetBitMap(bitmapResMgr, "BTN08");
            m_Btn08_DWN = GetBitMap(bitmapResMgr, "BTN08_DWN");
            m_Btn08_RO = GetBitMap(bitmapResMgr, "BTN08_RO");
            m_Btn09 = GetBitMap(bitmapResMgr, "BTN09");
            m_Btn09_DWN = GetBitMap(bitmapResMgr, "BTN09_DWN");
            m_Btn09_RO = GetBitMap(bitmapResMgr, "BTN09_RO");
            m_Btndown = GetBitMap(bitmapResMgr, "BTNdown");
            m_Btndown_DWN = GetBitMap(bitmapResMgr, "BTNdown_DWN");
            m_Btndown_RO = GetBitMap(bitmapResMgr, "BTNdown_RO");
            m_Btnleft = GetBitMap(bitmapResMgr, "BTNleft");
            m_Btnleft_DWN = GetBitMap(bitmapResMgr, "BTNleft_DWN");
            m_Btnleft_RO = GetBitMap(bitmapResMgr, "BTNleft_RO");
            m_Btnright = GetBitMap(bitmapResMgr, "BTNright");
            m_Btnright_DWN = GetBitMap(bitmapResMgr, "BTNright_DWN");
            m_Btnright_RO = GetBitMap(bitmapResMgr, "BTNright_RO");
            m_Btnup = GetBitMap(bitmapResMgr, "BTNup");
            m_Btnup_DWN = GetBitMap(bitmapResMgr, "BTNup_DWN");
            m_Btnup_RO = GetBitMap(bitmapResMgr, "BTNup_RO");
            m_BtnoneDash = GetBitMap(bitmapResMgr, "BTNoneDash");
            m_BtnoneDash_DWN = GetBitMap(bitmapResMgr, "BTNoneDash_DWN");
            m_BtnoneDash_RO = GetBitMap(bitmapResMgr, "BTNoneDash_RO");
            m_Btnplus = GetBitMap(bitmapResMgr, "BTNplus");
            m_Btnplus_DWN = GetBitMap(bitmapResMgr, "BTNplus_DWN");
            m_Btnplus_RO = GetBitMap(bitmapResMgr, "BTNplus_RO");
            m_BtnDel = GetBitMap(bitmapResMgr, "DelBtn");
            m_BtnDel_DWN = GetBitMap(bitmapResMgr, "DelBtn_DWN");
            m_BtnDel_RO = GetBitMap(bitmapResMgr, "DelBtn_RO");
            m_nextTooth = GetBitMap(bitmapResMgr, "nextTooth");
            m_nextTooth_DWN = GetBitMap(bitmapResMgr, "nextTooth_DWN");
            m_nextTooth_RO = GetBitMap(bitmapResMgr, "nextTooth_RO");
            m_previousTooth = GetBitMap(bitmapResMgr, "previousTooth");
            m_previousTooth_DWN = GetBitMap(bitmapResMgr, "previousTooth_DWN");
            m_previousTooth_RO = GetBitMap(bitmapResMgr, "previousTooth_RO");

            // These tooth state images come from the same CommonResources set as the perio images,
            // not from the per-style tooth sets that GetToothSet opens, so they do not change with
            // the chosen tooth style.
            m_crown_anterior = GetBitMap(bitmapResMgr, "crown_anterior");
            m_crown_posterior = GetBitMap(bitmapResMgr, "crown_posterior");
            
            m_impact_d2 = GetBitMap(bitmapResMgr, "impact_d2");
            m_impact_d = GetBitMap(bitmapResMgr, "impact_d");
            m_impact_m2 = GetBitMap(bitmapResMgr, "impact_m2");
            m_impact_m = GetBitMap(bitmapResMgr, "impact_m");
            m_implant_anterior = GetBitMap(bitmapResMgr, "implant_anterior");
            m_implant_posterior = GetBitMap(bitmapResMgr, "implant_posterior");
            m_implant_wo_crown = GetBitMap(bitmapResMgr, "implant_wo_crown");
            m_missing = GetBitMap(bitmapResMgr, "missing");
            m_pontic_anterior = GetBitMap(bitmapResMgr, "pontic_anterior");
            m_pontic_posterior = GetBitMap(bitmapResMgr, "pontic_posterior");
            m_unerupted = GetBitMap(bitmapResMgr, "unerupted");

            // Load appearance from 0.5 toothset...
            m_appearance5 = GetBitMap(bitmapResMgr, "appearance5.Image");

            // These four values live in static auto-properties with private setters rather than
            // backing fields. This call chain inside the static constructor is the only place they
            // receive a value.
            ProgressionGradesChart = GetBitMap(bitmapResMgr, "progressionGradesChart");
            PeriodontitisStagesChart = GetBitMap(bitmapResMgr, "periodontitisStagesChart");
            RallatoInfoIcon12 = GetBitMap(bitmapResMgr, "RALLATO_info_icon_12");
            RallatoInfoIcon24 = GetBitMap(bitmapResMgr, "RALLATO_info_icon_24");
        }
        /// <summary>
        /// Retrieves a bitmap from the given resource manager.
        /// If the image is not found, it simply returns null
        /// </summary>
        /// <param name="bitmapResMgr">Resource Manager from which to pull out the given image</param>
        /// <param name="resourceName">Name of the resource that corresponds to the image to pull out</param>
        /// <returns></returns>
        private static Bitmap GetBitMap(ResourceManager bitmapResMgr, string resourceName)
        {
            object	tempObj1;
            Bitmap	retVal = null;

            // GetObject returns null when the resource set exists but has no entry with this name.
            // That null skips the type test, so retVal stays null.
            tempObj1 = bitmapResMgr.GetObject(resourceName);
            if (null != tempObj1)
            {
                // Only the type test sits inside the try. An exception from GetObject itself, for
                // example when the resource set cannot be located, is not caught here and
                // propagates to the static constructor.
                try
                {
                    // Only a Bitmap is accepted. An entry stored as any other type, such as an
                    // Icon or a string, gives null even though GetObject found it.
                    if (tempObj1 is Bitmap)
                    {
                        retVal = tempObj1 as Bitmap;
                    }
                }
                catch
                {
                    // If the type check throws, the result falls back to null, so this method
                    // reports every failure inside the try as null rather than as an exception.
                    retVal = null;
                }
            }
            // The Bitmap returned is the object GetObject produced, not a copy, and it becomes the
            // single shared instance held by a static field.
            return retVal;
        }
        
#region üë§	Basic Perio Images
        /// <summary>
        /// Like every image getter here, this returns the cached static instance rather than a
        /// copy, so all callers share one Image. Disposing it or drawing onto it affects every
        /// other user, and the result is null if the entry failed to load.
        /// </summary>
        public static Image Bleeding()
        {
            return m_Bleeding;
        }
        public static Image Bleeding_Prev()
        {
            return m_Bleeding_Prev;
        }
        public static Image Suppuration()
        {
            return m_Suppuration;
        }
        /// <summary>
        /// Returns the image loaded from the Bleed_Sup entry, which is a separate resource and is
        /// not composed from the bleeding and suppuration images.
        /// </summary>
        public static Image Bleed_Sup()
        {
            return m_Bleed_Sup;
        }
        public static Image Suppuration_Prev()
        {
            return m_Suppuration_Prev;
        }
        /// <summary>
        /// The digit in F1 to F4 matches the entry name, so F3 returns the image loaded from the F3
        /// entry. The four are independent of one another.
        /// </summary>
        public static Image F1()
        {
            return m_F1;
        }
        public static Image F2()
        {
            return m_F2;
        }
        public static Image F3()
        {
            return m_F3;
        }
        public static Image F4()
        {
            return m_F4;
        }
        /// <summary>
        /// Mobility1 to Mobility4 return images loaded from the entries mobility1 to mobility4,
        /// whose names start in lower case unlike the method names.
        /// </summary>
        public static Image Mobility1()
        {
            return m_Mobility1;
        }
        public static Image Mobility2()
        {
            return m_Mobility2;
        }
        public static Image Mobility3()
        {
            return m_Mobility3;
        }
        public static Image Mobility4()
        {
            return m_Mobility4;
        }
        /// <summary>
        /// The arrow getters come in four colour and direction pairs, each with a _Light variant
        /// loaded from an entry ending in _light. For example, Red_Up_Light returns the image from
        /// red_up_light.
        /// </summary>
        public static Image Green_Dwn()
        {
            return m_Green_Dwn;
        }
        public static Image Green_Dwn_Light()
        {
            return m_Green_Dwn_Light;
        }
        public static Image Green_Up()
        {
            return m_Green_Up;
        }
        public static Image Green_Up_Light()
        {
            return m_Green_Up_Light;
        }
        public static Image Red_Dwn()
        {
            return m_Red_Dwn;
        }
        public static Image Red_Dwn_Light()
        {
            return m_Red_Dwn_Light;
        }
        public static Image Red_Up()
        {
            return m_Red_Up;
        }
        public static Image Red_Up_Light()
        {
            return m_Red_Up_Light;
        }
        /// <summary>
        /// Black and White return the images loaded from the entries black and white.
        /// </summary>
        public static Image Black()
        {
            return m_Black;
        }
        public static Image White()
        {
            return m_White;
        }
#endregion
#region üë§	Implant Bitmaps
        /// <summary>
        /// Probes exactly four keys, Image0 to Image3, in the implants resource set and appends
        /// each entry that exists to the caller's list in index order. A set holding Image0, Image1
        /// and Image3 therefore adds three items, and the list keeps no gap for the missing one.
        /// </summary>
        public static void GetImplantBmpSet(ref ArrayList images)
        {
            // A new ResourceManager is created on every call, so nothing from the implants set is
            // cached in the class fields.
            ResourceManager implantBitmapResMgr = new ResourceManager("Rallato.PerioResources.res.implants", Assembly.GetExecutingAssembly());
            object obj1;
            string resName;
            // The bound of 4 is fixed, so an entry named Image4 or higher is never read.
            for(int i = 0; i < 4; i++)
            {
                resName = "Image" + i.ToString();
                // Unlike GetBitMap, there is no Bitmap type check here, so whatever object the
                // entry holds is added as it is.
                obj1 = implantBitmapResMgr.GetObject( resName );
                if( null != obj1 )
                {
                    // The list is appended to and never cleared, so calling twice with the same
                    // list adds the images twice. The list must be non-null whenever at least one
                    // entry is found, or Add throws a NullReferenceException.
                    images.Add(obj1);
                }
            }
        }
#endregion
#region üë§	Tooth/3dPro Bitmaps
		/// <summary> Retrieve a wet or dry tooth bitmap sets</summary>
		/// <param name="tempToothSet">EToothSets enumeration - specifies bitmap set to return</param>
		/// <returns>RallatoToothBmpSet object</returns>
		public static RallatoToothBmpSet GetToothSet(EToothSets tempToothSet)
		{
			// Each call builds a fresh ResourceManager for the chosen style and wraps it, with a
			// set name, in a new RallatoToothBmpSet. Nothing is cached, so repeated calls for the
			// same style produce separate set objects.
			ResourceManager toothSetResMgr;
			// This starting value is overwritten by every branch of the switch, including the
			// default branch.
			string setName = "Shaded";
            // 3DPro BitmapSets : 0,1,2,4,3
            switch (tempToothSet)
            {
                // Each case pairs a resource base name with a set name. For example,
                // EToothSets.SetNew3Dc opens res.SetNew3Dc and labels it ShadedGrey.
                case EToothSets.SetNew3Da:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3Da", Assembly.GetExecutingAssembly());
                    setName = "Shaded";
                    break;
                case EToothSets.SetNew3Db:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3Db", Assembly.GetExecutingAssembly());
                    setName = "LightShaded";
                    break;
                case EToothSets.SetNew3Dc:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3Dc", Assembly.GetExecutingAssembly());
                    setName = "ShadedGrey";
                    break;
                case EToothSets.SetNew3Dd:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3Dd", Assembly.GetExecutingAssembly());
                    setName = "ColorOutline";
                    break;
                case EToothSets.SetNew3De:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3De", Assembly.GetExecutingAssembly());
                    setName = "Outline";
                    break;
                // The PaintTypes cases follow the same pattern, and each 75 variant opens its own
                // resource set. So PaintTypesHatched75 gives res.PaintTypesHatched75 named
                // HatchedCrowns75.
                case EToothSets.PaintTypesCrown:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesCrown", Assembly.GetExecutingAssembly());
                    setName = "SolidCrowns";
                    break;
                case EToothSets.PaintTypesHatched:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesHatched", Assembly.GetExecutingAssembly());
                    setName = "HatchedCrowns";
                    break;
                case EToothSets.PaintTypesOutlined:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesOutlined", Assembly.GetExecutingAssembly());
                    setName = "OutlinedCrowns";
                    break;
                case EToothSets.PaintTypesCrown75:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesCrown75", Assembly.GetExecutingAssembly());
                    setName = "SolidCrowns75";
                    break;
                case EToothSets.PaintTypesHatched75:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesHatched75", Assembly.GetExecutingAssembly());
                    setName = "HatchedCrowns75";
                    break;
                case EToothSets.PaintTypesOutlined75:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.PaintTypesOutlined75", Assembly.GetExecutingAssembly());
                    setName = "OutlinedCrowns75";
                    break;
                // Any value not listed, including an integer cast to EToothSets outside its
                // members, gets the same resource set and name as SetNew3Da. An unrecognised value
                // therefore still yields a Shaded set rather than failing in the switch.
                default:
                    toothSetResMgr = new ResourceManager("Rallato.PerioResources.res.SetNew3Da", Assembly.GetExecutingAssembly());
                    setName = "Shaded";
                    break;
            }
			// The manager itself is handed over and this method reads nothing from it, so any
			// lookup through it happens after this method returns.
			return new RallatoToothBmpSet(setName, toothSetResMgr);
		}
        /// <summary>
        /// The tooth state getters return images from CommonResources and are independent of any
        /// set that GetToothSet builds.
        /// </summary>
        public static Image Crown_Anterior()
        {
            return m_crown_anterior;
        }
        public static Image Crown_Posterior()
        {
            return m_crown_posterior;
        }
        /// <summary>
        /// Impact_D2, Impact_D, Impact_M2 and Impact_M each return their own image, loaded from
        /// impact_d2, impact_d, impact_m2 and impact_m respectively.
        /// </summary>
        public static Image Impact_D2()
        {
            return m_impact_d2;
        }
        public static Image Impact_D()
        {
            return m_impact_d;
        }
        public static Image Impact_M2()
        {
            return m_impact_m2;
        }
        public static Image Impact_M()
        {
            return m_impact_m;
        }
        public static Image Implant_Anterior()
        {
            return m_implant_anterior;
        }
        public static Image Implant_Posterior()
        {
            return m_implant_posterior;
        }
        /// <summary>
        /// Loaded from the entry implant_wo_crown, separately from the anterior and posterior
        /// implant images.
        /// </summary>
        public static Image Implant_WO_Crown()
        {
            return m_implant_wo_crown;
        }
        /// <summary>
        /// Missing, the two pontic getters and Unerupted return images loaded from the entries with
        /// the same lower-case names.
        /// </summary>
        public static Image Missing()
        {
            return m_missing;
        }
        public static Image Pontic_Anterior()
        {
            return m_pontic_anterior;
        }
        public static Image Pontic_Posterior()
        {
            return m_pontic_posterior;
        }
        public static Image Unerupted()
        {
            return m_unerupted;
        }
#endregion
#region üë§	attachment bitmaps
        /// <summary>
        /// Nav001 to Nav012 return the images loaded from thNav001 to thNav012, matched by their
        /// three-digit number.
        /// </summary>
        public static Image Nav001()
        {
            return m_thNav001;
        }
        public static Image Nav002()
        {
            return m_thNav002;
        }
        public static Image Nav003()
        {
            return m_thNav003;
        }
        public static Image Nav004()
        {
            return m_thNav004;
        }
        public static Image Nav005()
        {
            return m_thNav005;
        }
        public static Image Nav006()
        {
            return m_thNav006;
        }
        /// <summary>
        /// Pocket Indicator - 001 - Male 'hat'
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav007()
        {
            return m_thNav007;
        }
        /// <summary>
        /// Pocket Indicator - 002 - Card/badge
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav008()
        {
            return m_thNav008;
        }
        /// <summary>
        /// Pocket Indicator - 003 - Smiley
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav009()
        {
            return m_thNav009;
        }
        /// <summary>
        /// Pocket Indicator - 008 - Class II furcation indicator
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav010()
        {
            return m_thNav010;
        }
        /// <summary>
        /// Plaque Indicator - Up arrow
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav011()
        {
            return m_thNav011;
        }
        /// <summary>
        /// Plaque Indicator - Down arrow
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image Nav012()
        {
            return m_thNav012;
        }
        /// <summary>
        /// None Selected Bitmap
        /// </summary>
        /// <returns>Bitmap</returns>
        public static Image NavNotSel()
        {
            // Loaded from thNavNotSel, and like the numbered images it is null if that entry is
            // absent.
            return m_thNavNotSel;
        }

#endregion
#region üë§	soft tissue perio tool bitmaps
        /// <summary>
        /// Each tool button has three getters, for the base image, the _DWN variant and the _RO
        /// variant, and each returns its own cached image.
        /// </summary>
        public static Image Btn00()
        {
            return m_Btn00;
        }
        public static Image Btn00_DWN()
        {
            return m_Btn00_DWN;
        }
        public static Image Btn00_RO()
        {
            return m_Btn00_RO;
        }
        public static Image Btn01()
        {
            return m_Btn01;
        }
        public static Image Btn01_DWN()
        {
            return m_Btn01_DWN;
        }
        public static Image Btn01_RO()
        {
            return m_Btn01_RO;
        }
        public static Image Btn02()
        {
            return m_Btn02;
        }
        public static Image Btn02_DWN()
        {
            return m_Btn02_DWN;
        }
        public static Image Btn02_RO()
        {
            return m_Btn02_RO;
        }
        public static Image Btn03()
        {
            return m_Btn03;
        }
        public static Image Btn03_DWN()
        {
            return m_Btn03_DWN;
        }
        public static Image Btn03_RO()
        {
            return m_Btn03_RO;
        }
        public static Image Btn04()
        {
            return m_Btn04;
        }
        public static Image Btn04_DWN()
        {
            return m_Btn04_DWN;
        }
        public static Image Btn04_RO()
        {
            return m_Btn04_RO;
        }
        public static Image Btn05()
        {
            return m_Btn05;
        }
        public static Image Btn05_DWN()
        {
            return m_Btn05_DWN;
        }
        public static Image Btn05_RO()
        {
            return m_Btn05_RO;
        }
        public static Image Btn06()
        {
            return m_Btn06;
        }
        public static Image Btn06_DWN()
        {
            return m_Btn06_DWN;
        }
        public static Image Btn06_RO()
        {
            return m_Btn06_RO;
        }
        public static Image Btn07()
        {
            return m_Btn07;
        }
        public static Image Btn07_DWN()
        {
            return m_Btn07_DWN;
        }
        public static Image Btn07_RO()
        {
            return m_Btn07_RO;
        }
        public static Image Btn08()
        {
            return m_Btn08;
        }
        public static Image Btn08_DWN()
        {
            return m_Btn08_DWN;
        }
        public static Image Btn08_RO()
        {
            return m_Btn08_RO;
        }
        public static Image Btn09()
        {
            return m_Btn09;
        }
        public static Image Btn09_DWN()
        {
            return m_Btn09_DWN;
        }
        public static Image Btn09_RO()
        {
            return m_Btn09_RO;
        }
        /// <summary>
        /// The arrow buttons follow the same triple pattern and are loaded from BTNdown, BTNleft,
        /// BTNright and BTNup plus their _DWN and _RO suffixes.
        /// </summary>
        public static Image Btndown()
        {
            return m_Btndown;
        }
        public static Image Btndown_DWN()
        {
            return m_Btndown_DWN;
        }
        public static Image Btndown_RO()
        {
            return m_Btndown_RO;
        }
        public static Image Btnleft()
        {
            return m_Btnleft;
        }
        public static Image Btnleft_DWN()
        {
            return m_Btnleft_DWN;
        }
        public static Image Btnleft_RO()
        {
            return m_Btnleft_RO;
        }
        public static Image Btnright()
        {
            return m_Btnright;
        }
        public static Image Btnright_DWN()
        {
            return m_Btnright_DWN;
        }
        public static Image Btnright_RO()
        {
            return m_Btnright_RO;
        }
        public static Image Btnup()
        {
            return m_Btnup;
        }
        public static Image Btnup_DWN()
        {
            return m_Btnup_DWN;
        }
        public static Image Btnup_RO()
        {
            return m_Btnup_RO;
        }
        public static Image BtnoneDash()
        {
            return m_BtnoneDash;
        }
        public static Image BtnoneDash_DWN()
        {
            return m_BtnoneDash_DWN;
        }
        public static Image BtnoneDash_RO()
        {
            return m_BtnoneDash_RO;
        }
        public static Image Btnplus()
        {
            return m_Btnplus;
        }
        public static Image Btnplus_DWN()
        {
            return m_Btnplus_DWN;
        }
        public static Image Btnplus_RO()
        {
            return m_Btnplus_RO;
        }
        /// <summary>
        /// The method is named BTNDel, the field m_BtnDel and the entry DelBtn, and all three refer
        /// to the same image.
        /// </summary>
        public static Image BTNDel()
        {
            return m_BtnDel;
        }
        public static Image BTNDel_DWN()
        {
            return m_BtnDel_DWN;
        }
        public static Image BTNDel_RO()
        {
            return m_BtnDel_RO;
        }
        /// <summary>
        /// NextTooth and PreviousTooth return images from the nextTooth and previousTooth entries
        /// and follow the same triple pattern.
        /// </summary>
        public static Image NextTooth()
        {
            return m_nextTooth;
        }
        public static Image NextTooth_DWN()
        {
            return m_nextTooth_DWN;
        }
        public static Image NextTooth_RO()
        {
            return m_nextTooth_RO;
        }
        public static Image PreviousTooth()
        {
            return m_previousTooth;
        }
        public static Image PreviousTooth_DWN()
        {
            return m_previousTooth_DWN;
        }
        public static Image PreviousTooth_RO()
        {
            return m_previousTooth_RO;
        }
        #endregion

    #region üë§	0.5 Appearance image
        /// <summary>
        /// Returns the image loaded from the key appearance5.Image. It is null if that key is
        /// absent or holds something other than a Bitmap.
        /// </summary>
        public static System.Drawing.Image Appearance5()
        {
            return m_appearance5;
        }
#endregion

        /// <summary>
        /// Set only by LoadBitmaps through the private setter, so outside code can read it but
        /// never replace it. It is null if progressionGradesChart did not load as a Bitmap.
        /// </summary>
        public static System.Drawing.Image ProgressionGradesChart { get; private set; }

        /// <summary>
        /// Loaded from periodontitisStagesChart under the same rules: set once during static
        /// construction and null on failure.
        /// </summary>
        public static System.Drawing.Image PeriodontitisStagesChart { get; private set; }

        /// <summary>
        /// RallatoInfoIcon12 and RallatoInfoIcon24 come from the entries RALLATO_info_icon_12 and
        /// RALLATO_info_icon_24. They pass through GetBitMap, which only accepts Bitmap, yet are
        /// exposed as Image like the rest.
        /// </summary>
        public static System.Drawing.Image RallatoInfoIcon12 { get; private set; }

        public static System.Drawing.Image RallatoInfoIcon24 { get; private set; }

    }

    /// <summary>
    /// Polyline is 0 and Polygon is 1. Both values are set explicitly, so reordering the members
    /// does not change their numbers.
    /// </summary>
    internal enum ToothWMFDataDrawType
    {
        Polyline = 0,
        Polygon = 1
    };
}
