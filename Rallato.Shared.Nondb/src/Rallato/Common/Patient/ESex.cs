namespace Rallato.Common.Patient
{
	/// <summary>A patient's sex as the patient record stores it.</summary>
	public enum ESex : short
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
		FEMALE = Female
	}
}
