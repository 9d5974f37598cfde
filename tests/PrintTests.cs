/*
 * Calls PrintText's two private page handlers by reflection, drawing on one 850×1100 bitmap with
 * margins sized to hold 50 lines of the default font. Each handler is called page after page while
 * HasMorePages stays set, as a printer would call it. The test checks that 290 lines print as 6
 * pages, and that a repeated print, and a print after a preview, start again from the whole log.
 */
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
            MethodInfo previewPage = typeof(PrintText).GetMethod("printDocument1_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic);

            using (Bitmap bitmap = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // a page that holds 50 lines
                int height = (int)(50 * SystemFonts.DefaultFont.GetHeight(graphics));
                Rectangle margins = new Rectangle(50, 50, 700, height);
                // pages of one print job, or of one preview
                Func<MethodInfo, int> job = handler =>
                {
                    PrintPageEventArgs page = new PrintPageEventArgs(graphics, margins, new Rectangle(0, 0, 850, 1100), new PageSettings());
                    int pages = 0;
                    do
                    {
                        handler.Invoke(print, new object[] { print, page });
                        pages++;
                        if (pages == 1 && handler == printPage)
                        {
                            Assert.StartsWith("line 51\r\n", print.textToPrint);
                        }
                    }
                    while (page.HasMorePages && pages < 20);
                    return pages;
                };

                // 290 lines at 50 per page make five full pages and a sixth page with 40 lines.
                Assert.Equal(6, job(printPage));
                // the same log printed again, and after a preview, has all its pages again
                Assert.Equal(6, job(printPage));
                Assert.True(job(previewPage) > 1);
                Assert.Equal(6, job(printPage));
            }
        }
    }
}
