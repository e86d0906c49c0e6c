/*
 * Declares the click callbacks for a case outline control. The case-details callback passes the
 * TxCase record, aliased as Element. Every other callback passes a pe_args value alongside the
 * control instance.
 */
namespace Rallato.Presenter
{
    using Element = Rallato.POAssist.Progress.TxCases.TxCase;
    using System;

    /// <summary>
    /// This is the only delegate here whose second parameter is the case itself rather than
    /// pe_args.
    /// </summary>
    public delegate void CaseDetailsClicked(CaseOutlineControl instance, Element currentCase);

    public delegate void CasePresenterImageClicked(CaseOutlineControl instance, pe_args info);

    public delegate void CasePresenterMovieClicked(CaseOutlineControl instance, pe_args info);

    public delegate void CasePresenterPatEducationClicked(CaseOutlineControl instance, pe_args info);

    public delegate void CasePresenterSnapShotClicked(CaseOutlineControl instance, pe_args info);

    public delegate void ItemClickedCasePresenter(CaseOutlineControl instance, pe_args info);

    /// <summary>
    /// The three picture-chart delegates share one signature, so one handler method can be attached
    /// to any of them.
    /// </summary>
    public delegate void PictureChartArchViewClicked(CaseOutlineControl instance, pe_args info);

    public delegate void PictureChartMouthViewClicked(CaseOutlineControl instance, pe_args info);

    public delegate void PictureChartViewClicked(CaseOutlineControl instance, pe_args info);
}
