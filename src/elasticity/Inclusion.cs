/*
 * Models one ellipsoidal inclusion in an elastic matrix and computes the shape-dependent tensors
 * used in homogenization. Each inclusion holds three semi-axes, Euler angles, a volume fraction
 * and the stiffness it inherits from Constituent. Instance members classify the shape and build
 * the inverse-square shape tensor from the stored axes. The static methods take the axes and
 * matrix moduli as arguments. GetPFactor and GetEshelbyTensorIso sort the axes, choose a closed
 * form for each shape case, and reorder the result with the sort permutation; every branch of
 * GetEshelbyTensorIso passes through DoSymmetryOfS. GetEshelbyTensorAniso instead integrates
 * numerically over the unit sphere, and ToXml and FromXml write and read one element layout.
 */
using System;
using System.Xml;

namespace NORRONEX.Solvitra.elasticity
{
	/// <summary>
	/// Summary description for Inclusion.
	/// </summary>
	public class Inclusion : Constituent
	{
		/// <summary>
		/// Semi-axes in the caller's order; an entry of double.PositiveInfinity marks an unbounded
		/// axis, which GetShapeKind and the static methods treat as a cylinder.
		/// </summary>
		private Tensor _a                = null; // vector with a_1, a_2, a_3
		private double _VolumeFrac       = 0;    // matrix_Volumetric fraction in volume number 0 x 1
		/// <summary>
		/// Within this file the angles are only stored, copied, cleared and serialized; none of the
		/// tensor calculations here read them.
		/// </summary>
		private Tensor _EulerAngles      = null; // if FE is necessary to rotate 
		/// <summary>
		/// Like _EulerAngles, this flag is only stored, copied, reset and serialized in this file.
		/// </summary>
		private bool _RandomOrientation  = false;

		/// <summary>
		/// Returned by ToString; FromXml defaults it to "new inclusion" when the element has no
		/// name attribute.
		/// </summary>
		public		string	name         = "";

		public Inclusion() : base()
		{
			// Equal unit axes, so a default inclusion classifies as a sphere.
			_a = new Tensor(3);
			_a[0] = _a[1] = _a[2] = 1;
			_EulerAngles     = new Tensor(3);
			_VolumeFrac				 = 0;
			_RandomOrientation = false;
		}

		public Inclusion(double a0, double a1, double a2): base()
		{
			_a = new Tensor(3);
			_EulerAngles     = new Tensor(3);
			_a[0] = a0;
			_a[1] = a1;
			_a[2] = a2;
			_VolumeFrac			 = 0;
			_RandomOrientation = false;
		}

		/// <summary>
		/// Isotropic constructor: base(E, nu) supplies the stiffness, and the semi-axes and volume
		/// fraction are set here.
		/// </summary>
		public Inclusion(double a0, double a1, double a2, double E, double nu, double VolumeFr) : base(E,nu)
		{
			_a = new Tensor(3);
			_EulerAngles     = new Tensor(3);
			_a[0] = a0;
			_a[1] = a1;
			_a[2] = a2;
			_VolumeFrac			 = VolumeFr;
			_RandomOrientation = false;
		}

		/// <summary>
		/// Takes an explicit stiffness matrix instead of E and nu, so it can hold an anisotropic
		/// inclusion.
		/// </summary>
		public Inclusion(double a0, double a1, double a2, Tensor StiffMatrix, double VolumeFr) : base(StiffMatrix)
		{
			_a = new Tensor(3);
			_EulerAngles     = new Tensor(3);
			_a[0] = a0;
			_a[1] = a1;
			_a[2] = a2;
			_VolumeFrac			 = VolumeFr;
			_RandomOrientation = false;
		}

		public Inclusion(Inclusion oa) : base(oa)
		{
			// Builds new Tensor instances from the source's axes and angles instead of sharing
			// references, so later in-place edits such as FromXml do not reach the source.
			_a = new Tensor(oa._a);
			_EulerAngles     = new Tensor(oa._EulerAngles);
			_VolumeFrac			 = oa._VolumeFrac;
			_RandomOrientation = oa._RandomOrientation;
			name = oa.name;
		}

		public Inclusion(Tensor a, Tensor StiffMatrix, double VolumeFr, Tensor EulerAngles) : base(StiffMatrix)
		{
			// This constructor leaves name empty, so ToString returns "" until the name is set.
			_a           = new Tensor(a);
			_EulerAngles = new Tensor(EulerAngles);
			_VolumeFrac  = VolumeFr;
			_RandomOrientation = false;
		}

		/// <summary>
		/// Returns the stored instance rather than a copy; FromXml relies on this to fill the axes
		/// in place.
		/// </summary>
		public Tensor SemiAxes
		{ get {return _a;} }

		public Tensor EulerAngles
		{ get {return _EulerAngles;}}

		/// <summary>
		/// No range check is made here, so any double, including values outside 0..1, is accepted.
		/// </summary>
		public double VolFrac
		{ get {return _VolumeFrac;} set{_VolumeFrac = value;}}
		
		public bool RandomOrientation
		{ get {return _RandomOrientation;} set{_RandomOrientation = value;}}

		/// <summary>
		/// Unsorted inverse diagonal squared matrix of semi axes
		/// </summary>
		public Tensor ShapeTensor
		{ get
		{
			// Diagonal entries are 1/a_i² in the stored, unsorted order; for a = (2, 1, 1) this
			// gives diag(0.25, 1, 1), and an infinite axis yields 0.
			Tensor shapeT = new Tensor(3,3);
			shapeT[0,0] = 1/(_a[0]*_a[0]);
			shapeT[1,1] = 1/(_a[1]*_a[1]);
			shapeT[2,2] = 1/(_a[2]*_a[2]);
			return shapeT;
		}}

		public Constants.EInclusionKind InclusionKind // take this as readonly
		{ get { return GetShapeKind(); } }

		private Constants.EInclusionKind GetShapeKind()
		{
			Constants.EInclusionKind shapeKind;
			// Works on a sorted copy, so _a keeps the caller's order, and the tests below can
			// treat index 0 as the largest axis.
			Tensor goodA = new Tensor(_a);
			int permut;
			goodA = goodA.Sort(out permut);
			// Equality here uses the Constants.ZERO tolerance, and the checks run in a fixed
			// order. All-equal axes are a sphere first, then an infinite largest axis is a
			// cylinder, then two large equal axes much larger than the third form a penny shape.
			// Anything else falls to Ellipsoid.
			if ((Math.Abs(goodA[0]-goodA[1])<Constants.ZERO)&&(Math.Abs(goodA[0]-goodA[2]) < Constants.ZERO))
				shapeKind = Constants.EInclusionKind.Sphere;
			
			else if (goodA[0] == double.PositiveInfinity)
			{
				// With axis 0 infinite, equal remaining axes give a circular cylinder and unequal
				// ones an elliptic cylinder.
				if (Math.Abs(goodA[1] - goodA[2]) < Constants.ZERO)
					shapeKind = Constants.EInclusionKind.Cylinder;
				else
					shapeKind = Constants.EInclusionKind.EllipticCylinder;
			}
			else if ((Math.Abs(goodA[0] - goodA[1])< Constants.ZERO)&&(Functions.IsMuchMore(goodA[0],goodA[2])))
				shapeKind = Constants.EInclusionKind.PennyShape;
			else
				shapeKind = Constants.EInclusionKind.Ellipsoid;
			return shapeKind;
		}
		
		
		/// <summary>
		/// This function gives P factor for examption kind of inclusion
    /// Calculation is proceeding according p. 72. 
		/// The same results are in Nemat-Nasser, Hori: "Micromechanics: Overall properties of heterogeneous materials", ELsevier, 1999
		/// Self-Consistent Method
		/// </summary>
		public static Tensor GetPFactor(Tensor semiAxis, double E_matrix, double nu_matrix)
		{
			Tensor P=new Tensor(6,6);
			int permut;
			double T2,T3;
			// Pom1 = E/(2(1+ν)) is the shear modulus and Pom2 = E/(3(1−2ν)) the bulk modulus. T2
			// and T3 are the volumetric and deviatoric sphere factors.
			double Pom1 = E_matrix/(2*(1+nu_matrix));
			double Pom2 = E_matrix/(3*(1-2*nu_matrix));
			T2=(1+nu_matrix)/(3*(1-nu_matrix));
			T3=2*(4-5*nu_matrix)/(15*(1-nu_matrix));
			// Algebraically Pom3 = E/(2(1+ν)(1−2ν)). With E = 1 and ν = 0.25, Pom1 = 0.4, Pom2 ≈
			// 0.667 and Pom3 = 0.8.
			double Pom3 = -1/(1/Pom1 - 4/E_matrix + 4*nu_matrix*nu_matrix/E_matrix);

			// mi1 = 2·ν·Pom3 equals Lamé's λ, which is 0.4 in the example above. E1 = E + λ²/Pom3
			// then gives 1 + 0.16/0.8 = 1.2.
			double mi1 = 2 * Pom3*nu_matrix;
			double E1  = E_matrix + mi1*mi1/Pom3;
			double mi2 = Pom1;
			double G_1 = Pom1;

			// After sorting, index 0 is treated as the longest axis. Axes are compared exactly
			// here, unlike the tolerance used in GetShapeKind.
			semiAxis = semiAxis.Sort(out permut);
			if ((semiAxis[0]==semiAxis[1])&&(semiAxis[0]==semiAxis[2]))
			{
				// Sphere: equal normal terms, equal off-diagonal coupling, and shear terms T3/G on
				// the 3..5 diagonal.
				P[0,0] = P[1,1] = P[2,2]=(T2/(3*Pom2) + T3/Pom1)/3;
				P[0,1] = P[1,0] = P[0,2]=P[2,0] = P[1,2] = P[2,1]= (T2/(3*Pom2)-T3/(2*Pom1))/3;	
				P[3,3] = P[4,4] = P[5,5]= T3/Pom1;
			}
			else if (semiAxis[0] == double.PositiveInfinity)
			{
				// Circular cylinder along axis 0: only the transverse normal, coupling and shear
				// entries are filled, and row and column 0 stay zero.
				if ((semiAxis[1] != double.PositiveInfinity) & (semiAxis[1] == semiAxis[2]))
				{
					//A11=1/2G 
					//A12=-1/4G+(K+G/3)/(4G(K+G))  * Delta_11Delta_22
					//A22=(K+7G/3)/(4G(K+G)) * Delta_22Delta_22   + 1/2G * 1/2(Delta_22Delta_33+Delta_23Delta_32)
					P[1,1] = P[2,2] = (Pom3 + 4*mi2)/(8*mi2*(Pom3 + mi2));
					P[1,2] = P[2,1] = -Pom3/(8*mi2*(Pom3 + mi2));
					P[3,3] = (Pom3 + 2*mi2)/(2*mi2*(Pom3 + mi2));
					P[4,4] = P[5,5] = 1/(2*G_1);
				}
			}else if ((semiAxis[0] == semiAxis[1])&&(Functions.IsMuchMore(semiAxis[0],semiAxis[2])))
			{
				//A11=1/E 
				P[2,2] = 1/E1;
				P[3,3] = P[4,4] = 1/G_1;
			}

			// Only the sphere, circular-cylinder and penny branches write into P; the penny branch
			// sets just P[2,2] = 1/E1 and the two shears 1/G. Every other shape returns the zero
			// 6×6 tensor, and Unsort maps indices back to the caller's axis order.
			P = P.Unsort(permut);
			return P;
		}

		/// <summary>
		/// //calculation is proceeding according p. 70. 
		/// for overview see Eshelby.pdf (file is in the directory F-Eshelby\Helping_Eshelby)
    /// Nemat-Nasser S., "Overall Properties of Heterogeneous Materials"
		/// Elsevier, 1999
		/// </summary>
		public static Tensor GetEshelbyTensorIso(Tensor semiAxis, double nu_matrix)
		{
			// Requires a first-order tensor with three entries; anything else throws before
			// sorting.
			if (semiAxis.which_order != 1 || semiAxis.how_many_lines != 3)
				throw new Exception("Elasticity: Inclusion: GetEshelbyTensorIso: wrong tensor!");

			int permut;
			Tensor T = new Tensor(3,3,3,3);
			// The branches below assume index 0 holds the largest axis. Equalities are exact, so
			// nearly equal axes take the general spheroid or ellipsoid formulas.
			semiAxis = semiAxis.Sort(out permut);

			double ES1, ES2, ES3; //integral form of Eshelby tensor
			if (semiAxis[0] == semiAxis[1])
			{
				if (semiAxis[0] == semiAxis[2])
				{//sphere
					// Sphere closed form. With ν = 0.25, S1111 = 5.75/11.25 ≈ 0.511, S1122 ≈ 0.022
					// and S1212 ≈ 0.244, which satisfies S1111 − S1122 = 2·S1212.
					T[0, 0, 0, 0] = T[1, 1, 1, 1] = T[2, 2, 2, 2] = (7.0 - 5.0 * nu_matrix) / (15.0 * (1.0 - nu_matrix));
					T[0, 0, 1, 1] = T[0, 0, 2, 2] = T[1, 1, 0, 0] = T[1, 1, 2, 2] =
						T[2, 2, 0, 0] = T[2, 2, 1, 1] = (5.0 * nu_matrix - 1.0) / (15.0 * (1.0 - nu_matrix));
					T[0, 1, 0, 1] = T[1, 2, 1, 2] = T[2, 0, 2, 0] = (4.0 - 5.0 * nu_matrix) / (15.0 * (1.0 - nu_matrix));
					T = DoSymmetryOfS(T);
				}
				else if (semiAxis[0] > semiAxis[2]) // 2 a1=a2 > a3
				{
					// Penny shape: every entry is linear in the aspect ratio a3/a1, so S3333 tends
					// to 1 and the in-plane terms tend to 0 as the disc thins.
					if (Functions.IsMuchMore(semiAxis[0], semiAxis[2]))// 2 * (a1 = a2 >> a3)
					{// penny-shape
						ES3 = ((13.0 - 8.0 * nu_matrix) / (32.0 * (1.0 - nu_matrix))) *
							Math.PI * semiAxis[2] / semiAxis[0];
						T[0, 0, 0, 0] = T[1, 1, 1, 1] = ES3;
						ES1 = 1 - ((1.0 - 2.0 * nu_matrix) / (1.0 - nu_matrix)) * Math.PI / 4.0 * semiAxis[2] / semiAxis[0];
						T[2, 2, 2, 2] = ES1;
						T[0, 0, 1, 1] = T[1, 1, 0, 0] =
							((8.0 * nu_matrix - 1.0) / (32.0 * (1.0 - nu_matrix))) * Math.PI * semiAxis[2] / semiAxis[0];
						T[0, 0, 2, 2] = T[1, 1, 2, 2] =
							((2.0 * nu_matrix - 1.0) / (8.0 * (1.0 - nu_matrix))) * Math.PI * semiAxis[2] / semiAxis[0];
						ES2 = (nu_matrix / (1.0 - nu_matrix)) * (1.0 - ((4.0 * nu_matrix + 1.0) / (8.0 * nu_matrix)) * Math.PI * semiAxis[2] / semiAxis[0]);
						T[2, 2, 0, 0] = T[2, 2, 1, 1] = ES2;
						T[0, 1, 0, 1] =
							((7.0 - 8.0 * nu_matrix) / (32.0 * (1.0 - nu_matrix))) * Math.PI * semiAxis[2] / semiAxis[0];
						T[1, 2, 1, 2] = T[0, 2, 0, 2] =
							(1.0 / 2.0) * (1.0 + ((nu_matrix - 2.0) / (1.0 - nu_matrix)) * Math.PI / 4.0 * semiAxis[2] / semiAxis[0]);
						T = DoSymmetryOfS(T);
					}
					else // 2 * a1=a2 > a3
					{
						// Oblate spheroid, a1 = a2 > a3. I1 = I2 come from the arccos form and I3
						// = 4π − 2·I1 keeps I1 + I2 + I3 = 4π. The II terms follow the same
						// pairwise difference relations used in the general case.
						Tensor I = new Tensor(3);
						Tensor II = new Tensor(3, 3);
						I[0] = I[1] = ES2 = 2 * Math.PI * semiAxis[0] * semiAxis[0] * semiAxis[2] /
							Math.Pow((semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2]), 1.5) *
							(Math.Acos(semiAxis[2] / semiAxis[0]) - semiAxis[2] / semiAxis[0] * Math.Sqrt(1 - semiAxis[2] * semiAxis[2] / (semiAxis[0] * semiAxis[0])));

						I[2] = ES1 = 4 * Math.PI - 2 * I[0];

						II[0, 2] = (I[0] - I[2]) / (semiAxis[2] * semiAxis[2] - semiAxis[0] * semiAxis[0]);
						II[2, 2] = (4.0 * Math.PI / (semiAxis[2] * semiAxis[2]) - 2.0 * II[0, 2]) / 3.0;
						II[0, 0] = Math.PI / (semiAxis[0] * semiAxis[0]) - 0.25 * II[0, 2];
						II[2, 0] = II[1, 2] = II[2, 1] = II[0, 2];
						II[1, 1] = II[0, 1] = II[1, 0] = II[0, 0];
						T = EshelbyFromIntegrals(semiAxis, I, II, nu_matrix);
					}
				}
			}
			else if (semiAxis[0] == double.PositiveInfinity)
			{
				// Infinite axis 0 gives the plane-strain cylinder form, where every term depends
				// only on a2, a3 and ν, and the axial terms S1111, S1122 and S1133 are zero.
				T[0, 0, 0, 0] = 0;
				T[1, 1, 1, 1] = 1 / (2 * (1 - nu_matrix)) * ((semiAxis[2] * semiAxis[2] + 2 * semiAxis[1] * semiAxis[2])
																										 / ((semiAxis[1] + semiAxis[2]) * (semiAxis[1] + semiAxis[2])) +
																										 (1 - 2 * nu_matrix) * semiAxis[2] / (semiAxis[1] + semiAxis[2]));
				T[2, 2, 2, 2] = 1 / (2 * (1 - nu_matrix)) * ((semiAxis[1] * semiAxis[1] + 2 * semiAxis[1] * semiAxis[2])
																										 / ((semiAxis[1] + semiAxis[2]) * (semiAxis[1] + semiAxis[2])) +
																										 (1 - 2 * nu_matrix) * semiAxis[1] / (semiAxis[1] + semiAxis[2]));
				T[1, 1, 2, 2] = 1 / (2 * (1 - nu_matrix)) * (semiAxis[2] * semiAxis[2]
																										 / ((semiAxis[1] + semiAxis[2]) * (semiAxis[1] + semiAxis[2])) -
																										 (1 - 2 * nu_matrix) * semiAxis[2] / (semiAxis[1] + semiAxis[2]));
				T[2, 2, 1, 1] = 1 / (2 * (1 - nu_matrix)) * (semiAxis[1] * semiAxis[1]
																										 / ((semiAxis[1] + semiAxis[2]) * (semiAxis[1] + semiAxis[2])) -
																										 (1 - 2 * nu_matrix) * semiAxis[1] / (semiAxis[1] + semiAxis[2]));
				T[1, 1, 0, 0] = 1 / (2 * (1 - nu_matrix)) * 2 * nu_matrix * semiAxis[2] / (semiAxis[1] + semiAxis[2]);
				T[2, 2, 0, 0] = 1 / (2 * (1 - nu_matrix)) * 2 * nu_matrix * semiAxis[1] / (semiAxis[1] + semiAxis[2]);
				T[0, 0, 1, 1] = 0;
				T[0, 0, 2, 2] = 0;
				T[1, 2, 1, 2] = 1 / (2 * (1 - nu_matrix)) * ((semiAxis[1] * semiAxis[1] + semiAxis[2] * semiAxis[2])
																										 / (2 * (semiAxis[1] + semiAxis[2]) * (semiAxis[1] + semiAxis[2])) +
																										 (1 - 2 * nu_matrix) / 2);
				T[2, 0, 2, 0] = semiAxis[1] / (2 * (semiAxis[1] + semiAxis[2]));
				T[0, 1, 0, 1] = semiAxis[2] / (2 * (semiAxis[1] + semiAxis[2]));
				T = DoSymmetryOfS(T);
			}
			else if (semiAxis[0] > semiAxis[1])
			{
				if (semiAxis[1] == semiAxis[2])
				{// 2*(a1>a2=a3)
					// Prolate spheroid, a1 > a2 = a3: the arccosh form gives I2 = I3, and I1 = 4π
					// − 2·I2 closes the sum.
					Tensor I = new Tensor(3);
					Tensor II = new Tensor(3, 3);
					I[1] = I[2] = 2 * Math.PI * semiAxis[0] * semiAxis[2] * semiAxis[2] /
							Math.Pow((semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2]), 1.5) *
							(semiAxis[0] / semiAxis[2] * Math.Sqrt(semiAxis[0] * semiAxis[0] / (semiAxis[2] * semiAxis[2]) - 1) -
							 Functions.ACosh(semiAxis[0] / semiAxis[2]));
					I[0] = ES2 = 4 * Math.PI - 2 * I[1];
					II[0, 1] = (I[1] - I[0]) / (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]);
					II[0, 0] = ES1 = (4.0 * Math.PI / (semiAxis[0] * semiAxis[0]) - 2.0 * II[0, 1]) / 3.0;
					II[1, 1] = Math.PI / (semiAxis[1] * semiAxis[1]) - (I[1] - I[0]) / (4 * (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]));
					II[1, 0] = II[0, 2] = II[2, 0] = II[0, 1];
					II[2, 2] = II[1, 2] = II[2, 1] = II[1, 1];
					T = EshelbyFromIntegrals(semiAxis, I, II, nu_matrix);
				}
				else if (semiAxis[1] > semiAxis[2])
				{// 2*(a1>a2>a3)

					double m, Fa, Fg;
					Tensor I = new Tensor(3);
					Tensor II = new Tensor(3, 3);
					// General ellipsoid, a1 > a2 > a3. When a2 is much larger than a3, complete
					// elliptic integrals of parameter m = (a1² − a2²)/a1² are used; otherwise the
					// incomplete form is used.
					if (Functions.IsMuchMore(semiAxis[1], semiAxis[2]))//(a1--~a2>a3)
					{
						m = (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]) / (semiAxis[0] * semiAxis[0]);
						Fa = Elliptic.ellipticintegralk(m);
						Fg = Elliptic.ellipticintegrale(m);
						I[0] = 4.0 * Math.PI * semiAxis[1] * semiAxis[2] * (Fa - Fg) / (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]);
						I[1] = 4.0 * Math.PI * (semiAxis[2] * Fg / semiAxis[1] - semiAxis[1] * semiAxis[2] * (Fa - Fg) / (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]));
						I[2] = 4.0 * Math.PI * (1 - semiAxis[2] * Fg / semiAxis[1]);
					}
					else//(a1-->a3, a2-->a3, a1>a2>a3)
					{
						// Incomplete integrals with amplitude asin(√(1 − a3²/a1²)) and m = (a1² −
						// a2²)/(a1² − a3²). I2 is obtained from the sum rule I1 + I2 + I3 = 4π.
						double fi = Math.Asin(Math.Sqrt(1.0 - semiAxis[2] * semiAxis[2] / (semiAxis[0] * semiAxis[0])));
						m = (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]) / (semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2]);
						Fa = Elliptic.incompleteellipticintegralk(fi, m);
						Fg = Elliptic.incompleteellipticintegrale(fi, m);
						I[0] = 4.0 * Math.PI * semiAxis[0] * semiAxis[1] * semiAxis[2] / ((semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]) * Math.Sqrt(semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2])) *
							(Fa - Fg);
						I[2] = 4.0 * Math.PI * semiAxis[0] * semiAxis[1] * semiAxis[2] / ((semiAxis[1] * semiAxis[1] - semiAxis[2] * semiAxis[2]) * Math.Sqrt(semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2])) *
							(semiAxis[1] * Math.Sqrt(semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2]) / (semiAxis[0] * semiAxis[2]) - Fg);
						I[1] = 4.0 * Math.PI - I[0] - I[2];
					}
					// Off-diagonal II terms are (I_j − I_i)/(a_i² − a_j²), so this needs distinct
					// axes. Each diagonal term closes the relation 3·II_ii + Σ_{j≠i} II_ij =
					// 4π/a_i².
					II[0, 1] = (I[1] - I[0]) / (semiAxis[0] * semiAxis[0] - semiAxis[1] * semiAxis[1]);
					II[0, 2] = (I[2] - I[0]) / (semiAxis[0] * semiAxis[0] - semiAxis[2] * semiAxis[2]);
					II[0, 0] = (4.0 * Math.PI / (semiAxis[0] * semiAxis[0]) - II[0, 1] - II[0, 2]) / 3;
					II[1, 2] = (I[2] - I[1]) / (semiAxis[1] * semiAxis[1] - semiAxis[2] * semiAxis[2]);
					II[1, 0] = II[0, 1];
					II[1, 1] = (4.0 * Math.PI / (semiAxis[1] * semiAxis[1]) - II[1, 2] - II[1, 0]) / 3;
					II[2, 0] = II[0, 2];
					II[2, 1] = II[1, 2];
					II[2, 2] = (4.0 * Math.PI / (semiAxis[2] * semiAxis[2]) - II[2, 0] - II[2, 1]) / 3;
					T = EshelbyFromIntegrals(semiAxis, I, II, nu_matrix);
				}
			}
			else
				throw new Exception("Elasticity: Inclusion: GetEshelbyTensor:wrong a!!!");

			// Sorted axis patterns not matched above throw. The 3×3×3×3 result is converted and
			// then reordered with the same permutation that Sort produced.
			return T.Conversion4thTo2ndOrderEshelby().Unsort(permut);
		}
		/// <summary>
		///  Anisotropic part of Eshelby's tensor is calculated.
		///	 Tensor semiAxis has the dimensions of inclusion.
		///	 Matrix L0 has the dimensions of constituent. 
		/// partitino is the number of integrated intervals for loop through theta and phi.
		/// </summary>
		public static Tensor GetEshelbyTensorAniso(Tensor semiAxis, Tensor L0, int M_partition, int N_partition)
		{
			// The axes are used in the given order with no sort and no Unsort, and L0 must be a
			// full 3×3×3×3 stiffness.
			if (semiAxis.which_order != 1 || semiAxis.how_many_lines != 3 || L0.which_order != 4 ||
				L0.how_many_lines != 3 || L0.how_many_columns != 3 || L0.how_many_lines2 != 3 || L0.how_many_columns2 != 3)
				throw new Exception("Elasticity: Inclusion: GetEshelbyTensorAniso: wrong tensor!");
			Tensor normal_x = new Tensor(3);
			Tensor normal = new Tensor(3);
			Tensor L_x = new Tensor(3, 3);
			Tensor K_T = new Tensor(3, 3);
			Tensor Rijk = new Tensor(3, 3, 3);
			// Stores the integrand for every quadrature node. With M = N = 32, this holds 81·1024
			// = 82 944 doubles, about 660 KB.
			double[, , , , , ] Aacd_m_n = new double[3, 3, 3, 3, M_partition, N_partition];
			Tensor T = new Tensor(3, 3, 3, 3);
			double KTS;
			Tensor B_fi = new Tensor(N_partition);
			Tensor A_fi = new Tensor(N_partition);
			// The first tensor receives the nodes and the second the weights, as their use below
			// shows: φ runs over [0, 2π] and cos θ over [−1, 1].
			Quadrature.GauLegF(0, 2 * Math.PI, A_fi, B_fi);
			Tensor B_theta = new Tensor(M_partition);
			Tensor A_theta = new Tensor(M_partition);
			Quadrature.GauLegF(-1, 1, A_theta, B_theta);
			Rijk = Tensor.PermutationTensor();
			// Each (m, n) node gives a unit normal built from cos θ = A_theta[m] and φ = A_fi[n].
			for (int m = 0; m < M_partition; m++)
			{
				for (int n = 0; n < N_partition; n++)
				{
					// Inverse elliptical coordinates (theta,fi) of integration
					normal[0] = Math.Sqrt(1 - A_theta[m] * A_theta[m]) * Math.Cos(A_fi[n]);
					normal[1] = Math.Sqrt(1 - A_theta[m] * A_theta[m]) * Math.Sin(A_fi[n]);
					normal[2] = A_theta[m];
					// Dividing by the semi-axes turns the unit normal into the ellipsoid-scaled
					// direction ξ_i = n_i/a_i.
					normal_x[0] = normal[0] / semiAxis[0];
					normal_x[1] = normal[1] / semiAxis[1];
					normal_x[2] = normal[2] / semiAxis[2];
					//Transformation of constituent tensor L0 from global to local coordinates
					L_x.Clear();
					// Acoustic tensor K_pq = L0_prqs·ξ_r·ξ_s, which is rebuilt from zero at each
					// node.
					for (int p = 0; p < 3; p++)
					{
						for (int q = 0; q < 3; q++)
						{
							for (int r = 0; r < 3; r++)
							{
								for (int s = 0; s < 3; s++)
								{
									L_x[p, q] += L0[p, r, q, s] * normal_x[r] * normal_x[s];
								}
							}
						}
					}
					// KTS is the determinant of L_x and K_T its adjugate, both built with the
					// permutation symbol. K_T/KTS is therefore the inverse of the acoustic tensor.
					KTS = 0;
					K_T.Clear();
					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 3; j++)
						{
							for (int k = 0; k < 3; k++)
							{
								KTS += Rijk[i, j, k] * L_x[i, 0] * L_x[j, 1] * L_x[k, 2];
								for (int l = 0; l < 3; l++)
								{
									for (int g = 0; g < 3; g++)
									{
										for (int h = 0; h < 3; h++)
										{
												K_T[i, j] += 0.5 * Rijk[i, k, l] * Rijk[j, g, h] * L_x[k, g] * L_x[l, h];
										}
									}
								}
							}
						}
					}
					// Each (m, n) slot is written exactly once, so += onto the zero-initialised
					// array is a plain assignment of ξ_k·ξ_l·K⁻¹_ij.
					for (int iii = 0; iii < 3; iii++)
					{
						for (int jjj = 0; jjj < 3; jjj++)
						{
							for (int kkk = 0; kkk < 3; kkk++)
							{
								for (int lll = 0; lll < 3; lll++)
								{
									Aacd_m_n[iii, jjj, kkk, lll, m, n] += normal_x[kkk] * normal_x[lll] * K_T[iii, jjj] / KTS;
								}
							}
						}
					}
				} // for(n = 0...)
			} // for(m = 0...)
			// Weighted sum over both quadratures, scaled by 1/(8π) and contracted with L0. Adding
			// the (i, j)-swapped term makes the result symmetric in its first index pair.
			for (int iiii = 0; iiii < 3; iiii++)
			{
				for (int jjjj = 0; jjjj < 3; jjjj++)
				{
					for (int kkkk = 0; kkkk < 3; kkkk++)
					{
						for (int llll = 0; llll < 3; llll++)
						{
							for (int qq = 0; qq < 3; qq++)
							{
								for (int ww = 0; ww < 3; ww++)
								{
									for (int m = 0; m < M_partition; m++)
									{
										for (int n = 0; n < N_partition; n++)
										{
											T[iiii, jjjj, kkkk, llll] += (0.125 / Math.PI) * L0[qq, ww, kkkk, llll] *
												(Aacd_m_n[iiii, qq, jjjj, ww, m, n] + Aacd_m_n[jjjj, qq, iiii, ww, m, n]) *
												B_fi[n] * B_theta[m];
										}
									}
								}
							}
						}
					}
				}
			}
			return T.Conversion4thTo2ndOrderEshelby();
		}
		/// <summary>
		/// This function calculates Eshelby tensor using integrals according to Weng
		/// </summary>
		private static Tensor EshelbyFromIntegrals(Tensor semiAxis, Tensor I, Tensor II, double nu_matrix)
		{
			if (semiAxis.which_order != 1 || semiAxis.how_many_lines != 3 || I.which_order != 1 || semiAxis.how_many_lines != 3 ||
				II.which_order != 2 || II.how_many_lines != 3 || II.how_many_columns != 3)
				throw new Exception("Elasticity: Inclusion: EshelbyFromIntegrals: wrong tensor!");
			double koef1;
			double koef2;
			Tensor T = new Tensor(3, 3, 3, 3);
			int i;
			int j = 0;
			int k = 0;
			// koef1 = 3/(8π(1−ν)) and koef2 = (1−2ν)/(8π(1−ν)), so for ν = 0.25 they are 1/(2π)
			// and 1/(12π).
			koef1 = 3 / (8 * Math.PI * (1 - nu_matrix));
			koef2 = (1 - 2 * nu_matrix) / (8 * Math.PI * (1 - nu_matrix));
			// Cycles (i, j, k) through (0,1,2), (1,2,0) and (2,0,1), so each normal and shear
			// pattern is written once.
			for (i = 0; i < 3; i++)
			{
				if (i == 0)
				{
					j = 1;
					k = 2;
				}
				else if (i == 1)
				{
					j = 2;
					k = 0;
				}
				else if (i == 2)
				{
					j = 0;
					k = 1;
				}

				// Sphere check: with I_i = 4π/3 and II_ij = 4π/(5a²), this line gives
				// (7−5ν)/(15(1−ν)), which matches the closed-form sphere branch.
				T[i, i, i, i] = koef1 * semiAxis[i] * semiAxis[i] * II[i, i] + koef2 * I[i];
				T[i, i, j, j] = koef1 / 3 * semiAxis[j] * semiAxis[j] * II[i, j] - koef2 * I[i];
				T[i, i, k, k] = koef1 / 3 * semiAxis[k] * semiAxis[k] * II[i, k] - koef2 * I[i];
				T[i, j, i, j] = koef1 / 6 * (semiAxis[i] * semiAxis[i] + semiAxis[j] * semiAxis[j]) * II[i, j] + (koef2 / 2) * (I[i] + I[j]);
			}

			// Only one member of each symmetric group was set above; DoSymmetryOfS copies it to
			// the swapped index positions.
			T = DoSymmetryOfS(T);
			return T;
		}
		/// <summary>
		/// Just to secure correct symmetry of Eshelby tensor (I-J and K-L symmetry)
		/// </summary>
		private static Tensor DoSymmetryOfS(Tensor S)
		{
			if (S.which_order != 4 || S.how_many_lines != 3 || S.how_many_lines2 != 3 ||
				S.how_many_columns != 3 || S.how_many_columns2 != 3)
				throw new Exception("Elasticity: Inclusion: DoSymmetryOfS: wrong tensor!");
			// Works on a copy, and entries it fills are read again by later iterations.
			Tensor SS = new Tensor(S);
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					for (int k = 0; k < 3; k++)
					{
						for (int l = 0; l < 3; l++)
						{
							// The first nonzero among (ij,kl), (ji,kl), (ij,lk) and (ji,lk), in
							// that order, is copied to the other three. If all four are zero, they
							// stay zero.
							if (SS[i, j, k, l] != 0)
								SS[j, i, k, l] = SS[j, i, l, k] = SS[i, j, l, k] = SS[i, j, k, l];
							else if (SS[j, i, k, l] != 0)
								SS[i, j, k, l] = SS[j, i, l, k] = SS[i, j, l, k] = SS[j, i, k, l];
							else if (SS[i, j, l, k] != 0)
								SS[j, i, k, l] = SS[j, i, l, k] = SS[i, j, k, l] = SS[i, j, l, k];
							else if (SS[j, i, l, k] != 0)
								SS[j, i, k, l] = SS[i, j, l, k] = SS[i, j, k, l] = SS[j, i, l, k];
						}
					}
				}
			}
			return SS;
		}
		public override string ToString()
		{
			return name;
		}
		public void ClearInclusion()
		{
			// Resets the base stiffness and restores the same defaults as the parameterless
			// constructor, with unit axes and zero volume fraction.
			ClearConstituent();
			_a[0] = _a[1] = _a[2] = 1;
			_EulerAngles.Clear();
			_VolumeFrac			 = 0;
			name						 = "";
			_RandomOrientation = false;
		}
		public XmlElement ToXml(XmlDocument xmldoc)
		{
			// Layout: name and random_orientation attributes, then a vol_frac element and three
			// named tensor children. FromXml expects this layout back.
			XmlElement node = xmldoc.CreateElement("inclusion");
			XmlAttribute attr;
			attr = xmldoc.CreateAttribute("name");
			attr.Value = name;
			node.SetAttributeNode(attr);
			node.SetAttribute("random_orientation", XmlConvert.ToString(RandomOrientation));
			XmlElement data;

			data = xmldoc.CreateElement("vol_frac");
			// Uses the shared format provider so the decimal separator matches what
			// Functions.StringToDouble parses.
			data.InnerText = Convert.ToString(VolFrac, Constants.Separators.FormatProvider);
			node.AppendChild(data);

			node.AppendChild(SemiAxes.ToXml(xmldoc, "semi_axes"));
			node.AppendChild(EulerAngles.ToXml(xmldoc, "Euler_angles"));
			node.AppendChild(StiffnessMatrix.ToXml(xmldoc, "stiffness_matrix"));

			return node;
		}
		public void FromXml(XmlNode xmlnode)
		{
			string tensorName = "";

			// Clearing first means any field the XML omits keeps its default; the later count
			// check rejects such input anyway.
			ClearInclusion();
			int[] countData = new int[4] { 0, 0, 0, 0 };
			name = "new inclusion";
			for (int i = 0; i < xmlnode.Attributes.Count; i++)
				if (xmlnode.Attributes[i].Name == "name")
					name = xmlnode.Attributes[i].Value;
				else if (xmlnode.Attributes[i].Name == "random_orientation")
					_RandomOrientation = XmlConvert.ToBoolean(xmlnode.Attributes[i].Value);

			// Exactly four child nodes are required, so an extra node such as an XML comment makes
			// the read throw.
			if (xmlnode.ChildNodes.Count != 4)
				throw new Exception("xml: inclusion: wrong number of children!!!");
			for (int i = 0; i < 4; i++)
			{
				switch (xmlnode.ChildNodes[i].Name)
				{
					case "vol_frac":
						countData[0]++;
						_VolumeFrac = Functions.StringToDouble(xmlnode.ChildNodes[i].InnerText,
								"xml: inclusion: wrong vol_frac!!!");
						continue;
					// tensorName persists across iterations, so a tensor child without a name
					// attribute reuses the previous name. That double-counts one slot and fails
					// the final check.
					case "tensor":
						for (int j = 0; j < xmlnode.ChildNodes[i].Attributes.Count; j++)
							if (xmlnode.ChildNodes[i].Attributes[j].Name == "name")
								tensorName = xmlnode.ChildNodes[i].Attributes[j].Value;
						break;
					default:
						throw new Exception("xml: inclusion: wrong tensor child!!!");
				}
				// vol_frac skips this switch through continue; tensor children are routed by name
				// and filled in place through the property getters.
				switch (tensorName)
				{
					case "semi_axes":
						countData[1]++;
						SemiAxes.FromXml(xmlnode.ChildNodes[i]);
						break;
					case "Euler_angles":
						countData[2]++;
						EulerAngles.FromXml(xmlnode.ChildNodes[i]);
						break;
					case "stiffness_matrix":
						countData[3]++;
						StiffnessMatrix.FromXml(xmlnode.ChildNodes[i]);
						break;
					default:
						throw new Exception("xml: inclusion: wrong tensor name!!!");
				}
			}

			// Each of the four parts must appear exactly once; a duplicate implies a missing part
			// and throws.
			if (countData[0] != 1 || countData[1] != 1 || countData[2] != 1 || countData[3] != 1)
				throw new Exception("xml: inclusion: there miss some inclusion parameters!!!");
		}
	}
}
