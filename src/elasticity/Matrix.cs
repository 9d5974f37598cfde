/*
 * Holds the matrix phase of an elasticity project as a Constituent, with every constructor passing
 * straight to the base. In XML it is a matrix element with exactly one child, the tensor named
 * stiffness_matrix, which Save writes through ToXml and Load reads through FromXml.
 */
using System;
using System.Xml;

namespace NORRONEX.Solvitra.elasticity
{
    #region Matrix
    public class Matrix : Constituent
    {
        public Matrix()
        {
        }

        public Matrix(Tensor StiffMatrix) : base(StiffMatrix)
        {
        }

        public Matrix(double E , double ny) : base(E, ny)
        {
        }

        public Matrix(Matrix oa) : base(oa){}

        //========================================

        public void ClearMatrix()
        {
            ClearConstituent();
        }

        //======== XML FUNCTIONS ====================

        public XmlElement ToXml(XmlDocument xmldoc)
        {
            XmlElement matrix = xmldoc.CreateElement("matrix");
            matrix.AppendChild(StiffnessMatrix.ToXml(xmldoc, "stiffness_matrix"));
            return matrix;
        }

        public void FromXml(XmlNode xmlnode)
        {
            // Clearing first means no value from an earlier project survives a read.
            ClearMatrix();
            if(xmlnode.ChildNodes.Count != 1)
                throw new Exception("Elasticity: xml: matrix: wrong number of children!!!");
            // The tensor is read before its returned name is compared, so a tensor with the wrong
            // name throws only after its values are loaded.
            if(StiffnessMatrix.FromXml(xmlnode.ChildNodes[0]) != "stiffness_matrix")
                throw new Exception("Elasticity: xml: matrix: there isn't tensor of heat conduction!!!");
        }
    }
    #endregion
}
