/*
 * Checks two utilities of IceEngine.Utils. TimeUtil turns milliseconds into minutes, seconds and a
 * chosen number of fraction digits, with or without hours. SafeObjPool keeps static pools of
 * disposable objects by integer key. Each pool test uses its own key, since the pools outlive a
 * test.
 */
using System;
using IceEngine.Utils;
using Xunit;

public class TimeUtilTests
{
    /// <summary>
    /// 125340 ms is 2 min 5.340 s, so one digit shows 3 and two show 34. Three digits keep leading
    /// zeros, as in 007 and 045. 3725000 ms is 1 h 2 min 5 s, shown as 62 minutes without the hour.
    /// </summary>
    [Theory]
    [InlineData(125340, 1, false, "02:05:3")]
    [InlineData(125340, 2, false, "02:05:34")]
    [InlineData(125007, 3, false, "02:05:007")]
    [InlineData(125045, 3, false, "02:05:045")]
    [InlineData(3725000, 2, true, "1:02:05:00")]
    [InlineData(3725000, 2, false, "62:05:00")]
    public void FormatsMilliseconds(int time, int digits, bool showHour, string expected)
    {
        Assert.Equal(expected, TimeUtil.FormatMilliSecondsToString(time, digits, showHour));
    }
}

public class SafeObjPoolTests
{
    class Item : IDisposable
    {
        public bool disposed;
        public void Dispose() { disposed = true; }
    }

    [Fact]
    public void GetTakesTheLastAddedAndAddIgnoresAPooledObject()
    {
        Item a = new Item(), b = new Item();
        SafeObjPool<Item>.Init(1, 5);
        SafeObjPool<Item>.Add(1, a);
        SafeObjPool<Item>.Add(1, b);
        // Adding a again is ignored, so the pool holds two. Get takes the last added first, then
        // gives null on an empty pool and on a key never used.
        SafeObjPool<Item>.Add(1, a);
        Assert.Equal(2, SafeObjPool<Item>.GetRealSize(1));
        Assert.Same(b, SafeObjPool<Item>.Get(1));
        Assert.Same(a, SafeObjPool<Item>.Get(1));
        Assert.Null(SafeObjPool<Item>.Get(1));
        Assert.Null(SafeObjPool<Item>.Get(99));
    }

    [Fact]
    public void GCTrimsToTheSizeAndDisposesWhatItDrops()
    {
        Item[] items = { new Item(), new Item(), new Item() };
        SafeObjPool<Item>.Init(2, 1);
        foreach (Item item in items)
            SafeObjPool<Item>.Add(2, item);
        // With a size of 1, GC keeps the first item added and disposes the other two.
        SafeObjPool<Item>.GC(2);
        Assert.Same(items[0], SafeObjPool<Item>.GetPool(2)[0]);
        Assert.Equal(1, SafeObjPool<Item>.GetRealSize(2));
        Assert.Equal(new[] { false, true, true }, Array.ConvertAll(items, i => i.disposed));
    }

    [Fact]
    public void ClearDisposesOnlyWhenAsked()
    {
        Item kept = new Item(), dropped = new Item();
        SafeObjPool<Item>.Add(3, kept);
        SafeObjPool<Item>.Clear(3);
        Assert.False(kept.disposed);
        Assert.Equal(0, SafeObjPool<Item>.GetRealSize(3));

        SafeObjPool<Item>.Add(3, dropped);
        // Clear(true) disposes what every pool holds and removes the pools, so GetPool then gives
        // null. Clear with a key only empties that pool.
        SafeObjPool<Item>.Clear(true);
        Assert.True(dropped.disposed);
        Assert.Null(SafeObjPool<Item>.GetPool(3));
    }
}
