/*
 * Builds and reads a pair of files that hold tooth paint-type PNG images. One is a data file of
 * fixed-size records. The other is an index: a BinaryFormatter-serialized Hashtable that maps a
 * key (tooth code, paint type code, three surface masks) to the image's offset and length.
 * WriteAllData sorts the source images in natural name order, turns each file name into a key
 * through PopulateKeyStruct, writes the bytes in the record layout whose size band holds them and
 * saves the index at the end. ReadData turns a tooth number, a paint type number and three masks
 * into the same kind of key through PopulateReadKey, looks it up in the deserialized index and has
 * a record reader return the bitmap. The code tables and the temporary-file list are static state
 * prepared by Instance, which must be read before anything else; AddBitmap and RemoveTempFiles
 * track and delete files handed back by reads.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rallato.Shared.Nondb.PaintType
{
    /// <summary>
    /// Instance hands out one shared object. The code tables and the temporary-file list are static
    /// fields filled inside Instance, while PNGchars is a per-object field.
    /// </summary>
    public class PaintTypeUtility
    {
        /// <summary>
        /// NOTE: This class is build in such a manner for the sole purpose of creating a index file which will contain 
        /// offset to a binary file which contains bitmaps. So all the write and read file manipulation should be 
        /// consider purely as a technical knowledge base that is require to understand the code implemented methods 
        /// in writing and reading of the bitmaps.
        /// </summary>
        /// 

        #region Constants

        private const int _1K = 1000;
        /// <summary>
        /// Together with _1K, these are byte counts in decimal thousands, not multiples of 1024.
        /// WriteAllData uses each one as the inclusive upper bound of a size band that picks a
        /// RecordLayout type, so a 3,000-byte PNG goes to the 3K layout and a 3,001-byte PNG to the
        /// 4K layout. Where the series skips a value, such as 6K or 9K to 14K, the next larger
        /// layout covers that range.
        /// </summary>
        private const int _3K = 3000;
        private const int _4K = 4000;
        private const int _5K = 5000;
        private const int _7K = 7000;
        private const int _8K = 8000;
        private const int _15K = 15000;
        private const int _17K = 17000;
        private const int _18K = 18000;
        private const int _19K = 19000;
        private const int _20K = 20000;
        private const int _21K = 21000;
        private const int _22K = 22000;
        private const int _23K = 23000;
        private const int _24K = 24000;
        private const int _25K = 25000;
        private const int _26K = 26000;
        private const int _27K = 27000;
        private const int _35K = 35000;
        private const int _37K = 37000;

        #endregion

        #region Member Variables

        /// <summary>
        /// Singleton instance of class
        /// </summary>
        private static volatile PaintTypeUtility m_instance;

        /// <summary>
        /// Lock object for the creation block in Instance; in this class it is locked nowhere else.
        /// </summary>
        private static object m_syncroot = new Object();

        /// <summary>
        /// Command Specific Codes
        /// </summary>
        public static volatile MODCodes m_mCodes;

        /// <summary>
        /// Teeth Specfic Codes
        /// </summary>
        public static volatile TeethCodes m_tCodes;

        /// <summary>
        /// PaintTypes Specific Codes
        /// </summary>
        public static volatile PaintTypeCodes m_pCodes;

        /// <summary>
        /// Arraylist of PaintTypes information in form of strings
        /// </summary>
        private static volatile ArrayList m_temporaryBitmaps; // string

        /// <summary>
        /// Message of the exception that ReadData throws when PopulateReadKey finds no index entry
        /// for the requested tooth, paint type and masks.
        /// </summary>
        private static string m_dataNotFound = "data not found";

        #endregion

        #region Properties

        /// <summary>
        /// Gets access to a single instance of PaintTypeUtility. 
        /// </summary>
        public static PaintTypeUtility Instance
        {
            get
            {
                // The first check runs without the lock, so every call after initialization
                // returns at once. The fields are volatile, so a thread that sees m_instance set
                // also sees the tables written before it.
                if (m_instance == null)
                {
                    // Threads that found no instance wait here, and the second test lets only the
                    // first of them build the tables and the object.
                    lock (m_syncroot)
                    {
                        if (m_instance == null)
                        {
                            // The code tables and the temp-file list are filled only on first
                            // access through Instance, so the static fields are null until
                            // Instance has been read once. The instance is published after
                            // them, so a table that fails to load (its file missing) leaves no
                            // instance without its tables and the next access tries again.
                            m_mCodes = MODCodes.Instance;
                            m_tCodes = TeethCodes.Instance;
                            m_pCodes = PaintTypeCodes.Instance;
                            m_temporaryBitmaps = new ArrayList();
                            m_instance = new PaintTypeUtility();
                        }
                    }
                    
                }
                return m_instance;
            }
        }

        #endregion

        #region Constructor
        #endregion

        #region IComparer Helper Class

        /// <summary>
        /// Orders strings the way WriteAllData needs for its source file list. Runs of digits
        /// compare by numeric value instead of character by character, letters ignore case, and
        /// other characters compare by char code. For example "a2" sorts before "a10", which a
        /// plain ordinal sort would reverse. Both arguments are cast to string, so a non-string
        /// argument throws InvalidCastException.
        /// </summary>
        internal class KeyComparer : IComparer
        {
            public int Compare(object ps1, object ps2)
            {
                string x = (string)ps1;
                string y = (string)ps2;

                // If both are null, they're equal.
                if (x == null && y == null)
                    return 0;

                // If x is null and y is not, y is greater.
                if (x == null)
                    return -1;

                // If y is null and x is not, x is greater.
                if (y == null)
                    return 1;

                // If they're both empty strings, they're equal.
                if (x.Equals(string.Empty) && y.Equals(string.Empty))
                    return 0;

                // If x is an empty string, it comes first.
                if (x.Equals(string.Empty))
                    return -1;

                // If y is an empty string, it comes first.
                if (y.Equals(string.Empty))
                    return 1;

                // Only the first character decides this step. A string that starts with a symbol
                // or a space goes before any string that starts with a letter or a digit, whatever
                // follows.
                bool xIsLetterOrDigit = Char.IsLetterOrDigit(x, 0);
                bool yIsLetterOrDigit = Char.IsLetterOrDigit(y, 0);

                // Special case: Letters and digitis come before other characters.
                if (xIsLetterOrDigit && !yIsLetterOrDigit)
                    return 1;
                // This mirrors the previous test. Past this point both first characters fall in
                // the same class, both alphanumeric or both not, and the walk below decides.
                if (!xIsLetterOrDigit)
                    if (yIsLetterOrDigit)
                        return -1;

                // result holds the outcome of the last character or number comparison, and each
                // return ends the walk at the first difference found.
                int xIndex = 0;
                int yIndex = 0;
                int result = 0;

                // Walk through both strings, comparing the ascii values.
                do
                {
                    // Char.IsDigit accepts any Unicode decimal digit, not only 0 to 9. The digit
                    // test runs first, so a digit is never treated as a plain character.
                    bool xIsDigit = Char.IsDigit(x, xIndex);
                    bool yIsDigit = Char.IsDigit(y, yIndex);

                    // If both characters are NOT numbers, compare the characters
                    // with a case-insensitive comparison.
                    if (!xIsDigit && !yIsDigit)
                    {
                        bool xIsLetter = Char.IsLetter(x, xIndex);
                        bool yIsLetter = Char.IsLetter(y, yIndex);

                        // When both characters are letters, or both are neither letter nor digit,
                        // the two characters are compared directly. A letter against a symbol is
                        // settled in the else branch without looking further.
                        if ((xIsLetter && yIsLetter) ||
                            (!xIsLetter && !yIsLetter))
                        {
                            if (xIsLetter && yIsLetter)
                            {
                                // Lowering both sides makes 'B' and 'b' equal, so "Bx" and "bx"
                                // compare as 0: strings that differ only in case are treated as
                                // equal.
                                Char xLower = Char.ToLower(x[xIndex]);
                                result = xLower.CompareTo(Char.ToLower(y[yIndex]));
                            }
                            else
                            {
                                // Two symbols compare by UTF-16 code, so ',' (44) sorts before '_'
                                // (95).
                                result =  x[xIndex].CompareTo(y[yIndex]);
                            }

                            if (result != 0)
                                return result;
                        }
                        else
                        {
                            // A symbol sorts before a letter at the same position, so "A_1" comes
                            // before "AB".
                            if (!xIsLetter)
                                if (yIsLetter)
                                    return -1;
                            if (xIsLetter && !yIsLetter)
                                return 1;
                        }
                    }
                    // If both characters ARE numbers, 
                    else if (xIsDigit && yIsDigit)
                    {
                        // Both positions start a digit run. CompareNum compares the whole runs by
                        // value and moves xIndex and yIndex onto the last digit of each run, so
                        // the increments below step to the first character after each number. With
                        // "file9" and "file12", the runs 9 and 12 decide at once and the result is
                        // -1.
                        result = CompareNum(x, ref xIndex, y, ref yIndex);
                        if (result != 0)
                            return result;
                    }
                    else
                    {
                        // A digit sorts before a letter or a symbol at the same position, so "A1"
                        // comes before "AB".
                        if (xIsDigit)
                            return -1;

                        if (yIsDigit)
                            return 1;
                    }

                    // After both indexes advance, the tests that follow end the walk when either
                    // string runs out. Of two strings that match up to the end of the shorter one,
                    // the shorter sorts first: "ab" comes before "abc".
                    xIndex++;
                    yIndex++;

                    // If both strings are at their end, they're equal.
                    if (xIndex >= x.Length && yIndex >= y.Length)
                        return 0;

                    // If x ends first, it comes first.
                    if (xIndex >= x.Length)
                        return -1;

                } while (yIndex < y.Length);

                // y ends first, so it comes first.
                return 1;
            }

            /// <summary>
            /// Helper method to compare number strings
            /// </summary>
            /// <param name="s1"></param>
            /// <param name="i1"></param>
            /// <param name="s2"></param>
            /// <param name="i2"></param>
            /// <returns></returns>
            private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
            {
                // Compares the digit runs that start at i1 in s1 and at i2 in s2 by value without
                // parsing them, so runs of any length work without overflow. It first compares the
                // count of significant digits, then the digits one by one. Only for equal values
                // does the run with more leading zeros sort first. On return, i1 and i2 point at
                // the last digit of each run, which Compare relies on before its own increment.
                int nzStart1 = i1, nzStart2 = i2; // nz = non zero
                int end1 = i1, end2 = i2;

                // For each run, ScanNumEnd fills in the index just after its last digit and the
                // index of its first non-zero digit; the initial values set above are overwritten.
                ScanNumEnd(s1, i1, ref end1, ref nzStart1);
                ScanNumEnd(s2, i2, ref end2, ref nzStart2);

                // The run starts are kept for the leading-zero tie-break. The ref indexes move to
                // the last digit, one before end, so that Compare's increment lands just past the
                // number.
                int start1 = i1; i1 = end1 - 1;
                int start2 = i2; i2 = end2 - 1;

                // This is the count of significant digits. For "0042", nzStart is two past the
                // start and end is four past it, giving 2. A run made only of zeros gives 0.
                int nzLength1 = end1 - nzStart1;
                int nzLength2 = end2 - nzStart2;

                // A number with more significant digits is larger, so 42 (two digits) sorts before
                // 123 (three digits) without any digit being compared.
                if (nzLength1 < nzLength2)
                    return -1;
                else if (nzLength1 > nzLength2)
                    return 1;

                // Compare numbers.
                for (int j1 = nzStart1, j2 = nzStart2; j1 <= i1; j1++, j2++)
                {
                    // With equal significant lengths, the first differing digit decides. Digit
                    // chars compare in numeric order, so 47 against 45 gives a positive result at
                    // the second digit.
                    int result = s1[j1].CompareTo(s2[j2]);
                    if (result != 0)
                        return result;
                }

                // At this point, the numbers are the same.

                int nzDiff1 = end1 - start1;
                // nzDiff is the full run length, leading zeros included. For the equal values
                // "007" and "7" it is 3 against 1, so the run with more zeros sorts first and x
                // gets -1. Only runs of identical length and value return 0.
                int nzDiff2 = end2 - start2;
                if (nzDiff1 == nzDiff2)
                    return 0;
                else if (nzDiff1 > nzDiff2)
                    return -1;
                else
                    return 1;
            }
            /// <summary>
            /// Scans the digit run that begins at start, which must hold a digit. end stops at the
            /// first non-digit or at s.Length. nzStart passes over leading zeros only until the
            /// first non-zero digit. For "x0102y" from index 1, end becomes 5 and nzStart becomes
            /// 2; the zero inside the number is not skipped.
            /// </summary>
            private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
            {
                nzStart = start;
                end = start;
                bool countZeros = true;
                while (Char.IsDigit(s, end))
                {
                    if (countZeros && s[end].Equals('0'))
                        nzStart++;
                    else 
                        countZeros = false;

                    end++;
                    // The break keeps Char.IsDigit from being called at s.Length, which would
                    // throw ArgumentOutOfRangeException when a number ends the string.
                    if (end >= s.Length)
                        break;
                }
            }
        } // End of KeyComparer


        #endregion

        #region Serialization Helper Class

        /// <summary>
        /// Restricts reading of the index file to the hashtable and the index key and value types
        /// </summary>
        private sealed class IndexFileBinder : SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for type names it reads from the index stream. Returning
            /// null lets the formatter load the named type itself, while throwing stops the whole
            /// deserialization; PopulateReadKey passes that exception on.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // assemblyName is a full display name. Only its simple name is compared, so the
                // check does not depend on version, culture or public key token.
                string simpleName = new AssemblyName(assemblyName).Name;

                // Admits the Hashtable that WriteAllData serializes as the root object, but only
                // when it comes from the same assembly as Hashtable in the running framework.
                if (typeName == typeof(Hashtable).FullName && simpleName == typeof(Hashtable).Assembly.GetName().Name)
                    return null;

                // Any type from the assembly that defines IndexKey, or from the one that defines
                // PaintSurfMaskFlags, is admitted, not only those two types. This covers the key
                // and value types and the flag enum inside them.
                if (simpleName == typeof(RecordLayout.IndexKey).Assembly.GetName().Name ||
                    simpleName == typeof(PaintSurfMaskFlags).Assembly.GetName().Name)
                    return null;

                // Any other assembly is refused. An index stream that names such a type fails with
                // SerializationException before that type is created.
                throw new SerializationException("Unexpected type in paint types index: " + typeName);
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Populate key for reading of a bitmap
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="indexKey"></param>
        /// <param name="indexValue"></param>
        /// <returns></returns>
        private bool PopulateKeyStruct(string filename, ref RecordLayout.IndexKey indexKey, ref RecordLayout.IndexValue indexValue)
        {
            // Builds an index key from an image file name that WriteAllData has already uppercased
            // and stripped of trailing extension characters. The name holds three comma parts: a
            // tooth group in underscore segments, a paint type word, and surface groups joined by
            // '-'. For "PERM_BACK_SOLID,SURFACERESTORATION,MO-D", the key gets the Permanent1 code
            // and SurfaceRest_Solid, plus mod1 Mesial|Occlusal and mod2 Distal if the mask list
            // holds those letters. The method returns false for an unknown group, style or paint
            // type word.
            string directory = filename.Substring(0, filename.LastIndexOf("\\") + 1);
            int totalCount = filename.Length - directory.Length;
            // truncatename is everything after the last backslash. With no backslash, LastIndexOf
            // gives -1, directory is empty and the whole string is used.
            string truncatename = filename.Substring(directory.Length, totalCount);

            // A name with fewer than three comma parts throws IndexOutOfRangeException at
            // fnamestrings[2] before any return false. Parts after the third are ignored.
            string[] fnamestrings = truncatename.Split(',');

            // teethSurfaces[0] picks primary or permanent and teethSurfaces[1] the group word.
            // teethSurfaces[2] is the fill style, read only for SURFACERESTORATION.
            string[] teethSurfaces = fnamestrings[0].Split('_');
            string[] info = fnamestrings[2].Split('-');

            string tooth = fnamestrings[0];
            // Each group word maps to one representative tooth code. PopulateReadKey folds real
            // tooth numbers into the same codes, so one image serves a whole group of teeth. A
            // missing second segment throws IndexOutOfRangeException, and an unknown one returns
            // false.
            switch (teethSurfaces[0])
            {
                case "PRIM":
                    switch (teethSurfaces[1])
                    {
                        case "BACK":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                            break;
                        case "FRONT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                            break;
                        case "LEFT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryM];
                            break;
                        case "RIGHT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryR];
                            break;
                        default:
                            return false;
                    }
                    break;
                case "PERM":
                    switch (teethSurfaces[1])
                    {
                        case "BACK":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                            break;
                        case "MIDDLE":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                            break;
                        case "FRONT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                            break;
                        case "LOWER":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent17];
                            break;
                        // The LEFT and RIGHT groups, here and under PRIM, give the codes that
                        // PopulateReadKey picks for sealant requests.
                        case "LEFT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent20];
                            break;
                        case "RIGHT":
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent30];
                            break;
                        default:
                            return false;
                    }
                    break;
                default:
                    return false;
            }

            // SURFACE RESTORATION TYPES MUST BE DEFINED TO GET THE RIGHT PAINTTYPES
            tooth = fnamestrings[1];
            if (tooth.IndexOf("SURFACERESTORATION", 0) > -1)
            {
                // The fill style comes from the third underscore segment of the tooth group, not
                // from this part. A group with only two segments throws IndexOutOfRangeException,
                // and an unknown style returns false.
                switch (teethSurfaces[2])
                {
                    case "SOLID":
                        indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Solid];
                        break;

                    case "DOT":
                        indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Dotted];
                        break;

                    case "HATCHED":
                        indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Hatched];
                        break;

                    default:
                        return false;
                }
            }
            else if (tooth.IndexOf("FRACTURED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Fractured];
            }
            else if (tooth.IndexOf("NONFUNCTIONAL", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.NonFunctionalTooth];
            }
            else if (tooth.IndexOf("UNERUPTED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Unerupted];
            }
            else if (tooth.IndexOf("DRIFTINGMESIAL", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Drifting_Mesial];
            }
            else if (tooth.IndexOf("DRIFTINGDISTAL", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Drifting_Distal];
            }
            else if (tooth.IndexOf("34CROWNHATCHED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Hatched];
            }
            else if (tooth.IndexOf("34CROWNOUTLINE", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Outlined];
            }
            else if (tooth.IndexOf("34CROWN", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Solid];
            }
            else if (tooth.IndexOf("SEALANT", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Sealant];
            }
            else if (tooth.IndexOf("CROWNHATCHED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Crown_Hatched];
            }
            else if (tooth.IndexOf("CROWNSOLID", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Crown_Solid];
            }
            else if (tooth.IndexOf("EXTRACTION", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Extraction];
            }
            else if (tooth.IndexOf("ABRASION", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Abrasion];
            }
            else if (tooth.IndexOf("INLAYDOTTED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Dotted];
            }
            else if (tooth.IndexOf("INLAYHATCHED", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Hatched];
            }
            else if (tooth.IndexOf("INLAYSOLID", 0) > -1)
            {
                indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Solid];
            }
            else if (IsPitOrCusp(tooth))
            {
                // A paint type word that names a pit or cusp gets the Undefined code only as a
                // marker; the pit and cusp branch below replaces it with SurfaceRest_Solid.
                indexKey.painttype = (int)m_pCodes[EPaintType.Undefined];
            }
            else
            {
                // Any other word rejects the file, so WriteAllData gives it no index entry.
                return false;
            }

            // Chooses where pit and cusp words are looked for: in the paint type part when that
            // part held one, otherwise in the surface part. The test compares codes, so it relies
            // on the Undefined code differing from every code assigned above.
            if (indexKey.painttype == (int)m_pCodes[EPaintType.Undefined])
            {
                tooth = fnamestrings[1];
            }
            else
            {
                tooth = fnamestrings[2];
            }

            // A surface part with a pit or cusp word goes to the else branch, which overrides any
            // paint type found above with SurfaceRest_Solid. Otherwise each '-' group becomes one
            // surface mask.
            if (!IsPitOrCusp(tooth))
            {
                // Only the first three groups are stored, in mod1 to mod3; a fourth group is still
                // scanned but dropped by the switch. An empty group, as in "MO--D", leaves its mod
                // field as it was and puts D into mod3.
                for (int count = 0; count < info.Length; count++)
                {
                    string surfaces = info[count];
                    PaintSurfMaskFlags surfaceMask = PaintSurfMaskFlags.None;

                    if (surfaces.Length > 0)
                    {
                        // keep only the known surface characters, in the order of the surface masks
                        char[] surfaceChars = surfaces.ToCharArray();
                        // The elements of GetAllSurfaceMasks must be boxed chars. IndexOf matches
                        // them with Equals against the chars of the name, and the
                        // ToArray(typeof(char)) cast below throws InvalidCastException for any
                        // other element type.
                        ArrayList allMasks = MODCodesData.GetAllSurfaceMasks();
                        ArrayList givenChars = new ArrayList(surfaceChars);
                        ArrayList knownChars = new ArrayList();
                        // Each mask character is added at most once per entry in the mask list, so
                        // a repeated letter such as the M in "MMO" is taken once. Letters outside
                        // the list are dropped here.
                        for (int maskIndex = 0; maskIndex < allMasks.Count; maskIndex++)
                        {
                            if (givenChars.IndexOf(allMasks[maskIndex]) >= 0)
                                knownChars.Add(allMasks[maskIndex]);
                        }

                        foreach (char surface in (char[])knownChars.ToArray(typeof(char)))
                        {
                            // 'E' and 'N' set no flag. The other letters and '5' each OR one flag
                            // into the mask, so the order inside a group does not change the
                            // result: "OM" and "MO" give the same mask.
                            switch (surface)
                            {
                                case 'E':
                                    break;
                                case 'N':
                                    break;
                                case 'M':
                                    surfaceMask |= PaintSurfMaskFlags.Mesial;
                                    break;
                                case 'O':
                                    surfaceMask |= PaintSurfMaskFlags.Occlusal;
                                    break;
                                case 'D':
                                    surfaceMask |= PaintSurfMaskFlags.Distal;
                                    break;
                                case 'L':
                                    surfaceMask |= PaintSurfMaskFlags.Lingual;
                                    break;
                                case 'F':
                                    surfaceMask |= PaintSurfMaskFlags.Facial;
                                    break;
                                case '5':
                                    surfaceMask |= PaintSurfMaskFlags.Class5;
                                    break;
                                default:
                                    // probably got some other stuff here so we just ignore 
                                    break;
                            }
                        }

                        // count is the group's position in the third comma part, so the first
                        // group feeds mod1. For "MO-D", mod1 gets Mesial|Occlusal and mod2 gets
                        // Distal.
                        switch (count)
                        {
                            case 0:
                                indexKey.mod1 = surfaceMask;
                                break;
                            case 1:
                                indexKey.mod2 = surfaceMask;
                                break;
                            case 2:
                                indexKey.mod3 = surfaceMask;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Every pit and cusp image is keyed as SurfaceRest_Solid with its location carried
                // by one flag in mod1; this branch skips the surface loop entirely.
                indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Solid];

                // The words are tested in a fixed order and only the first match ORs its flag into
                // mod1. These are the same ten words that IsPitOrCusp accepts, so one of them
                // always matches here.
                if (tooth.IndexOf("DISTOLINGUALCUSP", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.DistolingualCusp;
                }
                else if (tooth.IndexOf("DISTOBUCCALCUSP", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.DistobuccalCusp;
                }
                else if (tooth.IndexOf("MESIOLINGUALCUSP", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.MesiolingualCusp;
                }
                else if (tooth.IndexOf("MESIOBUCCALCUSP", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.MesiobuccalCusp;
                }
                else if (tooth.IndexOf("PIT6", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.DistalPit;
                }
                else if (tooth.IndexOf("PIT5", 0) > -1)
                {
                    // PIT5 gives DistolingualPit, the flag that PopulateReadKey substitutes when
                    // the caller passes an Undefined sr1.
                    indexKey.mod1 |= PaintSurfMaskFlags.DistolingualPit;
                }
                else if (tooth.IndexOf("PIT4", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.MesiolingualPit;
                }
                else if (tooth.IndexOf("PIT3", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.DistobuccalPit;
                }
                else if (tooth.IndexOf("PIT2", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.MesiobuccalPit;
                }
                else if (tooth.IndexOf("PIT1", 0) > -1)
                {
                    indexKey.mod1 |= PaintSurfMaskFlags.MesialPit;
                }

            }

            // true means the key can be stored. WriteAllData still throws later if two files
            // produce equal keys.
            return true;
        }

        /// <summary>
        /// Populate key for reading of a bitmap
        /// </summary>
        /// <param name="tooth"></param>
        /// <param name="painttype"></param>
        /// <param name="sr1"></param>
        /// <param name="sr2"></param>
        /// <param name="sr3"></param>
        /// <param name="indexValue"></param>
        /// <returns></returns>
        private bool PopulateReadKey(short tooth, int painttype, PaintSurfMaskFlags sr1, PaintSurfMaskFlags sr2, PaintSurfMaskFlags sr3, ref RecordLayout.IndexValue indexValue)
        {
            // Read-side counterpart of PopulateKeyStruct. It maps a real tooth number and a
            // numeric paint type to the representative codes that the file names produced, copies
            // the three masks and looks the key up in the index. It returns false for an unknown
            // tooth number or a missing entry; on success it fills indexValue with the record's
            // offset and PNG length.
            RecordLayout.IndexKey indexKey = new RecordLayout.IndexKey();

            // The whole index is opened and deserialized on every call with FileShare.None.
            // Another open of the same file at that moment, even from a concurrent ReadData, gets
            // an IOException, and a missing index throws FileNotFoundException.
            FileStream fs = new FileStream(GetInstallDir() + "PaintTypesBitmap.idx", FileMode.Open, FileAccess.Read, FileShare.None);
            Hashtable paintTypeDI;

            BinaryFormatter deserializer = new BinaryFormatter();
            // The binder limits the types the stream may create to Hashtable and the index types.
            // Anything else raises SerializationException, which reaches the caller.
            deserializer.Binder = new IndexFileBinder();

            try
            {
                paintTypeDI = (Hashtable)deserializer.Deserialize(fs);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                throw ex;
            }
            finally
            {
                // fs is closed in finally, so the exclusive hold on the index file is released
                // even when deserialization fails.
                fs.Close();
            }

            //tooth settings set correcly 
            switch (tooth)
            {
                // Permanent numbers 1 to 32 fold into three codes: 1-3, 14-19 and 30-32 go to
                // Permanent1; 4-5, 12-13, 20-21 and 28-29 go to Permanent4; 6-11 and 22-27 go to
                // Permanent6. Primary numbers 33 to 52 go to PrimaryA (33-34, 41-44, 51-52) or
                // PrimaryC (35-40, 45-50). Any other number returns false before the paint type is
                // looked at; tooth 19, for example, becomes Permanent1.
                case 33:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 34:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 35:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 36:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 37:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 38:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 39:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 40:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 41:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 42:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 43:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 44:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 45:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 46:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 47:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 48:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 49:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 50:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryC];
                    break;
                case 51:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                case 1:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 2:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 3:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 4:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 5:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 6:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 7:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 8:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 9:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 10:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 11:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 12:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 13:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 14:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 15:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 16:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 17:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 18:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 19:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 20:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 21:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 22:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 23:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 24:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 25:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 26:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 27:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent6];
                    break;
                case 28:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 29:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent4];
                    break;
                case 30:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 31:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 32:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent1];
                    break;
                case 52:
                    indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryA];
                    break;
                default:
                    return false;
            }

            //paintType settings set correcly 
            switch (painttype)
            {
                // Raw paint type numbers are translated into the codes that PopulateKeyStruct
                // stores. An unlisted number becomes Undefined instead of returning false, and the
                // lookup at the end then decides.
                case 1:
                    indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRestoration];
                    break;
                case 40:
                    indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Solid];
                    break;
                case 41:
                    indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Hatched];
                    break;
                case 42:
                    indexKey.painttype = (int)m_pCodes[EPaintType.SurfaceRest_Dotted];
                    break;
                case 36:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Fractured];
                    break;
                case 33:
                    indexKey.painttype = (int)m_pCodes[EPaintType.NonFunctionalTooth];
                    break;
                case 30:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Unerupted];
                    break;
                case 26:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Drifting_Mesial];
                    break;
                case 25:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Drifting_Distal];
                    break;
                case 12:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Hatched];
                    break;
                case 13:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Outlined];
                    break;
                case 11:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Crown_34_Solid];
                    break;
                case 6:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Sealant];
                    // Sealant images exist per side rather than per tooth group, so this overrides
                    // the tooth code chosen above. The raw tooth number is compared here with code
                    // values, not mapped as in the switch above. Permanent teeth in the
                    // Permanent1-8 or Permanent17-24 code ranges take the Permanent20 image and
                    // other permanent teeth take Permanent30. Primary A-E and K-O take PrimaryR,
                    // and everything else takes PrimaryM.
                    if (tooth >= (int)m_tCodes[ERallatoToothNumber.Permanent1] && tooth <= (int)m_tCodes[ERallatoToothNumber.Permanent32])
                    {
                        if ((tooth >= (int)m_tCodes[ERallatoToothNumber.Permanent1] && tooth <= (int)m_tCodes[ERallatoToothNumber.Permanent8]) ||
                            (tooth >= (int)m_tCodes[ERallatoToothNumber.Permanent17] && tooth <= (int)m_tCodes[ERallatoToothNumber.Permanent24]))
                        {
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent20];
                        }
                        else
                        {
                            indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.Permanent30];
                        }
                    }
                    else if ((tooth >= (int)m_tCodes[ERallatoToothNumber.PrimaryA] && tooth <= (int)m_tCodes[ERallatoToothNumber.PrimaryE]) ||
                             (tooth >= (int)m_tCodes[ERallatoToothNumber.PrimaryK] && tooth <= (int)m_tCodes[ERallatoToothNumber.PrimaryO]))
                    {
                        indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryR];
                    }
                    else
                    {
                        indexKey.teethno = (int)m_tCodes[ERallatoToothNumber.PrimaryM];
                    }
                    break;

                case 8:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Crown_Hatched];
                    break;
                
                case 7:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Crown_Solid];
                    break;

                case 27:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Extraction];
                    break;

                case 43:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Abrasion];
                    break;

                case 44:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Dotted];
                    break;

                case 45:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Hatched];
                    break;

                case 46:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Inlay_Solid];
                    break;

                default:
                    indexKey.painttype = (int)m_pCodes[EPaintType.Undefined];
                    break;
            }

            // The masks are copied unchanged, so they must equal the flags that PopulateKeyStruct
            // built from the file name, empty groups included, for the lookup to hit.
            indexKey.mod1 = sr1;
            indexKey.mod2 = sr2;
            indexKey.mod3 = sr3;
            if (sr1 == PaintSurfMaskFlags.Undefined)
            {
                // An Undefined sr1 is replaced by DistolingualPit, the flag stored for PIT5
                // images.
                indexKey.mod1 = PaintSurfMaskFlags.DistolingualPit;
            }

            // Hashtable returns null for a missing key, which is reported as false; a hit is
            // unboxed into indexValue. A match needs every field of the built key to equal a
            // stored key under IndexKey's own equality and hash code.
            object temp = paintTypeDI[indexKey];

            if (temp == null)
            {
                return false;
            }

            indexValue = (RecordLayout.IndexValue)temp;
            return true;
        }

        /// <summary>
        /// Add bitmap data to the index file
        /// </summary>
        /// <param name="iKey"></param>
        /// <param name="iValue"></param>
        /// <param name="paintTypeDI"></param>
        private void AddIndexRecord(RecordLayout.IndexKey iKey, RecordLayout.IndexValue iValue, ref Hashtable paintTypeDI)
        {
            // Hashtable.Add throws ArgumentException when the key is already present. Two image
            // names that produce the same tooth, paint type and masks therefore stop WriteAllData
            // instead of one entry replacing the other.
            paintTypeDI.Add(iKey, iValue);
        }

        /// <summary>
        /// Private method to detect if the paintype is a fit for a pit or cusp type needed for the logic 
        /// for the table of surfacerestoration 's'
        /// </summary>
        /// <param name="paintType"></param>
        /// <returns></returns>
        private bool IsPitOrCusp(string paintType)
        {
            // These are plain case-sensitive substring tests. WriteAllData passes uppercased
            // names, so the words match only in capitals. PopulateKeyStruct's pit and cusp branch
            // tests the same ten words in the same order.
            if (paintType.IndexOf("DISTOLINGUALCUSP", 0) > -1 ||
                paintType.IndexOf("DISTOBUCCALCUSP", 0) > -1 ||
                paintType.IndexOf("MESIOLINGUALCUSP", 0) > -1 ||
                paintType.IndexOf("MESIOBUCCALCUSP", 0) > -1 ||
                paintType.IndexOf("PIT6", 0) > -1 ||
                paintType.IndexOf("PIT5", 0) > -1 ||
                paintType.IndexOf("PIT4", 0) > -1 ||
                paintType.IndexOf("PIT3", 0) > -1 ||
                paintType.IndexOf("PIT2", 0) > -1 ||
                paintType.IndexOf("PIT1", 0) > -1)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Utility method to get the installation directory of the Pelnero executeables.
        /// </summary>
        /// <returns></returns>
        private string GetInstallDir()
        {
            // The result is used as a plain prefix for the index and data file names, so it has to
            // end with a path separator, as the fallback does. An empty lookup result falls back
            // to a fixed directory. Whichever directory is chosen is created if missing, so even a
            // read creates the folder before it tries to open the files.
            string install_dir = RegFuncs.GetPelneroExePath();

            if (install_dir.Length == 0)
                install_dir = "c:\\MmfFiles\\";

            if (!Directory.Exists(install_dir))
                Directory.CreateDirectory(install_dir);

            return install_dir;
        }

        /// <summary>
        /// Remove the temporary bitmaps added into the collection at the method ReadPaintTypesData
        /// </summary>
        /// <param name="file"></param>
        private void RemoveBitmap(string file)
        {
            // ArrayList.Remove drops only the first equal entry and does nothing when the name is
            // absent.
            m_temporaryBitmaps.Remove(file);
        }

        #endregion

        #region Public Methods (For Write)

        /// <summary>
        /// Rebuilds the data file and the index from the PNG files of a fixed source directory.
        /// FileMode.Create truncates both existing files at the start, so a run that throws part
        /// way leaves them incomplete until a later full run succeeds.
        /// </summary>
        public void WriteAllData()
        {
            FileStream fs = new FileStream(GetInstallDir() + "PaintTypesBitmap.dat", FileMode.Create, FileAccess.Write, FileShare.None);
            FileStream idxFs = new FileStream(GetInstallDir() + "PaintTypesBitmap.idx", FileMode.Create, FileAccess.Write, FileShare.None);

            Hashtable paintTypeDI = new Hashtable();

            // recordNumber counts accepted images from 1 and is stored in each record. offset is
            // the byte position where the next record starts: the running sum of the ObjectSize of
            // the layouts written so far.
            uint recordNumber = 0;
            uint offset = 0;

            BinaryWriter w = new BinaryWriter(fs, System.Text.Encoding.Default);

            if (fs == null)
            {
                throw new Exception("Cannot call write on closed PaintTypeUtility.Write()");
            }

            string[] dirtyFiles = Directory.GetFiles(@"F:\3D\AllPaintTypes");
            
            PaintTypeUtility.KeyComparer sortComparer = new PaintTypeUtility.KeyComparer();
            // Sorting with KeyComparer makes record numbers and offsets follow natural name order,
            // so a name ending in 2 comes before one ending in 10, whatever order
            // Directory.GetFiles returns.
            Array.Sort(dirtyFiles, sortComparer);

            for (int count = 0; count < dirtyFiles.Length; count++)
            {
                // EndsWith is case-sensitive here, so only names ending in lower-case ".png" are
                // read and all other files in the folder are skipped.
                if (dirtyFiles[count].EndsWith(".png"))
                {
                    FileStream dirtyFS = new FileStream(dirtyFiles[count], FileMode.Open, FileAccess.Read);
                    BinaryReader dirtyBR = new BinaryReader(dirtyFS);

                    dirtyBR.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    int pos = 0;
                    int size = 1024;
                    byte[] data;

                    // allocate the stream memory before reading 
                    byte[] nextdata = new byte[dirtyBR.BaseStream.Length];

                    while (true)
                    {
                        data = dirtyBR.ReadBytes(size);

                        if (data.Length <= 0)
                            break;

                        // Copy the bytes to the byte array  
                        Array.Copy(data, 0, nextdata, pos, data.Length);

                        pos = pos + data.Length;
                    }


                    RecordLayout.IndexKey indexKey = new RecordLayout.IndexKey();
                    RecordLayout.IndexValue indexValue = new RecordLayout.IndexValue();

                    // The full path is uppercased and stripped of trailing '.', 'P', 'N' and 'G'
                    // characters before PopulateKeyStruct drops the directory. A file it rejects
                    // gets no record and uses up no record number.
                    if (PopulateKeyStruct(dirtyFiles[count].ToUpper().TrimEnd(PNGchars), ref indexKey, ref indexValue))
                    {
                        // filesize is the PNG's own length, not the size of its record layout;
                        // ReadData later passes this length and the offset to the reader.
                        indexValue.filesize = nextdata.Length;
                        recordNumber = recordNumber + 1;

                        // The first accepted image starts at byte 0. Each later image starts where
                        // the previous record's ObjectSize ends, so after a first layout of
                        // ObjectSize S the second record's offset is S.
                        if (recordNumber == 1)
                        {
                            indexValue.offset = 0;
                        }
                        else
                        {
                            indexValue.offset = (int)offset;
                        }

                        // The index entry is added before the record is written. A size outside
                        // every band throws after the key is already in the table, but the index
                        // is serialized only at the end, so none of it reaches disk in that case.
                        AddIndexRecord(indexKey, indexValue, ref paintTypeDI);

                        // The file length picks the fixed-size record layout. Lower bounds are
                        // strict and upper bounds inclusive, as RecordLayoutStructReader.Read reads
                        // them, so the smallest layout whose range holds the length is used,
                        // and offset advances by that layout's size, not by the PNG's size.
                        if (dirtyBR.BaseStream.Length > 0 && dirtyBR.BaseStream.Length <= _1K)
                        {
                            RecordLayout_1K oneK = new RecordLayout_1K();
                            oneK.CopyBytes(ref nextdata);
                            oneK.Index = recordNumber;
                            oneK.Length = (uint)nextdata.Length;

                            // RecToNextPtr takes the advanced offset, the start of the following
                            // record, while Write receives this record's own start offset. The
                            // same steps repeat in every band below, with only the layout type
                            // changing.
                            offset = offset + (uint)oneK.ObjectSize;
                            oneK.RecToNextPtr = offset;
                            oneK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _1K && dirtyBR.BaseStream.Length <= _3K)
                        {
                            RecordLayout_3K threeK = new RecordLayout_3K();
                            threeK.CopyBytes(ref nextdata);
                            threeK.Index = recordNumber;
                            threeK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)threeK.ObjectSize;
                            threeK.RecToNextPtr = offset;
                            threeK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _3K && dirtyBR.BaseStream.Length <= _4K)
                        {
                            RecordLayout_4K fourK = new RecordLayout_4K();
                            fourK.CopyBytes(ref nextdata);
                            fourK.Index = recordNumber;
                            fourK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)fourK.ObjectSize;
                            fourK.RecToNextPtr = offset;
                            fourK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _4K && dirtyBR.BaseStream.Length <= _5K)
                        {
                            RecordLayout_5K fiveK = new RecordLayout_5K();
                            fiveK.CopyBytes(ref nextdata);
                            fiveK.Index = recordNumber;
                            fiveK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)fiveK.ObjectSize;
                            fiveK.RecToNextPtr = offset;
                            fiveK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _5K && dirtyBR.BaseStream.Length <= _7K)
                        {
                            RecordLayout_7K sevenK = new RecordLayout_7K();
                            sevenK.CopyBytes(ref nextdata);
                            sevenK.Index = recordNumber;
                            sevenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)sevenK.ObjectSize;
                            sevenK.RecToNextPtr = offset;
                            sevenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _7K && dirtyBR.BaseStream.Length <= _8K)
                        {
                            RecordLayout_8K eightK = new RecordLayout_8K();
                            eightK.CopyBytes(ref nextdata);
                            eightK.Index = recordNumber;
                            eightK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)eightK.ObjectSize;
                            eightK.RecToNextPtr = offset;
                            eightK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _8K && dirtyBR.BaseStream.Length <= _15K)
                        {
                            RecordLayout_15K fifteenK = new RecordLayout_15K();
                            fifteenK.CopyBytes(ref nextdata);
                            fifteenK.Index = recordNumber;
                            fifteenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)fifteenK.ObjectSize;
                            fifteenK.RecToNextPtr = offset;
                            fifteenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _15K && dirtyBR.BaseStream.Length <= _17K)
                        {
                            RecordLayout_17K seventeenK = new RecordLayout_17K();
                            seventeenK.CopyBytes(ref nextdata);
                            seventeenK.Index = recordNumber;
                            seventeenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)seventeenK.ObjectSize;
                            seventeenK.RecToNextPtr = offset;
                            seventeenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _17K && dirtyBR.BaseStream.Length <= _18K)
                        {
                            RecordLayout_18K eighteenK = new RecordLayout_18K();
                            eighteenK.CopyBytes(ref nextdata);
                            eighteenK.Index = recordNumber;
                            eighteenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)eighteenK.ObjectSize;
                            eighteenK.RecToNextPtr = offset;
                            eighteenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _18K && dirtyBR.BaseStream.Length <= _19K)
                        {
                            RecordLayout_19K nineteenK = new RecordLayout_19K();
                            nineteenK.CopyBytes(ref nextdata);
                            nineteenK.Index = recordNumber;
                            nineteenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)nineteenK.ObjectSize;
                            nineteenK.RecToNextPtr = offset;
                            nineteenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _19K && dirtyBR.BaseStream.Length <= _20K)
                        {
                            RecordLayout_20K twentyK = new RecordLayout_20K();
                            twentyK.CopyBytes(ref nextdata);
                            twentyK.Index = recordNumber;
                            twentyK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyK.ObjectSize;
                            twentyK.RecToNextPtr = offset;
                            twentyK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _20K && dirtyBR.BaseStream.Length <= _21K)
                        {
                            RecordLayout_21K twentyOneK = new RecordLayout_21K();
                            twentyOneK.CopyBytes(ref nextdata);
                            twentyOneK.Index = recordNumber;
                            twentyOneK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyOneK.ObjectSize;
                            twentyOneK.RecToNextPtr = offset;
                            twentyOneK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _21K && dirtyBR.BaseStream.Length <= _22K)
                        {
                            RecordLayout_22K twentyTwoK = new RecordLayout_22K();
                            twentyTwoK.CopyBytes(ref nextdata);
                            twentyTwoK.Index = recordNumber;
                            twentyTwoK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyTwoK.ObjectSize;
                            twentyTwoK.RecToNextPtr = offset;
                            twentyTwoK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _22K && dirtyBR.BaseStream.Length <= _23K)
                        {
                            RecordLayout_23K twentyThreeK = new RecordLayout_23K();
                            twentyThreeK.CopyBytes(ref nextdata);
                            twentyThreeK.Index = recordNumber;
                            twentyThreeK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyThreeK.ObjectSize;
                            twentyThreeK.RecToNextPtr = offset;
                            twentyThreeK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _23K && dirtyBR.BaseStream.Length <= _24K)
                        {
                            RecordLayout_24K twentyFourK = new RecordLayout_24K();
                            twentyFourK.CopyBytes(ref nextdata);
                            twentyFourK.Index = recordNumber;
                            twentyFourK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyFourK.ObjectSize;
                            twentyFourK.RecToNextPtr = offset;
                            twentyFourK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _24K && dirtyBR.BaseStream.Length <= _25K)
                        {
                            RecordLayout_25K twentyFiveK = new RecordLayout_25K();
                            twentyFiveK.CopyBytes(ref nextdata);
                            twentyFiveK.Index = recordNumber;
                            twentyFiveK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentyFiveK.ObjectSize;
                            twentyFiveK.RecToNextPtr = offset;
                            twentyFiveK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _25K && dirtyBR.BaseStream.Length <= _26K)
                        {
                            RecordLayout_26K twentySixK = new RecordLayout_26K();
                            twentySixK.CopyBytes(ref nextdata);
                            twentySixK.Index = recordNumber;
                            twentySixK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentySixK.ObjectSize;
                            twentySixK.RecToNextPtr = offset;
                            twentySixK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _26K && dirtyBR.BaseStream.Length <= _27K)
                        {
                            RecordLayout_27K twentySevenK = new RecordLayout_27K();
                            twentySevenK.CopyBytes(ref nextdata);
                            twentySevenK.Index = recordNumber;
                            twentySevenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)twentySevenK.ObjectSize;
                            twentySevenK.RecToNextPtr = offset;
                            twentySevenK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _27K && dirtyBR.BaseStream.Length <= _35K)
                        {
                            RecordLayout_35K thirtyFiveK = new RecordLayout_35K();
                            thirtyFiveK.CopyBytes(ref nextdata);
                            thirtyFiveK.Index = recordNumber;
                            thirtyFiveK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)thirtyFiveK.ObjectSize;
                            thirtyFiveK.RecToNextPtr = offset;
                            thirtyFiveK.Write(fs, indexValue.offset);
                        }
                        else if (dirtyBR.BaseStream.Length > _35K && dirtyBR.BaseStream.Length <= _37K)
                        {
                            RecordLayout_37K thirtySevenK = new RecordLayout_37K();
                            thirtySevenK.CopyBytes(ref nextdata);
                            thirtySevenK.Index = recordNumber;
                            thirtySevenK.Length = (uint)nextdata.Length;

                            offset = offset + (uint)thirtySevenK.ObjectSize;
                            thirtySevenK.RecToNextPtr = offset;
                            thirtySevenK.Write(fs, indexValue.offset);
                        }
                        else
                        {
                            // A zero-length file, or one above 37,000 bytes, lands here and aborts
                            // the whole run. Records already written stay in the truncated data
                            // file, and the index is never saved.
                            throw new Exception("No record layout holds the bitmap " + dirtyFiles[count]);
                        }

                        dirtyBR.Close();
                        dirtyFS.Close();
                    }
                }
            }

            // Using BinaryFormatter for serialize and deserialize
            BinaryFormatter serializer = new BinaryFormatter();
            
            try
            {
                // The whole key-to-location table is written as one BinaryFormatter stream.
                // PopulateReadKey reads it back through IndexFileBinder, which admits Hashtable
                // and the assemblies of the key and value types stored here.
                serializer.Serialize(idxFs, paintTypeDI);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                throw ex;
            }
            
            // Closing w also closes fs, the stream it wraps; the later fs.Close is a repeat that
            // FileStream accepts.
            w.Close();

            if (fs != null)
            {
                fs.Close();
            }

            if (idxFs != null)
            {
                idxFs.Close();
            }

        }

        #endregion

        #region Public Methods For Read

        /// <summary>
        /// Method to read a bitmap from the file with the tooth and paintype number.
        /// It returns a Bitmap Object.
        /// </summary>
        /// <param name="tooth"></param>
        /// <param name="painttype"></param>
        /// <param name="sr1"></param>
        /// <param name="sr2"></param>
        /// <param name="sr3"></param>
        /// <param name="file"></param>
        public Bitmap ReadData(short tooth, int painttype, PaintSurfMaskFlags sr1, PaintSurfMaskFlags sr2, PaintSurfMaskFlags sr3, ref string file)
        {
            // Finds the request's record through the index, then hands its offset and PNG length
            // to a RecordLayoutStructReader on the data file. An unknown tooth number or a key
            // with no entry throws an Exception carrying m_dataNotFound. Failures while opening or
            // reading the index, such as a missing file, surface as their own exceptions.
            string datFileName = "PaintTypesBitmap.dat";
            RecordLayout.IndexValue value = new RecordLayout.IndexValue();

            if (!PopulateReadKey(tooth, painttype, sr1, sr2, sr3, ref value))
            {
                throw new Exception(m_dataNotFound);
            }

            IRecordLayoutStructReader reader = new RecordLayoutStructReader(GetInstallDir() + datFileName);
            reader.Open();
            // Whatever Read leaves in file reaches the caller through the ref parameter. The
            // caller can pass that name to AddBitmap so that RemoveTempFiles deletes it.
            Bitmap readBitmap = reader.Read(value.offset, value.filesize, ref file);
            reader.Close();
            reader.CleanUp();
            return readBitmap;
        }

        /// <summary>
        /// Add all the temporary bitmap to the collection.
        /// </summary>
        /// <param name="file"></param>
        public void AddBitmap(string file)
        {
            // Entries go into the static list created by Instance, which every caller shares; the
            // same name can be added more than once.
            m_temporaryBitmaps.Add(file);
        }

        /// <summary>
        /// Removes all the temporary files which were make at the ReadPaintTypesData method.
        /// </summary>
        public void RemoveTempFiles()
        {
            string errorString = "";

            // Each entry is handled in its own try block, so one failure does not stop the rest,
            // but if the first Delete throws, the second one for that entry is skipped.
            // File.Delete does not throw for a missing file and the list is not cleared, so
            // calling this again repeats the deletes without error.
            foreach (string file in m_temporaryBitmaps)
            {
                try
                {
                    File.Delete(file);

                    // also have to delete the extracted portion to clean up space for future use
                    File.Delete(file.Replace(".bmp", ""));
                }
                catch (Exception ex)
                {
                    errorString = errorString + ex.StackTrace;
                }
            }
        }

        #endregion
        /// <summary>
        /// These are the characters that TrimEnd strips from the end of an uppercased path in
        /// WriteAllData. TrimEnd removes any trailing run of them, in any order and count, not the
        /// ".PNG" suffix as a unit.
        /// </summary>
        private char[] PNGchars = new char[] { '.', 'P', 'N', 'G' };
    }
}
