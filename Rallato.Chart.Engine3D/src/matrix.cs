/*
 * Keeps a rectangular jagged float array with its row and column counts, and provides 4x4
 * inversion by cofactors plus a row-vector transform for DirectX matrices. Inversion builds the
 * adjugate with adjoint, takes the determinant with detFourXFour, then divides every adjugate
 * entry by it. Both determinant paths reduce to det3x3, which uses det2x2. vecMatMult uses no
 * instance state.
 */
using System;
using Microsoft.DirectX;

namespace Rallato.Chart.Engine3D
{
	public class matrix
	{
		/// <summary>
		/// Row-major storage, m_data[r][c]. It is the caller's own array, not a copy, so the
		/// caller's later edits show through Array.
		/// </summary>
		float[][] m_data;
		int m_rows;
		int m_columns;
		internal float[][] Array { get { return m_data;} }
		internal int Width { get { return m_columns; } }
		internal int Height { get { return m_rows; } }
		/// <summary>
		/// Leaves m_data null and both counts zero, so Array returns null and Width and Height
		/// return 0.
		/// </summary>
		public matrix()
		{
		}
		public matrix(float[][] data)
		{
			// A null or empty data fails on these first two lines with the runtime's own
			// exception, not ArgumentException.
			m_rows = data.Length;
			m_columns = data[0].Length;
			// Every row must match the first row's length. A ragged array such as {{1,2},{3}}
			// throws before anything is stored.
			for(int i = 0; i < m_rows; i++)
			{
				if( data[i].Length != m_columns )
				{
					throw new System.ArgumentException();
				}
			}
			m_data = data;
		}
		/// <summary>
		/// inMat and outMat must be different objects, because adjoint overwrites outMat before the
		/// determinant is read from inMat. A singular input gives Det 0, and float division then
		/// yields infinities or NaN instead of throwing.
		/// </summary>
		private void inverse(matrix4 inMat, matrix4 outMat)
		{
			adjoint(inMat, outMat);
			float Det = detFourXFour(inMat);
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					outMat.element[i][j] = outMat.element[i][j] / Det;
				}
			}
		}
		/// <summary>
		/// Writes the adjugate: outMat[c][r] gets the cofactor of inMat entry (r,c), which is its
		/// minor with sign + when r+c is even. For example, outMat[1][0] is minus the minor that
		/// drops row 0 and column 1. All sixteen inputs are copied into locals first, so no write
		/// can disturb a later read.
		/// </summary>
		private void adjoint(matrix4 inMat, matrix4 outMat)
		{
			float element1_1 = inMat.element[0][0];
			float element2_1, element3_1, element4_1;
			float element1_2 = inMat.element[0][1];
			float element2_2, element3_2, element4_2;
			float element1_3 = inMat.element[0][2];
			float element2_3, element3_3, element4_3;
			float element1_4 = inMat.element[0][3];
			element2_1 = inMat.element[1][0];
			element2_2 = inMat.element[1][1];
			element2_3 = inMat.element[1][2];
			float element2_4_ = inMat.element[1][3];
			element3_1 = inMat.element[2][0];
			element3_2 = inMat.element[2][1];
			element3_3 = inMat.element[2][2];
			float element3_4_ = inMat.element[2][3];
			element4_1 = inMat.element[3][0];
			element4_2 = inMat.element[3][1];
			element4_3 = inMat.element[3][2];
			float element4_4_ = inMat.element[3][3];
			outMat.element[0][0] = det3x3(	element2_2,
				element3_2,
				element4_2,
				element2_3,
				element3_3,
				element4_3,
				element2_4_,
				element3_4_,
				element4_4_);
			outMat.element[1][0] = -det3x3(	element2_1,
				element3_1,
				element4_1,
				element2_3,
				element3_3,
				element4_3,
				element2_4_,
				element3_4_,
				element4_4_);
			outMat.element[2][0] = det3x3(	element2_1,
				element3_1,
				element4_1,
				element2_2,
				element3_2,
				element4_2,
				element2_4_,
				element3_4_,
				element4_4_);
			outMat.element[3][0] = -det3x3(	element2_1,
				element3_1,
				element4_1,
				element2_2,
				element3_2,
				element4_2,
				element2_3,
				element3_3,
				element4_3);
			outMat.element[0][1] = -det3x3(	element1_2,
				element3_2,
				element4_2,
				element1_3,
				element3_3,
				element4_3,
				element1_4,
				element3_4_,
				element4_4_);
			outMat.element[1][1] = det3x3(	element1_1,
				element3_1,
				element4_1,
				element1_3,
				element3_3,
				element4_3,
				element1_4,
				element3_4_,
				element4_4_);
			outMat.element[2][1] = -det3x3(	element1_1,
				element3_1,
				element4_1,
				element1_2,
				element3_2,
				element4_2,
				element1_4,
				element3_4_,
				element4_4_);
			outMat.element[3][1] = det3x3(	element1_1,
				element3_1,
				element4_1,
				element1_2,
				element3_2,
				element4_2,
				element1_3,
				element3_3,
				element4_3);
			outMat.element[0][2] = det3x3(	element1_2,
				element2_2,
				element4_2,
				element1_3,
				element2_3,
				element4_3,
				element1_4,
				element2_4_,
				element4_4_);
			outMat.element[1][2] = -det3x3(	element1_1,
				element2_1,
				element4_1,
				element1_3,
				element2_3,
				element4_3,
				element1_4,
				element2_4_,
				element4_4_);
			outMat.element[2][2] = det3x3(	element1_1,
				element2_1,
				element4_1,
				element1_2,
				element2_2,
				element4_2,
				element1_4,
				element2_4_,
				element4_4_);
			outMat.element[3][2] = -det3x3(	element1_1,
				element2_1,
				element4_1,
				element1_2,
				element2_2,
				element4_2,
				element1_3,
				element2_3,
				element4_3);
			outMat.element[0][3] = -det3x3(	element1_2,
				element2_2,
				element3_2,
				element1_3,
				element2_3,
				element3_3,
				element1_4,
				element2_4_,
				element3_4_);
			outMat.element[1][3] = det3x3(	element1_1,
				element2_1,
				element3_1,
				element1_3,
				element2_3,
				element3_3,
				element1_4,
				element2_4_,
				element3_4_);
			outMat.element[2][3] = -det3x3(	element1_1,
				element2_1,
				element3_1,
				element1_2,
				element2_2,
				element3_2,
				element1_4,
				element2_4_,
				element3_4_);
			outMat.element[3][3] = det3x3(	element1_1,
				element2_1,
				element3_1,
				element1_2,
				element2_2,
				element3_2,
				element1_3,
				element2_3,
				element3_3);
		}
		/// <summary>
		/// Cofactor expansion along row 0, with signs +,-,+,-. Each row-0 entry is multiplied by
		/// the determinant of rows 1 to 3 without that entry's column, and each letter triple is
		/// passed as one column of that minor.
		/// </summary>
		private float detFourXFour(matrix4 m)
		{
			float det;
			float a = m.element[0][0];
			float b, c, d;
			float e = m.element[0][1];
			float f, g, h;
			float i = m.element[0][2];
			float j, k, l;
			float n = m.element[0][3];
			b = m.element[1][0];
			f = m.element[1][1];
			j = m.element[1][2];
			float o = m.element[1][3];
			c = m.element[2][0];
			g = m.element[2][1];
			k = m.element[2][2];
			float p = m.element[2][3];
			d = m.element[3][0];
			h = m.element[3][1];
			l = m.element[3][2];
			float q = m.element[3][3];
			det = a*det3x3(f,	g,	h,
				j,	k,	l,
				o,	p,	q) - 
				e*det3x3(b,	c,	d,
				j,	k,	l,
				o,	p,	q) + 
				i*det3x3(b,	c,	d,
				f,	g,	h,
				o,	p,	q) - 
				n*det3x3(b,	c,	d,
				f,	g,	h,
				j,	k,	l);
			return det;
		}
		/// <summary>
		/// Expands down the first row the determinant of the matrix whose columns are (a1,a2,a3),
		/// (b1,b2,b3) and (c1,c2,c3).
		/// </summary>
		private float det3x3(float	a1, float	a2, float	a3, 
			float	b1, float	b2, float	b3, 
			float	c1, float	c2, float	c3)
		{
			float	det;
			det = a1*det2x2(b2,b3,c2,c3) - b1*det2x2(a2,a3,c2,c3) + c1*det2x2(a2,a3,b2,b3);
			return det;
		}
		private float det2x2(float	a, float	b,
			float	c, float	d)
		{
			float det;
			// Example: a=1, b=2, c=3, d=4 gives 1*4 - 2*3 = -2.
			det = a*d - b*c;
			return det;
		}

		/// <summary>
		/// Treats v3 as the row vector (X,Y,Z,1) times m, so M41 to M43 act as a translation. W is
		/// returned without dividing through. For example, with the identity except M41=5, (1,2,3)
		/// becomes (6,2,3,1).
		/// </summary>
		public static Vector4 vecMatMult(Vector3 v3, Matrix m)
		{
			Vector4 vec4 = new Vector4();
			vec4.X = v3.X * m.M11 + v3.Y * m.M21 + v3.Z * m.M31 + 1 * m.M41;
			vec4.Y = v3.X * m.M12 + v3.Y * m.M22 + v3.Z * m.M32 + 1 * m.M42;
			vec4.Z = v3.X * m.M13 + v3.Y * m.M23 + v3.Z * m.M33 + 1 * m.M43;
			vec4.W = v3.X * m.M14 + v3.Y * m.M24 + v3.Z * m.M34 + 1 * m.M44;
			return vec4;
		}
	}
}
