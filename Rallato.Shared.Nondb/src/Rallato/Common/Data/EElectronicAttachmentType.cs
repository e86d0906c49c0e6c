namespace Rallato.Common.Claims
{
	/// <summary>
	/// The kind of an electronic attachment (EAttach_dat.Type); its X12 code and description are the
	/// electronic attachment type definitions.
	/// </summary>
	public enum EElectronicAttachmentType : short
	{
		Undefined = 0,
	}
}
