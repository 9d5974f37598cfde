/*
 * Reads a project XML file into either the heat or the elasticity objects. Each overload builds a
 * fresh matrix and an empty inclusion list, then passes ReadProject two readers: the matrix's own
 * FromXml, and a lambda that makes one new inclusion for each inclusion node and appends it.
 * ReadProject checks the root, hands the children to these readers in document order, counts the
 * matrices and returns the project's name attribute. Only after that are the out parameters set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NORRONEX.Solvitra
{
    //Reads a project file written by Save:
    //<project name="..."><matrix>...</matrix><inclusion name="...">...</inclusion>...</project>
    public class Load
    {
        /// <summary>
        /// The overload is picked by the declared types of the caller's out variables. Inclusions
        /// are added in the order their nodes appear in the file.
        /// </summary>
        public static void LoadToProject(out heat.Matrix matrix, out List<heat.Inclusion> inclusions, out string projectName, string fileName)
        {
            heat.Matrix readMatrix = new heat.Matrix();
            List<heat.Inclusion> readInclusions = new List<heat.Inclusion>();
            projectName = ReadProject(fileName, readMatrix.FromXml, node =>
            {
                heat.Inclusion inclusion = new heat.Inclusion();
                inclusion.FromXml(node);
                readInclusions.Add(inclusion);
            });
            // The outputs are assigned only after ReadProject returns. If it throws, the caller's
            // variables are never written.
            matrix = readMatrix;
            inclusions = readInclusions;
        }

        public static void LoadToProject(out elasticity.Matrix matrix, out List<elasticity.Inclusion> inclusions, out string projectName, string fileName)
        {
            elasticity.Matrix readMatrix = new elasticity.Matrix();
            List<elasticity.Inclusion> readInclusions = new List<elasticity.Inclusion>();
            projectName = ReadProject(fileName, readMatrix.FromXml, node =>
            {
                elasticity.Inclusion inclusion = new elasticity.Inclusion();
                inclusion.FromXml(node);
                readInclusions.Add(inclusion);
            });
            matrix = readMatrix;
            inclusions = readInclusions;
        }

        //hands the matrix and each inclusion to their readers and returns the project name
        private static string ReadProject(string fileName, Action<XmlNode> readMatrix, Action<XmlNode> readInclusion)
        {
            // document.Load throws if the file is missing or is not well-formed XML, before any
            // project check is made.
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlElement project = document.DocumentElement;
            if (project.Name != "project")
            {
                throw new Exception("xml: project: wrong root element!!!");
            }

            int matrices = 0;
            // Each matrix child is passed to readMatrix before the count is checked. With two
            // matrix children, the second is read over the first, and then the count check throws.
            foreach (XmlNode child in project.ChildNodes)
            {
                switch (child.Name)
                {
                    case "matrix":
                        matrices++;
                        readMatrix(child);
                        break;
                    case "inclusion":
                        readInclusion(child);
                        break;
                    // Any other child throws, including an XML comment, whose Name is "#comment".
                    default:
                        throw new Exception("xml: project: wrong child!!!");
                }
            }
            // Both a file with no matrix child and a file with several end here.
            if (matrices != 1)
            {
                throw new Exception("xml: project: there must be one matrix!!!");
            }
            return project.GetAttribute("name");
        }
    }
}
