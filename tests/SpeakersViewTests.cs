/*
 * Drives SpeakersView against a real HUD RectTransform and inspects the CountList it builds under
 * HudLayer.Root, found by SpeakersView.ObjectName. HudLayer.Root is static and each test sets it
 * first, so the view uses whichever root was assigned last. One test checks corner anchoring; the
 * other walks the life cycle: no root, build, hide and reshow, destroy, then a new root.
 */
namespace Purr.Tests;

using System;
using CatLib.UI;
using Purr.Logic;
using Purr.Scene;
using UnityEngine;
using Xunit;

/// <summary>Where the list of who is talking goes, and when it is built.</summary>
public sealed class SpeakersViewTests {
    private static readonly string[] Names = { "You", "Tom" };

    [Fact]
    public void Each_corner_anchors_the_list_a_margin_in_from_both_edges() {
        HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
        var view = new SpeakersView();

        // TopRight puts anchors and pivot at (1,1), so the offset is (-Margin, -Margin) to move
        // the list inward; a left or bottom edge uses +Margin instead.
        foreach (var (corner, x, y) in new[] {
            (SpeakersCorner.TopLeft, 0f, 1f), (SpeakersCorner.TopRight, 1f, 1f),
            (SpeakersCorner.BottomLeft, 0f, 0f), (SpeakersCorner.BottomRight, 1f, 0f),
        }) {
            view.Show(Names, null, "Talking", corner);
            var rect = List(HudLayer.Root).Rect;
            Assert.Equal(new Vector2(x, y), rect.anchorMin);
            Assert.Equal(new Vector2(x, y), rect.anchorMax);
            Assert.Equal(new Vector2(x, y), rect.pivot);
            Assert.Equal(new Vector2(x == 1f ? -SpeakersView.Margin : SpeakersView.Margin, y == 1f ? -SpeakersView.Margin : SpeakersView.Margin), rect.anchoredPosition);
        }
    }

    [Fact]
    public void The_list_is_reused_until_destroyed_or_the_HUD_changes() {
        // With no root, Show builds nothing and IsShown stays false.
        HudLayer.Root = null;
        var view = new SpeakersView();
        view.Show(Names, null, "Talking", SpeakersCorner.TopRight);
        Assert.False(view.IsShown);

        var hud = HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
        view.Show(Names, null, "Talking", SpeakersCorner.TopRight);
        var first = List(hud);
        view.Hide();
        Assert.False(view.IsShown);
        // After Hide, Show brings back the same CountList and replaces its items.
        view.Show(new[] { "Kitty" }, null, "Talking", SpeakersCorner.TopRight);
        Assert.True(view.IsShown);
        Assert.Same(first, List(hud));
        Assert.Equal(new[] { "Kitty" }, first.Items);

        view.Destroy();
        Assert.Null(hud.Find(SpeakersView.ObjectName));
        view.Show(Names, null, "Talking", SpeakersCorner.TopRight);
        Assert.NotSame(first, List(hud));

        // Once a new root is assigned, Show builds the list under that root.
        var next = HudLayer.Root = new GameObject("HUD").AddComponent<RectTransform>();
        view.Show(Names, null, "Talking", SpeakersCorner.TopRight);
        Assert.NotNull(next.Find(SpeakersView.ObjectName));
    }

    /// <summary>
    /// A missing list makes the null-forgiving lookup throw, which fails the calling test.
    /// </summary>
    private static CountList List(Transform hud) {
        return hud.Find(SpeakersView.ObjectName)!.gameObject.GetComponent<CountList>()!;
    }
}
