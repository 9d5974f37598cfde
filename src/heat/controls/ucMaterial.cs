/*
 * Edits a 3x3 heat conduction tensor held in a Constituent. Nine numeric boxes map one-to-one onto
 * HeatConducTensor cells, and three radio buttons choose which boxes the user may edit. Choosing a
 * kind enables boxes, zeroes off-diagonal cells for isotropic and orthotropic, then runs the value
 * handler so the tensor is rewritten. Each value change mirrors an upper-triangle box into its
 * lower partner and copies all nine boxes into _K. LoadK swaps in the given Constituent before
 * filling the boxes and selecting its kind.
 */
using System;
using System.Windows.Forms;
using NORRONEX.Solvitra.heat;

namespace NORRONEX.Solvitra.heat.controls
{
    /// <summary>
    /// User interface of material
    /// </summary>
    public partial class ucMaterial : UserControl
    {
        /// <summary>
        /// Target of every box edit; starts as a fresh Constituent so the handlers have something
        /// to write into before LoadK is called.
        /// </summary>
        Constituent _K = new Constituent();

        public ucMaterial()
        {
            InitializeComponent();
        }

        //-----------Events
        #region Events
        private void rbIsotropic_CheckedChanged(object sender, EventArgs e)
        {
            // Boxes 10, 20 and 21 are never enabled here; they only follow their upper partners.
            // Isotropic leaves only 00 editable and copies it down the diagonal, so 00 = 5 gives
            // 11 = 22 = 5.
            if (rbIsotropic.Checked)
            {
                dtbHC00.Enabled = true;
                dtbHC01.Enabled = false;
                dtbHC02.Enabled = false;
                dtbHC11.Enabled = false;
                dtbHC12.Enabled = false;
                dtbHC22.Enabled = false;
                dtbHC01.Value = 0;
                dtbHC02.Value = 0;
                dtbHC12.Value = 0;
                dtbHC10.Value = 0;
                dtbHC20.Value = 0;
                dtbHC21.Value = 0;
                dtbHC11.Value = dtbHC00.Value;
                dtbHC22.Value = dtbHC00.Value;
            }
            else if (rbOrthotropic.Checked)
            {
                // Three independent diagonal values are kept, and every off-diagonal cell is
                // forced to zero.
                dtbHC00.Enabled = true;
                dtbHC01.Enabled = false;
                dtbHC02.Enabled = false;
                dtbHC11.Enabled = true;
                dtbHC12.Enabled = false; 
                dtbHC22.Enabled = true;
                dtbHC01.Value = 0;
                dtbHC02.Value = 0;
                dtbHC12.Value = 0;
                dtbHC10.Value = 0;
                dtbHC20.Value = 0;
                dtbHC21.Value = 0;
            }
            else if (rbAnisotropic.Checked)
            {
                // Current values are kept; the tensor stays symmetric because the lower boxes
                // mirror the upper ones.
                dtbHC00.Enabled = true;
                dtbHC01.Enabled = true;
                dtbHC02.Enabled = true;
                dtbHC11.Enabled = true;
                dtbHC12.Enabled = true; 
                dtbHC22.Enabled = true;
            }
            // The sender is a radio button, so no mirror branch matches; only the full copy into
            // _K runs.
            dtbK_ValueChanged(sender,e);
         
        }

        private void dtbK_ValueChanged(object sender, EventArgs e)
        {
            // 00 drives the other diagonal cells only while isotropic, so orthotropic diagonals
            // stay independent.
            if (sender == dtbHC00 && rbIsotropic.Checked)
            {
                dtbHC11.Value = dtbHC00.Value;
                dtbHC22.Value = dtbHC00.Value;
            }
            if (sender == dtbHC01)
            {
                dtbHC10.Value = dtbHC01.Value;
            }
            if (sender == dtbHC02)
            {
                dtbHC20.Value = dtbHC02.Value;
            }
            if (sender == dtbHC12)
            {
                dtbHC21.Value = dtbHC12.Value;
            }
      
            // All nine cells are rewritten on every change, whichever box changed.
            _K.HeatConducTensor[0,0] = dtbHC00.Value;
            _K.HeatConducTensor[0,1] = dtbHC01.Value;
            _K.HeatConducTensor[0,2] = dtbHC02.Value;
            _K.HeatConducTensor[1,0] = dtbHC10.Value;
            _K.HeatConducTensor[1,1] = dtbHC11.Value;
            _K.HeatConducTensor[1,2] = dtbHC12.Value;
            _K.HeatConducTensor[2,0] = dtbHC20.Value;
            _K.HeatConducTensor[2,1] = dtbHC21.Value;
            _K.HeatConducTensor[2,2] = dtbHC22.Value;
            
        }


        #endregion
        //-----------Public methods
        #region Public methods
        public void LoadK(Constituent K)
        {
            _K = K;
            dtbHC00.Value = _K.HeatConducTensor[0, 0];
            dtbHC01.Value = _K.HeatConducTensor[0, 1];
            dtbHC02.Value = _K.HeatConducTensor[0, 2];
            dtbHC10.Value = _K.HeatConducTensor[1, 0];
            dtbHC11.Value = _K.HeatConducTensor[1, 1];
            dtbHC12.Value = _K.HeatConducTensor[1, 2];
            dtbHC20.Value = _K.HeatConducTensor[2, 0];
            dtbHC21.Value = _K.HeatConducTensor[2, 1];
            dtbHC22.Value = _K.HeatConducTensor[2, 2];
            // Checking a button that was not already checked raises CheckedChanged, which applies
            // that kind's rules to the loaded values; for isotropic, the loaded 11 and 22 are
            // replaced by 00.
            switch (_K.MaterialKind)
            {
                case Constants.EMaterialKind.Isotropic:
                    rbIsotropic.Checked = true;
                    break;
                case Constants.EMaterialKind.Orthotropic:
                    rbOrthotropic.Checked = true;
                    break;
                case Constants.EMaterialKind.Anisotropic:
                    rbAnisotropic.Checked = true;
                    break;

            }

        }
        public void Clear()
        {
            // Leaves no kind selected and empties the boxes; _K is not touched.
            rbIsotropic.Checked = false;
            rbOrthotropic.Checked = false;
            rbAnisotropic.Checked = false;
            dtbHC00.Clear();
            dtbHC01.Clear();
            dtbHC02.Clear();
            dtbHC10.Clear();
            dtbHC11.Clear();
            dtbHC12.Clear();
            dtbHC20.Clear();
            dtbHC21.Clear();
            dtbHC22.Clear();
        }
        #endregion
    }
}
