/*
 * Unlocks the Eyeshot licence with the built-in serial number, but only when 3D is enabled. Any
 * exception from the unlock is caught and ignored.
 */
using System;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using Foundation.Drawing3D;
using devDept.Graphics;
using devDept.Eyeshot;

namespace Foundation.Platform.Windows
{
    public class EyeshotHelper
    {
        public const string SerialNumber = "YOUR-EYESHOT-SERIAL-NUMBER";

        public static void Unlock()
        {
            if (Canvas3D.Enable3D)
            {
                try
                {
                    devDept.LicenseManager.Unlock(SerialNumber);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
