/*
 * Kinds of new patient; Undefined is the zero default value.
 */
namespace Rallato.NewPatientSetup
{
	public enum ENewPatientType
	{
		Undefined,
		HoH,
		FamilyMember
	}
}
