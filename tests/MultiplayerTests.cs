/*
 * Checks the multiplayer mode picker: toggling modes and their marks, saving the hard flag, the
 * find button needing four modes, the mode mask and the back button.
 */
using UnityEngine;
using Xunit;

public class MultiplayerTests : EngineTest
{
    [Fact]
    public void ModesToggleAndFindNeedsFour()
    {
        // The saved flag turns hardT on, although setup switches all seven marks off.
        PlayerPrefs.SetInt("multi_hard", 1);
        multiplayer m = null;
        Scenes.Load("multiplayer", 1, () =>
        {
            m = Scenes.Fill(new GameObject("multi").AddComponent<multiplayer>());
            foreach (var t in new[] { m.hardT, m.pillarT, m.wallT, m.invisT, m.darkT, m.spinT, m.inverseT }) t.SetActive(false);
        });
        Assert.True(m.hardT.activeSelf);
        Assert.False(m.pillarT.activeSelf);
        Assert.True(m.findText.activeSelf);
        Assert.False(m.findB.interactable);

        Host.Click(m.wallB); Host.Click(m.spinB);
        Host.Frame();
        Assert.False(m.findB.interactable);
        // Hard, wall and spin make three modes. Inverse is the fourth, which enables find and
        // hides its message.
        Host.Click(m.inverseB);
        Host.Frame();
        Assert.True(m.findB.interactable);
        Assert.False(m.findText.activeSelf);
        Assert.True(m.spinT.activeSelf);
        // The mask follows the order hard, pillar, wall, invis, dark, spin, inverse.
        Assert.Equal("1010011", m.getModeMask());

        Host.Click(m.hardB);
        Host.Frame();
        Assert.False(m.hardT.activeSelf);
        // Turning hard off saves 0 and leaves three modes, so find is disabled again.
        Assert.Equal(0, PlayerPrefs.GetInt("multi_hard"));
        Assert.False(m.findB.interactable);
        Assert.True(m.findText.activeSelf);
        foreach (var b in new[] { m.pillarB, m.invisB, m.darkB }) Host.Click(b);
        Assert.Equal("0111111", m.getModeMask());

        Host.Click(m.backB);
        Assert.Equal("mode_select", Host.SceneName);
    }
}
