/*
 * Checks the rules in MicLogic through fixed inputs and expected outputs: which flag combinations
 * let the mic send and let the player hear, how the list of talking names is ordered and cleaned,
 * and that the English language resource has a non-blank text for each notice key and for both
 * list keys.
 */
namespace Purr.Tests;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Purr.Logic;
using Xunit;

/// <summary>The rules behind the keys, the switches and the list of names.</summary>
public sealed class MicLogicTests {
    [Fact]
    public void Only_an_unmuted_undeafened_voice_chat_sends_and_hears() {
        // With PushToTalk the third flag decides whether it sends, while OpenMic sends even with
        // it false; a false first flag or a true fourth or fifth flag stops sending.
        Assert.True(MicLogic.Transmits(true, MicMode.PushToTalk, true, false, false));
        Assert.False(MicLogic.Transmits(true, MicMode.PushToTalk, false, false, false));
        Assert.True(MicLogic.Transmits(true, MicMode.OpenMic, false, false, false));
        Assert.False(MicLogic.Transmits(false, MicMode.OpenMic, true, false, false));
        Assert.False(MicLogic.Transmits(true, MicMode.OpenMic, true, true, false));
        Assert.False(MicLogic.Transmits(true, MicMode.OpenMic, true, false, true));

        Assert.True(MicLogic.Hears(true, false));
        Assert.False(MicLogic.Hears(false, false));
        Assert.False(MicLogic.Hears(true, true));
    }

    [Fact]
    public void Names_put_you_first_each_once_with_a_blank_name_as_a_question_mark() {
        var names = new Dictionary<ulong, string> { [1] = "Me", [2] = "tom", [3] = "Kitty", [4] = " " };

        // For ids 2,4,3,2,1 with own id 1, id 1 leads as "You", the duplicate 2 shows once, the
        // blank name of 4 becomes "?", and the rest come out as ?, Kitty, tom, not in input order.
        Assert.Equal(new[] { "You", "?", "Kitty", "tom" }, MicLogic.SpeakerNames(new ulong[] { 2, 4, 3, 2, 1 }, 1, id => names[id], "You"));
        Assert.Empty(MicLogic.SpeakerNames(null, 1, id => names[id], "You"));
    }

    [Fact]
    public void Every_notice_and_list_text_has_an_English_text() {
        using var stream = typeof(PurrPlugin).Assembly.GetManifestResourceStream(PurrPlugin.LanguageResourcePrefix + "en.json")!;
        var texts = JsonSerializer.Deserialize<Dictionary<string, string>>(stream)!;

        // GetValueOrDefault gives null for a missing key, so IsNullOrWhiteSpace fails on both
        // absent and blank texts; None is left out of the check.
        var keys = Enum.GetValues<MicNotice>().Where(notice => notice != MicNotice.None).Select(notice => "notice." + notice)
            .Append("speakers.title").Append("speakers.you");
        Assert.All(keys, key => Assert.False(string.IsNullOrWhiteSpace(texts.GetValueOrDefault(key))));
    }
}
