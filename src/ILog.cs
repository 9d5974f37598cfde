namespace NORRONEX.Solvitra
{
    //Output of ASCII text produced in a program: a file, the console, a text box or nothing
    public interface ILog
    {
        /// <summary>
        /// Write adds no line end. The WriteLine overloads do.
        /// </summary>
        void Write(string text);

        void WriteLine(string line);

        void WriteLine();
    }
}
