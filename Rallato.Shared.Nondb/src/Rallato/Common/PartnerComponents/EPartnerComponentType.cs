namespace Rallato.Common.PartnerComponents
{
	/// <summary>
	/// The kind of a registered partner component (admin.partnercomp componenttype); task
	/// templates of the recurring-task scheduler are 4.
	/// </summary>
	public enum EPartnerComponentType
	{
		COMPONENT_TASK_TEMPLATE = 4
	}
}
