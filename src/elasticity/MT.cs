/*
 * Computes effective 6x6 stiffness matrices of composites with the Mori-Tanaka scheme. Each
 * MT_routine overload moves stiffness terms between a phase's local frame and the global frame
 * with zyz Euler-angle transformations. Each overload also gets a dilute strain concentration
 * tensor from ConcentrationFactor, scales volume fractions by Scale, and combines phases as L_m +
 * c (L_i - L_m) A [(1 - c) Id + c A]^-1 or its sum over several phases. ConcentrationFactor picks
 * an isotropic or anisotropic Eshelby tensor from the matrix's MaterialKind. The tow overload also
 * averages its terms over orientations, analytically through the angle xi or by weighting rotated
 * copies with a histogram.
 */
using System;
using System.Collections.Generic;

namespace NORRONEX.Solvitra.elasticity
{
    /// <summary>
    /// Stateless: every member is static and no field is shared between calls.
    /// </summary>
    class MT
    {
        /// <summary>
        /// This function handles with 2-phase Mori-Tanaka model in dependence on volumetal fraction of dilute phase defined in matrix.
        /// </summary>
        /// <param name="A_matrix">Matrix</param>
        /// <param name="A_inclusion">Inclusion</param>
        /// <param name="Scale">volume fraction of dilute phase defined in matrix</param>
        /// <returns>matrix stiffness of composite</returns>
        public static Tensor MT_routine(Matrix A_matrix, Inclusion A_inclusion, double Scale)
        {
            // checking of input parameter
            if (Scale <= 0.0) { throw new Exception("Elasticity: MT: MT_routine: wrong Scale!"); }
            // ----------------------------------------

            Tensor A = new Tensor(6, 6);
            Tensor I = new Tensor(6, 6);
            Tensor tensTmp = new Tensor(6, 6);

            Tensor L_matr = new Tensor(A_matrix.StiffnessMatrix);
            Tensor L_incl = new Tensor(A_inclusion.StiffnessMatrix);
            Tensor semiAxes = new Tensor(A_inclusion.SemiAxes);
            // Fraction relative to Scale, e.g. VolFrac 0.3 with Scale 0.5 gives c1 = 0.6; the
            // Scale check above keeps the divisor positive.
            double c1 = A_inclusion.VolFrac / Scale;

            // Rotates the inclusion stiffness from its local frame into the global frame;
            // ConcentrationFactor also returns A in the global frame, so L_matr, L_incl and A
            // share axes in the final expression.
            L_incl = A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * L_incl * A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

            A = ConcentrationFactor(A_inclusion, A_matrix);
            // With c1 = 0 this is the identity and the result reduces to L_matr; with c1 = 1 it
            // equals A, A times its inverse cancels and the result reduces to L_incl.
            I = (1.0 - c1) * Tensor.GetIdentityTensor(6) + c1 * A;

            return (L_matr + c1 * (L_incl - L_matr) * A * I.InverseMatrix());
        }

        /// <summary>
        /// This function handles with multiphase Mori-Tanaka model in dependence 
        /// on volumetal fractions of dilute phasy defined in angainst  matrix.
        /// </summary>
        /// <param name="A_matrix">matrix of microstree</param>
        /// <param name="A_list">state of cell lists with inclusions</param>
        /// <param name="Scale">volume fraction of dilute phase defined in matrix</param>
        /// <returns>resulted anisotropic stiffness of RVE</returns>
        public static Tensor MT_routine(Matrix A_matrix, List<Inclusion> A_list, double Scale)
        {
            // checking of input parameter
            if (Scale <= 0.0) { throw new Exception("Elasticity: MT: MT_routine: wrong Scale!"); }
            // ----------------------------------------

            Tensor A = new Tensor(6, 6);
            Tensor tensTmp = new Tensor(6, 6);
            Tensor L_matr = new Tensor(A_matrix.StiffnessMatrix);
            Tensor temp_L_incl = new Tensor(6, 6);
            Tensor L_incl = new Tensor(6, 6);
            Tensor I = new Tensor(6, 6);
            Tensor Id = new Tensor(6, 6);
            Tensor InvIAId = new Tensor(6, 6);
            double c1;
            // Running total of scaled fractions, needed because the matrix phase keeps the share 1
            // - sumOfVolFrac of the identity in the denominator.
            double sumOfVolFrac = 0.0;

            Id.Identity();

            // computing of matrix I
            for (int i = 0; i < A_list.Count; i++)
            {
                c1 = A_list[i].VolFrac / Scale;

                L_incl = A_list[i].StiffnessMatrix;
                // Each inclusion is rotated into the global frame exactly as in the
                // single-inclusion overload.
                L_incl = A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * L_incl * A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
                A = ConcentrationFactor(A_list[i], A_matrix);

                tensTmp = L_incl - L_matr;
                InvIAId += Tensor.ConstantTensorProduct(c1, A);
                I += Tensor.ConstantTensorProduct(c1, Tensor.TensorTensorProduct(tensTmp, A));
                sumOfVolFrac += c1;
            }
            // ------------------------

            if (sumOfVolFrac > 1.0) { throw new Exception("Elasticity: MT: MT_routine: volumu of inclusions is > 1!"); }

            // The total is checked only after every inclusion has been processed; a total of
            // exactly 1 adds no identity share, and two phases with c = 0.2 and 0.3 add 0.5 Id
            // here.
            InvIAId += ((1.0 - sumOfVolFrac) * Id);

            // Returns L_matr + [sum c_r (L_r - L_matr) A_r] [sum c_r A_r + (1 - sum c_r) Id]^-1
            // with the inverse on the right; swapping the factors gives a different 6x6 product.
            return (L_matr + Tensor.TensorTensorProduct(I, InvIAId.InverseMatrix()));
        }

        /// <summary>
        /// This function handles with Mori-Tanaka model for tex fabric geometry 
        /// plane full fillness and anisotropy shear modulus of components assumed. 
        /// Implementation of harmonic function and experimental measured histogram is available.
        /// </summary>
        /// <param name="A_matrix">matrix</param>
        /// <param name="A_tow">fiber bundle</param>
        /// <param name="Scale">volume fraction of dilute phase</param>
        /// <param name="type">two-phase or three-phase Mori-Tanaka model</param>
        /// <param name="harmonicFunction">available harmonic function</param>
        /// <returns>stiffness matrix of composite</returns>
        public static Tensor MT_routine(Matrix A_matrix, Tow A_tow, double Scale, string type, bool harmonicFunction)
        {
            Tensor A = new Tensor(6, 6);
            Tensor A_avg = new Tensor(6, 6);
            Tensor L_dil = new Tensor(6, 6);
            Tensor L_matr = new Tensor(A_matrix.StiffnessMatrix);
            Tensor L_incl = new Tensor(A_tow.StiffnessMatrix);
            Tensor tensTmp1 = new Tensor(6, 6);
            Tensor tensTmp2 = new Tensor(6, 6);
            Tensor I = new Tensor(6, 6);
            Tensor Id = new Tensor(6, 6);
            Tensor y = new Tensor(A_tow.SemiAxes);
            Tensor phi = new Tensor(6, 6);
            Tensor r1 = new Tensor(3, 3);
            Tensor r2 = new Tensor(3, 3);
            double c1 = A_tow.VolFrac / Scale;

            // The matrix stiffness is rotated into the tow's local frame, the opposite direction
            // from the rotations applied to inclusion terms, so A is computed with L_incl and
            // L_matr on the same axes.
            L_matr = A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStress() * L_matr * A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse();

            // setting of the matrix phi
            phi[0, 0] = 0.0; phi[0, 1] = 1.0; phi[0, 2] = 0.0; phi[0, 3] = 0.0; phi[0, 4] = 0.0; phi[0, 5] = 0.0;
            // phi has one nonzero per row: it exchanges indices 0 and 1, exchanges 3 and 4 with a
            // sign change on row 3, and negates row 5. So phi * X * phi^T rebuilds X with those
            // rows and columns permuted, giving a second orientation of each averaged term.
            phi[1, 0] = 1.0; phi[1, 1] = 0.0; phi[1, 2] = 0.0; phi[1, 3] = 0.0; phi[1, 4] = 0.0; phi[1, 5] = 0.0;
            phi[2, 0] = 0.0; phi[2, 1] = 0.0; phi[2, 2] = 1.0; phi[2, 3] = 0.0; phi[2, 4] = 0.0; phi[2, 5] = 0.0;
            phi[3, 0] = 0.0; phi[3, 1] = 0.0; phi[3, 2] = 0.0; phi[3, 3] = 0.0; phi[3, 4] = -1.0; phi[3, 5] = 0.0;
            phi[4, 0] = 0.0; phi[4, 1] = 0.0; phi[4, 2] = 0.0; phi[4, 3] = 1.0; phi[4, 4] = 0.0; phi[4, 5] = 0.0;
            phi[5, 0] = 0.0; phi[5, 1] = 0.0; phi[5, 2] = 0.0; phi[5, 3] = 0.0; phi[5, 4] = 0.0; phi[5, 5] = -1.0;
            //------------------------------

            Id.Identity();

            //calculation of angle xi
            double xi = Math.Atan(A_tow.b * Math.PI / (2.0 * A_tow.a));
            //------------------------------

            A = ConcentrationFactor(y, L_incl, L_matr);

            // xi is atan(b * pi / (2a)) from the tow's b and a, e.g. b = 2a / pi gives pi / 4; the
            // harmonic average divides by 2 * xi, so b must be nonzero there. type must match
            // "twoPhase" or "threePhase" exactly.
            if (type == "twoPhase")
            {
                L_dil = (1.0 - c1) * Id + c1 * A;
                // L_dil is the two-phase term [(1 - c1) Id + c1 A]^-1, built in the tow's local
                // frame like A.
                L_dil = L_dil.InverseMatrix();

                tensTmp1 = (L_incl - L_matr) * A * L_dil;
                // tensTmp1 holds (L_incl - L_matr) A L_dil per unit fraction and is rotated to the
                // global frame before averaging with the "Li" rule.
                tensTmp1 = A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * tensTmp1 * A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

                // The harmonic function takes priority; without it the histogram must hold at
                // least one bin or the call throws.
                if (harmonicFunction)
                {
                    tensTmp2 = OrientationAverage(tensTmp1, xi, "Li");
                }
                else if (A_tow.histogram.Count > 0)
                {
                    tensTmp2 = OrientationAverage(tensTmp1, A_tow.histogram, "Li");
                }
                else
                {
                    throw new Exception("Elasticity: MT: MT_routine: None data in histogram!!!");
                }

                // Second orientation of the averaged term through phi; each orientation receives
                // half of c1 below.
                tensTmp1 = phi * tensTmp2 * phi.Transposition();

                // L_matr is reset to the unrotated stiffness because both averaged terms are
                // already in the global frame.
                L_matr = A_matrix.StiffnessMatrix;
                // For example c1 = 0.4 adds 0.2 times each orientation's averaged term.
                A_avg = L_matr + 0.5 * c1 * (tensTmp2 + tensTmp1);
            }
            else if (type == "threePhase")
            {
                Tensor A_avg_tr = new Tensor(6, 6);
                Tensor A_avg_li = new Tensor(6, 6);
                Tensor A_avg_tr_rot = new Tensor(6, 6);
                Tensor A_avg_li_rot = new Tensor(6, 6);

                // The concentration factor is rotated with strain transforms on both sides and
                // averaged with the "Tr" rule. The next line rotates the product L_incl A with the
                // inverse stress transform on the left and averages it with the "Li" rule; the two
                // rules double different entries.
                A_avg_tr = A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * A * A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
                A_avg_li = A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * L_incl * A * A_tow.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

                if (harmonicFunction)
                {
                    A_avg_tr = OrientationAverage(A_avg_tr, xi, "Tr");
                    A_avg_li = OrientationAverage(A_avg_li, xi, "Li");
                }
                else if (A_tow.histogram.Count > 0)
                {
                    A_avg_tr = OrientationAverage(A_avg_tr, A_tow.histogram, "Tr");
                    A_avg_li = OrientationAverage(A_avg_li, A_tow.histogram, "Li");
                }
                else
                {
                    throw new Exception("Elasticity: MT: MT_routine: None data in histogram!!!");
                }

                // phi gives the second orientation of both averaged terms, as in the two-phase
                // branch.
                A_avg_tr_rot = phi * A_avg_tr * phi.Transposition();
                A_avg_li_rot = phi * A_avg_li * phi.Transposition();

                // The two orientations act as separate phases of fraction c1 / 2 each, so this is
                // the multiphase denominator sum c_r A_r + (1 - sum c_r) Id with fractions adding
                // to c1.
                L_dil = (1.0 - c1) * Id + 0.5 * c1 * A_avg_tr + 0.5 * c1 * A_avg_tr_rot;
                L_dil = L_dil.InverseMatrix();

                L_matr = A_matrix.StiffnessMatrix;
                // Matches the multiphase numerator sum c_r (L_r A_r - L_matr A_r), with L_r A_r
                // from the averaged "Li" terms and A_r from the averaged "Tr" terms; L_matr was
                // reset to the unrotated stiffness just before.
                A_avg = L_matr + (0.5 * c1 * (A_avg_li - L_matr * A_avg_tr) + 0.5 * c1 * (A_avg_li_rot - L_matr * A_avg_tr_rot)) * L_dil;
            }

            return A_avg;
        }
        //------------------------------

        #region ConcentrationFactor

        /// <summary>
        /// This function handles with concentration factor in dependence on state of single inclusion and matrix.
        /// </summary>
        /// <param name="incl">inclusion</param>
        /// <param name="matr">matrix</param>
        /// <returns>concentration factor of inclusion</returns>
        private static Tensor ConcentrationFactor(Inclusion incl, Matrix matr)
        {
            // Returns the dilute strain concentration of one inclusion in the global frame, with
            // the Eshelby formula evaluated in the inclusion's local frame.
            Tensor TAC = new Tensor(6, 6);
            Tensor C_o = new Tensor(matr.StiffnessMatrix);
            Tensor Eshelby = new Tensor(6, 6);
            Tensor C_i = new Tensor(incl.StiffnessMatrix);
            // An isotropic matrix needs only Poisson's ratio, entry [1] of the two-entry vector
            // ConstantsFromStiffnessMatrix returns for that kind, and its stiffness is used
            // unrotated.
            if (matr.MaterialKind == Constants.EMaterialKind.Isotropic)
            {
                Tensor E_nu_o = new Tensor(2);
                E_nu_o = matr.ConstantsFromStiffnessMatrix();
                Eshelby = Inclusion.GetEshelbyTensorIso(incl.SemiAxes, E_nu_o[1]);
            }
            else if (matr.MaterialKind != Constants.EMaterialKind.FullyAnisotropic)
            {
                // Any other matrix that is not fully anisotropic is rotated into the inclusion's
                // local frame, where the semi-axes are given, and its fourth-order form feeds the
                // anisotropic Eshelby tensor.
                C_o = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStress() * C_o * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse();
                Eshelby = Inclusion.GetEshelbyTensorAniso(incl.SemiAxes, C_o.Conversion2ndTo4thOrderStiffness(), 15, 40);
            }
            else
            {
                throw new Exception("Elasticity: MT: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
            }

            // [Id + S C_o^-1 (C_i - C_o)]^-1 is formed in the local frame, where C_i is given; if
            // C_i equals C_o the bracket is the identity and so is the factor.
            TAC = Tensor.GetIdentityTensor(6) + Eshelby * C_o.InverseMatrix() * (C_i - C_o);
            TAC = TAC.InverseMatrix();
            // Rotates the factor back so it acts on global-frame strains, matching the globally
            // rotated stiffnesses in MT_routine.
            TAC = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * TAC * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

            return TAC;
        }

        /// <summary>
        /// This function handles with concentration factor in dependence on semi axes, 
        /// stiffness matrixes of inclusion and matrix.
        /// </summary>
        /// <param name="semiAxes">semi axes of inclusion</param>
        /// <param name="L_incl">stiffness matrix of inclusion</param>
        /// <param name="L_matr">stiffness matrix of matrix</param>
        /// <returns>concentration factor of inclusion</returns>
        private static Tensor ConcentrationFactor(Tensor semiAxes, Tensor L_incl, Tensor L_matr)
        {
            //checking of input arguments
            if (semiAxes.which_order != 1 || semiAxes.how_many_lines != 3) { throw new Exception("Elasticity: MT: ConcentrationFactor: wrong tensor!!!"); }
            // Together with the line above: the semi-axes must be a three-entry vector and both
            // stiffnesses second-order 6x6.
            if (L_matr.which_order != 2 || L_matr.how_many_lines != 6 || L_matr.how_many_columns != 6) { throw new Exception("Elasticity: MT: ConcentrationFactor: wrong tensor!!!"); }
            if (L_incl.which_order != 2 || L_incl.how_many_lines != 6 || L_incl.how_many_columns != 6) { throw new Exception("Elasticity: MT: ConcentrationFactor: wrong tensor!!!"); }
            //----------------------

            Matrix matr = new Matrix(L_matr);
            // The Matrix wrapper of L_matr supplies MaterialKind and ConstantsFromStiffnessMatrix
            // for choosing the Eshelby tensor.
            Tensor TAC = new Tensor(6, 6);
            Tensor tensor_Eshelby = new Tensor(6, 6);

            if (matr.MaterialKind == Constants.EMaterialKind.Isotropic)
            {
                Tensor E_nu_o = new Tensor(2);
                E_nu_o = matr.ConstantsFromStiffnessMatrix();

                tensor_Eshelby = Inclusion.GetEshelbyTensorIso(semiAxes, E_nu_o[1]);
            }
            else if (matr.MaterialKind != Constants.EMaterialKind.FullyAnisotropic)
            {
                // Unlike the other overload nothing is rotated: the caller passes L_incl and
                // L_matr already on the axes of the semi-axes, and the factor is returned on those
                // axes.
                tensor_Eshelby = Inclusion.GetEshelbyTensorAniso(semiAxes, L_matr.Conversion2ndTo4thOrderStiffness(), 15, 40);
            }
            else
            {
                throw new Exception("Elasticity: MT: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
            }

            TAC = Tensor.GetIdentityTensor(6) + tensor_Eshelby * L_matr.InverseMatrix() * (L_incl - L_matr);
            TAC = TAC.InverseMatrix();

            return TAC;
        }
        #endregion

        #region OrientationAvg
        /// <summary>
        /// This function performs averaging  off stiffness matrix 
        /// acording to harmonic function.
        /// </summary>
        /// <param name="A">stiffness matrix of tow</param>
        /// <param name="Theta">angle</param>
        /// <param name="type">type of averaging</param>
        /// <returns>homogenized stiffness matrix of tow</returns>
        private static Tensor OrientationAverage(Tensor A, double Theta, string type)
        {
            // Each entry of A_Avg is a weighted sum over all entries of A, with weights taken from
            // closed-form functions of Theta.
            if (A.which_order != 2 || A.how_many_lines != 6 || A.how_many_columns != 6)
                { throw new Exception("Elasticity: MT: OrientationAverage: wrong tensor!"); }

            Tensor A_Avg = new Tensor(6, 6);

            // C1 is the weight picked per term; C2, C4, E1, E2, E3 and SnAvg are fixed at 0.0, so
            // cases built only from them, such as 10 (E2 - C4) or 30 (E3 - SnAvg), add nothing.
            double C1;
            double C2 = 0.0;
            // The other coefficients depend only on Theta, e.g. Theta = pi / 2 gives C3 = pi / 2,
            // D1 = 2, D2 = pi / 2 and E4 = 2 / 3.
            double C3 = Theta - 0.5 * Math.Sin(2 * Theta);
            double C4 = 0.0;
            double C5 = 3 * Theta / 4 - Math.Sin(2 * Theta) / 2 + Math.Sin(4 * Theta) / 16;
            double D1 = 2 * Math.Sin(Theta);
            double D2 = Theta + 0.5 * Math.Sin(2 * Theta);
            double D3 = 2 * Math.Sin(Theta) - 2 * Math.Pow(Math.Sin(Theta), 3) / 3;
            double D4 = 3 * Theta / 4 + Math.Sin(2 * Theta) / 2 + Math.Sin(4 * Theta) / 16;

            double E1 = 0.0;
            double E2 = 0.0;
            double E3 = 0.0;
            double E4 = 2 * Math.Pow(Math.Sin(Theta), 3) / 3;
            double E5 = Theta / 4 - Math.Sin(4 * Theta) / 16;

            double SnAvg = 0.0;

            // R and RT are fixed integer tables with RT equal to the transpose of R; only products
            // of their entries are used.
            int[,] R = new int[6, 6];
            int[,] RT = new int[6, 6];

            //generation of tensors
            R[0, 0] = 9; R[0, 1] = 0; R[0, 2] = 4; R[0, 3] = 0; R[0, 4] = -6; R[0, 5] = 0;
            R[1, 0] = 0; R[1, 1] = 1; R[1, 2] = 0; R[1, 3] = 0; R[1, 4] = 0; R[1, 5] = 0;
            R[2, 0] = 4; R[2, 1] = 0; R[2, 2] = 9; R[2, 3] = 0; R[2, 4] = 6; R[2, 5] = 0;
            R[3, 0] = 0; R[3, 1] = 0; R[3, 2] = 0; R[3, 3] = 3; R[3, 4] = 0; R[3, 5] = 2;
            R[4, 0] = 6; R[4, 1] = 0; R[4, 2] = -6; R[4, 3] = 0; R[4, 4] = 5; R[4, 5] = 0;
            R[5, 0] = 0; R[5, 1] = 0; R[5, 2] = 0; R[5, 3] = -2; R[5, 4] = 0; R[5, 5] = 3;

            RT[0, 0] = 9; RT[0, 1] = 0; RT[0, 2] = 4; RT[0, 3] = 0; RT[0, 4] = 6; RT[0, 5] = 0;
            RT[1, 0] = 0; RT[1, 1] = 1; RT[1, 2] = 0; RT[1, 3] = 0; RT[1, 4] = 0; RT[1, 5] = 0;
            RT[2, 0] = 4; RT[2, 1] = 0; RT[2, 2] = 9; RT[2, 3] = 0; RT[2, 4] = -6; RT[2, 5] = 0;
            RT[3, 0] = 0; RT[3, 1] = 0; RT[3, 2] = 0; RT[3, 3] = 3; RT[3, 4] = 0; RT[3, 5] = -2;
            RT[4, 0] = -6; RT[4, 1] = 0; RT[4, 2] = 6; RT[4, 3] = 0; RT[4, 4] = 5; RT[4, 5] = 0;
            RT[5, 0] = 0; RT[5, 1] = 0; RT[5, 2] = 0; RT[5, 3] = 2; RT[5, 4] = 0; RT[5, 5] = 3;
            //---------------

            for (int i1 = 0; i1 < 6; i1++)
            {
                for (int j1 = 0; j1 < 6; j1++)
                {
                    for (int i2 = 0; i2 < 6; i2++)
                    {
                        for (int j2 = 0; j2 < 6; j2++)
                        {
                            // The product RT[i1,i2] * R[j2,j1] selects the weight of A[i2,j2] in
                            // A_Avg[i1,j1]; a product without a case throws. Example: all four
                            // indices 1 give 1 * 1, so C1 = 2 Theta and the term is exactly
                            // A[1,1]. Row 1 of RT and column 1 of R are nonzero only at index 1,
                            // so A_Avg[1,1] equals A[1,1].
                            switch (RT[i1, i2] * R[j2, j1])
                            {
                                case 0:
                                    C1 = 0.0;
                                    break;
                                case 1:
                                    C1 = 2 * Theta;
                                    break;
                                case 2:
                                    C1 = C2;
                                    break;
                                case 3:
                                    C1 = D1;
                                    break;
                                case 4:
                                    C1 = C3;
                                    break;
                                case 5:
                                    C1 = D2 - C3;
                                    break;
                                case 6:
                                    C1 = E1;
                                    break;
                                case 8:
                                    C1 = C4;
                                    break;
                                case 9:
                                    C1 = D2;
                                    break;
                                case 10:
                                    C1 = E2 - C4;
                                    break;
                                case 12:
                                    C1 = E4;
                                    break;
                                case 15:
                                    C1 = D3 - E4;
                                    break;
                                case 16:
                                    C1 = C5;
                                    break;
                                case 18:
                                    C1 = E2;
                                    break;
                                case 20:
                                    C1 = E5 - C5;
                                    break;
                                case 24:
                                    C1 = SnAvg;
                                    break;
                                case 25:
                                    C1 = D4 - 2 * E5 + C5;
                                    break;
                                case 27:
                                    C1 = D3;
                                    break;
                                case 30:
                                    C1 = E3 - SnAvg;
                                    break;
                                case 36:
                                    C1 = E5;
                                    break;
                                case 45:
                                    C1 = D4 - E5;
                                    break;
                                case 54:
                                    C1 = E3;
                                    break;
                                case 81:
                                    C1 = D4;
                                    break;
                                case -1:
                                    C1 = -2 * Theta;
                                    break;
                                case -2:
                                    C1 = -C2;
                                    break;
                                case -3:
                                    C1 = -D1;
                                    break;
                                case -4:
                                    C1 = -C3;
                                    break;
                                case -5:
                                    C1 = -D2 + C3;
                                    break;
                                case -6:
                                    C1 = -E1;
                                    break;
                                case -8:
                                    C1 = -C4;
                                    break;
                                case -9:
                                    C1 = -D2;
                                    break;
                                case -10:
                                    C1 = -E2 + C4;
                                    break;
                                case -12:
                                    C1 = -E4;
                                    break;
                                case -15:
                                    C1 = -D3 + E4;
                                    break;
                                case -16:
                                    C1 = -C5;
                                    break;
                                case -18:
                                    C1 = -E2;
                                    break;
                                case -20:
                                    C1 = -E5 + C5;
                                    break;
                                case -24:
                                    C1 = -SnAvg;
                                    break;
                                case -27:
                                    C1 = -D3;
                                    break;
                                case -30:
                                    C1 = -E3 + SnAvg;
                                    break;
                                case -36:
                                    C1 = -E5;
                                    break;
                                case -45:
                                    C1 = -D4 + E5;
                                    break;
                                case -54:
                                    C1 = -E3;
                                    break;
                                case -81:
                                    C1 = -D4;
                                    break;
                                default:
                                    throw new Exception("Elasticity: MT: OrientationAverage: wrong case!");
                            }

                            // For "Li" the weight is doubled when i1 is 0 or 2 and i2 is 4, and
                            // doubled again when j1 is 0 or 2 and j2 is 4, so a term meeting both
                            // is multiplied by 4. "Tr" swaps i1 and i2 in the first test only, and
                            // any other type throws.
                            switch (type)
                            {
                                case "Li":
                                    if (i1 == 0 || i1 == 2)
                                    {
                                        if (i2 == 4)
                                        {
                                            C1 = 2 * C1;
                                        }
                                    }
                                    if ((j1 == 0 || j1 == 2) && j2 == 4)
                                    {
                                        C1 = 2 * C1;
                                    }
                                    break;
                                case "Tr":
                                    if (i2 == 0 || i2 == 2)
                                    {
                                        if (i1 == 4)
                                        {
                                            C1 = 2 * C1;
                                        }
                                    }
                                    if ((j1 == 0 || j1 == 2) && j2 == 4)
                                    {
                                        C1 = 2 * C1;
                                    }
                                    break;
                                default:
                                    throw new Exception("Elasticity: MT: OrientationAverage: Unsupported case!!!");
                            }

                            // Every term is scaled by 1 / (2 Theta), so Theta must be nonzero;
                            // with C1 = 2 Theta this scale is exactly 1, and the int 1 over the
                            // double 2 * Theta divides in floating point.
                            A_Avg[i1, j1] += (1 / (2 * Theta) * C1 * A[i2, j2]);
                        }
                    }
                }
            }

            return A_Avg;
        }

        /// <summary>
        /// This function performs averaging  off stiffness matrix
        /// acording to experimental measured datas in form of histogram.
        /// </summary>
        /// <param name="A">stiffness matrix of tow</param>
        /// <param name="histogram">experimental stiffness matrix histogram</param>
        /// <param name="type">type of averaging</param>
        /// <returns>homogenized stiffness matrix of fiber bundle</returns>
        private static Tensor OrientationAverage(Tensor A, DataXY histogram, string type)
        {
            if (A.which_order != 2 || A.how_many_lines != 6 || A.how_many_columns != 6)
                { throw new Exception("Elasticity: MT: OrientationAverage: wrong tensor!"); }

            Tensor A_Avg = new Tensor(6, 6);
            Tensor tmpTensor = new Tensor(6, 6);
            // Only the second Euler angle is written per bin; the other two keep the values of
            // this newly allocated vector.
            Tensor tmpAngles = new Tensor(3);

            // Bins are summed with weight y[i] and no division by the total weight. For example,
            // two bins with y = 0.5 each give the plain mean of the two rotated matrices, while
            // weights summing to 2 double the result. An empty histogram returns A_Avg as
            // allocated.
            for (int i = 0; i < histogram.Count; i++)
            {
                tmpAngles[1] = histogram.x[i];

                switch (type)
                {
                    case "Li":
                        // "Li" uses the rotation applied to stiffness-type terms in MT_routine
                        // (inverse stress transform on the left). "Tr" uses the one applied to
                        // concentration factors (inverse strain transform on the left).
                        A_Avg += histogram.y[i] * tmpAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * A * tmpAngles.TransformationEulerAngles_zyz().TransformationForStrain();
                        break;
                    case "Tr":
                        A_Avg += histogram.y[i] * tmpAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * A * tmpAngles.TransformationEulerAngles_zyz().TransformationForStrain();
                        break;
                    default:
                        throw new Exception("Elasticity: MT: OrientationAverage: Unsupported case!!!");
                }

            }

            return A_Avg;
        }
        #endregion
    }
}
