/*
 * Holds one 6x6 elastic stiffness matrix and classifies its symmetry. The constructors fill it
 * with a fixed diagonal default, build it from Young's modulus and Poisson's ratio through
 * Tensor.StiffnessMatrix, or take an existing tensor after checking that it is second-order and
 * 6x6. MaterialKind runs a chain of tolerance tests on the stored matrix.
 * ConstantsFromStiffnessMatrix uses that result to decide which engineering constants it reads
 * back from the inverted matrix and how many it returns.
 */
using System;

namespace NORRONEX.Solvitra.elasticity
{
    public class Constituent
    {
        //-------------------  matrices  --------------------
        private Tensor _StiffnessMatrix;
        //---------------------------------------------------
	
        //-----------------  constructors -------------------

        /// <summary>
        /// default constructor
        /// </summary>
        public Constituent()
        {
            _StiffnessMatrix = new Tensor(6, 6);

            // This default passes every test in MaterialKind as isotropic: its inverse has S[0,0]
            // = 1 and S[0,1] = 0, so E = 1, nu = 0 and G = 1 / (2 * 1) = 0.5, which equals entry
            // [3,3].
            _StiffnessMatrix[0, 0] = _StiffnessMatrix[1, 1] = _StiffnessMatrix[2, 2] = 1.0;
            _StiffnessMatrix[3, 3] = _StiffnessMatrix[4, 4] = _StiffnessMatrix[5, 5] = 0.5;
        }

        /// <summary>
        /// create stiffness matrix
        /// </summary>
        /// <param name="E">Young's modulus</param>
        /// <param name="nu">Poison's ratio</param>
        public Constituent(double E, double nu)
        {
            _StiffnessMatrix = new Tensor(6, 6);

            _StiffnessMatrix = Tensor.StiffnessMatrix(E, nu);
        }

        /// <summary>
        /// stiffness matrix
        /// </summary>
        /// <param name="StiffMatrix">stiffness matrix</param>
        public Constituent(Tensor StiffMatrix)
        {
            // MaterialKind and EmptyStiffnessMatrix index every entry up to [5,5], so only a
            // second-order 6x6 tensor is accepted; the Constituent-to-Constituent constructor
            // chains here and gets the same check.
            if (StiffMatrix.which_order != 2 || StiffMatrix.how_many_lines != 6 || StiffMatrix.how_many_columns != 6)
                { throw new Exception("Constituent: Constituent(Tensor StiffMatrix): wrong tensor!"); }

            _StiffnessMatrix = new Tensor(StiffMatrix);
        }

        /// <summary>
        /// Constructor of class Constituent
        /// </summary>
        /// <param name="oa">Constituent</param>
        public Constituent(Constituent oa) : this(oa._StiffnessMatrix)
        { }
        //-----------------------------------------------------------------

        /// <summary>
        /// clear all matrices in Constituent
        /// </summary>
        public void ClearConstituent()
        {
            // Resets to the same diagonal default as the parameterless constructor rather than to
            // all zeros, so EmptyStiffnessMatrix returns false right after this call because entry
            // [0,0] is 1.0.
            _StiffnessMatrix.Clear();

            _StiffnessMatrix[0, 0] = _StiffnessMatrix[1, 1] = _StiffnessMatrix[2, 2] = 1.0;
            _StiffnessMatrix[3, 3] = _StiffnessMatrix[4, 4] = _StiffnessMatrix[5, 5] = 0.5;
        }

        /// <summary>
        /// getter of stiffness matrix
        /// </summary>
        public Tensor StiffnessMatrix
        {
	        
            get { return _StiffnessMatrix; }
            // The setter stores the given reference without the shape check done by the Tensor
            // constructor, so callers must supply a second-order 6x6 tensor.
            set { _StiffnessMatrix = value; }
        }

        /// <summary>
        /// Detects type of anisotropy of stiffness matrix.
        /// </summary>
        /// <returns>Anisotropy</returns>
        public Constants.EMaterialKind MaterialKind
        {
            // Tests run from most general to most special and return at the first one that fails.
            // Each test uses a tolerance proportional to the smallest nonzero magnitude, so
            // scaling all entries by one factor leaves the result unchanged. Asymmetry gives
            // FullyAnisotropic, and any normal-shear or shear-shear coupling gives Anisotropic.
            // Unequal normal couplings or unequal diagonals give Orthotropic, and a final step
            // compares the shear diagonal with E / (2(1 + nu)).
            get
            {
                // restriction
                double restriction = Constants.SMALL * Tensor.MinAbsNonZeroElement(_StiffnessMatrix);

                //detects whether the matrix is full anisotropic
                if (Math.Abs(_StiffnessMatrix[0, 1] - _StiffnessMatrix[1, 0]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 2] - _StiffnessMatrix[2, 0]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 3] - _StiffnessMatrix[3, 0]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 4] - _StiffnessMatrix[4, 0]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 5] - _StiffnessMatrix[5, 0]) > restriction ||

                    Math.Abs(_StiffnessMatrix[1, 2] - _StiffnessMatrix[2, 1]) > restriction ||
                    Math.Abs(_StiffnessMatrix[1, 3] - _StiffnessMatrix[3, 1]) > restriction ||
                    Math.Abs(_StiffnessMatrix[1, 4] - _StiffnessMatrix[4, 1]) > restriction ||
                    Math.Abs(_StiffnessMatrix[1, 5] - _StiffnessMatrix[5, 1]) > restriction ||

                    Math.Abs(_StiffnessMatrix[2, 3] - _StiffnessMatrix[3, 2]) > restriction ||
                    Math.Abs(_StiffnessMatrix[2, 4] - _StiffnessMatrix[4, 2]) > restriction ||
                    Math.Abs(_StiffnessMatrix[2, 5] - _StiffnessMatrix[5, 2]) > restriction ||

                    Math.Abs(_StiffnessMatrix[3, 4] - _StiffnessMatrix[4, 3]) > restriction ||
                    Math.Abs(_StiffnessMatrix[3, 5] - _StiffnessMatrix[5, 3]) > restriction ||

                    Math.Abs(_StiffnessMatrix[4, 5] - _StiffnessMatrix[5, 4]) > restriction)
                {
                    return Constants.EMaterialKind.FullyAnisotropic;
                }

                //detects whether the matrix has 13 common zeros
                if (Math.Abs(_StiffnessMatrix[0, 3]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 4]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 5]) > restriction ||

                    Math.Abs(_StiffnessMatrix[1, 3]) > restriction ||
                    Math.Abs(_StiffnessMatrix[1, 4]) > restriction ||
                    Math.Abs(_StiffnessMatrix[1, 5]) > restriction ||

                    Math.Abs(_StiffnessMatrix[2, 3]) > restriction ||
                    Math.Abs(_StiffnessMatrix[2, 4]) > restriction ||
                    Math.Abs(_StiffnessMatrix[2, 5]) > restriction ||

                    Math.Abs(_StiffnessMatrix[3, 4]) > restriction ||
                    Math.Abs(_StiffnessMatrix[3, 5]) > restriction ||

                    Math.Abs(_StiffnessMatrix[4, 5]) > restriction)
                {
                    // Only entries above the diagonal are tested, because the symmetry test before
                    // this one already matched each lower entry to its upper partner within the
                    // tolerance.
                    return Constants.EMaterialKind.Anisotropic;
                }

                //detects whether the matrix in on 21 constants
                if (Math.Abs(_StiffnessMatrix[0, 1] - _StiffnessMatrix[0, 2]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 1] - _StiffnessMatrix[1, 2]) > restriction ||

                    Math.Abs(_StiffnessMatrix[0, 0] - _StiffnessMatrix[1, 1]) > restriction ||
                    Math.Abs(_StiffnessMatrix[0, 0] - _StiffnessMatrix[2, 2]) > restriction ||

                    Math.Abs(_StiffnessMatrix[3, 3] - _StiffnessMatrix[4, 4]) > restriction ||
                    Math.Abs(_StiffnessMatrix[3, 3] - _StiffnessMatrix[5, 5]) > restriction)
                {
                    // Reached when [0,1], [0,2] and [1,2] are not all equal, or when the three
                    // normal or the three shear diagonal terms are not all equal.
                    return Constants.EMaterialKind.Orthotropic;
                }

                //detects whether the matrix is isotropic
                Tensor S = new Tensor(_StiffnessMatrix.InverseMatrix());
                // E and nu are read from the compliance; for example E = 200 and nu = 0.25 give
                // S[0,0] = 0.005 and S[0,1] = -0.00125, so -S[0,1] / S[1,1] returns 0.25.
                double E = 1.0 / S[0, 0];
                double nu = -1.0 * S[0, 1] / S[1, 1];
                double G = E / (2 * (1 + nu));

                // Equal entries are not enough for isotropy: entry [3,3] must also equal G, for
                // the values above 200 / 2.5 = 80, otherwise the result is still Orthotropic.
                if (Math.Abs(_StiffnessMatrix[3, 3] - G) > restriction)
                {
                    return Constants.EMaterialKind.Orthotropic;
                }

                return Constants.EMaterialKind.Isotropic;
            }
        }

        /// <summary>
        /// This method returns Young's modulus and Poison's ratio from stiffness matrix 
        /// </summary>
        /// <returns>vector of Young's modulus and Poison's ratio</returns>
        public Tensor ConstantsFromStiffnessMatrix()
        {
            try
            {
                // The result has 2 entries (E, nu) for an isotropic matrix and 9 for an
                // orthotropic one, so callers must know the kind before indexing; both anisotropic
                // kinds reach the default branch and throw.
                switch (MaterialKind)
                {
                    case Constants.EMaterialKind.Isotropic:
                        //------------- alocation --------------
                        Tensor E_nu = new Tensor(2);

                        //-------------- process ---------------
                        Tensor CC = new Tensor(_StiffnessMatrix.InverseMatrix());

                        E_nu[0] = 1.0 / CC[0, 0];
                        E_nu[1] = -1.0 * CC[0, 1] / CC[1, 1];

                        return E_nu;

                    case Constants.EMaterialKind.Orthotropic:
                        //----------------- alocation ---------------
                        Tensor constants = new Tensor(9);
                        //-------------------------------------------
                        Tensor Cp = new Tensor(_StiffnessMatrix.InverseMatrix());

                        constants[0] = 1.0 / Cp[0, 0];    // E1
                        constants[1] = 1.0 / Cp[1, 1];    // E2
                        constants[2] = 1.0 / Cp[2, 2];    // E3

                        // Each Poisson ratio divides an off-diagonal compliance by the diagonal
                        // compliance of its second index, for example S[1,2] by S[2,2].
                        constants[3] = -1.0 * Cp[0, 1] / Cp[1, 1];    // nu12
                        constants[4] = -1.0 * Cp[0, 2] / Cp[2, 2];    // nu13
                        constants[5] = -1.0 * Cp[1, 2] / Cp[2, 2];    // nu23

                        constants[6] = 1.0 / Cp[3, 3];    // G12
                        constants[7] = 1.0 / Cp[4, 4];    // G13
                        constants[8] = 1.0 / Cp[5, 5];    // G23

                        return constants;

                    default:
                        throw new Exception("Tensor: GetE_nuFromStiffnessMatrix: stiffness matrix is anisotropic");
                }
            }
            catch (Exception ex)
            {
                // Anything thrown in the try block, including the anisotropic case, is rethrown as
                // a new plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function detects state of stiffness matrix. 
        /// If matrix contains only zero elements the function returns true, false otherwise.
        /// </summary>
        /// <returns>state of stiffness matrix</returns>
        public bool EmptyStiffnessMatrix()
        {
            // Returns false at the first entry that is not exactly 0.0, with no tolerance, so
            // 1e-300 or a NaN entry counts as non-empty; the counter reaches 36 only when all
            // entries are zero.
            int cntr = 0;

            for (int i1 = 0; i1 < 6; i1++)
            {
                for (int i2 = 0; i2 < 6; i2++)
                {
                    if (_StiffnessMatrix[i1, i2] == 0.0)
                    {
                        cntr++;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (cntr == 36)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
