using System;
using CalroVex.EventObserver;
using Xunit;

public class EventObserverTests
{
    [Fact]
    public void FlagValuesAreDistinctSingleBits()
    {
        foreach (Type type in new[] { typeof(RxMessageTypes), typeof(RxPacketErrorLayers) })
        {
            int seen = 0;
            foreach (int value in Enum.GetValues(type))
            {
                Assert.Equal(0, value & (value - 1));
                Assert.Equal(0, seen & value);
                seen |= value;
            }
        }
    }
}
