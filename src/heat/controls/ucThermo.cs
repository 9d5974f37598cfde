/*
 * Edits one Inclusion in place. LoadInclusion binds the object and pushes its fields into the
 * controls, and after that each change handler writes the edited value straight back into that
 * same object. The shape buttons decide which semi-axis boxes are editable and force the dependent
 * axes: a sphere copies a1 to all three, the cylinders set a3 to positive infinity, and a penny
 * shape pins a1 and a2 to 1. Name and volume-fraction edits also raise NameChanged and CiChanged.
 * The handlers dereference _inclusion, so LoadInclusion or Clear must run before any edit.
 */
using System;
using System.Windows.Forms;
using Gajda.Controls;

namespace NORRONEX.Solvitra.heat.controls
{
	public partial class ucThermo : UserControl
	{
		public event EventHandler NameChanged;

		public event EventHandler CiChanged;

		public ucThermo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The object being edited; handlers mutate it directly, so the caller's own instance sees
		/// every change.
		/// </summary>
		private Inclusion _inclusion;

		private void rbSphere_CheckedChanged(object sender, EventArgs e)
		{
			Constants.EInclusionKind kind = Constants.EInclusionKind.Empty;
			if (rbSphere.Checked)
			{
				dtbA1.Enabled = true;
				dtbA2.Enabled = false;
				dtbA3.Enabled = false;
				kind = Constants.EInclusionKind.Sphere;
			}
			else if (rbCylinder.Checked)
			{
				dtbA1.Enabled = true;
				dtbA2.Enabled = false;
				dtbA3.Enabled = false;
				kind = Constants.EInclusionKind.Cylinder;
			}
			else if (rbEllipticCylinder.Checked)
			{
				dtbA1.Enabled = true;
				dtbA2.Enabled = true;
				dtbA3.Enabled = false;
				kind = Constants.EInclusionKind.EllipticCylinder;
			}
			else if (rbPennyShape.Checked)
			{
				dtbA1.Enabled = false;
				dtbA2.Enabled = false;
				dtbA3.Enabled = true;
				// a3 is capped at 1 before a1 and a2 are pinned to 1 below; for example 2.5
				// becomes 1, while 0.1 stays.
				if (dtbA3.Value > 1) dtbA3.Value = 1;
				kind = Constants.EInclusionKind.PennyShape;
			}
			else if (rbEllipsoid.Checked)
			{
				dtbA1.Enabled = true;
				dtbA2.Enabled = true;
				dtbA3.Enabled = true;
				kind = Constants.EInclusionKind.Ellipsoid;
			}

			// With no shape checked, as after Clear, kind stays Empty, no case matches, and the
			// box values are copied unchanged.
			switch (kind)
			{
				case Constants.EInclusionKind.Sphere:
					dtbA3.Value = dtbA2.Value = dtbA1.Value;
					break;
				case Constants.EInclusionKind.Cylinder:
					dtbA2.Value = dtbA1.Value;
					dtbA3.Value = double.PositiveInfinity;
					break;
				case Constants.EInclusionKind.EllipticCylinder:
					dtbA3.Value = double.PositiveInfinity;
					break;
				case Constants.EInclusionKind.PennyShape:
					dtbA1.Value = dtbA2.Value = 1;
					break;
				case Constants.EInclusionKind.Ellipsoid:
					break;
			}

			_inclusion.SemiAxes[0] = dtbA1.Value;
			_inclusion.SemiAxes[1] = dtbA2.Value;
			_inclusion.SemiAxes[2] = dtbA3.Value;
		}

		/// <summary>
		/// Reapplies the checked shape's axis rules after any semi-axis edit. For example, with
		/// Cylinder checked, typing a1 = 3 stores the axes (3, 3, ∞).
		/// </summary>
		private void dtbA_ValueChanged(object sender, EventArgs e)
		{
			Constants.EInclusionKind kind = Constants.EInclusionKind.Empty;
			if (rbSphere.Checked) kind = Constants.EInclusionKind.Sphere;
			else if (rbCylinder.Checked) kind = Constants.EInclusionKind.Cylinder;
			else if (rbEllipticCylinder.Checked) kind = Constants.EInclusionKind.EllipticCylinder;
			else if (rbPennyShape.Checked) kind = Constants.EInclusionKind.PennyShape;
			else if (rbEllipsoid.Checked) kind = Constants.EInclusionKind.Ellipsoid;

			switch (kind)
			{
				case Constants.EInclusionKind.Sphere:
					dtbA2.Value = dtbA1.Value;
					dtbA3.Value = dtbA1.Value;
					break;
				case Constants.EInclusionKind.Cylinder:
					dtbA2.Value = dtbA1.Value;
					dtbA3.Value = double.PositiveInfinity;
					break;
				case Constants.EInclusionKind.EllipticCylinder:
					dtbA3.Value = double.PositiveInfinity;
					break;
				case Constants.EInclusionKind.PennyShape:
					dtbA1.Value = 1;
					dtbA2.Value = 1;
					break;
				case Constants.EInclusionKind.Ellipsoid:
					break;
			}

			_inclusion.SemiAxes[0] = dtbA1.Value;
			_inclusion.SemiAxes[1] = dtbA2.Value;
			_inclusion.SemiAxes[2] = dtbA3.Value;
		}

		private void dtbCi_ValueChanged(object sender, EventArgs e)
		{
			// The box has Minimum 0 and Maximum 1 in the designer.
			_inclusion.VolFrac = dtbCi.Value;
			CiChanged(this, EventArgs.Empty);
		}

		public void LoadInclusion(Inclusion inclusion)
		{
			_inclusion = inclusion;

			gbInclusionType.Enabled = true;
			dtbCi.Enabled = true;
			tbxName.Enabled = true;
			// Both buttons are set explicitly, so exactly one ends up checked even though rbRandom
			// is disabled for the user.
			rbPreferred.Checked = !_inclusion.RandomOrientation;
			rbRandom.Checked = _inclusion.RandomOrientation;

			dtbA1.Value = _inclusion.SemiAxes[0];
			dtbA2.Value = _inclusion.SemiAxes[1];
			dtbA3.Value = _inclusion.SemiAxes[2];

			dtbFi.Value = _inclusion.EulerAngles[0];
			dtbTheta.Value = _inclusion.EulerAngles[1];
			dtbBeta.Value = _inclusion.EulerAngles[2];

			ucMaterial1.LoadK(_inclusion);

			dtbCi.Value = _inclusion.VolFrac;
			tbxName.Text = _inclusion.name;

			// The shape is selected last so that its handler applies the shape's axis rules to the
			// values just loaded. If that button was already checked, no CheckedChanged fires, and
			// the loaded axes are kept as they are.
			switch (inclusion.InclusionKind)
			{
				case Constants.EInclusionKind.Sphere:
					rbSphere.Checked = true;
					break;
				case Constants.EInclusionKind.Cylinder:
					rbCylinder.Checked = true;
					break;
				case Constants.EInclusionKind.EllipticCylinder:
					rbEllipticCylinder.Checked = true;
					break;
				case Constants.EInclusionKind.PennyShape:
					rbPennyShape.Checked = true;
					break;
				case Constants.EInclusionKind.Ellipsoid:
					rbEllipsoid.Checked = true;
					break;
			}
		}

		private void tbxName_TextChanged(object sender, EventArgs e)
		{
			_inclusion.name = tbxName.Text;
			NameChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// All three angles are copied whichever box changed, so the array always matches the
		/// boxes.
		/// </summary>
		private void dtbFi_ValueChanged(object sender, EventArgs e)
		{
			_inclusion.EulerAngles[0] = dtbFi.Value;
			_inclusion.EulerAngles[1] = dtbTheta.Value;
			_inclusion.EulerAngles[2] = dtbBeta.Value;
		}

		public void Clear()
		{
			_inclusion = new Inclusion(); // the handlers below write into this one, not into the loaded inclusion
			// Unchecking rbPreferred runs the orientation handler's else branch, so the fresh
			// inclusion ends up marked as randomly oriented.
			rbSphere.Checked = false;
			rbCylinder.Checked = false;
			rbEllipticCylinder.Checked = false;
			rbPennyShape.Checked = false;
			rbEllipsoid.Checked = false;
			rbPreferred.Checked = false;
			rbRandom.Checked = false;
			dtbA1.Clear();
			dtbA2.Clear();
			dtbA3.Clear();
			dtbFi.Clear();
			dtbTheta.Clear();
			dtbBeta.Clear();
			ucMaterial1.Clear();
			tbxName.Clear();
			dtbCi.Clear();
		}

		/// <summary>
		/// Every state other than Preferred checked, including neither button checked, counts as
		/// random orientation and locks the three angle boxes.
		/// </summary>
		private void rbPreferredRandom_CheckedChanged(object sender, EventArgs e)
		{
			if (rbPreferred.Checked)
			{
				dtbFi.Enabled = true;
				dtbTheta.Enabled = true;
				dtbBeta.Enabled = true;
				_inclusion.RandomOrientation = false;
			}
			else
			{
				dtbFi.Enabled = false;
				dtbTheta.Enabled = false;
				dtbBeta.Enabled = false;
				_inclusion.RandomOrientation = true;
			}
		}
	}
}
