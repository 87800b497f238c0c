/*
 * Checks that FrugalStructList keeps added items in order as its array grows, and that a default
 * list holds nothing and rejects every index.
 */
using System;
using RosterViewerLib.SimpleFramework.Media;
using Xunit;

namespace RosterViewerLib.Tests;

public class FrugalStructListTests
{
    [Fact]
    public void ItemsAddedPastTheFirstCapacityAllStayInOrder()
    {
        var list = new FrugalStructList<double>();
        // The list starts with room for two items and doubles, so five items force growth to four
        // and then to eight.
        for (int i = 0; i < 5; i++)
            list.Add(i * 1.5);

        Assert.Equal(5, list.Count);
        for (int i = 0; i < 5; i++)
            Assert.Equal(i * 1.5, list[i]);
        Assert.Throws<ArgumentOutOfRangeException>(() => list[5]);
    }

    [Fact]
    public void DefaultListIsEmpty()
    {
        FrugalStructList<SGradientStop> list = default;

        Assert.Equal(0, list.Count);
        Assert.Throws<ArgumentOutOfRangeException>(() => list[0]);
    }
}
