namespace Rallato.Common.POAssist
{
	/// <summary>
	/// Where a patient education topic comes from: the program's own topic library, or a topic the
	/// practice set up itself (stored in PETopic_dat.TopicType).
	/// </summary>
	public enum EPatientEducationTopicTypes : short
	{
		Undefined = 0,
		Library = 1,
		Custom = 2,
	}
}
