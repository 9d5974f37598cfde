using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    public class PrintTests
    {
        [Fact]
        public void ALongLogIsPrintedPageByPage()
        {
            string log = string.Join("\r\n", Enumerable.Range(1, 290).Select(i => "line " + i));
            PrintText print = new PrintText(log, new PrintDialog(), "project");
            MethodInfo printPage = typeof(PrintText).GetMethod("printDocument3_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic);

            using (Bitmap bitmap = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // a page that holds 50 lines
                int height = (int)(50 * SystemFonts.DefaultFont.GetHeight(graphics));
                Rectangle margins = new Rectangle(50, 50, 700, height);
                PrintPageEventArgs page = new PrintPageEventArgs(graphics, margins, new Rectangle(0, 0, 850, 1100), new PageSettings());
                int pages = 0;
                do
                {
                    printPage.Invoke(print, new object[] { print, page });
                    pages++;
                    if (pages == 1)
                    {
                        Assert.StartsWith("line 51\r\n", print.textToPrint);
                    }
                }
                while (page.HasMorePages && pages < 20);

                Assert.Equal(6, pages);
            }
        }
    }
}
