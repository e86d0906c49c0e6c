// Stand-in for Managed DirectX 1.1 (Microsoft.DirectX): the math types. They do real math with the
// Direct3D conventions (row vectors, v * M, left-handed view and projection), since the 3D chart
// engine (Rallato.Chart.Engine3D) computes picking and placement with them.
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Vectors, quaternions and 4x4 matrices with working arithmetic. Quaternion.RotationAxis and
    /// Multiply build rotations that Matrix.RotationQuaternion turns into matrices. Those matrices,
    /// together with the translation, scaling, view and projection builders, are chained with
    /// Multiply and can be inverted in place. Vector3.TransformCoordinate and TransformNormal then
    /// apply them to points and directions.
    /// </summary>
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float valueX, float valueY, float valueZ) { X = valueX; Y = valueY; Z = valueZ; }

        public static Vector3 Empty { get { return new Vector3(); } }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }

        public static Vector3 Cross(Vector3 left, Vector3 right)
        {
            return new Vector3(left.Y * right.Z - left.Z * right.Y,
                               left.Z * right.X - left.X * right.Z,
                               left.X * right.Y - left.Y * right.X);
        }

        public static float Dot(Vector3 left, Vector3 right) { return left.X * right.X + left.Y * right.Y + left.Z * right.Z; }

        public void Normalize()
        {
            float len = Length();
            if (len != 0f) { X /= len; Y /= len; Z /= len; }
        }

        /// <summary>Transforms the point (w = 1) and projects the result back to w = 1.</summary>
        public static Vector3 TransformCoordinate(Vector3 source, Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            float x = source.X * m.M11 + source.Y * m.M21 + source.Z * m.M31 + m.M41;
            float y = source.X * m.M12 + source.Y * m.M22 + source.Z * m.M32 + m.M42;
            float z = source.X * m.M13 + source.Y * m.M23 + source.Z * m.M33 + m.M43;
            float w = source.X * m.M14 + source.Y * m.M24 + source.Z * m.M34 + m.M44;
            if (w != 0f && w != 1f) { x /= w; y /= w; z /= w; }
            return new Vector3(x, y, z);
        }

        /// <summary>Transforms the direction (w = 0): the translation of the matrix does not apply.</summary>
        public static Vector3 TransformNormal(Vector3 source, Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            return new Vector3(source.X * m.M11 + source.Y * m.M21 + source.Z * m.M31,
                               source.X * m.M12 + source.Y * m.M22 + source.Z * m.M32,
                               source.X * m.M13 + source.Y * m.M23 + source.Z * m.M33);
        }

        public static Vector3 operator +(Vector3 left, Vector3 right) { return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z); }
        public static Vector3 operator -(Vector3 left, Vector3 right) { return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z); }
        public static Vector3 operator -(Vector3 vec) { return new Vector3(-vec.X, -vec.Y, -vec.Z); }
        public static Vector3 operator *(Vector3 left, float right) { return new Vector3(left.X * right, left.Y * right, left.Z * right); }
        public static Vector3 operator *(float left, Vector3 right) { return right * left; }
        public static bool operator ==(Vector3 left, Vector3 right) { return left.X == right.X && left.Y == right.Y && left.Z == right.Z; }
        public static bool operator !=(Vector3 left, Vector3 right) { return !(left == right); }
        public override bool Equals(object compare) { return compare is Vector3 && this == (Vector3)compare; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }
        public override string ToString() { return string.Format("X: {0} Y: {1} Z: {2}", X, Y, Z); }
    }

    public struct Vector4
    {
        public float X, Y, Z, W;

        public Vector4(float valueX, float valueY, float valueZ, float valueW) { X = valueX; Y = valueY; Z = valueZ; W = valueW; }
    }

    public struct Quaternion
    {
        public float X, Y, Z, W;

        public Quaternion(float valueX, float valueY, float valueZ, float valueW) { X = valueX; Y = valueY; Z = valueZ; W = valueW; }

        public static Quaternion Identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>A rotation of <paramref name="angle"/> radians about <paramref name="v"/>.</summary>
        public static Quaternion RotationAxis(Vector3 v, float angle)
        {
            Vector3 axis = v;
            axis.Normalize();
            float s = (float)Math.Sin(angle / 2);
            return new Quaternion(axis.X * s, axis.Y * s, axis.Z * s, (float)Math.Cos(angle / 2));
        }

        /// <summary>Direct3D order: the rotation m1 followed by the rotation m2 (the product m2 * m1).</summary>
        public static Quaternion Multiply(Quaternion m1, Quaternion m2)
        {
            Quaternion a = m2, b = m1;
            return new Quaternion(
                a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
        }

        public static Quaternion operator *(Quaternion left, Quaternion right) { return Multiply(left, right); }
        public static bool operator ==(Quaternion left, Quaternion right) { return left.X == right.X && left.Y == right.Y && left.Z == right.Z && left.W == right.W; }
        public static bool operator !=(Quaternion left, Quaternion right) { return !(left == right); }
        public override bool Equals(object compare) { return compare is Quaternion && this == (Quaternion)compare; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode() ^ W.GetHashCode(); }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get { Matrix m = new Matrix(); m.M11 = m.M22 = m.M33 = m.M44 = 1f; return m; }
        }

        public static Matrix Multiply(Matrix left, Matrix right)
        {
            Matrix a = left, b = right, r;
            r.M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41;
            r.M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42;
            r.M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43;
            r.M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44;
            r.M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41;
            r.M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42;
            r.M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43;
            r.M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44;
            r.M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41;
            r.M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42;
            r.M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43;
            r.M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44;
            r.M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41;
            r.M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42;
            r.M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43;
            r.M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44;
            return r;
        }

        public static Matrix operator *(Matrix left, Matrix right) { return Multiply(left, right); }

        public static Matrix Translation(float offsetX, float offsetY, float offsetZ)
        {
            Matrix m = Identity;
            m.M41 = offsetX; m.M42 = offsetY; m.M43 = offsetZ;
            return m;
        }

        public static Matrix Translation(Vector3 v) { return Translation(v.X, v.Y, v.Z); }

        public static Matrix Scaling(float sx, float sy, float sz)
        {
            Matrix m = Identity;
            m.M11 = sx; m.M22 = sy; m.M33 = sz;
            return m;
        }

        /// <summary>The rotation of a unit quaternion, for row vectors (Direct3D).</summary>
        public static Matrix RotationQuaternion(Quaternion q)
        {
            Matrix m = Identity;
            m.M11 = 1 - 2 * (q.Y * q.Y + q.Z * q.Z); m.M12 = 2 * (q.X * q.Y + q.Z * q.W); m.M13 = 2 * (q.X * q.Z - q.Y * q.W);
            m.M21 = 2 * (q.X * q.Y - q.Z * q.W); m.M22 = 1 - 2 * (q.X * q.X + q.Z * q.Z); m.M23 = 2 * (q.Y * q.Z + q.X * q.W);
            m.M31 = 2 * (q.X * q.Z + q.Y * q.W); m.M32 = 2 * (q.Y * q.Z - q.X * q.W); m.M33 = 1 - 2 * (q.X * q.X + q.Y * q.Y);
            return m;
        }

        public static Matrix RotationAxis(Vector3 axisRotation, float angle) { return RotationQuaternion(Quaternion.RotationAxis(axisRotation, angle)); }

        public static Matrix LookAtLH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = cameraTarget - cameraPosition; z.Normalize();
            Vector3 x = Vector3.Cross(cameraUpVector, z); x.Normalize();
            Vector3 y = Vector3.Cross(z, x);
            Matrix m = Identity;
            m.M11 = x.X; m.M12 = y.X; m.M13 = z.X;
            m.M21 = x.Y; m.M22 = y.Y; m.M23 = z.Y;
            m.M31 = x.Z; m.M32 = y.Z; m.M33 = z.Z;
            m.M41 = -Vector3.Dot(x, cameraPosition);
            m.M42 = -Vector3.Dot(y, cameraPosition);
            m.M43 = -Vector3.Dot(z, cameraPosition);
            return m;
        }

        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
        {
            float yScale = (float)(1.0 / Math.Tan(fieldOfViewY / 2.0));
            Matrix m = new Matrix();
            m.M11 = yScale / aspectRatio;
            m.M22 = yScale;
            m.M33 = zfarPlane / (zfarPlane - znearPlane);
            m.M34 = 1f;
            m.M43 = -znearPlane * zfarPlane / (zfarPlane - znearPlane);
            return m;
        }

        /// <summary>Inverts this matrix in place (Gauss-Jordan with partial pivoting); a singular
        /// matrix is left as it is, as Direct3D leaves it.</summary>
        public void Invert()
        {
            float[,] a = ToArray();
            float[,] inv = Identity.ToArray();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (a[p, c] == 0f) return;
                for (int k = 0; k < 4; k++)
                {
                    float t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t;
                    t = inv[c, k]; inv[c, k] = inv[p, k]; inv[p, k] = t;
                }
                float d = a[c, c];
                for (int k = 0; k < 4; k++) { a[c, k] /= d; inv[c, k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    float f = a[r, c];
                    if (f == 0f) continue;
                    for (int k = 0; k < 4; k++) { a[r, k] -= f * a[c, k]; inv[r, k] -= f * inv[c, k]; }
                }
            }
            this = FromArray(inv);
        }

        private float[,] ToArray()
        {
            return new float[,] { { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 } };
        }

        private static Matrix FromArray(float[,] a)
        {
            Matrix m;
            m.M11 = a[0, 0]; m.M12 = a[0, 1]; m.M13 = a[0, 2]; m.M14 = a[0, 3];
            m.M21 = a[1, 0]; m.M22 = a[1, 1]; m.M23 = a[1, 2]; m.M24 = a[1, 3];
            m.M31 = a[2, 0]; m.M32 = a[2, 1]; m.M33 = a[2, 2]; m.M34 = a[2, 3];
            m.M41 = a[3, 0]; m.M42 = a[3, 1]; m.M43 = a[3, 2]; m.M44 = a[3, 3];
            return m;
        }
    }

    /// <summary>A stream over graphics data; here a memory stream (the adjacency data of a mesh).</summary>
    public class GraphicsStream : System.IO.MemoryStream
    {
    }
}
