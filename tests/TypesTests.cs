// Rules resting on the game's own types: the message bus that carries every purchase and hand-off,
// and the money text with its unit suffixes.
using System.Numerics;
using UnityEngine;
using Xunit;

public class TypesTests
{
    [Fact]
    public void RegisteredListenersGetStringAndGameObjectMessages()
    {
        StandIn.Reset();
        string got = null;
        GameObject gotCar = null;
        var bus = EZMessageT.Instance;
        bus.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.CreateNewEntrance.ToString(), m => got = m, DelegeteType.SINGULAR);
        bus.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>("Machine1", c => gotCar = c, DelegeteType.SINGULAR);
        var car = new GameObject("car");

        bus.SendMessage(TypeOfMessage.CreateNewEntrance, "Entrance");
        bus.SendMessage("Machine1", car);
        bus.SendMessage("Machine2", "nobody listens");

        Assert.Equal("Entrance", got);
        Assert.Same(car, gotCar);
    }

    [Theory]
    [InlineData("999", "999")]
    [InlineData("1234567", "1.23M")]
    [InlineData("500000", "500K")]
    [InlineData("5000000000000000", "5aa")]
    public void MoneyIsShownWithItsUnit(string money, string shown)
    {
        Assert.Equal(shown, EZNumber.serializeNumber(BigInteger.Parse(money)));
    }
}
