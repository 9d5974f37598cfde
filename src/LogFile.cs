using System;
using System.IO;
using System.Windows.Forms;

namespace NORRONEX.Solvitra
{
    //Implements ILog interface - can be used for hardcopy of ASCII text produced in a program
    public class LogFile : ILog, IDisposable
    {
        //
        //attributes
        //
        private StreamWriter _sw;

        /*<summary>
        Constructor to create a log.
        </summary>*/
        /*<parameters>
        <para>filename - name of the file to be created and used as a log -MUST be provided.</para>
        </parameters>
        */
        public LogFile(string filename)
        {
            // Any existing file with this name is overwritten.
            _sw = File.CreateText(filename);
            // Each write reaches the file immediately, so the log survives even if Dispose is
            // never called.
            _sw.AutoFlush = true;
        }

        /*<summary>
        <para>Write text to Log file.</para>
        </summary>*/
        public void Write(string text)
        {
            _sw.Write(text);
        }

        /*<summary>
        <para>Write text and ending newline to Log file.</para>
        </summary>*/
        public void WriteLine(string line)
        {
            _sw.WriteLine(line);
        }

        public void WriteLine()
        {
            _sw.WriteLine();
        }

        /*<summary>
        <para>Closes the log file.</para>
        </summary>*/
        public void Dispose()
        {
            // Writes after this throw ObjectDisposedException.
            _sw.Dispose();
        }
    }
}
