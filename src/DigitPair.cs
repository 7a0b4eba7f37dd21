/*
 * Carries the A and B values that DoMaths reads from the posted JSON.
 */
using System.Web;

namespace AlreRex
{
    public class DigitPair
    {
        double a, b;

        public double A { get => a; set => a = value; }
        public double B { get => b; set => b = value; }
    }
}
