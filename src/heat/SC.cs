/*
 * Estimates an effective heat conduction tensor for a host with a single inclusion by a
 * self-consistent fixed-point iteration. Each pass diagonalises the current estimate and brings
 * the inclusion's shape and conduction tensors and the host tensor into coordinates scaled by that
 * estimate's eigenvalues. It applies the concentration factor from
 * ConcentrationFactorIsotropicUnitMatrix and maps the updated estimate back, and passes repeat
 * until successive estimates differ by less than a tolerance. If the first attempt throws for any
 * reason, a second attempt swaps host and inclusion and uses the complementary volume fraction.
 * The list overload accepts at most one inclusion, and the OrientationAverage helpers compute the
 * same averages as in Dilute.
 */
using System;
using System.Collections.Generic;

namespace NORRONEX.Solvitra.heat
{
	/// <summary>
	/// Stateless: every member is static.
	/// </summary>
	class SC
	{
		public static Tensor SC_routine( Matrix A_matrix, Inclusion A_inclusion, double Scale )
		{
			#region options and checks

			if( Scale <= 0 ) throw new Exception( "Heat: SC: SC_routine: wrong Scale!" );

			#endregion

			#region variables

			Tensor new_K_matrix = new Tensor( 3, 3 );
			Tensor identity_tensor = new Tensor( 3, 3 );
			Tensor concentration_tensor = new Tensor( 3, 3 );
			Tensor K_diff_tensor = new Tensor( 3, 3 );		
			Tensor eigenvectors = new Tensor( 3, 3 );
			Tensor eigenvectors_transposed = new Tensor( 3, 3 );
			Tensor euler_tensor = new Tensor( 3, 3 );
			Tensor euler_tensor_transposed = new Tensor( 3, 3 );
			Tensor shapes = new Tensor( 3, 3 );

			#endregion

			// K keeps the original host tensor and constitutive the inclusion tensor throughout;
			// K_matrix and stiff are rebuilt from them on every pass.
			Tensor K = new Tensor( A_matrix.HeatConducTensor );
			Tensor K_matrix = new Tensor( A_matrix.HeatConducTensor );
			Tensor stiff = new Tensor( A_inclusion.HeatConducTensor );
			Tensor constitutive = new Tensor( A_inclusion.HeatConducTensor );
			Tensor semi_axes = new Tensor( A_inclusion.SemiAxes );
			Tensor eigenvalues = new Tensor( 3 );
			// A_matrix_copy.HeatConducTensor holds the previous estimate, against which each new
			// estimate is measured.
			Matrix A_matrix_copy = new Matrix( A_matrix );
			// e.g. VolFrac 0.25 with Scale 1 gives f = 0.25.
			double volume_fraction = A_inclusion.VolFrac / Scale;
			long q;

			#region code
			#region SC routine

			double scale_1 = 1;
			// tol scales the absolute tolerance, and eigenvalues_max_it bounds both the Jacobi
			// sweeps and the number of outer passes.
			double tol = 1e-6;
			double eps_n;
			int eigenvalues_max_it = 10000;
			int iters = 0;
			const double eps = Constants.ZERO;

			identity_tensor.Identity();

			euler_tensor = A_inclusion.EulerAngles.TransformationEulerAngles_zyz();
			euler_tensor_transposed = euler_tensor.Transposition();

			// The absolute tolerance is tol times the smaller of the two largest magnitudes; e.g.
			// host max 2 and inclusion max 50 give eps_n = 2e-6. scale_1 starts at the host's
			// largest magnitude, and the host tensor is the first estimate.
			eps_n = tol * Math.Min( Tensor.MaxAbsElement( A_matrix_copy.HeatConducTensor ), Tensor.MaxAbsElement( stiff ) );
			scale_1 = Tensor.MaxAbsElement( A_matrix_copy.HeatConducTensor );
			new_K_matrix = A_matrix.HeatConducTensor;
			iters = 0;

			try
			{
				// && binds tighter than ||, so the body always runs once. It then continues while
				// the change exceeds eps_n and the pass limit has not been reached.
				while ( scale_1 > eps_n && iters < eigenvalues_max_it || iters == 0 )
				{
					iters++;
					// The current estimate, not the original host, is diagonalised on each pass,
					// so the estimate sets both the eigenbasis and the scaling.
					new_K_matrix.Jacobi( ref eigenvectors, ref eigenvalues, eigenvalues_max_it, out q, eps, false );
					eigenvectors_transposed = eigenvectors.Transposition();
					shapes = A_inclusion.ShapeTensor;
					shapes = eigenvectors_transposed * euler_tensor_transposed * shapes * euler_tensor * eigenvectors;
					stiff = eigenvectors_transposed * euler_tensor_transposed * constitutive * euler_tensor * eigenvectors;

					// Same scaling as in Dilute, applied to shapes and stiff in the estimate's
					// eigenbasis and to the original host tensor K as given; e.g. λ = (4, 1, 9)
					// divides entry [0,2] by 6.
					for( int i = 0; i < 3; i++ )
						for( int j = 0; j < 3; j++ )
						{
							shapes[ i, j ] = shapes[ i, j ] * Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
							stiff[ i, j ] = stiff[ i, j ] / Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
							K_matrix[ i, j ] = K[ i, j ] / Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
						}

					concentration_tensor = ConcentrationFactorIsotropicUnitMatrix( stiff, shapes );
					K_diff_tensor = stiff - K_matrix;
					// Update K_host + f·(K_incl − K_host)·A, taken in the scaled coordinates.
					new_K_matrix = K_matrix + volume_fraction * K_diff_tensor * concentration_tensor;

					// Transformation
					for( int i = 0; i < 3; i++ )
						for( int j = 0; j < 3; j++ )
						{
							new_K_matrix[ i, j ] *= Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
						}
					new_K_matrix = eigenvectors * new_K_matrix * eigenvectors_transposed;
					// On the first pass only, the tolerance may drop to tol times the largest
					// entry of the first estimate, using MaxElement rather than MaxAbsElement.
					if( iters == 1 )
						eps_n = Math.Min( eps_n, tol * Tensor.MaxElement( new_K_matrix ) );
					// Largest absolute change between successive estimates; the new estimate is
					// then stored as the previous one for the next test.
					scale_1 = Tensor.MaxAbsElement( new_K_matrix - A_matrix_copy.HeatConducTensor );
					A_matrix_copy.HeatConducTensor = new_K_matrix;
				}

				// Ending on the pass limit raises an exception, which the catch below also
				// intercepts.
				if( iters >= eigenvalues_max_it )
				{
					throw new Exception( "Heat: SC: SC_routine: Maximum number (" + Convert.ToString( eigenvalues_max_it, Constants.Separators.FormatProvider ) + " of iterations was exceeded!" );
				}
			}
			catch
			{
				// Any exception from the first attempt lands here, including the pass-limit one
				// and a NaN-axis one from the concentration factor. The Euler-rotated inclusion
				// tensor becomes the host K. The host tensor is pre-rotated the opposite way, so
				// the rotation applied inside the loop cancels for an orthogonal Euler matrix.
				K = euler_tensor_transposed * A_inclusion.HeatConducTensor * euler_tensor;
				constitutive = euler_tensor * A_matrix.HeatConducTensor * euler_tensor_transposed;

				A_matrix_copy = new Matrix( A_matrix );
				A_matrix_copy.HeatConducTensor = K;
				// The former host is now the included phase, so it takes the remaining fraction;
				// e.g. 0.3 becomes 0.7.
				volume_fraction = 1 - volume_fraction;//inverzni objemovy podil pokud se zadava jen 1 vrchol

				// Restarts from the swapped host; eps_n carries over from the first attempt and is
				// not refined again.
				scale_1 = Tensor.MaxAbsElement( A_matrix_copy.HeatConducTensor );
				new_K_matrix = K;
				iters = 0;
				while ( scale_1 > eps_n && iters < eigenvalues_max_it || iters == 0 )
				{
					iters++;
					new_K_matrix.Jacobi( ref eigenvectors, ref eigenvalues, eigenvalues_max_it, out q, eps, false );
					eigenvectors_transposed = eigenvectors.Transposition();
					shapes = A_inclusion.ShapeTensor;
					shapes = eigenvectors_transposed * euler_tensor_transposed * shapes * euler_tensor * eigenvectors;
					stiff = eigenvectors_transposed * euler_tensor_transposed * constitutive * euler_tensor * eigenvectors;

					for( int i = 0; i < 3; i++ )
						for( int j = 0; j < 3; j++ )
						{
							shapes[ i, j ] = shapes[ i, j ] * Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
							stiff[ i, j ] = stiff[ i, j ] / Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
							K_matrix[ i, j ] = K[ i, j ] / Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
						}

					concentration_tensor = ConcentrationFactorIsotropicUnitMatrix( stiff, shapes );
					K_diff_tensor = stiff - K_matrix;
					new_K_matrix = K_matrix + volume_fraction * K_diff_tensor * concentration_tensor;

					for( int i = 0; i < 3; i++ )
						for( int j = 0; j < 3; j++ )
						{
							new_K_matrix[ i, j ] *= Math.Sqrt( eigenvalues[ i ] * eigenvalues[ j ] );
						}
					new_K_matrix = eigenvectors * new_K_matrix * eigenvectors_transposed;

					scale_1 = Tensor.MaxAbsElement( new_K_matrix - A_matrix_copy.HeatConducTensor );
					A_matrix_copy.HeatConducTensor = new_K_matrix;
				}

				// A pass-limit failure in this second attempt is not caught and reaches the
				// caller.
				if( iters >= eigenvalues_max_it )
				{
					throw new Exception( "Heat: SC: SC_routine: Maximum number (" + Convert.ToString( eigenvalues_max_it, Constants.Separators.FormatProvider ) + " of iterations was exceeded!" );
				}		
			}

			#endregion
			#endregion

			return new_K_matrix;
		}

		public static Tensor SC_routine(Matrix A_matrix, System.Collections.Generic.List<Inclusion> A_list, double Scale)
		{
			Tensor returnTensor = new Tensor(3, 3);
			// Zero or one inclusion only; an empty list returns the host tensor as the result.
			if (A_list.Count > 1)
				throw new Exception("Heat: SC: SC_routine: Only one inclusion supported!!!");
			if (A_list.Count > 0)
				returnTensor = SC_routine(A_matrix, A_list[0], Scale);
			else
				returnTensor = A_matrix.HeatConducTensor;

			return returnTensor;
		}

		private static Tensor ConcentrationFactorIsotropicUnitMatrix( Tensor K_inclusion, Tensor L_inclusion  )
		{
            Tensor tensor = new Tensor(3, 3);
            Tensor E_eshelby = new Tensor(3, 3);
            Tensor E_eshelby_trans = new Tensor(3, 3);
            Tensor axes = new Tensor(3);

            long iter_n;
            // Same steps as the Dilute helper: principal frame of the shape tensor, semi-axes
            // sqrt(1/λ), Eshelby tensor, then (I + S·(Eᵀ·K·E − I))⁻¹ rotated back.
            L_inclusion.Jacobi(ref E_eshelby, ref axes, 10000, out iter_n, Constants.ZERO, /*resort eigenvalues*/false);
            E_eshelby_trans = E_eshelby.Transposition();

            const double eps = Constants.ZERO;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(axes[i]) < eps)
                    axes[i] = 0;
            }
            axes[0] = Math.Sqrt(1 / axes[0]);
            axes[1] = Math.Sqrt(1 / axes[1]);
            axes[2] = Math.Sqrt(1 / axes[2]);

            // In the first attempt of SC_routine, this exception sends control to the swapped-role
            // attempt.
            if (double.IsNaN(axes[0]) || double.IsNaN(axes[1]) || double.IsNaN(axes[2]))
            { throw new Exception("Heat: SC: Axis size of inclusion is equal to zero!!!"); }

            tensor = Inclusion.GetEshelbyTensor(axes);//konst_eshelby(1)

            tensor = (Tensor.GetIdentityTensor(3) + Tensor.TensorTensorProduct(tensor, Tensor.TensorTensorProduct(Tensor.TensorTensorProduct(E_eshelby_trans, K_inclusion), E_eshelby) - Tensor.GetIdentityTensor(3))).InverseMatrix();//koncentrace bez proudu
            tensor = E_eshelby * tensor * E_eshelby_trans;

            return tensor;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="A">Tensor</param>
		/// <param name="Theta">double</param>
		/// <returns></returns>
		private static Tensor OrientationAverage( Tensor A, double Theta )
		{
			#region options

			if ( A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3 )
				throw new Exception( "Heat: SC: OrientationAverage: wrong tensor!" );

			#endregion

			#region variables

			Tensor return_tensor = new Tensor( 3, 3 );
			int k, l, u, v;
			double integr;

			double I_sin2 = Theta - .5 * Math.Sin( 2 * Theta ), I_cos2 = Theta + .5 * Math.Sin( 2 * Theta );

			double I_sincos = 0, I_sin = 0;
			double I_cos = 2.0 * Math.Sin( Theta );

			#endregion

			#region code

			// Tags and integrals as in the Dilute version: 3 for cos, ±2 for ±sin, 1 for the
			// constant.
			int[ , ] table = new int[ 3, 3 ];
			table[ 0, 0 ] = 3; table[ 0, 1 ] = 0; table[ 0, 2 ] = -2;
			table[ 1, 0 ] = 0; table[ 1, 1 ] = 1; table[ 1, 2 ] = 0;
			table[ 2, 0 ] = 2; table[ 2, 1 ] = 0; table[ 2, 2 ] = 3;
			for ( k = 0; k < 3; k++ )
				for ( l = 0; l < 3; l++ )
					for ( u = 0; u < 3; u++ )
						for ( v = 0; v < 3; v++ )
						{
							switch ( table[ u, k ] * table[ v, l ] )
							{
								case 0:
									integr = 0;
									break;
								case -1:
									integr = - 2.0 * Theta;
									break;
								case -2:
									integr = -I_sin;
									break;
								case -3:
									integr = -I_cos;
									break;
								case -4:
									integr = -I_sin2;
									break;
								case -6:
									integr = -I_sincos;
									break;
								case -9:
									integr = -I_cos2;
									break;
								case 1:
									integr = 2.0 * Theta;
									break;
								case 2:
									integr = I_sin;
									break;
								case 3:
									integr = I_cos;
									break;
								case 4:
									integr = I_sin2;
									break;
								case 6:
									integr = I_sincos;
									break;
								case 9:
									integr = I_cos2;
									break;

								default:
									throw new Exception( "Heat: SC: OrientationAverage: wrong case!" );
							}
							// Uniform mean of Rᵀ·A·R over [−Θ, Θ] with weight 1/(2Θ).
							return_tensor[ k, l ] = return_tensor[ k, l ] + 1.0 / ( 2.0 * Theta ) * integr * A[ u, v ];
						}

			#endregion

			return return_tensor;
		}

		private static Tensor OrientationAverage(Tensor A, DataXY histogram)
		{
			#region options

			if( A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3 ) throw new Exception( "Heat: SC: OrientationAverage: wrong tensor!" );

			#endregion

			#region variables

			Tensor return_tensor = new Tensor( 3, 3 );
			Tensor euler_tensor = new Tensor( 3, 3 );

			#endregion

			#region code

			// Weighted sum of Rᵀ·A·R over the histogram angles, with the weights applied as given.
			for( int i = 0; i < histogram.Count; i++ )
			{
				euler_tensor[ 0, 0 ] = Math.Cos( histogram.x[ i ] );
                euler_tensor[ 0, 1 ] = 0;
				euler_tensor[ 0, 2 ] = -Math.Sin( histogram.x[ i ] );
                euler_tensor[ 1, 0 ] = 0;
                euler_tensor[ 1, 1 ] = 1;
                euler_tensor[ 1, 2 ] = 0;
				euler_tensor[ 2, 0 ] = Math.Sin( histogram.x[ i ] );
				euler_tensor[ 2, 1 ] = 0;
				euler_tensor[ 2, 2 ] = Math.Cos( histogram.x[ i ] );
				return_tensor += histogram.y[ i ] * euler_tensor.Transposition() * A * euler_tensor;
			}

			#endregion

			return return_tensor;
		}
	}
}
