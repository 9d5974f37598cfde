/*
 * Edits the 6×6 stiffness matrix of a Constituent through a grid of 36 numeric boxes named by row
 * and column. Only the diagonal and upper-triangle boxes are enabled and wired to
 * dtbL_ValueChanged. Each edit copies the value into the mirrored lower box, writes all 36 box
 * values into _L.StiffnessMatrix and raises StiffChanged. LoadL, also reached through the
 * Constituent setter, stores a constituent in _L and fills the boxes symmetrically from its upper
 * triangle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static NORRONEX.Solvitra.Constants;
using NORRONEX.Solvitra.elasticity;

namespace NORRONEX.Solvitra.elasticity.controls
{
    public partial class ucMaterial_aniso : UserControl
    {
        /// <summary>
        /// Starts as a new Constituent, so the getter and the edit handler have a matrix to work
        /// with before LoadL is first called. LoadL replaces it.
        /// </summary>
        private Constituent _L = new Constituent();

        public ucMaterial_aniso()
        {
            InitializeComponent();


        }

        /// <summary>
        /// Sets and gets the constituent of the material.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Constituent Constituent
        {
            // Returns the same field that dtbL_ValueChanged writes grid values into.
            get { return _L; }
            // Goes through LoadL, so assigning a constituent whose MaterialKind is
            // FullyAnisotropic throws here as well.
            set { LoadL(value); }
        }

        /// <summary>
        /// Handles ValueChanged for the 21 enabled boxes only. The disabled lower boxes have no
        /// handler, so setting them inside this method does not re-enter it.
        /// </summary>
        private void dtbL_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the edited upper entry into its transposed lower box. Example: typing 2.5
            // into dtbL13 sets dtbL31 to 2.5, and the copy below then stores 2.5 in both [1,3] and
            // [3,1]. Diagonal edits match no branch and skip mirroring.
            if (sender == dtbL01)
                dtbL10.Value = dtbL01.Value;
            else if (sender == dtbL02)
                dtbL20.Value = dtbL02.Value;
            else if (sender == dtbL03)
                dtbL30.Value = dtbL03.Value;
            else if (sender == dtbL04)
                dtbL40.Value = dtbL04.Value;
            else if (sender == dtbL05)
                dtbL50.Value = dtbL05.Value;
            else if (sender == dtbL12)
                dtbL21.Value = dtbL12.Value;
            else if (sender == dtbL13)
                dtbL31.Value = dtbL13.Value;
            else if (sender == dtbL14)
                dtbL41.Value = dtbL14.Value;
            else if (sender == dtbL15)
                dtbL51.Value = dtbL15.Value;
            else if (sender == dtbL23)
                dtbL32.Value = dtbL23.Value;
            else if (sender == dtbL24)
                dtbL42.Value = dtbL24.Value;
            else if (sender == dtbL25)
                dtbL52.Value = dtbL25.Value;
            else if (sender == dtbL34)
                dtbL43.Value = dtbL34.Value;
            else if (sender == dtbL35)
                dtbL53.Value = dtbL35.Value;
            else if (sender == dtbL45)
                dtbL54.Value = dtbL45.Value;

            // Copies every box, not just the edited one, so the matrix matches the whole grid
            // after each change. This must come after the mirroring above, or the lower entry
            // would get the old value.
            _L.StiffnessMatrix[0, 0] = dtbL00.Value;

            _L.StiffnessMatrix[0, 1] = dtbL01.Value;
            _L.StiffnessMatrix[0, 2] = dtbL02.Value;
            _L.StiffnessMatrix[0, 3] = dtbL03.Value;
            _L.StiffnessMatrix[0, 4] = dtbL04.Value;
            _L.StiffnessMatrix[0, 5] = dtbL05.Value;

            _L.StiffnessMatrix[1, 0] = dtbL10.Value;
            _L.StiffnessMatrix[1, 1] = dtbL11.Value;
            _L.StiffnessMatrix[1, 2] = dtbL12.Value;
            _L.StiffnessMatrix[1, 3] = dtbL13.Value;
            _L.StiffnessMatrix[1, 4] = dtbL14.Value;
            _L.StiffnessMatrix[1, 5] = dtbL15.Value;

            _L.StiffnessMatrix[2, 0] = dtbL20.Value;
            _L.StiffnessMatrix[2, 1] = dtbL21.Value;
            _L.StiffnessMatrix[2, 2] = dtbL22.Value;
            _L.StiffnessMatrix[2, 3] = dtbL23.Value;
            _L.StiffnessMatrix[2, 4] = dtbL24.Value;
            _L.StiffnessMatrix[2, 5] = dtbL25.Value;

            _L.StiffnessMatrix[3, 0] = dtbL30.Value;
            _L.StiffnessMatrix[3, 1] = dtbL31.Value;
            _L.StiffnessMatrix[3, 2] = dtbL32.Value;
            _L.StiffnessMatrix[3, 3] = dtbL33.Value;
            _L.StiffnessMatrix[3, 4] = dtbL34.Value;
            _L.StiffnessMatrix[3, 5] = dtbL35.Value;

            _L.StiffnessMatrix[4, 0] = dtbL40.Value;
            _L.StiffnessMatrix[4, 1] = dtbL41.Value;
            _L.StiffnessMatrix[4, 2] = dtbL42.Value;
            _L.StiffnessMatrix[4, 3] = dtbL43.Value;
            _L.StiffnessMatrix[4, 4] = dtbL44.Value;
            _L.StiffnessMatrix[4, 5] = dtbL45.Value;

            _L.StiffnessMatrix[5, 0] = dtbL50.Value;
            _L.StiffnessMatrix[5, 1] = dtbL51.Value;
            _L.StiffnessMatrix[5, 2] = dtbL52.Value;
            _L.StiffnessMatrix[5, 3] = dtbL53.Value;
            _L.StiffnessMatrix[5, 4] = dtbL54.Value;
            _L.StiffnessMatrix[5, 5] = dtbL55.Value;

            // Raised only after all 36 entries are written, so handlers read a complete matrix.
            if (StiffChanged != null)
                StiffChanged(this, EventArgs.Empty);



        }

        /// <summary>
        /// Loads the constituent into the control.
        /// </summary>
        /// <param name="L">Constituent to load</param>
        public void LoadL(Constituent L)
        {
            // The check runs before _L is replaced, so when it throws, the previously loaded
            // constituent stays in place.
            if (L.MaterialKind == EMaterialKind.FullyAnisotropic)
                throw new Exception("Elasticity: Controls: ucMaterial_aniso: LoadL: material has fully anisotrphy!!!");
            _L = L;

            // Diagonal entries come first. The lines below read only the upper triangle of the
            // matrix ([i,j] with i<j). Each chained assignment sets the lower box first, then the
            // upper box, to that same value.
            dtbL00.Value = _L.StiffnessMatrix[0, 0];
            dtbL11.Value = _L.StiffnessMatrix[1, 1];
            dtbL22.Value = _L.StiffnessMatrix[2, 2];
            dtbL33.Value = _L.StiffnessMatrix[3, 3];
            dtbL44.Value = _L.StiffnessMatrix[4, 4];
            dtbL55.Value = _L.StiffnessMatrix[5, 5];

            dtbL01.Value = dtbL10.Value = _L.StiffnessMatrix[0, 1];
            dtbL02.Value = dtbL20.Value = _L.StiffnessMatrix[0, 2];
            dtbL03.Value = dtbL30.Value = _L.StiffnessMatrix[0, 3];
            dtbL04.Value = dtbL40.Value = _L.StiffnessMatrix[0, 4];
            dtbL05.Value = dtbL50.Value = _L.StiffnessMatrix[0, 5];

            dtbL12.Value = dtbL21.Value = _L.StiffnessMatrix[1, 2];
            dtbL13.Value = dtbL31.Value = _L.StiffnessMatrix[1, 3];
            dtbL14.Value = dtbL41.Value = _L.StiffnessMatrix[1, 4];
            dtbL15.Value = dtbL51.Value = _L.StiffnessMatrix[1, 5];

            dtbL23.Value = dtbL32.Value = _L.StiffnessMatrix[2, 3];
            dtbL24.Value = dtbL42.Value = _L.StiffnessMatrix[2, 4];
            dtbL25.Value = dtbL52.Value = _L.StiffnessMatrix[2, 5];

            dtbL34.Value = dtbL43.Value = _L.StiffnessMatrix[3, 4];
            dtbL35.Value = dtbL53.Value = _L.StiffnessMatrix[3, 5];

            dtbL45.Value = dtbL54.Value = _L.StiffnessMatrix[4, 5];
        }

        /// <summary>
        /// Clears the values of the control.
        /// </summary>
        public void Clear()
        {
            // Resets the boxes only. This method itself does not touch _L or raise StiffChanged.
            dtbL00.Clear(); dtbL01.Clear(); dtbL02.Clear(); dtbL03.Clear(); dtbL04.Clear(); dtbL05.Clear();
            dtbL10.Clear(); dtbL11.Clear(); dtbL12.Clear(); dtbL13.Clear(); dtbL14.Clear(); dtbL15.Clear();
            dtbL20.Clear(); dtbL21.Clear(); dtbL22.Clear(); dtbL23.Clear(); dtbL24.Clear(); dtbL25.Clear();
            dtbL30.Clear(); dtbL31.Clear(); dtbL32.Clear(); dtbL33.Clear(); dtbL34.Clear(); dtbL35.Clear();
            dtbL40.Clear(); dtbL41.Clear(); dtbL42.Clear(); dtbL43.Clear(); dtbL44.Clear(); dtbL45.Clear();
            dtbL50.Clear(); dtbL51.Clear(); dtbL52.Clear(); dtbL53.Clear(); dtbL54.Clear(); dtbL55.Clear();
        }

        /// <summary>
        /// Raised by dtbL_ValueChanged after each edit of an enabled box, with this control as
        /// sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler StiffChanged;
    }
}
