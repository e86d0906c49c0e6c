/*
 * Turns a stored tooth number into display text for either Universal or International numbering.
 * GetToothNum picks the converter, and any other numbering system gets an empty string. The
 * Universal converter maps stored ranges to plain numbers, numbers shifted down by ten, or letters
 * counted from 'A'. The International converter maps permanent and primary ranges to two-digit
 * codes by arithmetic, with a few fixed special cases.
 */
using System;
using ToothNumberingSystem = Rallato.Common.Mouth.EToothNumberingSystem;

namespace Rallato.Shared.Nondb
{
    public class ToothFormatting
    {
        #region Constants

        private const int SUPERNUMERARY_TOOTH_OFFSET = 10;

        private const int FIRST_VALID_STORED_PRIMARY_SUPERNUMERARY = 93;
        private const int LAST_VALID_STORED_PRIMARY_SUPERNUMERARY = 112;

        private const int FIRST_VALID_DISPLAYABLE_ADULT = 1;
        private const int LAST_VALID_DISPLAYABLE_ADULT = 32;

        private const int FIRST_VALID_STORED_PRIMARY = 33;
        private const int LAST_VALID_STORED_PRIMARY = 52;

        private const int FIRST_VALID_DISPLAYABLE_ADULT_SUPERNUMERARY = 51;
        private const int LAST_VALID_DISPLAYABLE_ADULT_SUPERNUMERARY = 82;

        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses a branch by range, highest stored band first, and returns text only; no input
        /// raises an exception.
        /// </summary>
        private static string GetUSToothNum(int iToothNum)
        {
            //US Style always are stored in the htm data submission file as:
            //1-32 for Perm Teeth
            //33-52 for Primary Teeth
            //61-92 for Supernumary Teeth
            //93-112 for Primary  Supernumary Teeth

            int iTemp;
            string sTempChar;
            string stringToReturn;

            // 'A' is character 65, so 93 gives "AS" and 112 gives "TS".
            if ((iToothNum >= FIRST_VALID_STORED_PRIMARY_SUPERNUMERARY) && (iToothNum <= LAST_VALID_STORED_PRIMARY_SUPERNUMERARY))
            { 
                char alphaTeeth = (char)((iToothNum-FIRST_VALID_STORED_PRIMARY_SUPERNUMERARY)+65);
                sTempChar = alphaTeeth.ToString();

                stringToReturn = "" + sTempChar + "S";
            }
            else 
                if ((iToothNum >= FIRST_VALID_DISPLAYABLE_ADULT_SUPERNUMERARY+10) && (iToothNum <= FIRST_VALID_STORED_PRIMARY_SUPERNUMERARY-1))
                {
                    iTemp = iToothNum - SUPERNUMERARY_TOOTH_OFFSET;
                    stringToReturn = System.Convert.ToString(iTemp);

                }
                else
                    if (iToothNum <= LAST_VALID_DISPLAYABLE_ADULT)
                    {
                        stringToReturn = System.Convert.ToString(iToothNum);
                    }
                    else
                    {
                        //Alpha for Primary
                        sTempChar = ((char)((iToothNum-FIRST_VALID_STORED_PRIMARY)+65)).ToString();
                        stringToReturn = sTempChar;
                    }

            return (stringToReturn);
        }

        /// <summary>
        /// The default of 99 survives for any value that no test below matches, such as 53 or 100.
        /// </summary>
        private static string GetIntlToothNum(int iToothNum)
        {
            int iTemp = 99;

            if (iToothNum == 67)
            {
                iTemp = 99;
            }
            // These ifs are independent; only the test for 91 is joined to the range chain. So 61,
            // 67, 71 and 81 also reach the chain, but none of them is 52 or less, so their set
            // values are kept: 61 gives "19", 71 "29", 81 "39", 67 "99".
            if (iToothNum == 61)
            {
                iTemp = 19;
            }
            if (iToothNum == 71)
            {
                iTemp = 29;
            }
            if (iToothNum == 81)
            {
                iTemp = 39;
            }
            if (iToothNum == 91)
            {
                iTemp = 49;
            }
            else
                if (iToothNum <= 8)
                {
                    iTemp = 9 - iToothNum;
                    iTemp +=SUPERNUMERARY_TOOTH_OFFSET;
                }
                else if (iToothNum <= 16)
                {
                    iTemp = iToothNum - 8;
                    iTemp+= 20;
                }
                else if (iToothNum <= 24)
                {
                    iTemp = 9 - (iToothNum - 16);
                    iTemp+= 30;
                }
                else if (iToothNum <= 32)
                {
                    iTemp = iToothNum - 24;
                    iTemp += 40;
                }
                else if (iToothNum <= 37)
                {
                    iTemp = 6 - (iToothNum - 32);
                    iTemp += 50;
                }
                else if (iToothNum <= 42)
                {
                    iTemp = iToothNum - 37;
                    iTemp += 60;
                }
                else if (iToothNum <= 47)
                {
                    iTemp = 6 - (iToothNum - 42);
                    iTemp += 70;
                }
                else if (iToothNum <= 52)
                {
                    iTemp = iToothNum - 47;
                    iTemp += 80;
                }

            return System.Convert.ToString(iTemp);
        }

        #endregion

        /// <summary>
        /// Dispatches on the numbering system; the stored number is passed through unchanged to the
        /// chosen converter.
        /// </summary>
        public static string GetToothNum(int iToothNum, ToothNumberingSystem ToothSystem)
        {
            if (ToothSystem == ToothNumberingSystem.Universal)
            {
                return GetUSToothNum(iToothNum);
            }
            else if (ToothSystem == ToothNumberingSystem.International)
            {
                return GetIntlToothNum(iToothNum);
            }
            return "";
        }
    }
}
