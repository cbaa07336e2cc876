/*
 * Degree-based wrappers over Math.Cos, Math.Sin and Math.Tan that convert the angle to radians
 * first.
 */
using System;

namespace Tortatia.MoDesigner.Helpers
{
    public class MathHelper
    {
        public static double CosDeg(double angle)
        {
            angle = DegreesToRadians(angle);
            return Math.Cos(angle);
        }

        public static double SinDeg(double angle)
        {
            angle = DegreesToRadians(angle);
            return Math.Sin(angle);
        }

        public static double TanDeg(double angle)
        {
            angle = DegreesToRadians(angle);
            return Math.Tan(angle);
        }

        public static double DegreesToRadians(double angle)
        {
            // Multiplies by π/180, so 180 gives π and 90 gives π/2.
            return Math.PI * angle / 180.0;
        }
    }
}
