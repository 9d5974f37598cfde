/*
 * Extends the elasticity Inclusion with four unit-cell sizes a, b, g and h, plus a DataXY
 * histogram. ToXmlh writes a tow element made of a unit_cell holding the four sizes, a vol_frac,
 * and the semi_axes, Euler_angles and stiffness_matrix tensors. FromXmlh reads that layout back:
 * it accepts the five children in any order but requires each exactly once. The copy constructor
 * carries the histogram over, but neither XML method reads or writes it.
 */
using System;
using System.Xml;

namespace NORRONEX.Solvitra.elasticity
{
    public class Tow : Inclusion
    {
        /// <summary>
        /// The sizes are 0 after the default constructor and after ClearTow.
        /// </summary>
        private double _a_size;
        private double _b_size;
        private double _g_size;
        private double _h_size;
        private DataXY _histogram = new DataXY();
        //============== CONSTRUCTORS ===================

        public Tow()
        {
            _a_size = _b_size = _g_size = _h_size = 0;
        }

        /// <summary>
        /// Base state comes from oa and the sizes come from the arguments. The histogram starts as
        /// the empty DataXY from its field initializer.
        /// </summary>
        public Tow(double A, double B, double G, double H,
            Inclusion oa) : base(oa)
        {
            _a_size = A;
            _b_size = B;
            _g_size = G;
            _h_size = H;
        }

        public Tow(Tow oa) : base(oa)
        {
            _a_size = oa._a_size;
            _b_size = oa._b_size;
            _g_size = oa._g_size;
            _h_size = oa._h_size;
            // A new DataXY is built from oa's histogram, so the copy and the source do not hold
            // the same DataXY object.
            _histogram = new DataXY(oa._histogram);
        }

        //============== PROPERTIES ===================

        public double a
        {
            get
            {
                return _a_size;
            }
            set
            {
                _a_size = value;
            }
        }

        public double b
        {
            get
            {
                return _b_size;
            }
            set
            {
                _b_size = value;
            }
        }

        public double g
        {
            get
            {
                return _g_size;
            }
            set
            {
                _g_size = value;
            }
        }

        public double h
        {
            get
            {
                return _h_size;
            }
            set
            {
                _h_size = value;
            }
        }

        public DataXY histogram
        {
            get
            {
                return _histogram;
            }
            set
            {
                // The setter stores the given reference as it is.
                _histogram = value;
            }
        }

        //======== PUBLIC FUNCTIONS ====================

        public void ClearTow()
        {
            // The base is cleared first and then the sizes. The histogram keeps its content.
            ClearInclusion();
            _a_size = _b_size = _g_size = _h_size = 0;
        }

        //======== XML FUNCTIONS ====================

        public XmlElement ToXmlh(XmlDocument xmldoc)
        {
            // The unit_cell children are written in the order a, b, g, h. Every number is
            // formatted with Constants.Separators.FormatProvider rather than the current culture.
            XmlElement tow = xmldoc.CreateElement("tow");
            XmlElement unitCell = xmldoc.CreateElement("unit_cell");
            XmlElement tens = xmldoc.CreateElement("a");
            tens.InnerText =  Convert.ToString(a, Constants.Separators.FormatProvider);
            unitCell.AppendChild(tens);
            tens = xmldoc.CreateElement("b");
            tens.InnerText =  Convert.ToString(b, Constants.Separators.FormatProvider);
            unitCell.AppendChild(tens);
            tens = xmldoc.CreateElement("g");
            tens.InnerText =  Convert.ToString(g, Constants.Separators.FormatProvider);
            unitCell.AppendChild(tens);
            tens = xmldoc.CreateElement("h");
            tens.InnerText =  Convert.ToString(h, Constants.Separators.FormatProvider);
            unitCell.AppendChild(tens);
            tow.AppendChild(unitCell);
            tens = xmldoc.CreateElement("vol_frac");
            tens.InnerText =  Convert.ToString(VolFrac, Constants.Separators.FormatProvider);
            tow.AppendChild(tens);
            // These names become the tensors' name attributes, and FromXmlh dispatches on them
            // under its "tensor" case.
            tow.AppendChild(SemiAxes.ToXml(xmldoc, "semi_axes"));
            tow.AppendChild(EulerAngles.ToXml(xmldoc, "Euler_angles"));
            tow.AppendChild(StiffnessMatrix.ToXml(xmldoc, "stiffness_matrix"));
            return tow;
        }

        public void FromXmlh(XmlNode xmlnode)
        {
            string attrValue = "";
            // Clearing first leaves nothing from a previous read. name is reset to "" and then
            // taken from the element's name attribute if there is one.
            ClearTow();
            // The counters are indexed as follows: slot 0 is vol_frac, 1 semi_axes, 2
            // Euler_angles, 3 stiffness_matrix and 4 unit_cell. The final check requires every
            // slot to equal 1.
            int[] par = {0, 0, 0, 0, 0};//counter
            name = "";
            for(int i = 0; i < xmlnode.Attributes.Count; i++)
            {
                if(xmlnode.Attributes[i].Name == "name")
                    name = xmlnode.Attributes[i].Value;
            }
            // There must be exactly five children, and the final check demands one of each kind.
            // For example, two vol_frac among the five leave some other counter at 0, and the read
            // throws at the end.
            if(xmlnode.ChildNodes.Count != 5)
                throw new Exception("xml: inclusion: wrong number of children!!!");
            for(int i = 0; i < 5; i++)
            {
                string childName = xmlnode.ChildNodes[i].Name;
                switch(childName)
                {
                    case "unit_cell":
                        par[4]++;
                        if(xmlnode.ChildNodes[i].ChildNodes.Count != 4)
                            throw new Exception("xml: tow: wrong unit_cell!!!");
                        // unit_cell needs exactly four children, each named a, b, g or h. The
                        // sizes are not counted: a repeated name overwrites the earlier value, and
                        // the size it displaced stays 0 from ClearTow.
                        for(int j = 0; j < 4; j++)
                        {
                            childName = xmlnode.ChildNodes[i].ChildNodes[j].Name;
                            switch(childName)
                            {
                                case "a":
                                    _a_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText,
                                        "xml: tow: wrong a!!!");
                                    break;
                                case "b":
                                    _b_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText,
                                        "xml: tow: wrong b!!!");
                                    break;
                                case "g":
                                    _g_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText,
                                        "xml: tow: wrong g!!!");
                                    break;
                                case "h":
                                    _h_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText,
                                        "xml: tow: wrong h!!!");
                                    break;
                                default:
                                    throw new Exception("xml: tow: wrong tensor name!!!");
                            }
                        }
                        break;
                    case "vol_frac":
                        par[0]++;
                        VolFrac = Functions.StringToDouble(xmlnode.ChildNodes[i].InnerText,
                            "xml: tow: wrong vol_frac!!!");
                        break;
                    case "tensor":
                        // attrValue is not reset between children. A tensor with no name attribute
                        // takes the previous tensor's name, that counter reaches 2, and the final
                        // check throws. If the first tensor has no name, "" falls to the default
                        // case.
                        for(int j = 0; j < xmlnode.ChildNodes[i].Attributes.Count; j++)
                        {
                            if(xmlnode.ChildNodes[i].Attributes[j].Name == "name")
                                attrValue = xmlnode.ChildNodes[i].Attributes[j].Value;
                        }
                        switch(attrValue)
                        {
                            case "semi_axes":
                                par[1]++;
                                SemiAxes.FromXml(xmlnode.ChildNodes[i]);
                                break;
                            case "Euler_angles":
                                par[2]++;
                                EulerAngles.FromXml(xmlnode.ChildNodes[i]);
                                break;
                            case "stiffness_matrix":
                                par[3]++;
                                StiffnessMatrix.FromXml(xmlnode.ChildNodes[i]);
                                break;
                            default:
                                throw new Exception("xml: tow: wrong tensor name!!!");
                        }
                        break;
                    default:
                        throw new Exception("xml: tow: wrong tensor child!!!");
                }
            }
            if(par[0] != 1 || par[1] != 1 || par[2] != 1
                || par[3] != 1 || par[4] != 1)
                throw new Exception("xml: tow: there miss some tow parameters!!!");
        }
    }
}
