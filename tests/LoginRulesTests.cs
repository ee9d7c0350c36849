using CommonLibrary;
using Xunit;
using S = CommonLibrary.SignalStrengthLogic.SignalStrengthStates;

// The rules the login jobs rest on.
public class LoginRulesTests
{
    [Theory]
    [InlineData(new[] { true, true, true, true, true }, S.GOOD)]
    [InlineData(new[] { false, false, false, false, false }, S.DISCONNECTED)]
    [InlineData(new[] { false, false, true, true, true }, S.MODERATE)]   // the three latest answered
    [InlineData(new[] { true, true, true, true, false }, S.MODERATE)]    // the latest missed
    [InlineData(new[] { true, false, true, false, false }, S.POOR)]
    [InlineData(new[] { false, false, false, false, true }, S.POOR)]
    public void ConnectionCheckerStrengthFromTheLastFivePings(bool[] pings, S expected)
    {
        Assert.Equal(expected, SignalStrengthLogic.getSignalStrength(pings));
    }

    [Fact]
    public void LaunchUrlQueriesParseKeyValuePairs()
    {
        GameData.Instance.setUrlQueries("rx=1&ry&rz=a=b&rx=2");
        var q = GameData.Instance.urlQueries;
        Assert.Equal("2", q["rx"]);   // a repeated key keeps the last value
        Assert.Equal("", q["ry"]);    // a key with no value maps to empty
        Assert.Equal("a", q["rz"]);   // only the text up to the next "=" is kept
    }
}
