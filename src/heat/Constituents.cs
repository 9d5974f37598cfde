/*
 * Represents the phases of a heat-conduction composite. The base class holds a 3x3 conduction
 * tensor. The inclusion adds semi-axes, Euler angles, a volume fraction, an orientation flag and a
 * name, and the matrix phase adds only its own XML form. Inclusion also supplies a diagonal shape
 * tensor and a static depolarization (Eshelby) tensor built from sorted semi-axes, and both feed
 * the Mori-Tanaka routines. Each phase writes itself to XML and reads itself back with FromXml.
 * FromXml first clears the object and then fills the existing tensors in place through the
 * property getters, so those getters must keep returning the live fields.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace NORRONEX.Solvitra.heat
{
    public class Constituent
    {
        private Tensor _HeatConductTensor;            //heat conducting tensor

        /// <summary>
        /// Only allocates the 3x3 tensor; no coefficient is assigned here.
        /// </summary>
        public Constituent()
        {
            _HeatConductTensor = new Tensor(3, 3);

        }

        public Constituent(double HeatCoef) //isotropic heat conduction
        {
            _HeatConductTensor = new Tensor(3, 3);
            // The chained assignment puts HeatCoef on all three diagonal entries and sets no
            // off-diagonal entry. For example, 5 gives a diagonal of (5, 5, 5), which MaterialKind
            // reports as Isotropic when the off-diagonals are within Precision of zero.
            _HeatConductTensor[0, 0] = _HeatConductTensor[1, 1] = _HeatConductTensor[2, 2] = HeatCoef;
        }

        public Constituent(double HeatCoef0, double HeatCoef1, double HeatCoef2)      //orthotropic heat conduction
        {
            _HeatConductTensor = new Tensor(3, 3);
            // Principal coefficients go straight onto the diagonal in the given order, so (1, 2,
            // 3) is reported as Orthotropic when the off-diagonals are near zero.
            _HeatConductTensor[0, 0] = HeatCoef0;
            _HeatConductTensor[1, 1] = HeatCoef1;
            _HeatConductTensor[2, 2] = HeatCoef2;
        }

        public Constituent(Tensor HeatCoef)     //fully heat conduction
        {
            // Only a second-order 3x3 tensor is accepted; any other shape throws before the field
            // is assigned.
            if (HeatCoef.which_order != 2 || HeatCoef.how_many_lines != 3 || HeatCoef.how_many_columns != 3)
                throw new Exception("Heat: Constituent: Constituent(Tensor HeatCoef): wrong tensor!");

            _HeatConductTensor = new Tensor(HeatCoef);
        }

        /// <summary>
        /// Chains to the tensor constructor, so the source tensor passes the same 3x3 check, and a
        /// new Tensor object is built from it rather than the same reference being stored.
        /// </summary>
        public Constituent(Constituent oa)
            : this(oa._HeatConductTensor)
        {
        }

        public Tensor HeatConducTensor
        {
            // Returns the live tensor, so FromXml in the derived classes can fill it in place
            // through this getter.
            get { return _HeatConductTensor; }
            // The setter stores any tensor as given, without the order and size check made by the
            // tensor constructor.
            set { _HeatConductTensor = value; }
        }

        public Constants.EMaterialKind MaterialKind
        {
            get
            {
                // Classification uses the tolerance Functions.Precision. If all six off-diagonal
                // entries are near zero, equal diagonals give Isotropic and unequal ones give
                // Orthotropic; for example, diag(2, 2, 2) is Isotropic and diag(1, 2, 3) is
                // Orthotropic.
                if (Math.Abs(_HeatConductTensor[0, 1]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[0, 2]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[1, 0]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[1, 2]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[2, 0]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[2, 1]) < Functions.Precision)
                {

                    if (Math.Abs(_HeatConductTensor[0, 0] - _HeatConductTensor[1, 1]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[0, 0] - _HeatConductTensor[2, 2]) < Functions.Precision)
                        return Constants.EMaterialKind.Isotropic;
                    else
                        return Constants.EMaterialKind.Orthotropic;

                }
                else if (Math.Abs(_HeatConductTensor[0, 1] - _HeatConductTensor[1, 0]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[0, 2] - _HeatConductTensor[2, 0]) < Functions.Precision
                    && Math.Abs(_HeatConductTensor[1, 2] - _HeatConductTensor[2, 1]) < Functions.Precision
                    )
                {
                    // Reached when some off-diagonal entry is nonzero but the tensor is symmetric
                    // within Precision, for example [0,1] = [1,0] = 0.5. If [1,0] were 0 instead,
                    // the last branch would return FullyAnisotropic.
                    return Constants.EMaterialKind.Anisotropic;

                }
                else
                    return Constants.EMaterialKind.FullyAnisotropic;


            }
        }

        public void ClearConstituent()
        {
            // Clears the stored Tensor object itself, so anyone holding the reference from
            // HeatConducTensor sees the cleared values.
            _HeatConductTensor.Clear();
        }

    }

    public class Inclusion : Constituent
    {
        private Tensor _a;      //(3)-tensor with semi-axes of inclusion
        public string name = "";

        private double _VolumeFrac;     //volume fraction of inclusion
        private Tensor _EulerAngles;    //(3)-tensor with Euler angles of inclusion
        private bool _RandomOrientation;


        public Inclusion()
        {
            _a = new Tensor(3);
            // The default inclusion is a unit sphere: all semi-axes are 1, the volume fraction is
            // 0 and the angle tensor is left as created.
            _a[0] = _a[1] = _a[2] = 1;
            _EulerAngles = new Tensor(3);
            _VolumeFrac = 0;
            _RandomOrientation = false;
        }

        /// <summary>
        /// Sets only the geometry; the conduction tensor comes from the base default constructor
        /// and the volume fraction is 0.
        /// </summary>
        public Inclusion(double a0, double a1, double a2)
        {
            _a = new Tensor(3);
            _EulerAngles = new Tensor(3);

            _a[0] = a0;
            _a[1] = a1;
            _a[2] = a2;
            _VolumeFrac = 0;
            _RandomOrientation = false;
        }

        public Inclusion(double a0, double a1, double a2, double HeatCoef, double VolumeFr)  //isotropic heat conduction
            : base(HeatCoef)
        {
            _a = new Tensor(3);
            _EulerAngles = new Tensor(3);

            _a[0] = a0;
            _a[1] = a1;
            _a[2] = a2;
            _VolumeFrac = VolumeFr;
            _RandomOrientation = false;
        }

        public Inclusion(double a0, double a1, double a2, Tensor HeatCoef, double VolumeFr)  
            : base(HeatCoef)
        {
            _a = new Tensor(3);
            _EulerAngles = new Tensor(3);

            _a[0] = a0;
            _a[1] = a1;
            _a[2] = a2;
            _VolumeFrac = VolumeFr;
            _RandomOrientation = false;
        }

        public Inclusion(double a0, double a1, double a2, double HeatCoef0, double HeatCoef1, double HeatCoef2, double VolumeFr) //orthotropic heat conduction
            : base(HeatCoef0, HeatCoef1, HeatCoef2)
        {
            _a = new Tensor(3);
            _EulerAngles = new Tensor(3);

            _a[0] = a0;
            _a[1] = a1;
            _a[2] = a2;
            _VolumeFrac = VolumeFr;
            _RandomOrientation = false;
        }

        /// <summary>
        /// Builds new Tensor objects for the semi-axes and Euler angles and copies the scalar
        /// fields and name; base(oa) handles the conduction tensor.
        /// </summary>
        public Inclusion(Inclusion oa)
            : base(oa)
        {
            _a = new Tensor(oa._a);
            _EulerAngles = new Tensor(oa._EulerAngles);
            _VolumeFrac = oa._VolumeFrac;
            _RandomOrientation = oa._RandomOrientation;
            name = oa.name;
        }

        /// <summary>
        /// The only constructor that takes Euler angles; the others keep the angle tensor as
        /// created by Tensor(3), and none of them sets the name.
        /// </summary>
        public Inclusion(Tensor a, Tensor HeatCoef, double VolumeFr, Tensor EulerAngles)      //fully heat conduction
            : base(HeatCoef)
        {
            _a = new Tensor(a);
            _EulerAngles = new Tensor(EulerAngles);
            _VolumeFrac = VolumeFr;
            _RandomOrientation = false;
        }

        //properties
        public Tensor SemiAxes
        {
            // Returns the live field rather than a new tensor, so FromXml and any caller can
            // change the inclusion's axes through it.
            get { return _a; }
        }

        public Tensor EulerAngles
        {
            get { return _EulerAngles; }
        }

        public double VolFrac
        {
            get { return _VolumeFrac; }
            set { _VolumeFrac = value; }
        }

        public bool RandomOrientation
        {
            get { return _RandomOrientation; }
            set { _RandomOrientation = value; }
        }

        public Tensor ShapeTensor
        {
            get
            {
                // Builds diag(1/a0^2, 1/a1^2, 1/a2^2), the quadratic form whose unit level set is
                // the ellipsoid. For example, semi-axes (2, 1, 1) give diag(0.25, 1, 1). An
                // infinite axis yields 0 in its slot, and a zero axis yields infinity.
                Tensor results = new Tensor(3, 3);

                results[0, 0] = 1 / (_a[0] * _a[0]);
                results[1, 1] = 1 / (_a[1] * _a[1]);
                results[2, 2] = 1 / (_a[2] * _a[2]);

                return results;
            }

        }

        public Constants.EInclusionKind InclusionKind
        {
            get { return GetShapeKind(); }
        }


        private Constants.EInclusionKind GetShapeKind()
        {

            // Works on a new tensor so that _a keeps its order. The tests below read rs[0] as the
            // longest axis, which is why an infinite axis is looked for there.
            Tensor rs = new Tensor(_a);
            int number;
            rs = rs.Sort(out number);


            // Tests run from most to least specific, with tolerance Precision. First come three
            // equal axes; then an infinite longest axis, giving Cylinder if the other two match
            // and EllipticCylinder otherwise; then two equal axes much larger than the third
            // (PennyShape); anything else is Ellipsoid.
            if (Math.Abs(rs[0] - rs[1]) < Functions.Precision
                    && Math.Abs(rs[0] - rs[2]) < Functions.Precision)
                return Constants.EInclusionKind.Sphere;
            else if (rs[0] == Double.PositiveInfinity)
            {
                if (Math.Abs(rs[1] - rs[2]) < Functions.Precision)
                    return Constants.EInclusionKind.Cylinder;
                else
                    return Constants.EInclusionKind.EllipticCylinder;
            }

            else if (Math.Abs(rs[0] - rs[1]) < Functions.Precision  //a_x = a_y
                    && Functions.IsMuchMore(rs[0], rs[2]))           //a_x >> a_z
                return Constants.EInclusionKind.PennyShape;
            else
                return Constants.EInclusionKind.Ellipsoid;
        }
        //change sequence as inputs these axes
        private void ChangeSequenceAsGiven(Tensor A, int A_sequence)
        {
            // Permutes only the three diagonal entries of A in place; off-diagonal entries are
            // untouched, so this is a pure reordering only for a diagonal tensor.
            if (A.which_order != 2 || A.how_many_lines != 3 || A.how_many_columns != 3)
                throw new Exception("Inclusion: ChangeSequenceAsGiven(Tensor A, int A_sequence): wrong tensor!");

            double temp;
            // A_sequence picks one of six orderings, 0 to 5, and any other value throws. For
            // example, case 3 with diagonal (x, y, z) sets temp = x, A[0,0] = z, A[2,2] = y,
            // A[1,1] = x, giving (z, x, y).
            switch (A_sequence)
            {
                                                    //123 - original sequence
                case 1:                             //132
                    temp = A[1, 1];
                    A[1, 1] = A[2, 2];
                    A[2, 2] = temp;
                    break;
                case 2:                             //213   
                    temp = A[0, 0];
                    A[0, 0] = A[1, 1];
                    A[1, 1] = temp;
                    break;
                case 3:                             //231
                    temp = A[0, 0];
                    A[0, 0] = A[2, 2];
                    A[2, 2] = A[1, 1];
                    A[1, 1] = temp;
                    break;
                case 4:                             //312
                    temp = A[0, 0];
                    A[0, 0] = A[1, 1];
                    A[1, 1] = A[2, 2];
                    A[2, 2] = temp;
                    break;
                case 5:                             //321
                    temp = A[0, 0];
                    A[0, 0] = A[2, 2];
                    A[2, 2] = temp;
                    break;
                case 0:                             //123      
                    break;
                default:
                    throw new Exception("Inclusion: ChangeSequenceAsGiven(): wrong case!");

            }
        }


        //Eshelby tensor - input: (3)-tensor with semi-axes of inclusions
        public static Tensor GetEshelbyTensor(Tensor a)
        {
            // Accepts only a first-order tensor of length 3 holding the semi-axes; the returned
            // diagonal factors come back in the caller's axis order.
            if (a.which_order != 1 || a.how_many_lines != 3)
                throw new Exception("Heat: Inclusion: GetEshelbyTensor: wrong tensor!");

            Tensor results = new Tensor(3, 3);
            int number;

            // Sorting lets each closed form assume a fixed axis order. The permutation is recorded
            // in number, and Unsort(number) at the end puts the factors back in the input order.
            a = a.Sort(out number);
            double temp;
            if (a[0] == a[1] && a[0] == a[2])       //a_x = a_y = a_z -> sphere
            {
                // For a sphere each factor is 1/3. The sphere, cylinder, penny and spheroid
                // branches all build a diagonal whose three factors sum to 1.
                results[0, 0] = results[1, 1] = results[2, 2] = 1.0/3.0;
            }
            else if (a[0] == double.PositiveInfinity)   //circular and elliptic cylinder
            {
                if (a[1] == double.PositiveInfinity)
                {
                    // With two infinite axes, all weight goes to the remaining finite axis, giving
                    // diag(0, 0, 1) in sorted order.
                    results[1, 1] = results[0, 0] = 0; results[2, 2] = 1;
                }
                else
                {
                    // With one infinite axis, the weight is split between the two finite axes
                    // inversely to their lengths. For example, sorted axes (inf, 3, 1) give 1/4
                    // and 3/4, and equal finite axes give 1/2 each.
                    results[1, 1] = a[2] / (a[1] + a[2]);
                    results[2, 2] = a[1] / (a[1] + a[2]);
                    results[0, 0] = 0;
                }
            }
            else if (a[0] == a[1] && Functions.IsMuchMore(a[0], a[2]))      //a_x=a_y and a_x>>a_z -> penny-shape
            {
                // Thin-disc closed form: both in-plane factors are pi*a2/(4*a0), and the third
                // takes the rest. For example, if a = (100, 100, 1) reaches this branch, it gives
                // about 0.00785 twice and about 0.9843.
                results[1, 1] = temp = Math.PI * a[2] / (4 * a[0]);
                results[0, 0] = temp;
                results[2, 2] = 1 - Math.PI * a[2] / (2 * a[1]);
            }

            else if (a[0] == a[1] && a[0] > a[2])           //a_x = a_y > a_z => oblate spheroidal  
            {
                // Oblate spheroid in closed form; the third factor is set from the first so that
                // the diagonal sums to 1.
                results[1, 1] = results[0, 0] = temp = (a[0] * a[0] * a[2] / (2 * Math.Pow(a[0] * a[0] - a[2] * a[2], 1.5))) * (Math.Acos(a[2] / a[0]) - (a[2] / a[0]) * Math.Pow(1 - (a[2] * a[2]) / (a[0] * a[0]), 0.5));
                results[2, 2] = 1 - 2 * results[0, 0];
            }
            else if (a[1] == a[2])           //a_x>a_y=a_z => prol.sphero
            {
                // Prolate spheroid with a[0] as the long axis; as in the oblate case, the
                // remaining factor is one minus twice the pair.
                results[1, 1] = results[2, 2] = temp = a[1] * a[1] * a[0] / (2 * Math.Pow(a[0] * a[0] - a[1] * a[1], 1.5)) * ((a[0] / a[1]) * Math.Pow(a[0] * a[0] / (a[1] * a[1]) - 1, 0.5) - Functions.ACosh(a[0] / a[1]));
                results[0, 0] = 1 - 2 * results[1, 1];
            }

            else                                            //general ellipsoid
            {
                double F1, E1, m;
                double temp1 = a[0] * a[0];
                double temp2 = a[1] * a[1];
                double temp3 = a[2] * a[2];

                // All three axes differ here, with a0 the largest after sorting. m and the
                // amplitude phi are fed to the incomplete elliptic integrals of the first kind
                // (F1) and second kind (E1), and the three factors are written in terms of them.
                m = (temp1 - temp2) / (temp1 - temp3);




                double phi = Math.Asin(Math.Sqrt(1 - temp3 / temp1));
                F1 = Elliptic.incompleteellipticintegralk(phi, m);
                E1 = Elliptic.incompleteellipticintegrale(phi, m);

                results[0, 0] = a[0] * a[1] * a[2] / ((temp1 - temp2) * Math.Sqrt(temp1 - temp3)) * (F1 - E1);
                results[1, 1] = a[0] * a[1] * a[2] * ((Math.Sqrt(temp1 - temp3) / ((temp1 - temp2) * (temp2 - temp3))) * E1 - F1 / ((temp1 - temp2) * Math.Sqrt(temp1 - temp3)) - a[2] / (a[0] * a[1] * (temp2 - temp3)));
                results[2, 2] = a[0] * a[1] * a[2] * (E1 / ((temp3 - temp2) * Math.Sqrt(temp1 - temp3)) + a[1] / (a[0] * a[2] * (temp2 - temp3)));
            }
            results = results.Unsort(number);

            return results;

        }

        //convert type Inclusion to string - returns name of inclusion
        public override string ToString()
        {
            return name;
        }

        //clear of heat conduction tensor and volume fraction
        public void ClearInclusion()
        {
            // Returns the object to the default-constructor state. The semi-axes become 1 rather
            // than 0, which keeps ShapeTensor finite; the tensors are cleared, the fraction
            // becomes zero, the name empty and the orientation flag false.
            ClearConstituent();
            _a[0] = _a[1] = _a[2] = 1;
            _EulerAngles.Clear();
            _VolumeFrac = 0;
            name = "";
            _RandomOrientation = false;

        }


        public XmlElement ToXml(XmlDocument xmldoc)
        {
            // Writes name and random_orientation as attributes, then four children: vol_frac,
            // semi_axes, Euler_angles and heat_conduction. FromXml needs exactly those four
            // children but accepts them in any order.
            XmlElement results = xmldoc.CreateElement("inclusion");
            XmlElement child;
            XmlAttribute attr = xmldoc.CreateAttribute("name");
            attr.Value = name;
            results.SetAttributeNode(attr);
            results.SetAttribute("random_orientation", XmlConvert.ToString(RandomOrientation));

            //volume fraction of inclusion
            child = xmldoc.CreateElement("vol_frac");
            // Formats with Constants.Separators.FormatProvider rather than the current culture.
            child.InnerText = Convert.ToString(VolFrac, Constants.Separators.FormatProvider);
            results.AppendChild(child);


            results.AppendChild(SemiAxes.ToXml(xmldoc, "semi_axes"));

            results.AppendChild(EulerAngles.ToXml(xmldoc, "Euler_angles"));

            results.AppendChild(HeatConducTensor.ToXml(xmldoc, "heat_conduction"));


            return results;
        }

        public void FromXml(XmlNode xmlnode)
        {

            string type = "";
            // Clears first, so every field ends at its default before the XML is read. The name
            // then defaults to "new inclusion" unless a name attribute overrides it.
            ClearInclusion();
            int[] cnt = new int[4] { 0, 0, 0, 0 };
            name = "new inclusion";

            //read name
            int i;
            // Attributes other than name and random_orientation are ignored. XmlConvert.ToBoolean
            // throws on anything but the XML boolean forms.
            for (i = 0; i < xmlnode.Attributes.Count; i++)
                if (xmlnode.Attributes[i].Name == "name")
                    name = xmlnode.Attributes[i].Value;
                else if (xmlnode.Attributes[i].Name == "random_orientation")
                    _RandomOrientation = XmlConvert.ToBoolean(xmlnode.Attributes[i].Value);


           
                //we need four children
                if (xmlnode.ChildNodes.Count != 4)
                    throw new Exception("xml: inclusion: wrong number of children!!!");

                // ChildNodes counts every node, including comments and text, so the element must
                // hold exactly four child nodes; each one is dispatched by its element name.
                for (i = 0; i < 4; i++)
                {
                    switch (xmlnode.ChildNodes[i].Name)
                    {
                        case "vol_frac":
                            cnt[0]++;
                            _VolumeFrac = Functions.StringToDouble(xmlnode.ChildNodes[i].InnerText, "xml: inclusion: wrong vol_frac!!!");

                            break;
                        case "tensor":
                            // A tensor child is routed by its name attribute. Its values are
                            // written into the live SemiAxes, EulerAngles or HeatConducTensor
                            // objects through their getters.
                            int j = 0;
                            while (j < xmlnode.ChildNodes[i].Attributes.Count)
                            {
                                if (xmlnode.ChildNodes[i].Attributes[j].Name == "name")
                                    type = xmlnode.ChildNodes[i].Attributes[j].Value;
                                j++;
                            }

                            switch (type)
                            {
                                case "semi_axes":
                                    cnt[1]++;
                                    SemiAxes.FromXml(xmlnode.ChildNodes[i]);
                                    break;
                                case "Euler_angles":
                                    cnt[2]++;
                                    EulerAngles.FromXml(xmlnode.ChildNodes[i]);
                                    break;
                                case "heat_conduction":
                                    cnt[3]++;
                                    HeatConducTensor.FromXml(xmlnode.ChildNodes[i]);
                                    break;
                                default:
                                    throw new Exception("xml: inclusion: wrong tensor name!!!");
                            }
                            break;
                        default:
                            throw new Exception("xml: inclusion: wrong tensor child!!!");
                    }
                }

                // cnt counts each parameter kind. With exactly four children, a duplicate such as
                // two vol_frac nodes leaves another count at 0 and throws here.
                if (cnt[0] != 1 || cnt[1] != 1 || cnt[2] != 1 || cnt[3] != 1)
                    throw new Exception("xml: inclusion: there miss some inclusion parameters!!!");

            
        }



    }


    public class Matrix : Constituent
    {
        public Matrix()
            : base()
        {



        }

        public Matrix(double HeatCoef)  //isotropic heat conduction
            : base(HeatCoef)
        {
        }

        public Matrix(Tensor HeatCoef)      //anisotropic heat conduction
            : base(HeatCoef)
        {
        }

        public Matrix(double HeatCoef0, double HeatCoef1, double HeatCoef2)  //orthotropic heat conduction
            : base(HeatCoef0, HeatCoef1, HeatCoef2)
        {

        }


        public Matrix(Matrix oa)
            : base(oa)
        {
        }
        //clear of heat conduction tensor
        public void ClearMatrix()
        {
            ClearConstituent();
        }
        /// <summary>
        /// Produces a matrix element with a single heat_conduction tensor child, the only shape its
        /// FromXml accepts.
        /// </summary>
        public XmlElement ToXml(XmlDocument xmldoc)
        {
            XmlElement results = xmldoc.CreateElement("matrix");

            results.AppendChild(HeatConducTensor.ToXml(xmldoc, "heat_conduction"));

            return results;

        }
        public void FromXml(XmlNode xmlnode)
        {
            // Clears the existing tensor first; the stored Tensor object is reused and filled in
            // place.
            ClearMatrix();

            if (xmlnode.ChildNodes.Count != 1)
                throw new Exception("xml: matrix: wrong number of children!!!");

            string temp;
            // Tensor.FromXml returns the name it read. The tensor is already filled by the time a
            // wrong name causes the throw below.
            temp = HeatConducTensor.FromXml(xmlnode.ChildNodes[0]);
            if (temp != "heat_conduction")
                throw new Exception("xml: matrix: there isn't tensor of heat conduction!!!");

        }



    }
}
