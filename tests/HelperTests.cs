using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void MultiKeyDictionaryReadsAMissingFirstKeyAsEmptyAndChecksBothKeys()
    {
        MultiKeyDictionary<string, int, string> d = new MultiKeyDictionary<string, int, string>();
        Assert.Empty(d["a"]);
        d["a"][1] = "x";
        Assert.True(d.ContainsKey("a", 1));
        Assert.False(d.ContainsKey("a", 2));
        Assert.False(d.ContainsKey("b", 1));
    }

    [Fact]
    public void TracerCollectsNestedChildren()
    {
        Play.Launch();
        List<SpriteRenderer> found = new List<SpriteRenderer>();
        Tracer.TraceSpritePart(found, Play.Find("Stage2").transform);
        Assert.Contains(Play.Get<SpriteRenderer>("Ground2"), found);
        Assert.Contains(Play.Get<SpriteRenderer>("Block2b"), found);
    }
}
