/*
 * Checks how PrintData parses the lines of a diagnosis: ECU info into name and value pairs,
 * parameters into a fastcode, a description and values, and error lines into a description and a
 * type.
 */
using UpAndGo;
using Xunit;

public class PrintDataTests
{
    [Fact]
    public void EcuInfoParametersAndErrorsAreParsed()
    {
        PrintData data = new PrintData();
        data.AddEcuInfo("ECU : 1.2");
        // A line with one separator splits into name and value. This one has two, so the whole
        // line stays as the name with an empty value. The empty line after it adds no entry.
        data.AddEcuInfo("Code : A : B");
        data.AddEcuInfo("");
        Assert.Equal(2, data.EcuInfo.Count);
        Assert.Equal(new[] { "ECU", "1.2" }, new[] { data.EcuInfo[0].Name, data.EcuInfo[0].Value });
        Assert.Equal(new[] { "Code : A : B", "" }, new[] { data.EcuInfo[1].Name, data.EcuInfo[1].Value });

        // The FC prefix is dropped, so FC0100000001 gives the fastcode 0100000001.
        data.AddParameter("FC0100000001");
        data.AddParamDescription(0, "Speed");
        // The comma is read as a decimal point and the surrounding spaces are trimmed. ' 12,5 km/h
        // ' is shown as '12.5 km/h', and 12.5 becomes the maximum.
        data.AddParamValue(0, " 12,5 km/h ");
        data.AddParamValue(0, "-3");
        data.AddParamValue(0, "n/a");
        data.AddParameter("fc02AB");
        data.AddParamDescription(1, null);
        data.AddParamValue(1, "ON");
        PrintData.BBParam speed = data.Parameters[0], status = data.Parameters[1];
        Assert.Equal("0100000001", speed.Fastcode);
        Assert.False(speed.IsStatus);
        Assert.Equal(12.5f, speed.MaxValue);
        Assert.Equal(float.NegativeInfinity, speed.MinValue);
        Assert.Equal(new object[] { "12.5 km/h", "-3", "n/a" }, speed.DisplayedValues.ToArray());
        Assert.True(status.IsStatus);
        // The second parameter, fc02AB with the value ON, is a status with no numeric values. Its
        // null description is shown as --.
        Assert.Equal("--", status.Description);
        Assert.Empty(status.NumericValues);
        // IsFastcode trims spaces and accepts twelve characters in any case. The eleven-character
        // code is rejected.
        Assert.True(speed.IsFastcode(" 0123456789aB "));
        Assert.False(speed.IsFastcode("0123456789a"));

        // The type is what follows the last hyphen: 'Sensor-A low-P' gives 'Sensor-A low' and 'P'.
        // A line with no hyphen gets the type '-', and a trailing hyphen gives an empty type.
        data.AddError("Sensor-A low-P");
        data.AddError("No type");
        data.AddError("Trailing-");
        Assert.Equal(new[] { "Sensor-A low", "P", "No type", "-", "Trailing", "" }, new[] { data.Errors[0].Description,
            data.Errors[0].Type, data.Errors[1].Description, data.Errors[1].Type, data.Errors[2].Description, data.Errors[2].Type });
    }
}
