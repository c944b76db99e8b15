/*
 * Counts the pages PrintDiag lays out for a report by printing its document to a
 * PreviewPrintController, which renders the pages in memory without a printer. The document is the
 * private _printDoc field, reached through reflection.
 */
using System.Drawing.Printing;
using System.Reflection;
using UpAndGo;
using Utility;
using Xunit;

public class PrintTests
{
    static int Pages(PrintData data)
    {
        Global.CurrentCard = new RemovableMedia { Brand = "rennevia" };
        PrintDiag diag = new PrintDiag(data);
        PrintDocument document = (PrintDocument)typeof(PrintDiag).GetField("_printDoc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(diag);
        PreviewPrintController preview = new PreviewPrintController();
        document.PrintController = preview;
        document.Print();
        // GetPreviewPageInfo holds one entry for each page printed.
        return preview.GetPreviewPageInfo().Length;
    }

    [Fact]
    public void AShortReportIsOnePageAndALongOneMore()
    {
        PrintData data = new PrintData();
        data.Vehicle.Plate = "AB123CD";
        data.AddEcuInfo("ECU : 1.2");
        data.AddParameter("FC0100000001");
        data.AddParamDescription(0, "Speed");
        data.AddParamValue(0, "12");
        data.AddError("Sensor low-1");
        Assert.Equal(1, Pages(data));

        // Adding 119 more parameters and errors, each parameter with a description and one value,
        // pushes the report past three pages.
        for (int i = 1; i < 120; i++)
        {
            data.AddParameter("FC01000000" + i);
            data.AddParamDescription(i, "Parameter " + i);
            data.AddParamValue(i, i.ToString());
            data.AddError("Error " + i + "-" + (i % 5));
        }
        Assert.True(Pages(data) > 3);
    }
}
