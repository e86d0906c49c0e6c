/*
 * Exceptions for a date with no exam and for deleting a record that doesn't exist; each
 * constructor writes its details to the console.
 */
using System;
using Rallato.Perio.Database;

namespace Rallato.Perio.Database
{
    public class NoExamOnDate : Exception
    {
        public NoExamOnDate(DateTime date)
        {
            Console.WriteLine("No exam in database on: " + date.ToShortDateString());
        }
    }

    public class CanNotDeleteNonExistantRecord : Exception
    {
        public CanNotDeleteNonExistantRecord(int patientId, DateTime date)
        {
            Console.WriteLine("Can't delete a non-existant record. PatientID = " + patientId.ToString() + " date:" + date.ToString());
        }
    }
}
