using System;
using System.Collections.Generic;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases.Sorters
{
  ///<summary>
  ///Used to create and return a comparison of the visit numbers, dates, teeth and ada codes.
  ///This class implements the .NET IComparer interface.
  ///</summary>
  public class ProcedureVisitComparer : IComparer<IProgressItemContainer>
  {
    #region ctors

    /// <summary>
    /// default constructor
    /// </summary>
    public ProcedureVisitComparer() { }

    #endregion

    #region IComparer<IProgressItemContainer> Members
    /// <summary>
    /// This function compares procedures containers based on visit number, date,
    /// tooth, and ADA-code.
    /// </summary>
    /// <param name="x">The first procedure container to evaluate.</param>
    /// <param name="y">The second proceudre container to evaluate.</param>
    /// <returns>
    ///    Less than zero -- x is less than y. 
    ///    Zero -- x equals y.
    ///    Greater than zero -- x is greater than y. 
    /// </returns>
    public int Compare(IProgressItemContainer x, IProgressItemContainer y ) 
    {
      // Both arguments must be ProcedureContainer instances; any other container type throws an
      // invalid cast.
      ProcedureContainer pX = (ProcedureContainer) x;
      ProcedureContainer pY = (ProcedureContainer) y;

      // if there is no visit number, give it a 999 to force it to bottom of the list.
      short xVisit = (pX.TxCaseVistNumber == 0) ? (short) 999 : pX.TxCaseVistNumber;
      short yVisit = (pY.TxCaseVistNumber == 0) ? (short) 999 : pY.TxCaseVistNumber;
      
      // Visit number is compared first, then date, then tooth, then ADA code, each only when all
      // earlier keys are equal.
      int c = xVisit.CompareTo(yVisit);
      if (c == 0)
      {
        c = pX.Date.CompareTo(pY.Date);
        if (c == 0)
        {
           string xTooth = pX.ToothString;
           string yTooth = pY.ToothString;
           // add space so that single digit teeth sort before two digit teeth
           if (xTooth.Length == 1 && Char.IsDigit(xTooth[0]))
             xTooth = " " + xTooth;
           if (yTooth.Length == 1 && Char.IsDigit(yTooth[0]))
             yTooth = " " + yTooth;

           c = xTooth.CompareTo(yTooth);
          if( c == 0 )
            c = pX.AdaCode.CompareTo(pY.AdaCode);
        }
      }
      return c;
    }
    #endregion
  }
}
