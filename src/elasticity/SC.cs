/*
 * Computes an effective 6x6 stiffness by the self-consistent scheme: the unknown effective medium
 * is used as the reference medium, and the estimate is refined by fixed-point iteration until
 * successive estimates agree. Both SC_routine overloads follow the same pattern. They rotate each
 * inclusion stiffness into global axes, ask ConcentrationFactor for a concentration tensor in the
 * current effective medium, add the volume-weighted stiffness contrast to the original matrix
 * stiffness, symmetrize, and repeat. The single-inclusion routine retries with the phases swapped
 * if its first loop fails. The OrientationAverage helpers average a 6x6 tensor over a polar angle
 * range or over a weighted angle histogram.
 */
using System.Collections.Generic;

namespace NORRONEX.Solvitra.elasticity
{
  /// <summary>
  /// Class SC contains methods for calculating effective stiffness according to self-consistent method (SC).
  /// </summary>
  class SC
  {

    /// <summary>
    /// Routine for SC calculation in general anisotropic matrix and for isotriopic or general anisotropic inclusion.
    /// </summary>
    /// <param name="A_matrix">Stiffness matrix (general anisotropic).</param>
    /// <param name="A_inclusion">Objekt with stiffness inclusion (isotropic or anisotropic).</param>
    /// <param name="Scale">Scale Parameter. (Volume part of specimen / Volume part of matrix)</param>
    /// <returns>Effective stiffness matrix (anisotropic).</returns>
    public static Tensor SC_routine(Matrix A_matrix, Inclusion A_inclusion, double Scale)
    {
      // Scale divides VolFrac below, so zero or negative values are rejected before any work is
      // done.
      if (Scale<=0.0) throw new System.Exception("Elasticity: SC: SC_routine: wrong Scale!");

      Tensor Li_tensor = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      Tensor Lo_current = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      // Lo_new stays equal to the original matrix stiffness for the whole first loop. Only
      // Lo_new_matrix, the reference medium passed to ConcentrationFactor, is updated each
      // iteration.
      Tensor Lo_new = new Tensor(A_matrix.StiffnessMatrix);
      Tensor Li_stiff = new Tensor(A_inclusion.StiffnessMatrix);
      //
      Matrix Lo_new_matrix = new Matrix(A_matrix);
      //
      double q_Scale = A_inclusion.VolFrac / Scale;
      double Lo_diff = 1.0;
      // Relative tolerance. It is turned into the absolute threshold eps_max by scaling it with
      // typical stiffness magnitudes.
      double eps = 1E-6;
      double eps_max;
      int n_max = 300;
      int n_iter = 0;

      // transformation of incluisons stiffness to global coordinates
      Li_stiff=A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * Li_stiff * A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

      // The threshold uses the smaller of the matrix's smallest non-zero entry and the rotated
      // inclusion's largest entry. For example, values of 50 and 200 give eps_max = 1E-6 * 50 =
      // 5E-5.
      eps_max = eps * System.Math.Min(Tensor.MinAbsNonZeroElement(Lo_new_matrix.StiffnessMatrix), Tensor.MaxAbsElement(Li_stiff));
      // Starting Lo_diff at the largest matrix entry keeps it above eps_max. The n_iter == 0 term
      // forces the first pass anyway.
      Lo_diff = Tensor.MaxAbsElement(Lo_new_matrix.StiffnessMatrix);

      n_iter = 0;

      // Any exception in the first loop sends control to the catch block, which retries with the
      // phases swapped. This includes a singular inverse in ConcentrationFactor and the
      // iteration-limit exception thrown below.
      try
      {
        // && binds tighter than ||. The loop therefore always runs once, then continues while the
        // change exceeds eps_max and fewer than n_max passes have run.
        while (Lo_diff > eps_max && n_iter < n_max || n_iter == 0)
        {
          n_iter++;
          // The concentration tensor is evaluated in the latest effective medium, which is how the
          // self-consistent feedback enters.
          Li_tensor = ConcentrationFactor(A_inclusion, Lo_new_matrix);
          // L = L0 + q (Li - L0) A, where L0 is the fixed matrix stiffness, q = VolFrac / Scale,
          // and A is the concentration tensor just computed.
          Lo_current = Lo_new + q_Scale * (Li_stiff - Lo_new) * Li_tensor;
          // Averaging with the transpose keeps each estimate symmetric, since the product with A
          // is generally not symmetric.
          Lo_current = 0.5 * (Lo_current + Lo_current.Transposition());
          if (n_iter == 1)
          {
            // This happens only once, after the first estimate exists, so that the threshold can
            // also be tightened relative to the largest entry of the effective stiffness.
            eps_max = System.Math.Min(eps_max, eps * Tensor.MaxElement(Lo_current));
          }
          // The change is measured against the previous estimate before Lo_new_matrix is
          // overwritten. The order of these two lines matters.
          Lo_diff = Tensor.MaxAbsElement(Lo_current - Lo_new_matrix.StiffnessMatrix);
          Lo_new_matrix.StiffnessMatrix = Lo_current;
        }
        // n_iter reaches n_max only when the loop stopped without converging. This exception is
        // then caught by the catch block below.
        if (n_iter >= n_max)
        {
          throw new System.Exception("Elasticity: SC: SC_routine: Maximum number (" +
            System.Convert.ToString(n_max, Constants.Separators.FormatProvider) +
            " of iterations was exceeded!");
        }
      }
      catch
      {
        // swapping phases 

        Lo_new = A_inclusion.StiffnessMatrix;
        // In the retry, the inclusion stiffness becomes the base medium and the original matrix
        // stiffness plays the inclusion role.
        Li_stiff = A_matrix.StiffnessMatrix;

        // transformation of incluisons stiffness to global coordinates
        Lo_new = A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * Lo_new * A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();
        // The matrix stiffness is rotated with the stress and inverse-strain transforms, the
        // reverse pairing of the line above. It is then stored in Incl_new for
        // ConcentrationFactor.
        Li_stiff = A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStress() * Li_stiff * A_inclusion.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse();

        // Incl_new is a copy of the inclusion with its stiffness replaced, so ConcentrationFactor
        // sees the matrix stiffness as the inclusion phase.
        Inclusion Incl_new = new Inclusion(A_inclusion);
        Incl_new.StiffnessMatrix = Li_stiff;
        //
        Lo_new_matrix = new Matrix(A_matrix);
        Lo_new_matrix.StiffnessMatrix = Lo_new;

        // The swapped phase's fraction is the complement. For example, VolFrac 0.3 with Scale 1
        // gives q = 0.3 first, then 0.7 here.
        q_Scale = (1.0 - q_Scale);

        // eps_max is reused from the first attempt. Lo_diff and n_iter are reset so the second
        // loop starts fresh.
        Lo_diff = Tensor.MaxAbsElement(Lo_new_matrix.StiffnessMatrix);
        n_iter = 0;
        while (Lo_diff > eps_max && n_iter < n_max || n_iter == 0)
        {
          n_iter++;
          Li_tensor = ConcentrationFactor(Incl_new, Lo_new_matrix);
          // Same update as the first loop, with the unrotated matrix stiffness as the contrast
          // phase against the fixed base Lo_new.
          Lo_current = Lo_new + q_Scale * (A_matrix.StiffnessMatrix - Lo_new) * Li_tensor;
          Lo_current = 0.5 * (Lo_current + Lo_current.Transposition());
          Lo_diff = Tensor.MaxAbsElement(Lo_current - Lo_new_matrix.StiffnessMatrix);
          Lo_new_matrix.StiffnessMatrix = Lo_current;
        }

        // This exception is outside the try, so it propagates to the caller.
        if (n_iter >= n_max)
        {
          throw new System.Exception("Elasticity: SC: SC_routine: Maximum number (" +
            System.Convert.ToString(n_max, Constants.Separators.FormatProvider) +
            ") of iterations was exceeded!");
        }
      }

      // Returns the last estimate of whichever loop finished. It is already symmetrized.
      return Lo_current;
    }

    /// <summary>
    /// Routine for SC calculation in general anisotropic matrix and for multiple isotriopic or general anisotropic spherical inclusions.
    /// </summary>
    /// <param name="A_matrix">Stiffness matrix (general anisotropic).</param>
    /// <param name="A_list">List of inclusion object.</param>
    /// <param name="Scale">Scale Parameter. (Volume part of specimen / Volume part of matrix)</param>
    /// <returns>Effective stiffness matrix (anisotropic).</returns>
    public static Tensor SC_routine(Matrix A_matrix, System.Collections.Generic.List<Inclusion> A_list, double Scale)
    {
      // Lo_new is the result for every branch. A negative Count is impossible, so the three
      // branches cover all lists.
      Tensor Lo_new = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);

      if (A_list.Count == 0)
      {
        // With no inclusions the effective stiffness is just the matrix stiffness, and Scale is
        // not checked.
        Lo_new = A_matrix.StiffnessMatrix;
      }
      else if (A_list.Count == 1)
      {
        // One inclusion is delegated, which also gives that case the phase-swap retry.
        Lo_new = SC_routine(A_matrix, A_list[0], Scale);
      }
      else if (A_list.Count > 1)
      {

        // The Scale check comes after the early branches because only this path divides by Scale
        // directly.
        if (Scale <= 0.0) throw new System.Exception("Elasticity: SC: SC_routine: wrong Scale!");

        Tensor Li_tensor = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
        Matrix Lo_new_matrix = new Matrix(A_matrix);
        // Lo_old is the fixed matrix stiffness that every iteration adds its corrections to.
        Tensor Lo_old = new Tensor(A_matrix.StiffnessMatrix);
        Tensor Li_stiff = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
        Tensor Li_ii_Lo_o = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
        Tensor Li_tmp = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
        //
        double q_sum = 0.0;
        double q_Scale;
        double Lo_diff = 1.0;
        double eps_all = 1E-6;
        double eps_max;
        double tmp_eps;
        // The limit is much higher than the single-inclusion routine's 300, and there is no swap
        // retry here.
        int n_max = 10000;
        int n_iter = 0;

        // tmp_eps collects the largest absolute entry over all inclusions, using their stored,
        // unrotated stiffnesses. It ends at zero or more, never at the -1 start.
        tmp_eps = -1;
        for (int i = 0; i < A_list.Count; i++)
        {
          eps_max = Tensor.MaxAbsElement(A_list[i].StiffnessMatrix);
          if (eps_max > tmp_eps) tmp_eps = eps_max;
        }
        // If every inclusion stiffness is all zeros, the threshold falls back to the matrix's
        // smallest non-zero entry alone.
        if (tmp_eps > 0)
        {
          eps_max = eps_all * System.Math.Min(Tensor.MinAbsNonZeroElement(Lo_new_matrix.StiffnessMatrix), tmp_eps);
        }
        else
        {
          eps_max = eps_all * Tensor.MinAbsNonZeroElement(Lo_new_matrix.StiffnessMatrix);
        }
        Lo_diff = Tensor.MaxAbsElement(Lo_new_matrix.StiffnessMatrix);
        //
        // numerical stopping criterion shifted on beginning of the while loop

        n_iter = 0;
        // Same loop rule as the single-inclusion routine: at least one pass, then continue while
        // the change exceeds eps_max and below n_max.
        while (Lo_diff > eps_max && n_iter < n_max || n_iter == 0)
        {
          n_iter++;
          // The sum and the accumulated correction are rebuilt from scratch each pass, because all
          // concentration tensors change with the reference medium.
          q_sum = 0.0;
          Li_ii_Lo_o.Clear();


          for (int i = 0; i < A_list.Count; i++)
          {
            // Each inclusion's weight is its own VolFrac divided by the shared Scale.
            q_Scale = A_list[i].VolFrac / Scale;
            Li_stiff = A_list[i].StiffnessMatrix;

            // transformation of incluisons stiffness to global coordinates
            Li_stiff = A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStressInverse() * Li_stiff * A_list[i].EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

            // ConcentrationFactor receives the inclusion with its local stiffness and does its own
            // rotation, while the contrast below uses the rotated Li_stiff.
            Li_tensor = ConcentrationFactor(A_list[i], Lo_new_matrix);

            Li_tmp = Li_stiff - Lo_old;
            // Adds q_i (Li_i - L0) A_i for this inclusion. The total is the sum over all
            // inclusions, each measured against the same fixed matrix stiffness.
            Li_ii_Lo_o = Li_ii_Lo_o + Tensor.ConstantTensorProduct(q_Scale, Tensor.TensorTensorProduct(Li_tmp, Li_tensor));

            q_sum = q_sum + q_Scale;
          }

          // This check is repeated every pass, but q_sum does not depend on the iteration. In
          // practice the first pass decides it, for example fractions 0.6 and 0.5 with Scale 1
          // give 1.1 and throw.
          if (q_sum > 1.0) throw new System.Exception("Elasticity: SC: SC_routine: volumu of inclusions is > 1!");

          // Applies L = L0 + sum, then symmetrizes, compares with the previous estimate, and
          // stores the result as the new reference medium.
          Lo_new = Lo_old + Li_ii_Lo_o;
          Lo_new = 0.5 * (Lo_new + Lo_new.Transposition());
          Lo_diff = Tensor.MaxAbsElement(Lo_new - Lo_new_matrix.StiffnessMatrix);
          Lo_new_matrix.StiffnessMatrix = Lo_new;

        }
        // The message suggests swapping phases because this routine does not attempt that itself.
        if (n_iter >= n_max)
        {
          throw new System.Exception("Elasticity: SC: SC_routine: Maximum number (" +
            System.Convert.ToString(n_max, Constants.Separators.FormatProvider) +
            ") of iterations was exceeded! - try to swap the phases");
        }
      }

      return Lo_new;
    }

    // **************************** SEMI-PRIVATE SECTION

    /// <summary>
    /// Method for calculation of concentration factor.
    /// </summary>
    /// <param name="incl">Inclusion object</param>
    /// <param name="matr">Matrix object</param>
    /// <returns>Tensor of concentration factor.</returns>
    private static Tensor ConcentrationFactor(Inclusion incl, Matrix matr)
    {
      // Builds A = (I + S L0^-1 (Li - L0))^-1. S is the Eshelby tensor of the inclusion's shape in
      // the reference medium, formed in the inclusion's local axes.
      Tensor TensorConcetrationAn = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      //
      Tensor Lo_current = new Tensor(matr.StiffnessMatrix);
      Tensor tmpEshelby = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      Tensor Li_stiff = new Tensor(incl.StiffnessMatrix);
      //

      // transformation of inclsuion SM and matrix SM to local system of inclusion for Eshelby tensor calculation
      if (matr.MaterialKind==Constants.EMaterialKind.Isotropic)
      {
        // An isotropic medium is unchanged by rotation, so only one constant from the stiffness is
        // needed and Lo_current is left in global form.
        Tensor tmpMaterKonst = new Tensor(2);
        tmpMaterKonst=matr.ConstantsFromStiffnessMatrix();
        // The second entry of the constants from ConstantsFromStiffnessMatrix, together with the
        // semi-axes, determines S.
        tmpEshelby = Inclusion.GetEshelbyTensorIso(incl.SemiAxes, tmpMaterKonst[1]);
      }
      else if (matr.MaterialKind != Constants.EMaterialKind.FullyAnisotropic)
      {
        // For other kinds that are not fully anisotropic, the reference medium is rotated into the
        // inclusion's local axes and re-symmetrized. S is then taken from its fourth-order form.
        Lo_current = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStress() * Lo_current * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse();
        Lo_current = 0.5 * (Lo_current + Lo_current.Transposition());
        tmpEshelby = Inclusion.GetEshelbyTensorAniso(incl.SemiAxes, Lo_current.Conversion2ndTo4thOrderStiffness(), 15, 40);
      }
      else 
      {
        // Fully anisotropic reference media are refused. In the single-inclusion routine this
        // triggers the phase-swap retry.
        throw new System.Exception("Elasticity: SC: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
      }

      // calculation of concentration factor according to (E. Kroener, Continuum theory of dislocation and plasticity, p. 432, (Selfconsistant method))
      // in local coordinates
      TensorConcetrationAn = Tensor.GetIdentityTensor(6) + (tmpEshelby * Lo_current.InverseMatrix() * (Li_stiff - Lo_current));

      // proper orientation of the concentration factor
      TensorConcetrationAn = TensorConcetrationAn.InverseMatrix();
      // The inverse is taken in local axes and then rotated back with the inverse-strain and
      // strain transforms, so callers receive a tensor in global axes.
      TensorConcetrationAn = incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrainInverse() * TensorConcetrationAn * incl.EulerAngles.TransformationEulerAngles_zyz().TransformationForStrain();

      // Both inverses used here can fail for singular input. Callers see that as an exception.
      return TensorConcetrationAn;
    }

    /// <summary>
    /// Method for calculation of concentration factor - new version: directly with semiAxes inputs, works in global coordinate system.
    /// </summary>
    /// <param name="semiAxes">Tensor first order, 3 elements - half axes of spherical inclusion.</param>
    /// <param name="Li">Tensor second order, stiffness matrix of the spherical inclusion.</param>
    /// <param name="L0">Tensor second order, stiffness matrix of the matrix.</param>
    /// <returns>Tensor of concentration factor.</returns>
    private static Tensor ConcentrationFactor(Tensor semiAxes, Tensor Li, Tensor L0)
    {
      // Validates shapes up front: semi-axes must be a 3-element first-order tensor, and both
      // stiffnesses must be 6x6 second-order tensors.
      if (semiAxes.which_order != 1 || semiAxes.how_many_lines != 3)
      {
        throw new System.Exception("Elasticity: SC: ConcentrationFactor: wrong tensor!!!");
      }

      if (L0.which_order != 2 || L0.how_many_lines != 6 || L0.how_many_columns != 6)
      {
        throw new System.Exception("Elasticity: SC: ConcentrationFactor: wrong tensor!!!");
      }

      if(Li.which_order != 2 || Li.how_many_lines != 6 || Li.how_many_columns != 6)
      {
        throw new System.Exception("Elasticity: SC: ConcentrationFactor: wrong tensor!!!");
      }

      // Wrapping L0 in a Matrix only serves to classify its material kind for choosing the Eshelby
      // routine.
      Matrix matr = new Matrix(L0);
      Tensor tmpEshelby = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      Tensor TensorConcetrationAn = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      //

      if (matr.MaterialKind == Constants.EMaterialKind.Isotropic)
      {
        Tensor tmpMaterKonst = new Tensor(2);
        tmpMaterKonst = matr.ConstantsFromStiffnessMatrix();
        tmpEshelby = Inclusion.GetEshelbyTensorIso(semiAxes, tmpMaterKonst[1]);
      }
      else if (matr.MaterialKind != Constants.EMaterialKind.FullyAnisotropic)
      {
        // No rotation happens in this overload. Semi-axes, Li and L0 are all taken as given in one
        // common frame.
        tmpEshelby = Inclusion.GetEshelbyTensorAniso(semiAxes, L0.Conversion2ndTo4thOrderStiffness(), 15, 40);
      }
      else
      {
        throw new System.Exception("Elasticity: SC: ConcentrationFactor: Fully anisotropic stiffness matrix!!!");
      }

      // Same formula as the Inclusion-based overload, but with no orientation transforms before or
      // after the inverse.
      TensorConcetrationAn = Tensor.GetIdentityTensor(6) + (tmpEshelby * L0.InverseMatrix() * (Li - L0));

      TensorConcetrationAn = TensorConcetrationAn.InverseMatrix();

      return TensorConcetrationAn;
    }

    /// <summary>
    /// Method used for orientation average process for integration in 0;theta, theta is polar angle - can be only Li or Tr concentraion tensor.
    /// </summary>
    /// <param name="A">Tensor 4th order stifness matrix.</param>
    /// <param name="Theta">Polar angle theta.</param>
    /// <param name="type">Li = Li concentration orientation average, Tr = transpose of Li, e.i polarity average.</param>
    /// <returns>Tensor of 4th order -> orientation average.</returns>
    private static Tensor OrientationAverage(Tensor A, double Theta, string type)
    {
      // Only 6x6 second-order tensors are accepted.
      if (A.which_order != 2 || A.how_many_lines!=6 || A.how_many_columns!=6)
      {
        throw new System.Exception("Elasticity: SC: OrientationAverage: wrong tensor!");
      }

      Tensor TensorAverage = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      //
      // fN: the integral over the polar angle for the product N of the codes in CT and B
      double f2 = 0;
      // These are closed forms in Theta. For example, Theta = pi/2 gives f1 = pi, f4 = pi/2, f9 =
      // pi/2, and the entries initialised to 0 stay 0 for any Theta.
      double f1 = 2 * Theta;
      double f4 = Theta - 0.5 * System.Math.Sin(2.0 * Theta);
      double f8 = 0;
      double f16 = 0.75 * Theta - 0.5 * System.Math.Sin(2.0 * Theta) + (1.0 / 16.0) * System.Math.Sin(4.0 * Theta);
      double f3 = 2.0 * System.Math.Sin(Theta);
      double f9 = Theta + 0.5 * System.Math.Sin(2.0 * Theta);
      double f27 = 2.0 * System.Math.Sin(Theta) - 2.0 * System.Math.Pow(System.Math.Sin(Theta), 3.0) / 3.0;
      double f81 = 0.75 * Theta + 0.5 * System.Math.Sin(2.0 * Theta) + (1.0 / 16.0) * System.Math.Sin(4.0 * Theta);
      double f6 = 0;
      double f18 = 0;
      double f54 = 0;
      double f12 = 2.0 * System.Math.Pow(System.Math.Sin(Theta), 3.0) / 3.0;
      double f36 = 0.25 * Theta - (1.0 / 16.0) * System.Math.Sin(4.0 * Theta);
      double f24 = 0;
      //
      int[,] B = new int[6, 6];
      // The products of entries from CT and B select which integral enters each term. CT and B
      // differ only in the signs of some off-diagonal entries.
      int[,] CT = new int[6, 6];
      //
      B[0, 0] = 9;
      B[0, 1] = 0;
      B[0, 2] = 4;
      B[0, 3] = 0;
      B[0, 4] = -6;
      B[0, 5] = 0;
      B[1, 0] = 0;
      B[1, 1] = 1;
      B[1, 2] = 0;
      B[1, 3] = 0;
      B[1, 4] = 0;
      B[1, 5] = 0;
      B[2, 0] = 4;
      B[2, 1] = 0;
      B[2, 2] = 9;
      B[2, 3] = 0;
      B[2, 4] = 6;
      B[2, 5] = 0;
      B[3, 0] = 0;
      B[3, 1] = 0;
      B[3, 2] = 0;
      B[3, 3] = 3;
      B[3, 4] = 0;
      B[3, 5] = 2;
      B[4, 0] = 6;
      B[4, 1] = 0;
      B[4, 2] = -6;
      B[4, 3] = 0;
      B[4, 4] = 5;
      B[4, 5] = 0;
      B[5, 0] = 0;
      B[5, 1] = 0;
      B[5, 2] = 0;
      B[5, 3] = -2;
      B[5, 4] = 0;
      B[5, 5] = 3;
      //
      CT[0, 0] = 9;
      CT[0, 1] = 0;
      CT[0, 2] = 4;
      CT[0, 3] = 0;
      CT[0, 4] = 6;
      CT[0, 5] = 0;
      CT[1, 0] = 0;
      CT[1, 1] = 1;
      CT[1, 2] = 0;
      CT[1, 3] = 0;
      CT[1, 4] = 0;
      CT[1, 5] = 0;
      CT[2, 0] = 4;
      CT[2, 1] = 0;
      CT[2, 2] = 9;
      CT[2, 3] = 0;
      CT[2, 4] = -6;
      CT[2, 5] = 0;
      CT[3, 0] = 0;
      CT[3, 1] = 0;
      CT[3, 2] = 0;
      CT[3, 3] = 3;
      CT[3, 4] = 0;
      CT[3, 5] = -2;
      CT[4, 0] = -6;
      CT[4, 1] = 0;
      CT[4, 2] = 6;
      CT[4, 3] = 0;
      CT[4, 4] = 5;
      CT[4, 5] = 0;
      CT[5, 0] = 0;
      CT[5, 1] = 0;
      CT[5, 2] = 0;
      CT[5, 3] = 2;
      CT[5, 4] = 0;
      CT[5, 5] = 3;
      //

      for (int i1 = 0; i1 < 6; i1++)
      {
        for (int j1 = 0; j1 < 6; j1++)
        {
          for (int k1 = 0; k1 < 6; k1++)
          {
            for (int l1 = 0; l1 < 6; l1++)
            {
              double coef = 0.0;
              // For output (i1, j1), each term (k1, l1) is weighted by the integral picked by
              // CT[i1,k1] * B[l1,j1]. For example, i1 = j1 = k1 = l1 = 0 gives 9 * 9 = 81, so coef
              // = f81.
              switch (CT[i1, k1] * B[l1, j1])
              {
                case 0:
                  coef = 0.0;
                  break;
                case 1:
                  coef = f1;
                  break;
                case 2:
                  coef = f2;
                  break;
                case 3:
                  coef = f3;
                  break;
                case 4:
                  coef = f4;
                  break;
                case 5:
                  // Products that have no direct integral are formed as differences of listed
                  // ones. Negative products reuse the positive case with the sign flipped.
                  coef = f9 - f4;
                  break;
                case 6:
                  coef = f6;
                  break;
                case 8:
                  coef = f8;
                  break;
                case 9:
                  coef = f9;
                  break;
                case 10:
                  coef = f18 - f8;
                  break;
                case 12:
                  coef = f12;
                  break;
                case 15:
                  coef = f27 - f12;
                  break;
                case 16:
                  coef = f16;
                  break;
                case 18:
                  coef = f18;
                  break;
                case 20:
                  coef = f36 - f16;
                  break;
                case 24:
                  coef = f24;
                  break;
                case 25:
                  coef = f81 - 2 * f36 + f16;
                  break;
                case 27:
                  coef = f27;
                  break;
                case 30:
                  coef = f54 - f24;
                  break;
                case 36:
                  coef = f36;
                  break;
                case 45:
                  coef = f81 - f36;
                  break;
                case 54:
                  coef = f54;
                  break;
                case 81:
                  coef = f81;
                  break;
                case -1:
                  coef = -f1;
                  break;
                case -2:
                  coef = -f2;
                  break;
                case -3:
                  coef = -f3;
                  break;
                case -4:
                  coef = -f4;
                  break;
                case -5:
                  coef = -f9 + f4;
                  break;
                case -6:
                  coef = -f6;
                  break;
                case -8:
                  coef = -f8;
                  break;
                case -9:
                  coef = -f9;
                  break;
                case -10:
                  coef = -f18 + f8;
                  break;
                case -12:
                  coef = -f12;
                  break;
                case -15:
                  coef = -f27 + f12;
                  break;
                case -16:
                  coef = -f16;
                  break;
                case -18:
                  coef = -f18;
                  break;
                case -20:
                  coef = -f36 + f16;
                  break;
                case -24:
                  coef = -f24;
                  break;
                case -27:
                  coef = -f27;
                  break;
                case -30:
                  coef = -f54 + f24;
                  break;
                case -36:
                  coef = -f36;
                  break;
                case -45:
                  coef = -f81 + f36;
                  break;
                case -54:
                  coef = -f54;
                  break;
                case -81:
                  coef = -f81;
                  break;
                default:
                {
                  // Any product outside the listed values stops the average with an exception
                  // instead of silently contributing zero.
                  throw new System.Exception("Elasticity: SC: OrientationAverage: wrong case!");
                }
              }
              // type must be exactly "Li" or "Tr". The check runs on every term, so any other
              // string throws on the first term.
              switch(type)
              {
                case "Li":
                  {
                    // For "Li", a term is doubled when i1 is 0 or 2 and k1 is 4, and doubled again
                    // when j1 is 0 or 2 and l1 is 4, giving at most four times the base
                    // coefficient.
                    if (i1 == 0 || i1 == 2)
                    {
                      if (k1 == 4) coef = 2.0 * coef;
                    }

                    if (j1 == 0 || j1 == 2)
                    {
                      if (l1 == 4) coef = 2.0 * coef;
                    }

                    break;
                  }
                case "Tr":
                  {
                    // For "Tr", the first doubling test swaps the roles of i1 and k1, while the
                    // second test is the same as for "Li".
                    if (k1 == 0 || k1 == 2)
                    {
                      if (i1 == 4) coef = 2.0 * coef;
                    }

                    if (j1 == 0 || j1 == 2)
                    {
                      if (l1 == 4) coef = 2.0 * coef;
                    }

                    break;
                  }
                default:
                  {
                    throw new System.Exception("Elasticity: SC: OrientationAverage: Unsupported case!!!");
                  }
              }
              //
              TensorAverage[i1, j1] = TensorAverage[i1, j1] + 1.0 / (2 * Theta) * coef * A[k1, l1];
            }
          }
        }
      }

      // Each accumulated term is scaled by 1/(2 Theta), so Theta = 0 gives non-finite entries
      // rather than an exception.
      return TensorAverage;
    }

    /// <summary>
    /// Method used for orientation average process for integration in histogram (2D value array)
    /// </summary>
    /// <param name="A">Tensor 4th order stifness matrix.</param>
    /// <param name="histogram">Histogram 2D value array with results</param>
    /// <param name="type">Li = Li concentration orientation average, Tr = transpose of Li, e.i polarity average</param>
    /// <returns>Tensor of 4th order -> orientation average.</returns>
    private static Tensor OrientationAverage(Tensor A, DataXY histogram, string type)
    {
      // Only 6x6 second-order tensors are accepted.
      if (A.which_order != 2 || A.how_many_lines!=6 || A.how_many_columns!=6)
      {
        throw new System.Exception("Elasticity: SC: OrientationAverage: wrong tensor!");
      }

      Tensor TensorAverage = new Tensor(Constants.DEFAULT_STIFFNESS_MATRIX_ORDER, Constants.DEFAULT_STIFFNESS_MATRIX_ORDER);
      // NewEuler is reused for every bin. Only its middle angle is set, from the histogram's x
      // values.
      Tensor NewEuler = new Tensor(3);

      // Bins are summed with their y values as weights, and no normalization by the total weight
      // is done. An empty histogram returns the freshly created tensor without checking type.
      for(int i=0; i<histogram.Count; i++)
      {
        NewEuler[1] = histogram.x[i];

        switch(type)
        {
          case "Li" :
            // "Li" applies the inverse-stress and strain transforms, the same pairing used to
            // rotate inclusion stiffnesses in SC_routine.
            TensorAverage += histogram.y[i] * NewEuler.TransformationEulerAngles_zyz().TransformationForStressInverse() * A * NewEuler.TransformationEulerAngles_zyz().TransformationForStrain();
            break;
          case "Tr" :
            // "Tr" uses the inverse-strain and strain transforms, the pairing ConcentrationFactor
            // applies to concentration tensors.
            TensorAverage += histogram.y[i] * NewEuler.TransformationEulerAngles_zyz().TransformationForStrainInverse() * A * NewEuler.TransformationEulerAngles_zyz().TransformationForStrain();
            break;
          default :
            throw new System.Exception("Elasticity: SC: OrientationAverage: Unsupported case!!!");
        }
        
      }

      // The result is the weighted sum over all bins.
      return TensorAverage;
    }
  }
}
