/*
 * Checks that both flag enums give each member its own single bit, and that a publisher passes
 * itself and the same args to each registered listener once, in registration order.
 */
using System;
using System.Collections.Generic;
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
                // x & (x - 1) clears the lowest set bit, so 4 & 3 is 0 but 6 & 5 is 4.
                Assert.Equal(0, value & (value - 1));
                // A bit already in seen means two members share it.
                Assert.Equal(0, seen & value);
                seen |= value;
            }
        }
    }

    private class Listener(List<(IEventListener, IEventPublisher, PublisherEventArgs)> calls) : IEventListener
    {
        public void OnNotification(IEventPublisher publisher, PublisherEventArgs args)
        {
            calls.Add((this, publisher, args));
        }
    }

    [Fact]
    public void NotifyReachesEachListenerOnceInOrder()
    {
        var calls = new List<(IEventListener, IEventPublisher, PublisherEventArgs)>();
        var publisher = new EventPublisher();
        var first = new Listener(calls);
        var second = new Listener(calls);
        publisher.RegisterListener(first);
        publisher.RegisterListener(second);
        var args = new PublisherEventArgs();

        publisher.NotifyListeners(args);

        // A missed, repeated or reordered call breaks the sequence match.
        Assert.Equal([(first, publisher, args), (second, publisher, args)], calls);
    }
}
