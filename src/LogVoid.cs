/*
 * Acts as an ILog that discards everything written to it.
 */
namespace NORRONEX.Solvitra
{
    public class LogVoid : ILog
    {
        public void Write(string text)
        {

        }

        public void WriteLine(string line)
        {

        }

        public void WriteLine()
        {

        }
    }
}
