namespace Rallato.Perio.Common
{
	/// <summary>
	/// Data of the Open Exam dialog; the dialog kind alone sets it apart from the other choose-exam
	/// data.
	/// </summary>
	public interface IOpenExamData : IChooseExamData
	{
	}

	/// <summary>
	/// Data of the Delete Exam dialog.
	/// </summary>
	public interface IDeleteExamData : IChooseExamData
	{
	}
}
