/*
 * Implements ILog by passing every write straight to the console.
 */
using System;

namespace NORRONEX.Solvitra
{
   public class LogConsole : ILog
    {
        public void Write(string text)
        {
            Console.Write(text);
        }

        public void WriteLine(string line)
        {
            Console.WriteLine(line);
        }

        public void WriteLine()
        {
            Console.WriteLine();
        }
    }
}
