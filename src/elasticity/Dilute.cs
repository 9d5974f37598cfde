/*
 * Computes dilute estimates of the overall 6x6 stiffness of a matrix holding ellipsoidal
 * inclusions, L = L0 + sum of fi (Li - L0) Ai. For each inclusion, a concentration factor Ai is
 * built from an Eshelby tensor. That tensor is closed form for an isotropic matrix and numerical
 * for other non-fully-anisotropic kinds. Orientation is handled by zyz Euler-angle transforms
 * between the inclusion and global frames. The public routines take one inclusion or a list,
 * divide each volume fraction by a positive Scale, and add the contributions to the matrix
 * stiffness. Two private helpers average a 6x6 tensor over orientation: one analytically over a
 * symmetric angle range, the other as a weighted sum over a histogram of angles.
 */
using System;
using System.Collections.Generic;
namespace NORRONEX.Solvitra.elasticity
{
	///
	/// this class contain static method that perform calculation of dilute estimation
	internal class Dilute
	{
		/// <summary>
		/// Returns Ai = [I + S L0^-1 (Li - L0)]^-1 in global axes. Li is used as stored in the
		/// inclusion, so it is taken in the inclusion frame, and L0 is brought into that frame
		/// before S is formed. A fully anisotropic matrix throws.
		/// </summary>
		private static Tensor ConcentrationFactor(Inclusion incl, Matrix matr)
		{
			Tensor _Ai = new Tensor(6, 6), _matrix = new Tensor(matr.StiffnessMatrix), _Eshelby = new Tensor(6, 6), _L = new Tensor(incl.StiffnessMatrix);
			
			switch (matr.MaterialKind)
			{
				case Constants.EMaterialKind.Isotropic :
					
					Tensor _MatrixProperties = new Tensor(2);
					// The isotropic Eshelby tensor needs only the semi-axes and the second
					// returned constant, so L0 is not rotated in this branch.
					_MatrixProperties = matr.ConstantsFromStiffnessMatrix();
					
					_Eshelby = Inclusion.GetEshelbyTensorIso(incl.SemiAxes, _MatrixProperties[1]);
					break;
				case Constants.EMaterialKind.FullyAnisotropic :
					throw new System.Exception("Elasticity: Dilute: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
				default :
					// Rotates L0 into the inclusion frame (stress transform, L0, inverse strain
					// transform), so the numerical Eshelby tensor is formed along the ellipsoid
					// axes.
					_matrix = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStress() * _matrix * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain().InverseMatrix();
					_Eshelby = Inclusion.GetEshelbyTensorAniso(incl.SemiAxes, _matrix.Conversion2ndTo4thOrderStiffness(), 15, 40);
					break;
			}
			
			// L0, S and Li now share the inclusion frame, and the inverse of this bracket is the
			// concentration factor in that frame.
			_Ai = Tensor.GetIdentityTensor(6) + _Eshelby * _matrix.InverseMatrix() * (_L - _matrix);
			_Ai = _Ai.InverseMatrix();
			// Maps Ai back to global axes, so Dilute_routine can multiply it with stiffness
			// differences that are already rotated to the global frame.
			_Ai = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * _Ai * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
			
			return _Ai;
		}
		/// <summary>
		/// Same formula, but for given semi-axes and stiffnesses with no orientation, so L0 and Li
		/// must already share one frame. Semi-axes must be a first-order tensor with 3 entries and
		/// both stiffnesses 6x6 second-order tensors, otherwise an exception is thrown.
		/// </summary>
		private static Tensor ConcentrationFactor(Tensor semiAxes, Tensor Li, Tensor L0)
		{
			if (semiAxes.which_order != 1 || semiAxes.how_many_lines != 3)
			{
				throw new System.Exception("Elasticity: Dilute: ConcentrationFactor: wrong tensor!!!");
			}
			if ((L0.which_order != 2 || L0.how_many_lines != 6 || L0.how_many_columns != 6) || (Li.which_order != 2 || Li.how_many_lines != 6 || Li.how_many_columns != 6))
			{
				throw new System.Exception("Elasticity: Dilute: ConcentrationFactor: wrong tensor!!!");
			}
			
			// L0 is wrapped in a Matrix only to classify its symmetry kind and read its constants.
			Matrix _matrixProperties = new Matrix(L0);
			Tensor _concentrationFactor = new Tensor(6, 6), _eshelby = new Tensor(6, 6);
			
			switch (_matrixProperties.MaterialKind)
			{
				case Constants.EMaterialKind.Isotropic :
					
					Tensor _MatrixProperties = new Tensor(2);
					_MatrixProperties = _matrixProperties.ConstantsFromStiffnessMatrix();
					
					_eshelby = Inclusion.GetEshelbyTensorIso(semiAxes, _MatrixProperties[1]);
					break;
				case Constants.EMaterialKind.FullyAnisotropic :
					throw new System.Exception("Elasticity: Dilute: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
				default :
					// Unlike the inclusion overload, L0 is not rotated here, so S is formed in
					// whatever frame L0 is given in.
					_eshelby = Inclusion.GetEshelbyTensorAniso(semiAxes, L0.Conversion2ndTo4thOrderStiffness(), 15, 40);
					break;
			}

			_concentrationFactor = Tensor.GetIdentityTensor(6) + _eshelby * L0.InverseMatrix() * (Li - L0);
			_concentrationFactor = _concentrationFactor.InverseMatrix();
			
			return _concentrationFactor;
		}
		/// <summary>
		/// Single-inclusion estimate L = L0 + fi (Li - L0) Ai with fi = VolFrac / Scale; for
		/// example, VolFrac 0.2 with Scale 0.5 gives fi = 0.4. A zero or negative Scale throws
		/// before any work, and this overload does not check whether fi exceeds one.
		/// </summary>
		public static Tensor Dilute_routine(Matrix A_matrix, Inclusion A_inclusion, double Scale)
		{
			if (Scale <= 0.0d)
				throw new System.Exception("Elasticity: Dilute: Dilute_routine: wrong Scale!");
			
			//.... lokalni promene...
			Tensor _L_overall = new Tensor(6, 6), _Ai = new Tensor(6, 6);
			
			Tensor _matrixProperties = new Tensor(A_matrix.StiffnessMatrix), _inclusionProperties = new Tensor(A_inclusion.StiffnessMatrix);
			
			Tensor _semiAxes = new Tensor(A_inclusion.SemiAxes);
			
			double _fi = A_inclusion.VolFrac / Scale;
			
			_Ai = ConcentrationFactor(A_inclusion, A_matrix);
			
			// Rotates the inclusion stiffness from its own frame to global axes, so it matches L0
			// and the global Ai.
			_inclusionProperties = A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * _inclusionProperties * A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
			
			// The difference multiplies Ai from the left; 6x6 matrix products do not commute, so
			// this order must be kept.
			_L_overall = _matrixProperties + _fi * (_inclusionProperties - _matrixProperties) * _Ai;
			
			return _L_overall;
		}
		/// <summary>
		/// Sums the same contribution over every inclusion in the list. Each inclusion gets its own
		/// orientation and its own Ai, computed against the common unrotated L0, and contributions
		/// do not interact.
		/// </summary>
		public static Tensor Dilute_routine(Matrix A_matrix, List<Inclusion> A_list, double Scale)
		{
			if (Scale <= 0.0d)
				throw new System.Exception("Elasticity: Dilute: Dilute_routine: wrong Scale!");
			
			//.... local variables
			Tensor _L_overall = new Tensor(6, 6), _Ai = new Tensor(6, 6), _matrixProperties = new Tensor(A_matrix.StiffnessMatrix), _inclusionProperties = new Tensor(6, 6), _LiMinusL0 = new Tensor(6, 6), _A_overall = new Tensor(6, 6), _Identity = new Tensor(6, 6);
			double _fi, _SumOfInclusionVolFrac=0.0d;
			
			_Identity.Identity();
			
			//.... calculation of A tensor coefficient...
			for(int i=0; i < A_list.Count; i++)
			{
				_fi = A_list[i].VolFrac/Scale;
				
				_inclusionProperties = A_list[i].StiffnessMatrix;
				
				// Li goes from the inclusion frame to global axes, as in the single-inclusion
				// overload.
				_inclusionProperties = A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * _inclusionProperties * A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
				
				_Ai = ConcentrationFactor(A_list[i], A_matrix);
				
				_LiMinusL0 = _inclusionProperties - _matrixProperties;
				// Accumulates fi (Li - L0) Ai, the term the single-inclusion routine adds
				// directly.
				_A_overall = _A_overall + Tensor.ConstantTensorProduct(_fi, Tensor.TensorTensorProduct(_LiMinusL0, _Ai));
				
				_SumOfInclusionVolFrac = _SumOfInclusionVolFrac + _fi;
			
			}
			
			// The check runs only after the loop, on the sum of scaled fractions. For example,
			// fractions 0.3 and 0.4 with Scale 0.5 give 0.6 + 0.8 = 1.4 and throw. With an empty
			// list the sum is zero and nothing is added to the accumulator.
			if (_SumOfInclusionVolFrac > 1.0d)
				throw new System.Exception("Elasticity: Dilute: Dilute_routine: volumu of inclusions is > 1!");

			//.... calclulation of overall matrix.........
			_L_overall = _matrixProperties + _A_overall;
			
			return _L_overall;
		}
		
		/// <summary>
		/// Averages A over one angle spread uniformly over [-Theta, Theta]: case 1 integrates to
		/// 2*Theta and every term is divided by 2*Theta, so Theta must be nonzero. Each output
		/// entry sums integrals of angle terms times A[p,q]. "type" picks the "Li" or "Tr" doubling
		/// rules, and any other string throws.
		/// </summary>
		private static Tensor OrientationAverage(Tensor A, double Theta, string type)
		{
			if(A.which_order  != 2 || A.how_many_lines != 6 || A.how_many_columns != 6)
				throw new System.Exception("Elasticity: Dilute: OrientationAverage: wrong tensor!");
			
			Tensor _A_average = new Tensor(6, 6);
			
			int[,] _A = new int[6,6], _B = new int[6,6];
			int m, n, p, q;
			double _y;
			
			// Closed-form values over [-Theta, Theta] of the integrals that the switch below
			// selects; several are identically zero.
			double _int2 = 0.0d;
			double _int4 = Theta-0.5d*Math.Sin(2.0d*Theta);
			double _int8 = 0.0d;
			double _int16 = 3.0d*Theta/4.0d-Math.Sin(2.0d*Theta)/2.0d+Math.Sin(4.0d*Theta)/16.0d;
			double _int3 = 2.0d*Math.Sin(Theta);
			double _int9 = Theta+0.5d*Math.Sin(2.0d*Theta);
			double _int27 = 2.0d*Math.Sin(Theta)-2.0d*Math.Pow(Math.Sin(Theta), 3.0d)/3.0d;
			double _int81 = 3.0d*Theta/4.0d+Math.Sin(2.0d*Theta)/2.0d+Math.Sin(4.0d*Theta)/16.0d;
			double _int6 = 0.0d;
			double _int18 = 0.0d;
			double _int54 = 0.0d;
			double _int12 = 2.0d*Math.Pow(Math.Sin(Theta), 3.0d)/3.0d;
			double _int36 = Theta/4.0d-Math.Sin(4.0d*Theta)/16.0d;
			double _int24 = 0.0d;
			
			// _A and _B are integer code tables; for each (m, n, p, q), the product _B[m,p] *
			// _A[q,n] selects which integral weights A[p,q].
			_A[0, 0] = 9;
			_A[0, 1] = 0;
			_A[0, 2] = 4;
			_A[0, 3] = 0;
			_A[0, 4] = -6;
			_A[0, 5] = 0;
			_A[1, 0] = 0;
			_A[1, 1] = 1;
			_A[1, 2] = 0;
			_A[1, 3] = 0;
			_A[1, 4] = 0;
			_A[1, 5] = 0;
			_A[2, 0] = 4;
			_A[2, 1] = 0;
			_A[2, 2] = 9;
			_A[2, 3] = 0;
			_A[2, 4] = 6;
			_A[2, 5] = 0;
			_A[3, 0] = 0;
			_A[3, 1] = 0;
			_A[3, 2] = 0;
			_A[3, 3] = 3;
			_A[3, 4] = 0;
			_A[3, 5] = 2;
			_A[4, 0] = 6;
			_A[4, 1] = 0;
			_A[4, 2] = -6;
			_A[4, 3] = 0;
			_A[4, 4] = 5;
			_A[4, 5] = 0;
			_A[5, 0] = 0;
			_A[5, 1] = 0;
			_A[5, 2] = 0;
			_A[5, 3] = -2;
			_A[5, 4] = 0;
			_A[5, 5] = 3;

			_B[0, 0] = 9;
			_B[0, 1] = 0;
			_B[0, 2] = 4;
			_B[0, 3] = 0;
			_B[0, 4] = 6;
			_B[0, 5] = 0;
			_B[1, 0] = 0;
			_B[1, 1] = 1;
			_B[1, 2] = 0;
			_B[1, 3] = 0;
			_B[1, 4] = 0;
			_B[1, 5] = 0;
			
			_B[2, 0] = 4;
			_B[2, 1] = 0;
			_B[2, 2] = 9;
			_B[2, 3] = 0;
			_B[2, 4] = -6;
			_B[2, 5] = 0;
			
			_B[3, 0] = 0;
			_B[3, 1] = 0;
			_B[3, 2] = 0;
			_B[3, 3] = 3;
			_B[3, 4] = 0;
			_B[3, 5] = -2;
			_B[4, 0] = -6;
			_B[4, 1] = 0;
			_B[4, 2] = 6;
			_B[4, 3] = 0;
			_B[4, 4] = 5;
			_B[4, 5] = 0;
			_B[5, 0] = 0;
			_B[5, 1] = 0;
			_B[5, 2] = 0;
			_B[5, 3] = 2;
			_B[5, 4] = 0;
			_B[5, 5] = 3;
			
			for(m=0; m < 6; m++)
				for(n=0; n < 6; n++)
					for(p=0; p < 6; p++)
						for(q=0; q < 6; q++)
						{
							// Maps the product to a precomputed integral. Codes 5, 10, 15, 20, 25,
							// 30 and 45 resolve as differences of others (5 gives _int9 - _int4),
							// and any unlisted product throws. Example: _B[0,0] * _A[0,0] = 81
							// selects _int81, which at Theta = pi/2 is 3*pi/8. Divided by 2*Theta
							// = pi, it adds 0.375 * A[0,0] to entry [0,0].
							switch(_B[m, p]*_A[q, n])
							{
								case (0) :
								_y = 0.0d;
								break;
								case (1) :
								_y = 2.0d*Theta;
								break;
								case (-1) :
								_y = -2.0d*Theta;
								break;
								case (2) :
								_y = _int2;
								break;
								case (-2) :
								_y = -_int2;
								break;
								case (3) :
								_y = _int3;
								break;
								case (-3) :
								_y = -_int3;
								break;
								case (4) :
								_y = _int4;
								break;
								case (-4) :
								_y = -_int4;
								break;
								case (5) :
								_y = _int9-_int4;
								break;
								case (-5) :
								_y = -_int9+_int4;
								break;
								case (6) :
								_y = _int6;
								break;
								case (-6) :
								_y = -_int6;
								break;
								case (8) :
								_y = _int8;
								break;
								case (-8) :
								_y = -_int8;
								break;
								case (9) :
								_y = _int9;
								break;
								case (-9) :
								_y = -_int9;
								break;
								case (10) :
								_y = _int18-_int8;
								break;
								case (-10) :
								_y = -_int18+_int8;
								break;
								case (12) :
								_y = _int12;
								break;
								case (-12) :
								_y = -_int12;
								break;
								case (15) :
								_y = _int27-_int12;
								break;
								case (-15) :
								_y = -_int27+_int12;
								break;
								case (16) :
								_y = _int16;
								break;
								case (-16) :
								_y = -_int16;
								break;
								case (18) :
								_y = _int18;
								break;
								case (-18) :
								_y = -_int18;
								break;
								case (20) :
								_y = _int36-_int16;
								break;
								case (-20) :
								_y = -_int36+_int16;
								break;
								case (24) :
								_y = _int24;
								break;
								case (-24) :
								_y = -_int24;
								break;
								case (25) :
								_y = _int81-2.0d*_int36+_int16;
								break;
								case (27) :
								_y = _int27;
								break;
								case (-27) :
								_y = -_int27;
								break;
								case (30) :
								_y = _int54-_int24;
								break;
								case (-30) :
								_y = -_int54+_int24;
								break;
								case (36) :
								_y = _int36;
								break;
								case (-36) :
								_y = -_int36;
								break;
								case (45) :
								_y = _int81-_int36;
								break;
								case (-45) :
								_y = -_int81+_int36;
								break;
								case (54) :
								_y = _int54;
								break;
								case (-54) :
								_y = -_int54;
								break;
								case (81) :
								_y = _int81;
								break;
								case (-81) :
								_y = -_int81;
								break;
								default:
								throw new System.Exception("Elasticity: Dilute: OrientationAverage: wrong case!");
							}
							
							// "Li" doubles terms with output row 0 or 2 against p = 4, while "Tr"
							// doubles output row 4 against p = 0 or 2. The check sits in the
							// innermost loop, so an unsupported type throws on the first pass.
							switch(type)
							{
								case ("Li") :
									if ((m == 0 || m == 2) && p == 4)
										_y = 2.0d*_y;
									break;
								case ("Tr") :
									if ((p == 0 || p == 2) && m == 4)
										_y = 2.0d*_y;
									break;
								default :
									throw new System.Exception("Elasticity: Dilute: OrientationAverage: Unsupported case!!!");
							}
							
							// For either type, terms with output column 0 or 2 against q = 4 are
							// doubled.
							if ((n == 0 || n == 2) && q == 4)
								_y = 2.0d*_y;
							
							_A_average[m, n] = _A_average[m, n] + 1.0d/(2.0d*Theta)*_y*A[p, q];
						}
			return _A_average;
		}
		
		/// <summary>
		/// Weighted orientation average over a histogram: each bin sets the second Euler angle to
		/// x[i], leaves the other two as created, and adds the rotated A with weight y[i]. Weights
		/// are used as given, so the result is a mean only if they sum to one; an empty histogram
		/// returns the freshly created tensor.
		/// </summary>
		private static Tensor OrientationAverage(Tensor A, DataXY histogram, string type)
		{
			if(A.which_order  != 2 || A.how_many_lines != 6 || A.how_many_columns != 6)
				throw new System.Exception("Elasticity: Dilute: OrientationAverage: wrong tensor!");
			
			Tensor _A_average = new Tensor(6, 6), _angles = new Tensor(3);

			for(int i=0; i < histogram.Count; i++)
			{
				_angles[1] = histogram.x[i];
				
				
				switch(type)
				{
					case ("Li") :
						// "Li" puts the inverse stress transform on the left, as Dilute_routine
						// does for inclusion stiffness; "Tr" uses the inverse strain transform, as
						// ConcentrationFactor does for Ai.
						_A_average = _A_average + histogram.y[i] * _angles.TransformationEulerAngles_zyz().TransformationForStressInverse() * A * _angles.TransformationEulerAngles_zyz().TransformationForStrain();
						break;
					case ("Tr") :
						_A_average = _A_average + histogram.y[i] * _angles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * A * _angles.TransformationEulerAngles_zyz().TransformationForStrain();
						break;
					default :
						throw new System.Exception("Elasticity: Dilute: OrientationAverage: Unsupported case!!!");
				}
			}
			
			return _A_average;
		}
	}
}
