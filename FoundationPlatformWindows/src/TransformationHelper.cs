using System;
using devDept.Geometry;

namespace Foundation.Platform.Windows
{
    public static class TransformationHelper
    {
        /// <summary>
        /// Splits an affine transformation into a position, a scale per axis and rotation angles
        /// (radians) about X, then Y, then Z: transformation = move * rotate Z * rotate Y * rotate X *
        /// scale. A mirrored transformation gets a negative X scale.
        /// </summary>
        public static void DecomposeReadable(Transformation transformation, out Point3D position, out Vector3D scale, out Vector3D angle)
        {
            position = new Point3D(transformation[0, 3], transformation[1, 3], transformation[2, 3]);

            var columns = new double[3, 3];
            var lengths = new double[3];
            for (var c = 0; c < 3; c++)
            {
                lengths[c] = Math.Sqrt(transformation[0, c] * transformation[0, c] + transformation[1, c] * transformation[1, c] + transformation[2, c] * transformation[2, c]);
            }

            var determinant = transformation[0, 0] * (transformation[1, 1] * transformation[2, 2] - transformation[1, 2] * transformation[2, 1])
                            - transformation[0, 1] * (transformation[1, 0] * transformation[2, 2] - transformation[1, 2] * transformation[2, 0])
                            + transformation[0, 2] * (transformation[1, 0] * transformation[2, 1] - transformation[1, 1] * transformation[2, 0]);
            if (determinant < 0)
            {
                lengths[0] = -lengths[0];
            }

            for (var r = 0; r < 3; r++)
            {
                for (var c = 0; c < 3; c++)
                {
                    columns[r, c] = lengths[c] == 0 ? 0 : transformation[r, c] / lengths[c];
                }
            }

            scale = new Vector3D(lengths[0], lengths[1], lengths[2]);

            var sinY = Math.Max(-1, Math.Min(1, -columns[2, 0]));
            if (Math.Abs(sinY) < 1 - 1e-9)
            {
                angle = new Vector3D(Math.Atan2(columns[2, 1], columns[2, 2]), Math.Asin(sinY), Math.Atan2(columns[1, 0], columns[0, 0]));
            }
            else
            {
                // looking straight along Y: the X and Z turns are one, taken as Z
                angle = new Vector3D(0, Math.Asin(sinY), Math.Atan2(-columns[0, 1], columns[1, 1]));
            }
        }
    }
}
