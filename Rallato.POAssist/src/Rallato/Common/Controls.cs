using System;

namespace Rallato.Common.Controls.Core
{
    /// <summary>
    /// A provider or staff member as the provider pick lists return it.
    /// </summary>
    public interface IProviderControlData
    {
        string ProviderId { get; }
        bool IsValid { get; }
        string Email_Address { get; }
    }
}

namespace Rallato.Common.DaveControl
{
    /// <summary>
    /// An item the list controls can preview: the control that previews it is created by class
    /// name from the named assembly.
    /// </summary>
    public interface IDavePreviewable
    {
        string FullyQualifiedControlClassName { get; }
        string AssemblyName { get; }
        string AssemblyPath { get; }
    }
}

namespace Rallato.Common.Patient
{
    /// <summary>
    /// A patient as the patient toolbar of the programs shows it.
    /// </summary>
    public interface IPatientToolbarSettings
    {
    }

    /// <summary>
    /// An appointment row of the appointment list, as its preview reads it.
    /// </summary>
    public interface IApptListViewRecord
    {
        bool IsNewPatientAppointment { get; }
        bool HasPatientRecord { get; }
    }

    /// <summary>
    /// Marks a mapped string property that holds a phone number, shown formatted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FormatAsPhoneAttribute : Attribute
    {
    }
}
