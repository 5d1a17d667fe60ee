// Stand-in for Cat Lib's view of the players' cats, which the game fills.
namespace CatLib.Game;

using System.Collections.Generic;
using TMPro;

/// <summary>A player's cat, with the name shown over it.</summary>
public sealed record PlayerGhost(TMP_Text NameText);

public static class GamePlayers {
    /// <summary>For the game: each player's cat in the level.</summary>
    public static readonly Dictionary<ulong, PlayerGhost> Ghosts = new Dictionary<ulong, PlayerGhost>();

    public static bool TryGetGhost(ulong id, out PlayerGhost ghost) {
        return Ghosts.TryGetValue(id, out ghost!);
    }
}
