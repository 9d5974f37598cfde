namespace NORRONEX.Solvitra.heat
{
  using System;
  using System.Xml;
  using NORRONEX.Solvitra;

  /// <summary>
  /// An inclusion with unit-cell sizes a, b, g, h and an orientation histogram.
  /// </summary>
  public class Tow : Inclusion
  {
    #region Definition of variables
    /// <summary>
    /// a size of unit cell
    /// </summary>
    private double _a_size;
    /// <summary>
    /// b size of unit cell
    /// </summary>
    private double _b_size;
    /// <summary>
    /// g size of unit cell
    /// </summary>
    private double _g_size;
    /// <summary>
    /// h size of unit cell
    /// </summary>
    private double _h_size;

    /// <summary>
    /// Histogram of tow
    /// </summary>
    private DataXY _histogram = new DataXY();
    #endregion

    #region Constructors
    /// <summary>
    /// tow constructor
    /// </summary>
    public Tow()
    {
      _a_size = _b_size = _g_size = _h_size = 0.0;
    }

    /// <summary>
    /// tow constructor
    /// </summary>
    /// <param name="A">a size of unit cell</param>
    /// <param name="B">b size of unit cell</param>
    /// <param name="G">g size of unit cell</param>
    /// <param name="H">h size of unit cell</param>
    /// <param name="oa">inclusion object</param>
    public Tow(double A, double B, double G, double H, Inclusion oa)
        : base(oa)
    {
      _a_size = A;
      _b_size = B;
      _g_size = G;
      _h_size = H;
    }

    /// <summary>
    /// tow constructor
    /// </summary>
    /// <param name="oa">tow object</param> 
    public Tow(Tow oa)
        : base(oa)
    {
      _a_size = oa._a_size;
      _b_size = oa._b_size;
      _g_size = oa._g_size;
      _h_size = oa._h_size;
      // Creates a new DataXY instead of sharing the source reference.
      _histogram = new DataXY(oa._histogram);
    }
    #endregion Constructors

    #region Properties
    /// <summary>
    /// Size of unit cell a
    /// </summary>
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

    /// <summary>
    /// Size of unit cell b
    /// </summary>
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

    /// <summary>
    /// Size of unit cell g
    /// </summary>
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

    /// <summary>
    /// Size of unit cell h
    /// </summary>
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

    /// <summary>
    /// histogram of tow
    /// </summary>
    public DataXY histogram
    {
      get
      {
        return _histogram;
      }
      set
      {
        _histogram = value;
      }
    }
    #endregion Properties

    #region Functions
    /// <summary>
    /// Clear function of tow
    /// </summary>
    public void ClearTow()
    {
      ClearInclusion();
      _a_size = _b_size = _g_size = _h_size = 0.0;
    }

    /// <summary>
    /// Save a tow to a xml format. Heat version
    /// </summary>
    /// <param name="xmldoc">an xml document to save</param>
    /// <returns>an xml node with saved information</returns>
    public XmlElement ToXmlh(XmlDocument xmldoc)
    {
      // Writes five children, the exact number and kinds FromXmlh demands.
      XmlElement raiz = xmldoc.CreateElement("tow");
      XmlElement cab = xmldoc.CreateElement("unit_cell"), node;

      node = xmldoc.CreateElement("a");
      // Convert.ToString with a format provider ignores the current thread culture.
      node.InnerText = Convert.ToString(a, Constants.Separators.FormatProvider);
      cab.AppendChild(node);

      node = xmldoc.CreateElement("b");
      node.InnerText = Convert.ToString(b, Constants.Separators.FormatProvider);
      cab.AppendChild(node);

      node = xmldoc.CreateElement("g");
      node.InnerText = Convert.ToString(g, Constants.Separators.FormatProvider);
      cab.AppendChild(node);

      node = xmldoc.CreateElement("h");
      node.InnerText = Convert.ToString(h, Constants.Separators.FormatProvider);
      cab.AppendChild(node);

      raiz.AppendChild(cab);

      cab = xmldoc.CreateElement("vol_frac");
      cab.InnerText = Convert.ToString(VolFrac, Constants.Separators.FormatProvider);
      raiz.AppendChild(cab);

      raiz.AppendChild(SemiAxes.ToXml(xmldoc, "semi_axes"));
      raiz.AppendChild(EulerAngles.ToXml(xmldoc, "Euler_angles"));
      raiz.AppendChild(HeatConducTensor.ToXml(xmldoc, "heat_conduction"));
      return raiz;
    }

    /// <summary>
    /// Load a tow from a xml node
    /// </summary>
    /// <param name="xmlnode">a xml node to load</param>
    public void FromXmlh(XmlNode xmlnode)
    {
      string tag = "";
      // Fields are reset before parsing. On an exception the tow is left partly loaded.
      ClearTow();
      int[] count = new int[5];
      // Counters: [0] vol_frac, [1] semi_axes, [2] Euler_angles, [3] heat_conduction, [4]
      // unit_cell.
      count[0] = count[1] = count[2] = count[3] = count[4] = 0;

      name = "";

      for (int i = 0; i < xmlnode.Attributes.Count; i++)
      {
        if (xmlnode.Attributes[i].Name == "name")
        {
          name = xmlnode.Attributes[i].Value;
        }
      }

      // ChildNodes counts comment nodes too, so a comment inside the element makes this throw.
      if (xmlnode.ChildNodes.Count != 5)
      {
        throw (new Exception("xml: inclusion: wrong number of children!!!"));
      }

      for (int i = 0; i < 5; i++)
      {
        string jmeno = xmlnode.ChildNodes[i].Name;
        if (jmeno == "unit_cell")
        {
          count[4]++;
          if (xmlnode.ChildNodes[i].ChildNodes.Count != 4)
          {
            throw (new Exception("xml: tow: wrong unit_cell!!!"));
          }

          for (int j = 0; j < 4; j++)
          {
            jmeno = xmlnode.ChildNodes[i].ChildNodes[j].Name;
            switch (jmeno)
            {
              case "a":
                _a_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText, "xml: tow: wrong a!!!");
                break;
              case "b":
                _b_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText, "xml: tow: wrong b!!!");
                break;
              case "g":
                _g_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText, "xml: tow: wrong g!!!");
                break;
              case "h":
                _h_size = Functions.StringToDouble(xmlnode.ChildNodes[i].ChildNodes[j].InnerText, "xml: tow: wrong h!!!");
                break;
              default:
                throw (new Exception("xml: tow: wrong tensor name!!!"));
            }
          }
        }
        else if (jmeno == "vol_frac")
        {
          count[0]++;
          VolFrac = Functions.StringToDouble(xmlnode.ChildNodes[i].InnerText, "xml: tow: wrong vol_frac!!!");
        }
        else
        {
          if (jmeno != "tensor")
          {
            throw (new Exception("xml: tow: wrong tensor child!!!"));
          }
          else
          {
            for (int k = 0; k < xmlnode.ChildNodes[i].Attributes.Count; k++)
            {
              if (xmlnode.ChildNodes[i].Attributes[k].Name == "name")
              {
                tag = xmlnode.ChildNodes[i].Attributes[k].Value;
              }
            }

            switch (tag)
            {
              case "semi_axes":
                count[1]++;
                SemiAxes.FromXml(xmlnode.ChildNodes[i]);
                break;
              case "Euler_angles":
                count[2]++;
                EulerAngles.FromXml(xmlnode.ChildNodes[i]);
                break;
              case "heat_conduction":
                count[3]++;
                HeatConducTensor.FromXml(xmlnode.ChildNodes[i]);
                break;
              default:
                throw (new Exception("xml: tow: wrong tensor name!!!"));
            }
          }
        }
      }

      // Each part must appear exactly once, so five children with a duplicate still fail here.
      if (count[0] != 1 || count[1] != 1 || count[2] != 1 || count[3] != 1 || count[4] != 1)
      {
        throw (new Exception("xml: tow: there miss some tow parameters!!!"));
      }
    }
    #endregion Functions
  }
}
