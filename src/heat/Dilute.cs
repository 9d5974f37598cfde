/*
 * Estimates an effective heat conduction tensor for a host that holds one or more inclusions,
 * using the dilute scheme. Each routine diagonalises the host tensor with Jacobi. It then rotates
 * every inclusion's conduction and shape tensors, first by the inclusion's zyz Euler matrix and
 * then into the host's eigenbasis. It rescales them by square roots of the host eigenvalues so the
 * host reads as the identity. ConcentrationFactorIsotropicUnitMatrix turns each rescaled pair into
 * a concentration tensor through the Eshelby tensor. The routines weight the contrast against the
 * identity by volume fraction, then undo the scaling and the eigenbasis rotation; the
 * OrientationAverage helpers average a 3×3 tensor over rotations about the second axis.
 */
using System;
using System.Collections.Generic;

namespace NORRONEX.Solvitra.heat
{
	/// <summary>
	/// Stateless: every member is static and no fields are shared between calls.
	/// </summary>
	class Dilute
	{
		/// <summary>
		/// Returns I + f·(K − I)·A, built in the host's rescaled eigenbasis and mapped back, with f
		/// = VolFrac / Scale; e.g. VolFrac 0.3 and Scale 1.5 give f = 0.2.
		/// </summary>
		public static Tensor Dilute_routine( Matrix A_matrix, Inclusion A_inclusion, double Scale )
		{
			#region options and checks

			// Scale divides VolFrac, so zero or negative values are rejected before any work is
			// done.
			if( Scale <= 0 ) throw new Exception( "Heat: Dilute: Dilute_routine: wrong Scale!" );

			#endregion

			#region variables

			Tensor new_stiff = new Tensor( 3, 3 );
			Tensor identity_tensor = new Tensor( 3, 3 );
			Tensor concentration_tensor = new Tensor( 3, 3 );
			Tensor stiff_diff_tensor = new Tensor( 3, 3 );		
			Tensor eigenvectors = new Tensor( 3, 3 );
			Tensor eigenvectors_transposed = new Tensor( 3, 3 );
			Tensor euler_tensor = new Tensor( 3, 3 );
			Tensor euler_tensor_transposed = new Tensor( 3, 3 );
			Tensor shapes = new Tensor( 3, 3 );

			#endregion

			Tensor stiff = new Tensor( A_inclusion.HeatConducTensor );
			Tensor semi_axes = new Tensor( A_inclusion.SemiAxes );
			Tensor eigenvalues = new Tensor( 3 );

			#region code #####################################################################################

			#region orientation
			
			double volume_fraction = A_inclusion.VolFrac / Scale;

			identity_tensor.Identity();

			long iter_n;
			// Jacobi fills the host tensor's eigenvectors and eigenvalues (up to 10000 sweeps,
			// tolerance Constants.ZERO, eigenvalues not re-sorted); eigenvectorsᵀ·X·eigenvectors
			// then maps a tensor into this eigenbasis, where the host is diagonal.
			A_matrix.HeatConducTensor.Jacobi( ref eigenvectors, ref eigenvalues, 10000, out iter_n, Constants.ZERO, false );
			eigenvectors_transposed = eigenvectors.Transposition();
			// eulerᵀ·X·euler carries the inclusion's local tensors into the host frame before the
			// eigenbasis step.
			euler_tensor = A_inclusion.EulerAngles.TransformationEulerAngles_zyz();
			euler_tensor_transposed = euler_tensor.Transposition();

			#endregion
			#region Dilute routine

			shapes = A_inclusion.ShapeTensor;
			// Order matters: the Euler rotation is innermost and the host eigenbasis outermost,
			// and the shape and conduction tensors must pass through the same chain or the
			// concentration factor would combine tensors from different frames.
			shapes = eigenvectors_transposed * euler_tensor_transposed * shapes * euler_tensor * eigenvectors;
			stiff = eigenvectors_transposed * euler_tensor_transposed * stiff * euler_tensor * eigenvectors;

			// Dividing conduction entries by sqrt(λi·λj) turns the diagonal host into the
			// identity, and the shape tensor is multiplied by the same factors to match the
			// stretched coordinates; e.g. λ = (4, 9, 1) and stiff[0,1] = 12 give 12 / 6 = 2, while
			// shapes[0,1] = 1 becomes 6.
			for(int i = 0; i < 3; i++)
				for(int j = 0; j < 3; j++)
					{
					shapes[i, j] = shapes[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
					stiff[i, j] = stiff[i, j] / Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
				}

			concentration_tensor = ConcentrationFactorIsotropicUnitMatrix(stiff, shapes);
			// With the host reduced to the identity, the contrast is simply stiff − I.
			stiff_diff_tensor = stiff - identity_tensor;
			new_stiff = identity_tensor + volume_fraction * stiff_diff_tensor * concentration_tensor;

			// Multiplying by sqrt(λi·λj) reverses the earlier scaling, and
			// eigenvectors·X·eigenvectorsᵀ returns the result to the frame of the host tensor.
			for(int i = 0; i < 3; i++)
				for(int j = 0; j < 3; j++)
					{
					new_stiff[i, j] = new_stiff[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
					}
			new_stiff = eigenvectors * new_stiff * eigenvectors_transposed;
			
			#endregion

			#endregion

			return new_stiff;
		}

		/// <summary>
		/// Sums f_i·(K_i − I)·A_i over all inclusions in one shared host eigenbasis, so each
		/// inclusion interacts only with the host. With an empty list the sum stays zero, Q_avg is
		/// I, and the back-scaling rebuilds the host tensor from its eigen decomposition.
		/// </summary>
		public static Tensor Dilute_routine(Matrix A_matrix, System.Collections.Generic.List<Inclusion> A_list, double Scale)
		{
			Tensor new_stiff = new Tensor(3, 3);
			Tensor identity_tensor = new Tensor(3, 3);
			Tensor stiff_diff_tensor = new Tensor(3, 3);
			Tensor Q_constant_tensor = new Tensor(3, 3);
			Tensor Q_avg_tensor = new Tensor(3, 3);
			Tensor eigenvectors = new Tensor(3, 3);
			Tensor eigenvectors_transposed = new Tensor(3, 3);
			Tensor shapes = new Tensor(3, 3);
			Tensor eigenvalues = new Tensor(3);
			Tensor stiff_incl = new Tensor(3, 3);
			Tensor sum_volume_fraction_i = new Tensor(3, 3);
			Tensor euler_tensor = new Tensor(3, 3);
			Tensor euler_tensor_transposed = new Tensor(3, 3);

			double volume_fraction;
			// Running total of the f_i; it is compared with 1 only after every inclusion has been
			// processed.
			double sum_volume_fraction = 0;
			identity_tensor.Identity();

			long iter_n;
			A_matrix.HeatConducTensor.Jacobi(ref eigenvectors, ref eigenvalues, 10000, out iter_n, Constants.ZERO, false);
			eigenvectors_transposed = eigenvectors.Transposition();

			for (int i = 0; i < A_list.Count; i++)
			{
				// f_i = VolFrac / Scale, as in the single-inclusion overload.
				volume_fraction = A_list[i].VolFrac / Scale;

				stiff_incl = A_list[i].HeatConducTensor;
				//Переход в глобальные координаты
				euler_tensor = A_list[i].EulerAngles.TransformationEulerAngles_zyz();
				euler_tensor_transposed = euler_tensor.Transposition();

				shapes = A_list[i].ShapeTensor;
				shapes = eigenvectors_transposed * euler_tensor_transposed * shapes * euler_tensor * eigenvectors;
				stiff_incl = eigenvectors_transposed * euler_tensor_transposed * stiff_incl * euler_tensor * eigenvectors;
				//Транфсормация метрик матриц
				for (int j = 0; j < 3; j++)
					for (int k = 0; k < 3; k++)
					{
						shapes[j, k] = shapes[j, k] * Math.Sqrt(eigenvalues[j] * eigenvalues[k]);
						// Entries already below Constants.ZERO in magnitude are left undivided, so
						// a tiny entry is not inflated by a small eigenvalue product.
						if (Math.Abs(stiff_incl[j, k]) < Constants.ZERO) continue;
						stiff_incl[j, k] = stiff_incl[j, k] / Math.Sqrt(eigenvalues[j] * eigenvalues[k]);
					}

				Q_constant_tensor = ConcentrationFactorIsotropicUnitMatrix(stiff_incl, shapes);
				stiff_diff_tensor = stiff_incl - identity_tensor;
				// Adds f_i·(K_i − I)·A_i; e.g. inclusions with f = 0.1 and 0.2 each add their
				// weighted product, and the running total reaches 0.3.
				sum_volume_fraction_i += Tensor.ConstantTensorProduct(volume_fraction, Tensor.TensorTensorProduct(stiff_diff_tensor, Q_constant_tensor));
				sum_volume_fraction += volume_fraction;
			}

			// A total volume fraction above 1 raises an exception; exactly 1.0 passes.
			if( sum_volume_fraction > 1.0 ) throw new Exception( "Heat: Dilute: Dilute_routine: volumu of inclusions is > 1!" );

			Q_avg_tensor = identity_tensor + sum_volume_fraction_i;
			for (int j = 0; j < 3; j++)
				for (int k = 0; k < 3; k++)
				{
					// Back-scaling multiplies each entry by sqrt(λj·λk). The two guards write 0
					// instead when one factor is infinite and the other is within Constants.ZERO
					// of zero, a product that would otherwise come out as NaN or Infinity.
					if (Q_avg_tensor[j, k] == double.PositiveInfinity && Math.Abs(eigenvalues[j] * eigenvalues[k]) < Constants.ZERO) 
					{
						Q_avg_tensor[j, k] = 0;
						continue;
					}
					if (Math.Abs(Q_avg_tensor[j, k]) < Constants.ZERO && eigenvalues[j] * eigenvalues[k] == double.PositiveInfinity) 
					{
						Q_avg_tensor[j, k] = 0;
						continue;
					}
					Q_avg_tensor[j, k] = Q_avg_tensor[j, k] * Math.Sqrt(eigenvalues[j] * eigenvalues[k]);
				}

			new_stiff = eigenvectors * Q_avg_tensor * eigenvectors_transposed;

			return new_stiff;
		}
		/// <summary>
		/// Concentration factor for general inclusion
		/// </summary>
		/// <returns>Tensor</returns>
		private static Tensor ConcentrationFactorIsotropicUnitMatrix( Tensor K_inclusion, Tensor L_inclusion )
		{
			Tensor new_stiff = new Tensor( 3, 3 );
			Tensor tensor = new Tensor( 3, 3 );
			Tensor E_eshelby = new Tensor( 3, 3 );
			Tensor E_eshelby_trans = new Tensor( 3, 3 );
			Tensor axes = new Tensor( 3 );

			long iter_n;

			// Diagonalising the shape tensor puts its principal directions in E_eshelby and its
			// eigenvalues in axes. Each eigenvalue λ is read as 1/a², so the semi-axis is a =
			// sqrt(1/λ); e.g. λ = 0.25 gives a = 2.
			L_inclusion.Jacobi(ref E_eshelby, ref axes, 10000, out iter_n, Constants.ZERO, /*resort eigenvalues*/false);
			E_eshelby_trans = E_eshelby.Transposition();

			const double eps = Constants.ZERO;
			// Eigenvalues whose magnitude is below Constants.ZERO are snapped to exactly 0 before
			// inversion.
			for ( int i = 0; i < 3; i++ )
			{
				if ( Math.Abs( axes[ i ] ) < eps )
					axes[ i ] = 0;
			}
			axes[ 0 ] = Math.Sqrt( 1.0 / axes[ 0 ] );
			axes[ 1 ] = Math.Sqrt( 1.0 / axes[ 1 ] );
			axes[ 2 ] = Math.Sqrt( 1.0 / axes[ 2 ] );

			// A negative eigenvalue makes Math.Sqrt return NaN, which this check turns into an
			// exception.
			if ( double.IsNaN( axes[ 0 ] ) || double.IsNaN( axes[ 1 ] ) || double.IsNaN( axes[ 2 ] ) )
			{	throw new Exception( "Heat: Dilute: Axis size of inclusion is equal to zero!!!" ); }

			// Eshelby tensor for the three semi-axes, expressed in the shape tensor's principal
			// frame.
			tensor = Inclusion.GetEshelbyTensor( axes );//konst_eshelby(1)
			
			// Concentration tensor A = (I + S·(Eᵀ·K·E − I))⁻¹. The inclusion tensor is rotated
			// into the shape's principal frame, where S applies, and its contrast against the
			// identity host is taken there.
			new_stiff = ( Tensor.GetIdentityTensor( 3 ) + Tensor.TensorTensorProduct( tensor, Tensor.TensorTensorProduct(
				Tensor.TensorTensorProduct(E_eshelby_trans, K_inclusion ), E_eshelby ) - Tensor.GetIdentityTensor(3) ) ).InverseMatrix();//koncentrace bez proudu
			// Rotates A back from the shape's principal frame to the frame of the tensors the
			// caller passed in.
			new_stiff = E_eshelby * new_stiff * E_eshelby_trans;

			return new_stiff;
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

			// Only second-order 3×3 tensors are accepted, because table and the rotation are fixed
			// at 3×3.
			if( A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3 ) throw new Exception( "Heat: Dilute: OrientationAverage: wrong tensor!" );

			#endregion

			#region variables

			Tensor return_tensor = new Tensor( 3, 3 );
			int k, l, u, v;
			double integr;

			// Integrals over [−Θ, Θ]: sin² gives Θ − ½·sin 2Θ, cos² gives Θ + ½·sin 2Θ, and cos
			// gives 2·sin Θ; sin and sin·cos are odd, so I_sin and I_sincos are 0.
			double I_sin2 = Theta - .5 * Math.Sin( 2 * Theta ), I_cos2 = Theta + .5 * Math.Sin( 2 * Theta );

			double I_sincos = 0, I_sin = 0;
			double I_cos = 2.0 * Math.Sin( Theta );

			#endregion

			#region code

			// Each entry tags the matching entry of the rotation about the second axis built in
			// the histogram overload: 3 for cos φ, ±2 for ±sin φ, 1 for the constant 1 and 0 for
			// zero.
			int[ , ] table = new int[ 3, 3 ];
			table[ 0, 0 ] = 3; table[ 0, 1 ] = 0; table[ 0, 2 ] = -2;
			table[ 1, 0 ] = 0; table[ 1, 1 ] = 1; table[ 1, 2 ] = 0;
			table[ 2, 0 ] = 2; table[ 2, 1 ] = 0; table[ 2, 2 ] = 3;
			for( k = 0; k < 3; k++ )
				for( l = 0; l < 3; l++ )
					for( u = 0; u < 3; u++ )
						for( v = 0; v < 3; v++ )
							{
							// The product of two tags names the integrand; e.g. 3·3 = 9 picks the
							// cos² integral and 3·(−2) = −6 picks −sin·cos. A product missing from
							// the cases throws.
							switch( table[ u, k ] * table[ v, l ] )
								{
								case 0:
									integr = 0;
									break;
								case -1:
									integr = -2.0 * Theta;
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
									throw new Exception("Heat: Dilute: OrientationAverage: wrong case!");
								}
							// Adds R[u,k]·R[v,l]·A[u,v] integrated over φ with weight 1/(2Θ),
							// giving the uniform mean of Rᵀ·A·R for φ in [−Θ, Θ]; Θ must be
							// non-zero.
							return_tensor[ k, l ] = return_tensor[ k, l ] + 1.0 / ( 2.0 * Theta ) * integr * A[ u, v ];
							}

			#endregion

			return return_tensor;
		}

		private static Tensor OrientationAverage( Tensor A, DataXY histogram )
		{
			#region options

			// Same shape requirement as the uniform-angle overload.
			if ( A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3 ) throw new Exception( "Heat: Dilute: OrientationAverage: wrong tensor!" );

			#endregion

			#region variables

			Tensor return_tensor = new Tensor( 3, 3 );
			Tensor euler_tensor = new Tensor( 3, 3 );

			#endregion

			#region code

			// Each histogram point pairs an angle x[i] with a weight y[i]. Weights are applied as
			// given, so the sum is a mean only when they add up to 1.
			for ( int i = 0; i < histogram.Count; i++ )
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
				// Accumulates y[i]·Rᵀ·A·R, the same form the uniform overload integrates.
				return_tensor += histogram.y[ i ] * euler_tensor.Transposition() * A * euler_tensor;
			}

			#endregion

			return return_tensor;
		}
	}
}
