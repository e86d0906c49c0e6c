/*
 * Holds a 4×4 grid of floats as four row arrays, each allocated by the private constructor.
 */
namespace Rallato.Chart.Engine3D
{
    using System;

    internal class matrix4
    {
        public Single[][] element;

        private matrix4()
        {
            element = new Single[4][];

            for (int i = 0; i < 4; i++)
            {
                element[i] = new Single[4];
            }
        }
    }
}
