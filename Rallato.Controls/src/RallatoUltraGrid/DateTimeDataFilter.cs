/*
 * Converts grid editor values between text and DateTime, treating DateTime.MinValue as an empty
 * date. Null or empty text becomes MinValue going into the editor, and MinValue becomes an empty
 * string coming out; other values pass through.
 */
using System;
using Infragistics.Win;
using Rallato.Common;

namespace Rallato.Controls.RallatoUltraGrid
{
    /// <summary>
    /// RALLATO Extension of editor data filter
    /// </summary>
    class DateTimeDataFilter : IEditorDataFilter
    {
        internal DateTimeDataFilter()
        {
        }

        #region IEditorDataFilter Members

        public object Convert(EditorDataFilterConvertArgs conversionArgs)
        {
            ConversionDirection direction = conversionArgs.Direction;
            switch (direction)
            {
                case ConversionDirection.OwnerToEditor:
                case ConversionDirection.DisplayToEditor:
                    {
                        // Null or empty input is accepted as MinValue, so a cleared cell
                        // round-trips: "" gives MinValue here, and MinValue gives "" in the other
                        // direction.
                        if (conversionArgs.Value == null || (conversionArgs.Value is string && ((string)conversionArgs.Value).Length == 0))
                        {
                            conversionArgs.Handled = true;
                            conversionArgs.IsValid = true;
                            return DateTime.MinValue;
                        }
                        else if (conversionArgs.Value is string)
                        {
                            try
                            {
                                // DateTime.Parse uses the current culture. On failure only a
                                // console line is written; Handled stays unset and the code goes
                                // on to return the original value.
                                DateTime convertedDateTime = DateTime.Parse((string)conversionArgs.Value);
                                conversionArgs.Handled = true;
                                conversionArgs.IsValid = true;
                                return convertedDateTime;
                            }
                            catch
                            {
                                System.Console.WriteLine("DateTimeDataFilter conversion failed");
                            }
                        }
                        break;
                    }
                case ConversionDirection.EditorToOwner:
                case ConversionDirection.EditorToDisplay:
                    {
                        // Any other value, non-DateTime values included, passes through unchanged
                        // with Handled left unset.
                        if (conversionArgs.Value is DateTime && (DateTime)conversionArgs.Value == DateTime.MinValue)
                        {
                            conversionArgs.IsValid = true;
                            conversionArgs.Handled = true;
                            return string.Empty;
                        }

                        break;
                    }
            }

            // Every case not handled above returns its input unchanged.
            return conversionArgs.Value;

        }

        #endregion
    }
}
