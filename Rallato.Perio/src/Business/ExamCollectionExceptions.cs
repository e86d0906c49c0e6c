/*
 * Defines three exception types for tooth-position errors. Each constructor writes its description
 * to the console and passes nothing to the base Exception. As a result, the exception's Message is
 * the default text and the tooth details appear only on the console.
 */
using System;
using System.Runtime.CompilerServices;

namespace Rallato.Perio.Business
{
    public class OutOfBoundsTooth : Exception
    {
        public OutOfBoundsTooth(int toothPosition)
        {
            Console.WriteLine("Tooth Position: " + toothPosition + " is out of bounds");
        }
    }

    public class MismatchedTooth : Exception
    {
        public MismatchedTooth(int toothPosition, int toothNumber)
        {
            Console.WriteLine(string.Concat(new object[]
            {
                "Tooth Number: ",
                toothNumber,
                " can not be assigned to position: ",
                toothPosition
            }));
        }
    }

    public class TeethUninitialized : Exception
    {
        public TeethUninitialized()
        {
            Console.WriteLine("Teeth uninitialized.");
        }
    }
}
