/*
 * Tests the static helpers of server_functions: the builders of segment code strings, the rank
 * change after a match, and the choice of a mode shared by two flag strings.
 */
using System;
using System.Linq;
using Xunit;
using S = server_functions;

public class ServerFunctionsTests : EngineTest
{
    /// <summary>
    /// A code is a 3-character prefix followed by count 3-character segment ids, and segment i must
    /// come from pool(i); for count 120 the length is 3 + 360 = 363.
    /// </summary>
    static void AssertCode(string code, string prefix, int count, Func<int, string[]> pool)
    {
        Assert.Equal(3 + 3 * count, code.Length);
        Assert.StartsWith(prefix, code);
        for (int i = 0; i < count; i++) Assert.Contains(code.Substring(3 + 3 * i, 3), pool(i));
    }

    [Fact]
    public void EachSegmentComesFromThePoolItsIndexPicks()
    {
        // Segments 0 to 29 come from normal2, 30 to 59 from hard1, 60 to 89 from hard2 and 90
        // onwards from hard3; all six builders share this layout and the prefix "905".
        Func<int, string[]> hard = i => i < 30 ? S.normal2 : i < 60 ? S.hard1 : i < 90 ? S.hard2 : S.hard3;
        foreach (var build in new Func<int, string>[] { S.buildHard, S.buildWall, S.buildInvis, S.buildDark, S.buildSpin, S.buildInverse })
            AssertCode(build(120), "905", 120, hard);
        // A count of 0 leaves only the prefix.
        Assert.Equal("905", S.buildHard(0));

        var pillars = new[] { S.pillar1, S.pillar2, S.pillar3, S.pillar4, S.pillar5, S.pillar6, S.pillar7 };
        // The pillar pool moves on every 15 segments and stops at pillar7; segment 119 gives 119 /
        // 15 = 7, which Math.Min caps at 6.
        AssertCode(S.buildPillar(120), "910", 120, i => pillars[Math.Min(i / 15, 6)]);
    }

    [Fact]
    public void RankChangeFollowsTheBandsTheLossAndTheGap()
    {
        // With equal arguments a win gives 35 at 1999 and 2000, 25 at 5000, and 15 at 8000 and
        // 9000; losing at 5000 gives -25.
        Assert.Equal(35, S.rankChange(1999, 1999, true));
        Assert.Equal(35, S.rankChange(2000, 2000, true));
        Assert.Equal(25, S.rankChange(5000, 5000, true));
        Assert.Equal(15, S.rankChange(8000, 8000, true));
        Assert.Equal(15, S.rankChange(9000, 9000, true));
        Assert.Equal(-25, S.rankChange(5000, 5000, false));
        // A second argument 5000 higher adds 1 and one 100000 higher adds 20; a loss against a
        // second argument 5000 lower costs 26; a win against one 57500 lower gives 15.
        Assert.Equal(26, S.rankChange(5000, 10000, true));
        Assert.Equal(55, S.rankChange(1000, 101000, true));
        Assert.Equal(-26, S.rankChange(5000, 0, false));
        Assert.Equal(15, S.rankChange(5000, -52500, true));
    }

    [Fact]
    public void CalculateModePicksACommonModeOrNone()
    {
        // The strings share no position holding '1', so the result is empty; the second pair
        // shares only position 2, which gives "wall".
        Assert.Equal("", S.calculateMode("1111000", "0000111"));
        Assert.Equal("wall", S.calculateMode("1010000", "0011000"));
        // These strings share '1' at positions 1, 3 and 6, so the pick is drawn from three modes,
        // and 40 draws are expected to turn up all three.
        var picks = Enumerable.Range(0, 40).Select(_ => S.calculateMode("0101011", "1101001")).Distinct().OrderBy(m => m);
        Assert.Equal(new[] { "inverse", "invis", "pillar" }, picks);
    }
}
