/*
 * Two CRUD contracts that return DBOpResult. IDBAware is for objects that add, update, delete,
 * validate and reload themselves. IPatientRelatedDBAware covers the same operations, each taking
 * the Patient the object belongs to.
 */
using Rallato.POAssist.Documents;

namespace Rallato.POAssist
{
    public interface IDBAware
    {
        DBOpResult DbAdd();
        DBOpResult DbUpdate();
        DBOpResult DbDelete();
        DBOpResult Validate(EValidationOperation eOperation);
        DBOpResult Reload();        
    }

    public interface IPatientRelatedDBAware
    {
        DBOpResult DbAdd(Patient patient);
        DBOpResult DbUpdate(Patient patient);
        DBOpResult DbDelete(Patient patient);
        DBOpResult Validate(EValidationOperation eOperation, Patient patient);
        DBOpResult Reload(Patient patient);  
    }
}
