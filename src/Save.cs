/*
 * Writes a project as XML. Each SaveProject overload creates one XmlDocument and has the matrix
 * and every inclusion build its element in that document. WriteProject then puts them under a
 * project element that carries the name attribute, with the matrix first and the inclusions in
 * list order, which is the layout Load's ReadProject accepts. An empty inclusion list gives a
 * project holding only its matrix.
 */
using System.Collections.Generic;
using System.Xml;

namespace NORRONEX.Solvitra
{
    //Writes a project file that Load reads:
    //<project name="..."><matrix>...</matrix><inclusion name="...">...</inclusion>...</project>
    public class Save
    {
        public static void SaveProject(heat.Matrix matrix, List<heat.Inclusion> inclusions, string projectName, string fileName)
        {
            XmlDocument document = new XmlDocument();
            // Nodes can only be appended inside the XmlDocument that created them, so the same
            // document is handed to every ToXml call.
            WriteProject(document, projectName, fileName, matrix.ToXml(document), inclusions.ConvertAll(inclusion => inclusion.ToXml(document)));
        }

        public static void SaveProject(elasticity.Matrix matrix, List<elasticity.Inclusion> inclusions, string projectName, string fileName)
        {
            XmlDocument document = new XmlDocument();
            WriteProject(document, projectName, fileName, matrix.ToXml(document), inclusions.ConvertAll(inclusion => inclusion.ToXml(document)));
        }

        private static void WriteProject(XmlDocument document, string projectName, string fileName, XmlElement matrix, List<XmlElement> inclusions)
        {
            XmlElement project = document.CreateElement("project");
            project.SetAttribute("name", projectName);
            project.AppendChild(matrix);
            foreach (XmlElement inclusion in inclusions)
            {
                project.AppendChild(inclusion);
            }
            document.AppendChild(project);
            // XmlDocument.Save replaces whatever the file held before.
            document.Save(fileName);
        }
    }
}
