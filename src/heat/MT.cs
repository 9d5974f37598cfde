/*
 * Computes the effective heat conduction tensor of a composite by the Mori-Tanaka scheme, for one
 * inclusion, a list of inclusions, or a tow averaged over orientations. Each routine diagonalises
 * the matrix conduction tensor with Jacobi and rotates the inclusion shape and conduction into
 * those principal axes. It then rescales entry (i, j) by sqrt(lambda_i * lambda_j) so that the
 * matrix becomes the unit isotropic tensor. ConcentrationFactorIsotropicUnitMatrix gives the
 * dilute concentration factor [I + S(K - I)]^-1 from Inclusion.GetEshelbyTensor, the volume
 * fractions are combined, and the scaling and rotation are undone in reverse order. Every volume
 * fraction is divided by Scale before use.
 */
using System;
using System.Collections.Generic;

namespace NORRONEX.Solvitra.heat
{
    internal class MT
    {
        //Mori-Tanaka method for spherical inclusions - inputs: matrix and inclusion, refinement of Scale (it is 1 for dosn't refinement)
        public static Tensor MT_routine(Matrix A_matrix, Inclusion A_inclusion, double Scale)
        {
            // Scale divides the volume fraction, so VolFrac 0.3 with Scale 2 gives 0.15; a zero or
            // negative Scale would make the fraction infinite or negative, so it is rejected.
            if (Scale <= 0)
                throw new Exception("Heat: MT: MT_routine: wrong Scale!");

            Tensor results = new Tensor(3, 3);
            Tensor Identity = new Tensor(3, 3);
            Identity.Identity();
            Tensor Ac = new Tensor(3, 3);
            Tensor A = new Tensor(3, 3);
            Tensor inv_temp2 = new Tensor(3, 3);
            Tensor temp1, temp2, temp3, trans_A, trans_E, E, AA;
            temp1 = new Tensor(3, 3);
            temp2 = new Tensor(3, 3);
            temp3 = new Tensor(3, 3);
            trans_A = new Tensor(3, 3);
            trans_E = new Tensor(3, 3);
            AA = new Tensor(3, 3);

            Tensor K_inclusion = new Tensor(A_inclusion.HeatConducTensor);
            Tensor L_inclusion = new Tensor(A_inclusion.SemiAxes);

            Tensor eigenvalues = new Tensor(3);
            long number_of_iterations;
            double vol = A_inclusion.VolFrac / Scale;

            // AA receives the eigenvector matrix and eigenvalues receives the principal
            // conductivities of the matrix, with an iteration limit of 10000 and
            // Functions.Precision as the tolerance.
            A_matrix.HeatConducTensor.Jacobi(ref AA, ref eigenvalues, 10000, out number_of_iterations, Functions.Precision, false);      //compute diagonalization of matrix of heat conduction
            trans_A = AA.Transposition();       //compute transpozition of matrix AA

            //rotate inclusion
            temp1 = A_inclusion.EulerAngles.TransformationEulerAngles_zyz();    //compute rotation matrix to global cartesian coordinates
            temp2 = temp1.Transposition();                  //compute transposition of rotation matrix
            temp3 = A_inclusion.ShapeTensor;                //temporary shape tensor of inclusion
            // Applies the inclusion's Euler rotation and then the change to the matrix principal
            // axes, here to the shape tensor and on the next line to the conduction tensor, so
            // both are expressed where the matrix tensor is diagonal.
            temp3 = trans_A * temp2 * temp3 * temp1 * AA;   //rotation to diagonal cartesian coordinates
            K_inclusion = trans_A * temp2 * K_inclusion * temp1 * AA;   //rotation to diagonal cartesian coordinates

            //homogenization in diagonal cartesian coordinates
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    // Stretching coordinate i by 1/sqrt(lambda_i) turns the matrix tensor into the
                    // identity, so the shape form is multiplied and the inclusion conduction
                    // divided by sqrt(lambda_i * lambda_j). For example, lambda = (4, 1, 1) with a
                    // unit sphere gives shape diag(4, 1, 1), that is semi-axes (0.5, 1, 1), and
                    // inclusion diag(8, 1, 1) becomes diag(2, 1, 1).
                    temp3[i, j] = temp3[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
                    K_inclusion[i, j] = K_inclusion[i, j] / Math.Sqrt(eigenvalues[i] * eigenvalues[j]);

                }
            temp3 = ConcentrationFactorIsotropicUnitMatrix(K_inclusion, temp3);     //temporary concentration factor

            E = K_inclusion - Identity;                     //concentration factor at infinity
            inv_temp2 = (1 - vol) * Identity + vol * temp3;     //denominator in MT-method
            // Gives the Mori-Tanaka result in scaled coordinates: I + f E T [(1 - f) I + f T]^-1.
            // For example, a sphere with isotropic k = 4 and f = 0.5 has T = 0.5 and denominator
            // 0.75, so the result is 1 + 0.5 * 3 * 0.5 / 0.75 = 2.
            Ac = Identity + vol * E * temp3 * inv_temp2.InverseMatrix();                //homogenization in MT-method in diagonal cartesian coordinates

            //back rotation and backward sqrt transformation
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    // Multiplying by sqrt(lambda_i * lambda_j) reverses the stretch, and the next
                    // line rotates back with AA. A matrix with lambda = (c, c, c) therefore just
                    // scales the unit-matrix result by c.
                    Ac[i, j] = Ac[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
                }
            results = AA * Ac * trans_A;    //back rotation

            return results;
        }

        //Mori-Tanaka method - multiinclusion case - inputs: matrix, list of inclusions and refinement of Scale (it is 1 for dosn't refinement)
        public static Tensor MT_routine(Matrix A_matrix, List<Inclusion> A_list, double Scale)
        {
            Tensor results = new Tensor(3, 3);
            Tensor Identity = new Tensor(3, 3);
            Identity.Identity();
            Tensor A = new Tensor(3, 3);
            Tensor inv_temp2 = new Tensor(3, 3);
            Tensor temp1, temp2, trans_A, trans_E, E, AA, K_inclusion;
            Tensor temp3 = new Tensor(3, 3);
            Tensor temp4 = new Tensor(3, 3);
            temp1 = new Tensor(3, 3);
            temp2 = new Tensor(3, 3);
            trans_A = new Tensor(3, 3);
            trans_E = new Tensor(3, 3);
            K_inclusion = new Tensor(3, 3);
            AA = new Tensor(3, 3);

            Tensor eigenvalues = new Tensor(3);

            long number_of_iterations;
            double temp;
            double vol_sum;
            vol_sum = 0;

            A_matrix.HeatConducTensor.Jacobi(ref AA, ref eigenvalues, 10000, out number_of_iterations, Functions.Precision, false);      //compute diagonalization of matrix of heat conduction
            trans_A = AA.Transposition();       //compute transpozition of matrix AA

            // Each inclusion is rotated and scaled as in the single-inclusion routine. The loop
            // only accumulates the sum of f_r T_r into inv_temp2 and the sum of f_r E_r T_r into
            // temp4, starting from the tensors created above.
            for (int inc = 0; inc < A_list.Count; inc++)
            {

                temp = A_list[inc].VolFrac / Scale;
                K_inclusion = A_list[inc].HeatConducTensor;
                //rotate to global cartesian coordinates
                temp1 = A_list[inc].EulerAngles.TransformationEulerAngles_zyz();    //compute rotation matrix to global cartesian coordinates
                temp2 = temp1.Transposition();                  //compute transposition of rotation matrix
                temp3 = A_list[inc].ShapeTensor;                //temporary shape tensor of inclusion
                temp3 = trans_A * temp2 * temp3 * temp1 * AA;   //rotation to diagonal cartesian coordinates
                K_inclusion = trans_A * temp2 * K_inclusion * temp1 * AA;   //rotation to diagonal cartesian coordinates

                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                    {
                        temp3[i, j] = temp3[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
                        // Rotated conduction entries below Precision are left undivided, which
                        // keeps a zero entry from becoming NaN when the eigenvalue product is
                        // zero.
                        if (!(Math.Abs(K_inclusion[i, j]) < Functions.Precision))
                            K_inclusion[i, j] = K_inclusion[i, j] / Math.Sqrt(eigenvalues[i] * eigenvalues[j]);

                    }
                temp3 = ConcentrationFactorIsotropicUnitMatrix(K_inclusion, temp3);     //temporary concentration factor

                E = K_inclusion - Identity;                     //concentration factor at infinity
                inv_temp2 += Tensor.ConstantTensorProduct(temp, temp3);
                temp4 += Tensor.ConstantTensorProduct(temp, Tensor.TensorTensorProduct(E, temp3));
                vol_sum = vol_sum + temp;
            }

            // The check runs after the loop on the scaled total; for example, fractions 0.4 and
            // 0.7 with Scale 1 sum to 1.1 and throw.
            if (vol_sum > 1)
                throw new Exception("Heat: MT: MT_routine: volumu of inclusions is > 1!");

            inv_temp2 = inv_temp2 + (1 - vol_sum) * Identity;          //compute denominator in MT-method

            results = Identity + Tensor.TensorTensorProduct(temp4, inv_temp2.InverseMatrix());     //homogenization in MT-method

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    // Undoes the stretch except where the product would be infinity times zero. An
                    // infinite entry with a near-zero eigenvalue product, or a near-zero entry
                    // with an infinite product, is set to 0 instead of NaN.
                    if ((results[i, j] != double.PositiveInfinity || !(Math.Abs(eigenvalues[i] * eigenvalues[j]) < Functions.Precision)) && (!(Math.Abs(results[i, j]) < Functions.Precision) || eigenvalues[i] * eigenvalues[j] != double.PositiveInfinity))
                        results[i, j] = results[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
                    else
                        results[i, j] = 0;
                }

            results = AA * results * trans_A;    //back rotation
            return results;

        }


        //Mori-Tanaka method for fiber-type inclusions - inputs: matrix, fiber inclusion, refinement of Scale 
        //                                               (if it is 1 for dosn't refinement) and string "twoPhase" or "threePhase" 
        public static Tensor MT_routine(Matrix A_matrix, Tow A_tow, double Scale, string type, bool harmonicFunction)
        {
            Tensor results = new Tensor(3, 3);
            Tensor Identity = new Tensor(3, 3);
            Tensor R = new Tensor(3, 3);

            Tensor temp1, temp2, temp3, temp4, temp5;
            Tensor temp6, temp7, AA, trans_AA, inv_temp4;
            Tensor Contrib = new Tensor(3, 3);
            Tensor B = new Tensor(3, 3);
            Tensor C = new Tensor(3, 3);
            Tensor K_inclusion = new Tensor(A_tow.HeatConducTensor);
            Tensor eigenvalues = new Tensor(3);
            Tensor temp100, temp101, temp100t, temp101t;
            long number_of_iterations;
            double vol = A_tow.VolFrac / Scale;
            AA = new Tensor(3, 3);

            // R X R^T below gives the same tensor turned a quarter turn about the z axis; R maps x
            // to -y and y to x.
            R[0, 0] = 0; R[0, 1] = 1; R[0, 2] = 0;
            R[1, 0] = -1; R[1, 1] = 0; R[1, 2] = 0;
            R[2, 0] = 0; R[2, 1] = 0; R[2, 2] = 1;
            Identity.Identity();
            double Phi;
            // Phi is the half-width of the angle range for the harmonic orientation average,
            // computed from the tow's b and a members.
            Phi = Math.Atan(A_tow.b * Math.PI / (2 * A_tow.a));

            A_matrix.HeatConducTensor.Jacobi(ref AA, ref eigenvalues, 10000, out number_of_iterations, Functions.Precision, false);      //compute diagonalization of matrix of heat conduction
            trans_AA = AA.Transposition();       //compute transpozition of matrix AA

            temp1 = A_tow.EulerAngles.TransformationEulerAngles_zyz();    //compute rotation matrix to global cartesian coordinates
            temp2 = temp1.Transposition();                  //compute transposition of rotation matrix

            temp3 = A_tow.ShapeTensor;                //temporary shape tensor of inclusion
            temp3 = trans_AA * temp2 * temp3 * temp1 * AA;   //rotation to diagonal cartesian coordinates
            K_inclusion = trans_AA * temp2 * K_inclusion * temp1 * AA;   //rotation to diagonal cartesian coordinates

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    temp3[i, j] = temp3[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);
                    K_inclusion[i, j] = K_inclusion[i, j] / Math.Sqrt(eigenvalues[i] * eigenvalues[j]);

                }
            temp3 = ConcentrationFactorIsotropicUnitMatrix(K_inclusion, temp3);     //temporary concentration factor
            // Applies the inverse of the forward rotation above, returning T and K to the tow's
            // own frame while keeping the sqrt scaling.
            temp3 = temp1 * AA * temp3 * trans_AA * temp2;
            K_inclusion = temp1 * AA * K_inclusion * trans_AA * temp2;


            if (type == "twoPhase")
            {

                temp5 = new Tensor(3, 3);
                temp4 = new Tensor(3, 3);
                temp6 = new Tensor(3, 3);
                // In the two-phase case, B = (K - I) T [(1 - f) I + f T]^-1 is formed before
                // averaging and then turned by the Euler rotation, so the orientation average runs
                // over B itself.
                C = (1 - vol) * Identity + vol * temp3;
                C = C.InverseMatrix();
                B = (K_inclusion - Identity) * temp3 * C;
                B = temp2 * B * temp1;

                // harmonicFunction selects the closed-form average over [-Phi, Phi]; otherwise the
                // histogram weights are used, and an empty histogram throws.
                if (harmonicFunction == true)
                    temp5 = OrientationAverage(B, Phi);
                else if (A_tow.histogram.Count > 0)
                    temp5 = OrientationAverage(B, A_tow.histogram);
                else
                    throw new Exception("Heat: MT: MT_routine: None data in histogram!!!");




                // The averaged tensor turned a quarter turn about z; both it and the unturned
                // average are moved into the matrix principal axes on the next lines.
                temp6 = R * temp5 * R.Transposition();       //temporary tensor

                temp4 = trans_AA * temp5 * AA;               //A_f*A^(-1)_m
                temp6 = trans_AA * temp6 * AA;                 //R*A_f*A^(-1)_m*R

                // Each of the two perpendicular families gets half the fraction: I + 0.5 f times
                // the sum of the averaged B and its turned copy.
                results = Identity + 0.5 * vol * (temp4 + temp6);

            }

            else if (type == "threePhase")
            {
                temp5 = new Tensor(3, 3);
                temp4 = new Tensor(3, 3);
                temp100 = new Tensor(3, 3);
                temp101 = new Tensor(3, 3);
                temp100t = new Tensor(3, 3);
                temp101t = new Tensor(3, 3);
                temp6 = new Tensor(3, 3);
                temp7 = new Tensor(3, 3);





                if (harmonicFunction == true)
                {
                    // The three-phase case averages T and K T separately, so the Mori-Tanaka
                    // denominator is also built from orientation-averaged factors.
                    temp5 = OrientationAverage(temp2 * temp3 * temp1, Phi);
                    temp4 = OrientationAverage(temp2 * K_inclusion * temp3 * temp1, Phi);
                }
                else if (A_tow.histogram.Count > 0)
                {
                    temp5 = OrientationAverage(temp2 * temp3 * temp1, A_tow.histogram);
                    temp4 = OrientationAverage(temp2 * K_inclusion * temp3 * temp1, A_tow.histogram);
                }
                else
                    throw new Exception("Heat: MT: MT_routine: None data in histogram!!!");


                temp100 = R * temp5 * R.Transposition();       //temporary tensor
                temp101 = R * temp4 * R.Transposition();       //temporary tensor

                temp6 = trans_AA * temp5 * AA;               //A_f*A^(-1)_m
                temp7 = trans_AA * temp4 * AA;               //A_f*A^(-1)_m*k^(f)*A_f*A^(-1)_m

                temp100t = trans_AA * temp100 * AA;                 //R*A_f*A^(-1)_m*R
                temp101t = trans_AA * temp101 * AA;                 //R*A_f*A^(-1)_m*k^(f)*A_f*A^(-1)_m*R


                C = (1 - vol) * Identity + 0.5 * vol * temp6 + 0.5 * vol * temp100t;
                C = C.InverseMatrix();


                // Identity * temp6 equals temp6, so this is I + 0.5 f [(<KT> - <T>) + (turned <KT>
                // - turned <T>)] C, the averaged form of I + f (K - I) T times the inverse
                // denominator.
                results = Identity + (0.5 * vol * (temp7 - Identity * temp6) + 0.5 * vol * (temp101t - Identity * temp100t)) * C;

            }

            // A type other than "twoPhase" or "threePhase" skips both branches, so the tensor
            // created at the top is what gets scaled and rotated here.
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    results[i, j] = results[i, j] * Math.Sqrt(eigenvalues[i] * eigenvalues[j]);

                }


            results = AA * results * trans_AA;


            return results;

        }


        //concentration factor in global cartesian coordinates for isotropic unit matrix
        //inputs: heat conduction tensor of inclusions and "shape tensor" of inclusion (0,2)-tensor
        private static Tensor ConcentrationFactorIsotropicUnitMatrix(Tensor K_inclusion, Tensor L_inclusion)
        {
            Tensor results = new Tensor(3, 3);
            Tensor m = new Tensor(3, 3);
            Tensor B = new Tensor(3, 3);
            Tensor inv = new Tensor(3, 3);
            Tensor trans_inv = new Tensor(3, 3);
            Tensor eigenvalues = new Tensor(3);

            long number_of_iterations;

            // Diagonalises the shape form: its eigenvalues are 1/semi-axis^2, in the frame given
            // by the eigenvector matrix inv.
            L_inclusion.Jacobi(ref inv, ref eigenvalues, 10000, out number_of_iterations, Functions.Precision, false);
            trans_inv = inv.Transposition();
            for (int i = 0; i < 3; i++)
            {
                // Near-zero eigenvalues are forced to exactly 0, so 1/0 below becomes +infinity,
                // an infinite semi-axis that GetEshelbyTensor handles as a cylinder axis.
                if (Math.Abs(eigenvalues[i]) < Functions.Precision)
                    eigenvalues[i] = 0;

            }

            eigenvalues[0] = Math.Sqrt(1 / eigenvalues[0]);
            eigenvalues[1] = Math.Sqrt(1 / eigenvalues[1]);
            eigenvalues[2] = Math.Sqrt(1 / eigenvalues[2]);

            // NaN can come only from a negative or NaN eigenvalue. A zero eigenvalue gives
            // +infinity, not NaN, and passes on.
            if (double.IsNaN(eigenvalues[0]) || (double.IsNaN(eigenvalues[1])) || (double.IsNaN(eigenvalues[2])))
                throw new Exception("Heat: MT: Axis size of inclusion is equal to zero!!!");

            B = Inclusion.GetEshelbyTensor(eigenvalues);         //compute Eshelby tensor

            // In the shape's principal frame, m = I + S (V^T K V - I), with S the diagonal Eshelby
            // factors, and its inverse is the concentration factor. For example, a sphere with
            // isotropic k = 4 gives m = 1 + (1/3)(3) = 2 and a factor of 0.5.
            m = Tensor.GetIdentityTensor(3) + Tensor.TensorTensorProduct(B, Tensor.TensorTensorProduct(Tensor.TensorTensorProduct(trans_inv, K_inclusion), inv) - Tensor.GetIdentityTensor(3));
            m = m.InverseMatrix();                    //compute "concentration factor"
            // V m V^T brings the factor back to the frame of the input tensors.
            results = inv * m * trans_inv;               //return to original cartesian coordinates


            return results;
        }


        //orientation average with rotation matrix R about y-axis
        private static Tensor OrientationAverage(Tensor A, double Theta)
        {
            if (A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3)
                throw new Exception("Heat: MT: OrientationAverage: wrong tensor!");

            Tensor results = new Tensor(3, 3);
            int i, j, k, l;
            double temp3;
            // These are closed-form integrals over [-Theta, Theta]: temp1 of sin^2, temp2 of cos^2
            // and temp6 of cos. temp4 and temp5 are the integrals of sin*cos and sin, which vanish
            // on a symmetric range.
            double temp1 = Theta - 0.5 * Math.Sin(2 * Theta);
            double temp2 = Theta + 0.5 * Math.Sin(2 * Theta);
            double temp4 = 0;
            double temp5 = 0;
            double temp6 = 2 * Math.Sin(Theta);
            int[,] table = new int[3, 3];

            // Each entry codes the matching entry of the rotation about y built in the histogram
            // overload: 3 for cos, 2 and -2 for plus and minus sin, 1 for the constant and 0 for
            // zero. The product of two codes then picks the integrand in the switch, so 3 * 3 = 9
            // selects cos^2 and 3 * (-2) = -6 selects minus sin*cos.
            table[0, 0] = 3; table[0, 1] = 0; table[0, 2] = -2;
            table[1, 0] = 0; table[1, 1] = 1; table[1, 2] = 0;
            table[2, 0] = 2; table[2, 1] = 0; table[2, 2] = 3;

            for (i = 0; i < 3; i++)
                for (j = 0; j < 3; j++)
                    for (k = 0; k < 3; k++)
                        for (l = 0; l < 3; l++)
                        {
                            switch (table[k, i] * table[l, j])
                            {
                                case 0:
                                    temp3 = 0;
                                    break;
                                case (-1):
                                    temp3 = -2 * Theta;
                                    break;
                                case (-2):
                                    temp3 = -temp5;
                                    break;
                                case (-3):
                                    temp3 = -temp6;
                                    break;
                                case -4:
                                    temp3 = -temp1;
                                    break;
                                case -6:
                                    temp3 = -temp4;
                                    break;
                                case -9:
                                    temp3 = -temp2;
                                    break;
                                case 1:
                                    temp3 = 2 * Theta;
                                    break;
                                case 2:
                                    temp3 = temp5;
                                    break;
                                case 3:
                                    temp3 = temp6;
                                    break;
                                case 4:
                                    temp3 = temp1;
                                    break;
                                case 6:
                                    temp3 = temp4;
                                    break;
                                case 9:
                                    temp3 = temp2;
                                    break;
                                default:
                                    throw new Exception("Heat: MT: OrientationAverage: wrong case!");

                            }

                            // Accumulates (1 / 2Theta) times the integral of Q[k,i] Q[l,j] A[k,l],
                            // which is the mean of Q^T A Q over the range; Theta must be nonzero.
                            results[i, j] = results[i, j] + (1 / (2 * Theta)) * temp3 * A[k, l];
                        }


            return results;
        }


        //orientation tensor average with given distribution function in histogram
        private static Tensor OrientationAverage(Tensor A, DataXY histogram)
        {
            if (A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3)
                throw new Exception("Heat: MT: OrientationAverage: wrong tensor!");

            Tensor results = new Tensor(3, 3);
            Tensor temp = new Tensor(3, 3);

            for (int i = 0; i < histogram.Count; i++)
            {

                temp[0, 0] = Math.Cos(histogram.x[i]); temp[0, 1] = 0; temp[0, 2] = -Math.Sin(histogram.x[i]);
                temp[1, 0] = 0; temp[1, 1] = 1; temp[1, 2] = 0;
                temp[2, 0] = Math.Sin(histogram.x[i]); temp[2, 1] = 0; temp[2, 2] = Math.Cos(histogram.x[i]);

                // Adds Q^T A Q at each histogram angle x[i] with weight y[i]. The weights are not
                // normalised, so the result is an average only when the y values sum to 1.
                results = results + histogram.y[i] * temp.Transposition() * A * temp;

            }


            return results;
        }

    }
}
